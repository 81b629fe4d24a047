/*
 * Tests of the photo program's Organize mode, run against a prepared catalogue. OrganisedProgram
 * writes image files into three temporary folders and starts the program. It adds the folders
 * through the main form and waits for the program's workers to finish importing them. It then
 * writes ratings, colour marks, keywords and albums straight to the database. Tests call Show,
 * which builds a FilterComplex on the form, makes the form fill its strip, and returns the strip's
 * names joined by spaces. Each test class gets its own fixture, and the "Catalogue" collection
 * keeps the classes from running at once.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using Finisar.SQLite;
using Reestr;
using Reestr.SubSystemForms;
using Xunit;

namespace PhotoEditor.Tests
{
    /// <summary>
    /// The program started in Organize mode with three catalogued folders: a (a1 taken 2019-05-17, 5 stars, red;
    /// a2 taken 2019-05-18, 3 stars, blue; a3 with the file time 2015-03-04), b (b1 taken 2019-08-02) and c (c1 to
    /// c4, file time 2021-12-24). Keyword K holds a1 and b1, K2 holds c3; album L holds a2, L2 holds c4.
    /// </summary>
    public class OrganisedProgram : IDisposable
    {
        public ProgramWindow Program = new ProgramWindow();
        public MainForm Form;
        public string A, B, C;
        public int K, K2, L, L2;
        private readonly string root = Path.Combine(Path.GetTempPath(), "pe-organise-" + Guid.NewGuid().ToString("N"));

        public OrganisedProgram()
        {
            Form = Program.Form;
            A = Directory.CreateDirectory(Path.Combine(root, "a")).FullName;
            B = Directory.CreateDirectory(Path.Combine(root, "b")).FullName;
            C = Directory.CreateDirectory(Path.Combine(root, "c")).FullName;
            TestCatalogue.WriteJpegWithExif(A, "a1.jpg", "2019:05:17 10:00:00");
            TestCatalogue.WriteJpegWithExif(A, "a2.jpg", "2019:05:18 10:00:00");
            // WriteImage returns the path of the new file. Setting its write time to 4 March 2015
            // is the only date a3 has, and it puts a3 under 2015 in the date tree.
            File.SetLastWriteTime(TestCatalogue.WriteImage(A, "a3.png", 20, 20, Color.Green), new DateTime(2015, 3, 4, 12, 0, 0));
            TestCatalogue.WriteJpegWithExif(B, "b1.jpg", "2019:08:02 10:00:00");
            Color[] colors = { Color.Red, Color.Yellow, Color.Blue, Color.Violet };
            // c1 to c4 get red, yellow, blue and violet, each 20 by 20, and all four share 24
            // December 2021.
            for (int i = 0; i < 4; i++) File.SetLastWriteTime(TestCatalogue.WriteImage(C, "c" + (i + 1) + ".png", 20, 20, colors[i]), new DateTime(2021, 12, 24, 12, 0, 0));

            Program.Run(() =>
            {
                Form.SetProgramMode(ENUM_PROGRAM_MODES.ORGANIZE);
                // Folders are added on the window's thread, because the form and its workers
                // belong to that thread.
                foreach (string folder in new[] { A, B, C }) Form.AddDirectoryToDb_New(folder);
            });
            // The program's own workers import the photos, then give them thumbnails and dates.
            Program.WaitFor(() => Form.stackForNewAddedFiles.Count == 0 && Form.stackForThumbNails.Count == 0 &&
                Form.dm_local.GetArrayListOfVirtualImagesByALL().Cast<VirtualImagesObject>().Count(v => v.Idtn > 0) == 8);
            Program.Run(() =>
            {
                VirtualImagesObject a1 = Photo("a1"), a2 = Photo("a2");
                // ColorMark 1 is red and 4 is blue, matching the colour filters colorFilter1 and
                // colorFilter4 used in FiltersNarrowTheStripByRatingAndColour.
                a1.Rating = 5; a1.ColorMark = 1; a2.Rating = 3; a2.ColorMark = 4;
                foreach (VirtualImagesObject v in new[] { a1, a2 })
                {
                    Form.dm_local.UpdateVirtualImageObjectOnlyRating(v);
                    Form.dm_local.UpdateVirtualImageObjectOnlyColorMark(v);
                }
                K = AddKeyword("K", "a1", "b1");
                K2 = AddKeyword("K2", "c3");
                L = AddAlbum("L", "a2");
                L2 = AddAlbum("L2", "c4");
                // The trees are rebuilt so that the keywords and albums written straight to the
                // database appear in them.
                Form.form_foldersandalbums.RefreshTrees();
            });
        }

        public VirtualImagesObject Photo(string name)
        {
            // Looks the name up across the whole catalogue. First throws if no image has that
            // name.
            return Form.dm_local.GetArrayListOfVirtualImagesByALL().Cast<VirtualImagesObject>().First(v => v.Name == name);
        }

        int AddKeyword(string name, params string[] photos)
        {
            KeywordNode kn = new KeywordNode(name, KeywordNodeTypes.KEYWORDNODE);
            Form.dm_local.AddNewGroupKeywordNode(ref kn, -1);
            // Photo is applied to each name, so every listed photo must already be catalogued.
            Form.dm_local.AttachImageArrayListToKeyword(new ArrayList(photos.Select(Photo).ToArray()), kn.IdKeywords);
            return kn.IdKeywords;
        }

        /// <summary>No window writes albums, so the album and its link are stored here.</summary>
        int AddAlbum(string name, string photo)
        {
            // The link row finds the album again by RealName, so album names must be unique. With
            // a duplicate name the photo would be linked to every album of that name. The final
            // SELECT is the statement whose value ExecuteScalar returns.
            SQLiteCommand command = new SQLiteCommand("INSERT INTO Albums (IdAlbums_Global, RealName) VALUES (@g, @n);" +
                "INSERT INTO VirtualImagesAlbums (IdVirtualImages, IdAlbums) SELECT @v, IdAlbums FROM Albums WHERE RealName = @n;" +
                "SELECT IdAlbums FROM Albums WHERE RealName = @n", Form.dm_local.connection_Local);
            command.Parameters.Add("@g", Guid.NewGuid());
            command.Parameters.Add("@n", name);
            command.Parameters.Add("@v", Photo(photo).IdVirtualImages);
            return Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// The folders and albums window's selection of the kind, given as "FOLDER a", "YEAR 2019", "MONTH 2019 5",
        /// "DAY 2019 5 17", "ALL", "KEYWORD K" or "ALBUM L", read by the dispatcher; the names of the list it fills.
        /// </summary>
        public string Show(string selection, Action<FilterComplex> filters = null)
        {
            // p[0] picks the kind and the remaining parts are its arguments. For example, "DAY
            // 2019 5 17" gives p = DAY, 2019, 5, 17.
            string[] p = selection.Split(' ');
            // The new FilterComplex replaces the form's own, so no filter or selection from an
            // earlier call is carried over.
            FilterComplex fc = Form.filtercomplex = new FilterComplex();
            switch (p[0])
            {
                // Only "a" and "b" are checked, so any other folder name selects C. KEYWORD and
                // ALBUM likewise fall back to K2 and L2.
                case "FOLDER": fc.currentType = ENUM_LAST_SELECT_TYPE.FOLDER; fc.lastSelectedFolder = p[1] == "a" ? A : p[1] == "b" ? B : C; break;
                case "KEYWORD": fc.currentType = ENUM_LAST_SELECT_TYPE.KEYWORD; fc.lastSelectedKeywordId = p[1] == "K" ? K : K2; fc.lastSelectedKeyword = new KeywordNode(p[1], KeywordNodeTypes.KEYWORDNODE); break;
                case "ALBUM": fc.currentType = ENUM_LAST_SELECT_TYPE.ALBUM; fc.lastSelectedAlbumId = p[1] == "L" ? L : L2; fc.lastSelectedAlbum = new AlbumNode(p[1], AlbumNodeTypes.ALBUMNODE); break;
                case "ALL": fc.currentType = ENUM_LAST_SELECT_TYPE.FILTERALBUM_ALL; break;
                default:
                    // YEAR, MONTH and DAY map to FILTERALBUM_YEAR, FILTERALBUM_MONTH and
                    // FILTERALBUM_DAY. Any other kind makes Enum.Parse throw.
                    fc.currentType = (ENUM_LAST_SELECT_TYPE)Enum.Parse(typeof(ENUM_LAST_SELECT_TYPE), "FILTERALBUM_" + p[0]);
                    // Parts that are missing become -1. "YEAR 2019" gives year 2019, month -1 and
                    // day -1, and "MONTH 2019 5" gives month 5 and day -1.
                    fc.lastSelectedAlbum = new AlbumNode { intYear = int.Parse(p[1]), intMonth = p.Length > 2 ? int.Parse(p[2]) : -1, intDay = p.Length > 3 ? int.Parse(p[3]) : -1 };
                    break;
            }
            // Filters run after the selection is set, so a test can change any field, including
            // the selection's own id.
            if (filters != null) filters(fc);
            // Filling the strip and reading it happen in one call on the window's thread, so the
            // names come from the list just filled.
            return Program.Get(() => { Form.ShowThubnailsOfSelectedAlbumNode(); return Names(); });
        }

        /// <summary>The status bar's count of the photos selected in the strip.</summary>
        public string Selected()
        {
            return Program.Item<ToolStripStatusLabel>("toolStripStatusLabel_selectedphotos").Text;
        }

        public string Names()
        {
            // The names keep the strip's order. An empty strip gives an empty string, which the
            // filter test expects for a selection that matches nothing.
            return string.Join(" ", Form.arrayCurrentListOfVirtualImages.Cast<VirtualImagesObject>().Select(v => v.Name));
        }

        public void Dispose()
        {
            Program.Dispose();
            // The program is closed before the folders are deleted.
            Directory.Delete(root, true);
        }
    }

    [Collection("Catalogue")]
    public class OrganiseTests : IClassFixture<OrganisedProgram>
    {
        private readonly OrganisedProgram o;
        private readonly MainForm form;

        public OrganiseTests(OrganisedProgram o)
        {
            this.o = o;
            form = o.Form;
        }

        [Theory]
        [InlineData("FOLDER a", "a1 a2 a3")]
        [InlineData("YEAR 2019", "a1 a2 b1")]
        [InlineData("MONTH 2019 5", "a1 a2")]
        [InlineData("DAY 2019 5 17", "a1")]
        [InlineData("KEYWORD K", "a1 b1")]
        [InlineData("ALBUM L", "a2")]
        [InlineData("ALL", "a1 a2 a3 b1 c1 c2 c3 c4")]
        public void SelectionFillsTheStripWithItsPhotosAndShowsTheFirst(string selection, string names)
        {
            Assert.Equal(names, o.Show(selection));
            // The strip must hold one thumbnail item for each photo in the list.
            Assert.Equal(names.Split(' ').Length, o.Program.Get(() => form.form_ImagesList.itemThumbNailItem.Length));
            Assert.Equal(names.Split(' ')[0], form.currentImageObject.Name);
            Assert.Equal("1 selected", o.Selected());
        }

        // a1: 5 stars red, a2: 3 stars blue, a3: no stars, no colour. compareParam 1 "<=", 2 ">=", 3 "=".
        [Theory]
        [InlineData(false, 5, 3, 1, "a1 a2 a3")]
        [InlineData(true, 3, 1, 0, "a2 a3")]
        [InlineData(true, 3, 2, 0, "a1 a2")]
        [InlineData(true, 3, 3, 0, "a2")]
        [InlineData(true, 0, 2, 1, "a1")]
        [InlineData(true, 0, 2, 14, "a1 a2")]
        [InlineData(true, 4, 2, 4, "")]
        public void FiltersNarrowTheStripByRatingAndColour(bool on, int rating, int compare, int colours, string names)
        {
            Assert.Equal(names, o.Show("FOLDER a", fc =>
            {
                fc.isFiltersSetted = on;
                fc.ratingFilter = rating;
                fc.compareParam = compare;
                // colours lists the colour labels switched on, e.g. 14 red and blue.
                foreach (char c in colours.ToString())
                {
                    if (c == '1') fc.colorFilter1 = 1;
                    if (c == '4') fc.colorFilter4 = 1;
                }
            }));
        }

        [Fact]
        public void SelectionOfARangeAndOfAllIsCountedInTheStatusBar()
        {
            o.Show("ALL");
            string text = o.Program.Get(() =>
            {
                ArrayList list = form.arrayCurrentListOfVirtualImages;
                // In the ALL order, a1 a2 a3 b1 ..., items 1 to 3 are a2, a3 and b1, which gives
                // three selected photos.
                form.form_ImagesList.SelectRangeOfElements(((VirtualImagesObject)list[1]).IdVirtualImages, ((VirtualImagesObject)list[3]).IdVirtualImages);
                // The selection is collected before the status bar is read, because the bar's
                // count is read straight after this call.
                form.CollectSelectedImages();
                return o.Selected();
            });
            Assert.Equal("3 selected", text);
            o.Program.Run(() => form.Sel_SelectALL());
            Assert.Equal("8 selected", o.Selected());
        }

        static string Texts(TreeNodeCollection nodes)
        {
            // Each node is written as its text, followed by its children in brackets when it has
            // any. For example, a root with children a and b gives "Folders [a b]".
            return string.Join(" ", nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? " [" + Texts(n.Nodes) + "]" : "")));
        }

        [Fact]
        public void TreesShowTheFoldersTheDatesAndTheKeywordsOfTheCatalogue()
        {
            FoldersAndAlbumsForm window = form.form_foldersandalbums;
            Assert.Equal("Folders [a (3) b (1) c (4)]", o.Program.Get(() => Texts(window.treeView_Folders.Nodes)));
            // Album L and album L2 appear at the top level of this tree, after the date node.
            Assert.Equal("Photos by date (8) [2015 (1) [March (1) [4 (1)]] 2019 (3) [May (2) [17 (1) 18 (1)] August (1) [2 (1)]] 2021 (4) [December (4) [24 (4)]]] L (1) L2 (1)",
                o.Program.Get(() => Texts(window.treeView_Albums.Nodes)));
            // StartsWith is used so the check still passes after
            // KeywordsAreAddedNamedGivenPhotosMovedAndDeleted has left Rome in this fixture's
            // tree.
            Assert.StartsWith("Keywords [K (2) K2 (1)", o.Program.Get(() => Texts(window.treeView_Keywords.Nodes)));
        }

        static KeywordNode Keyword(TreeNodeCollection nodes, string name)
        {
            // The search goes depth first and returns the first KeywordNode with that RealName, or
            // null when none matches.
            foreach (TreeNode node in nodes)
            {
                KeywordNode kn = node as KeywordNode;
                if (kn != null && kn.RealName == name) return kn;
                kn = Keyword(node.Nodes, name);
                if (kn != null) return kn;
            }
            return null;
        }

        [Fact]
        public void KeywordsAreAddedNamedGivenPhotosMovedAndDeleted()
        {
            FoldersAndAlbumsForm window = form.form_foldersandalbums;
            TreeView tree = window.treeView_Keywords;
            // Showing folder b leaves b1 as the only photo in the strip, so selecting all selects
            // just b1.
            o.Show("FOLDER b");
            o.Program.Run(() =>
            {
                KeywordNode trips = window.AddKeyword(null);
                tree.Controls[0].Text = "Trips"; // typed into the label edit box
                // EndEdit(false) commits the text typed into the edit box as the new keyword's
                // name.
                trips.EndEdit(false);
                KeywordNode sub = window.AddKeyword(trips);
                tree.Controls[0].Text = "Rome";
                sub.EndEdit(false);
                form.Sel_SelectALL();
                window.AttachSelectedImagesToKeyword(sub);
            });
            Assert.Contains("Trips (0) [Rome (1)]", o.Program.Get(() => Texts(tree.Nodes)));
            int rome = o.Program.Get(() => Keyword(tree.Nodes, "Rome").IdKeywords);
            // The KEYWORD branch is reused, and its id is replaced with Rome's. The result shows
            // that b1 is attached to Rome.
            Assert.Equal("b1", o.Show("KEYWORD K", fc => fc.lastSelectedKeywordId = rome));

            // tree.Nodes[0] is the Keywords root, so Rome moves out of Trips to the top level.
            // Because of this, deleting Trips afterwards leaves Rome in place.
            o.Program.Run(() => window.MoveKeyword(Keyword(tree.Nodes, "Rome"), (KeywordNode)tree.Nodes[0]));
            o.Program.Run(() => window.DeleteKeywordNow(Keyword(tree.Nodes, "Trips")));
            Assert.Equal("Keywords [K (2) K2 (1) Rome (1)]", o.Program.Get(() => Texts(tree.Nodes)));
        }
    }

    [Collection("Catalogue")]
    public class RemovingPhotosTests : IClassFixture<OrganisedProgram>
    {
        private readonly OrganisedProgram o;
        private readonly MainForm form;

        public RemovingPhotosTests(OrganisedProgram o)
        {
            this.o = o;
            form = o.Form;
        }

        /// <summary>
        /// Selects the photo in the strip and removes it with the toolbar's Remove, answering the dialog with the
        /// button of the result.
        /// </summary>
        void Remove(string name, DialogResult button)
        {
            // Selecting only that one photo makes it the sole target of Remove.
            o.Program.Run(() => form.form_ImagesList.SelectOnlyOneElement(form.arrayCurrentListOfVirtualImages.Cast<VirtualImagesObject>().First(v => v.Name == name)));
            // BeginInvoke queues the click instead of waiting for it. The click opens a modal
            // dialog, and a Run would block until that dialog closed.
            form.BeginInvoke(new MethodInvoker(() => o.Program.Item<ToolStripButton>("DELETE").PerformClick()));
            Form dialog = null;
            // The dialog is recognised by the namespace of its type, because it is the window that
            // the click opens.
            o.Program.WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Namespace == "EasyDigitalPhotoEditor.Windows")) != null);
            // The button is found by name, so DialogResult.OK clicks button_OK and
            // DialogResult.Ignore clicks button_Ignore.
            o.Program.Run(() => ((Button)dialog.Controls.Find("button_" + button, true)[0]).PerformClick());
            o.Program.WaitFor(() => !dialog.Visible);
        }

        // c1 from disk, c2 from the catalogue, c3 from keyword K2, c4 from album L2: each only that.
        [Theory]
        [InlineData("FOLDER c", "c1", DialogResult.OK)]
        [InlineData("FOLDER c", "c2", DialogResult.Ignore)]
        [InlineData("KEYWORD K2", "c3", DialogResult.OK)]
        [InlineData("ALBUM L2", "c4", DialogResult.OK)]
        public void RemovingAPhotoDoesOnlyWhatTheDialogSays(string selection, string name, DialogResult button)
        {
            string before = o.Show(selection);
            string file = Path.Combine(o.C, name + ".png");
            VirtualImagesObject photo = o.Program.Get(() => o.Photo(name));

            Remove(name, button);

            Assert.Equal(string.Join(" ", before.Split(' ').Where(n => n != name)), o.Program.Get(() => o.Names()));
            bool fromFolder = selection.StartsWith("FOLDER");
            // Removing from a folder takes the photo out of the catalogue, while removing from a
            // keyword or album keeps its row. For example, c3 from K2 still counts 1.
            Assert.Equal(fromFolder ? 0 : 1, form.dm_local.ReadCountOfRows("VirtualImages", "FullName", DbType.String, photo.FullName));
            Assert.Equal(0, form.dm_local.ReadCountOfRows(selection.StartsWith("ALBUM") ? "VirtualImagesAlbums" : "VirtualImagesKeywords", "IdVirtualImages", DbType.Int32, photo.IdVirtualImages));
            // The file is gone only after OK from a folder. For example, c2 with Ignore and c4
            // from an album both leave their files on disk.
            Assert.Equal(button != DialogResult.OK || !fromFolder, File.Exists(file));
        }
    }
}
