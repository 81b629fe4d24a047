/*
 * Checks the tools of the main view's context menu on the bare shared form from
 * TestCatalogue.Open. The menu handlers are called directly on the test thread, with no program
 * running. OpenWithCurrentPhoto catalogues one JPEG with EXIF data and makes it the current photo.
 * MenuItem then finds an item by its Tag anywhere in the menu tree, and PerformClick runs its
 * handler. Each test reads rows back from the catalogue by MD5, GUID or id, to check that a change
 * reached the database as well as the objects in memory.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using Reestr;
using Reestr.SubSystemForms;
using Xunit;

namespace PhotoEditor.Tests
{
    [Collection("Catalogue")]
    public class ToolsTests
    {
        /// <summary>
        /// A catalogued photo a.jpg made the current photo of a main view, with its copy as the
        /// current list, as after moving to it.
        /// </summary>
        static MainForm OpenWithCurrentPhoto(out string photo)
        {
            MainForm form = TestCatalogue.Open();
            string folder = TestCatalogue.NewFolder("tools");
            photo = TestCatalogue.WriteJpegWithExif(folder, "a.jpg", "2019:05:17 10:20:30");
            form.AddDirectoryToDb_New(folder);
            while (form.stackForNewAddedFiles.Count > 0)
            {
                form.methodNewAddedFilesFactory(form.stackForNewAddedFiles.Pop());
            }
            form.currentImageObject = form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(photo));
            // A second lookup gives the list its own object, so the tests can see whether a change
            // also reaches the list copy.
            form.arrayCurrentListOfVirtualImages = new ArrayList { form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(photo)) };
            form.main_photo_privew = new MainPhotoViewWindow();
            return form;
        }

        static ToolStripMenuItem MenuItem(MainForm form, string tag)
        {
            // tag.Equals(i.Tag) copes with items that have no tag; First throws when no item
            // carries the tag.
            return MenuItems(form.main_photo_privew.myImageControl1.DrawingBoard1.ContextMenuStrip.Items).First(i => tag.Equals(i.Tag));
        }

        static IEnumerable<ToolStripMenuItem> MenuItems(ToolStripItemCollection items)
        {
            // Separators and other non-menu items are skipped; each item is yielded before the
            // items of its submenu.
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem sub in MenuItems(item.DropDownItems)) yield return sub;
            }
        }

        [Fact]
        public void ContextMenuCarriesEveryTagThatMainMenuClickDispatches()
        {
            string photo;
            MainForm form = OpenWithCurrentPhoto(out photo);
            string[] tags = { "CLEARRATING", "1", "2", "3", "4", "5", "CLEARLABEL", "RED", "YELLOW", "GREEN", "BLUE", "VIOLET", "NOTE",
                "ROTATELEFT", "ROTATERIGHT", "FLIPHORIZONTAL", "FLIPVERTICAL", "RELOCATE", "UNDO", "COPYFULLPATH", "PROPERTIES",
                "FIT", "FILL", "ACTUALSIZE", "NEXT", "PREV", "REMOVEPHOTO", "FULLSCREEN", "RUNSLIDESHOW" };
            ToolStripItemCollection items = form.main_photo_privew.myImageControl1.DrawingBoard1.ContextMenuStrip.Items;
            // Both sides are sorted and compared whole, so a tag that is missing, extra or
            // duplicated fails; items without a tag are left out.
            Assert.Equal(tags.OrderBy(t => t), MenuItems(items).Where(i => i.Tag != null).Select(i => (string)i.Tag).OrderBy(t => t));
        }

        [Fact]
        public void RatingLabelAndNoteAreStoredShownAndReadBack()
        {
            string photo;
            MainForm form = OpenWithCurrentPhoto(out photo);

            MenuItem(form, "4").PerformClick();
            MenuItem(form, "YELLOW").PerformClick();
            // The note is set through the form method rather than a menu item.
            form.SetCurrentNote("taken at dawn");

            // Read back by MD5, so the check sees the stored row, not the object that was changed.
            VirtualImagesObject stored = form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(photo));
            Assert.Equal(4, stored.Rating);
            Assert.Equal(2, stored.ColorMark);
            Assert.Equal("taken at dawn", stored.Note);
            Assert.Equal(4, form.main_photo_privew.intStarRating);
            // The view's star and colour fields follow the stored values; YELLOW is stored as 2.
            Assert.Equal(2, form.main_photo_privew.intColorLabel);
            VirtualImagesObject inList = (VirtualImagesObject)form.arrayCurrentListOfVirtualImages[0];
            // The list's copy shows the new rating, label and note as well.
            Assert.Equal(new object[] { 4, 2, "taken at dawn" }, new object[] { inList.Rating, inList.ColorMark, inList.Note });

            MenuItem(form, "CLEARRATING").PerformClick();
            MenuItem(form, "CLEARLABEL").PerformClick();
            stored = form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(photo));
            // Clearing stores 0 for both the rating and the colour mark.
            Assert.Equal(0, stored.Rating);
            Assert.Equal(0, stored.ColorMark);
        }

        // A moved identical file becomes the original; a file with other content is refused.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RelocationAcceptsOnlyAFileWithTheOriginalsMD5(bool identical)
        {
            string photo;
            MainForm form = OpenWithCurrentPhoto(out photo);
            string moved = Path.Combine(TestCatalogue.NewFolder("moved"), "renamed.jpg");
            // A moved file has the same bytes and so the same MD5; a new red image at the same
            // path has other content.
            if (identical) File.Move(photo, moved);
            else TestCatalogue.WriteImage(Path.GetDirectoryName(moved), "renamed.jpg", 40, 30, Color.Red);

            // RelocateCurrentFile returns true only when it accepts the file.
            Assert.Equal(identical, form.RelocateCurrentFile(moved));

            string expected = identical ? moved : photo;
            Assert.Equal(expected, form.currentImageObject.FullName);
            Assert.Equal(expected, ((VirtualImagesObject)form.arrayCurrentListOfVirtualImages[0]).FullName);
            // Exactly one OriginalFiles row holds the expected path, so accepting a file leaves no
            // second row behind.
            Assert.Equal(1, form.dm_local.ReadCountOfRows("OriginalFiles", "FullName", DbType.String, expected));
            VirtualImagesObject stored = form.dm_local.GetVirtualImageByGUID(form.currentImageObject.IdVirtualImages_Global);
            Assert.Equal(expected, stored.FullName);
            // The stored name follows the new file name without its extension: "renamed".
            Assert.Equal(identical ? "renamed" : "a", stored.Name);
        }

        [Fact]
        public void PropertiesAndMetadataStringsComeFromTheExifRows()
        {
            string photo;
            MainForm form = OpenWithCurrentPhoto(out photo);
            // The EXIF rows are stored and the editing history loaded before any property text is
            // built.
            form.CreateAndSaveExifFromImageToDB(form.currentImageObject);
            form.currentImageObject.GetCurrentArrayOfEditingHistory();

            ArrayList rows = form.GetPropertiesOfVIO(form.currentImageObject);
            Assert.Contains("File = " + photo, rows.Cast<string>());
            // Worked numbers: F-Number 280/100 = 2.8 gives f/2.8, and Exposure Time 10/2000 =
            // 1/200 gives 1/200 s.
            Assert.Contains("F-Number = f/2.8", rows.Cast<string>());
            Assert.Contains("Exposure Time = 1/200 s", rows.Cast<string>());
            form.CurrentRetingsAndOthersToCorrentView(form.currentImageObject);
            Assert.Equal("f/2.8 ~ 1/200 s   |   2019:05:17 10:20:30", form.main_photo_privew.strMetadata);
            // The tooltip puts path, exposure and date taken on separate lines; carriage returns
            // are removed so only the line content is compared.
            Assert.Equal(photo + "\nf/2.8 ~ 1/200 s\n2019:05:17 10:20:30", form.GreateToolTipStringByVIO(form.currentImageObject).Replace("\r", ""));
        }

        [Fact]
        public void RotateAddsOneHistoryRowWithTheRotateXml()
        {
            string photo;
            MainForm form = OpenWithCurrentPhoto(out photo);
            form.stackForVIOWichMustRender = new Stack();
            form.allFilesListFrame = new AllFilesListFrame();
            // The rotate handler is given a render stack and a current frame holding the same
            // photo object.
            form.allFilesListFrame.imageFrameCurrent.imageobject = form.currentImageObject;

            MenuItem(form, "ROTATERIGHT").PerformClick();

            ArrayList history = form.dm_local.GetArrayEditingHistoryByVirtualId(form.currentImageObject.IdVirtualImages);
            // Single fails unless exactly one history row was added.
            EditingHistoryObject step = (EditingHistoryObject)Assert.Single(history);
            Assert.Equal("EPRotate", step.Name);
            Assert.Equal(ENUM_ROTATE.RIGHT, new EPRotate(step.EditingParamsSet).RotateType);
            // ENUM_ROTATE.RIGHT is written into the XML as RotateType="2".
            Assert.Contains("<EPRotate RotateType=\"2\"", step.EditingParamsSet);
        }
    }
}
