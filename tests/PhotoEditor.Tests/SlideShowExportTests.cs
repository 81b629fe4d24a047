/*
 * Checks photo export and the slide show. Catalogue catalogues the photos synchronously, the way
 * the background workers would, and gives the form a fresh ExportForm. ExportPhotos only queues
 * photos on stackForVIOWichMustExport, so RunExport must follow it to write any file. Catalogue
 * must run first, because it creates that stack and form_export. The slide-show test instead
 * drives a running program through ProgramWindow: Run acts and Get reads on the program's UI
 * thread, WaitFor polls for state reached by timers, and Press delivers keys to the slide on the
 * screen.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using EasyDigitalPhotoEditor.Windows;
using Reestr;
using Reestr.SubSystemForms;
using Xunit;

namespace PhotoEditor.Tests
{
    [Collection("Catalogue")]
    public class SlideShowExportTests
    {
        /// <summary>
        /// The photos catalogued (EXIF read, as the thumbnail worker does) and an export window on
        /// the form, writing to a new folder "out".
        /// </summary>
        static ArrayList Catalogue(MainForm form, params string[] photos)
        {
            // The shared form keeps its MultiLanguage between tests, so the English file is loaded
            // only when none is present yet.
            if (form.ML == null) form.ML = new MultiLanguage(Path.Combine(MultiLanguage.GetLanguagesFolder(), "English.xml"));
            // A new stack here keeps photos queued by an earlier test out of this export.
            form.stackForVIOWichMustExport = new Stack();
            // Only the folder of the first photo is added, so every photo passed must sit in that
            // folder; an empty array throws here.
            form.AddDirectoryToDb_New(Path.GetDirectoryName(photos[0]));
            // Drains the new-file queue inline; once it is empty, every photo in the folder has a
            // catalogue row.
            while (form.stackForNewAddedFiles.Count > 0)
            {
                form.methodNewAddedFilesFactory(form.stackForNewAddedFiles.Pop());
            }
            ArrayList vios = new ArrayList();
            foreach (string photo in photos)
            {
                // Rows are found by the MD5 of the file's content, not by its path.
                VirtualImagesObject vio = form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(photo));
                form.CreateAndSaveExifFromImageToDB(vio);
                // The row is read again by id after the EXIF step, so the returned object carries
                // what the database now holds.
                vios.Add(form.dm_local.GetVirtualImageById(vio.IdVirtualImages));
            }
            // The output folder is new for each call, so only this test's files are found there.
            form.form_export = new ExportForm();
            form.form_export.textBox_folder.Text = TestCatalogue.NewFolder("out");
            return vios;
        }

        /// <summary>The queued photos written one by one, as the timer hands them to the worker.</summary>
        static void RunExport(MainForm form)
        {
            // Pop takes the most recently queued photo first, so the write order need not match
            // the list order.
            while (form.stackForVIOWichMustExport.Count > 0)
            {
                form.methodVIOExportFactory(form.stackForVIOWichMustExport.Pop());
            }
        }

        // An 80 × 60 photo exported with each size mode of the window.
        [Theory]
        [InlineData(false, ENUM_FITMODES.WidthHeight, ENUM_EXPORTMODES.FIT, 10, 10, false, ENUM_TYPEOFEXPORTFILES.JPEG, ".jpg", 80, 60)]
        [InlineData(true, ENUM_FITMODES.WidthHeight, ENUM_EXPORTMODES.FIT, 40, 40, false, ENUM_TYPEOFEXPORTFILES.PNG, ".png", 40, 30)]
        [InlineData(true, ENUM_FITMODES.WidthHeight, ENUM_EXPORTMODES.Stretch, 40, 40, false, ENUM_TYPEOFEXPORTFILES.JPEG, ".jpg", 40, 40)]
        [InlineData(true, ENUM_FITMODES.WidthHeight, ENUM_EXPORTMODES.Center, 100, 40, false, ENUM_TYPEOFEXPORTFILES.JPEG, ".jpg", 100, 40)]
        [InlineData(true, ENUM_FITMODES.WidthHeight, ENUM_EXPORTMODES.Crop, 30, 30, false, ENUM_TYPEOFEXPORTFILES.JPEG, ".jpg", 30, 30)]
        [InlineData(true, ENUM_FITMODES.Width, ENUM_EXPORTMODES.FIT, 160, 10, false, ENUM_TYPEOFEXPORTFILES.Bitmap, ".bmp", 160, 120)]
        [InlineData(true, ENUM_FITMODES.Height, ENUM_EXPORTMODES.FIT, 10, 30, false, ENUM_TYPEOFEXPORTFILES.GIF, ".gif", 40, 30)]
        [InlineData(true, ENUM_FITMODES.WidthHeight, ENUM_EXPORTMODES.FIT, 200, 200, true, ENUM_TYPEOFEXPORTFILES.TIFF, ".tif", 80, 60)]
        public void ExportWritesThePhotoAtTheSizeAndInTheFormatAsked(bool resize, ENUM_FITMODES fit, ENUM_EXPORTMODES mode, int width, int height, bool doNotEnlarge,
            ENUM_TYPEOFEXPORTFILES type, string extension, int expectedWidth, int expectedHeight)
        {
            // Worked cases for an 80 × 60 photo: without resize the 10 × 10 box is ignored (80 ×
            // 60); FIT into 40 × 40 scales by min(40/80, 40/60) = 0.5, giving 40 × 30; Stretch
            // gives exactly 40 × 40; Width 160 scales by 2, giving 160 × 120; Height 30 scales by
            // 0.5, giving 40 × 30; with do-not-enlarge, FIT into 200 × 200 would scale by 2.5 but
            // stays 80 × 60.
            MainForm form = TestCatalogue.Open();
            ArrayList vios = Catalogue(form, TestCatalogue.WriteImage(TestCatalogue.NewFolder("photos"), "a.jpg", 80, 60, Color.Red));
            ExportForm export = form.form_export;
            export.radioButton_resize.Checked = resize;
            // The enum is cast straight to a combo index, so these cases assume the enum values
            // follow the order of the items.
            export.comboBox_fitmode.SelectedIndex = (int)fit;
            export.comboBox_exportmode.SelectedIndex = (int)mode;
            export.numericUpDown_width.Value = width;
            export.numericUpDown_height.Value = height;
            export.checkBox_donotenlarge.Checked = doNotEnlarge;
            export.comboBox_format.SelectedIndex = (int)type;

            export.ExportPhotos(vios);
            // Checked before RunExport: the count is taken when the photos are queued, not when
            // they are written.
            Assert.Equal(1, form.int_lastCountOfVIOsWichMustExport);
            RunExport(form);

            // With no mask, the file keeps the photo's name and takes the extension of the chosen
            // format.
            using (Image written = Image.FromFile(Path.Combine(export.textBox_folder.Text, "a" + extension)))
            {
                Assert.Equal(new Size(expectedWidth, expectedHeight), written.Size);
                // Indexed by (int)type, so this assumes the formats count JPEG, Bitmap, GIF, PNG,
                // TIFF from zero.
                ImageFormat[] formats = { ImageFormat.Jpeg, ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Png, ImageFormat.Tiff };
                Assert.Equal(formats[(int)type].Guid, written.RawFormat.Guid);
            }
            // The progress label reports the count written and ends at 100.
            Assert.StartsWith("Exported 1 ", export.labelWithBar1.Text);
            Assert.Equal(100, export.labelWithBar1.Value);
        }

        [Fact]
        public void ExportWritesTheEditsNamesTheFilesByTheMaskInTheirOrderAndCopiesTheExifWhenAsked()
        {
            MainForm form = TestCatalogue.Open();
            string folder = TestCatalogue.NewFolder("photos");
            // b is listed before a, so the counter follows list order, not name order.
            ArrayList vios = Catalogue(form,
                TestCatalogue.WriteJpegWithExif(folder, "b.jpg", "2020:01:02 03:04:05"),
                TestCatalogue.WriteJpegWithExif(folder, "a.jpg", "2019:05:17 10:20:30"));
            // a (40 × 30) has a right turn in its editing history.
            EPRotate turn = new EPRotate("1.0", "EPRotate", "Base Params", "1.0");
            turn.RotateType = ENUM_ROTATE.RIGHT;
            // vios[1] is a, the second photo passed to Catalogue.
            int idOfA = ((VirtualImagesObject)vios[1]).IdVirtualImages;
            // The history row is written straight to the database and marked active, so the export
            // has to apply it: a's 40 × 30 comes out as 30 × 40.
            form.dm_local.AddEditingHistoryFromArrayList(new ArrayList { new EditingHistoryObject { IdVirtualPhoto = idOfA, Name = "EPRotate", Active = 1, EditingParamsSet = turn.GetFormattedStringOfXML() } });
            // Worked example: for b, counter 1 becomes "001" and the date taken "2020:01:02
            // 03:04:05" becomes "2020-01-02", giving trip_001_b_2020-01-02.jpg.
            form.form_export.textBox_mask.Text = "trip_{counter}_{name}_{date}";

            form.form_export.ExportPhotos(vios);
            RunExport(form);

            // The names are sorted so the check does not depend on the order the files were
            // written.
            string[] written = Directory.GetFiles(form.form_export.textBox_folder.Text).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "trip_001_b_2020-01-02.jpg", "trip_002_a_2019-05-17.jpg" }, written);
            using (Image image = Image.FromFile(Path.Combine(form.form_export.textBox_folder.Text, written[0])))
            {
                // 0x9003 is the EXIF date-taken tag, an ASCII value ending in NUL; with the
                // window's default settings it is carried into the exported file.
                Assert.Equal("2020:01:02 03:04:05\0", System.Text.Encoding.ASCII.GetString(image.GetPropertyItem(0x9003).Value));
            }
            using (Image image = Image.FromFile(Path.Combine(form.form_export.textBox_folder.Text, written[1])))
            {
                Assert.Equal(new Size(30, 40), image.Size);
            }

            // With an empty mask the file is named a.jpg again, written into the same output
            // folder because form_export is reused.
            form.form_export.textBox_mask.Text = "";
            form.form_export.checkBox_exif.Checked = false;
            form.form_export.ExportPhotos(new ArrayList { vios[1] });
            RunExport(form);
            using (Image image = Image.FromFile(Path.Combine(form.form_export.textBox_folder.Text, "a.jpg")))
            {
                Assert.DoesNotContain(0x9003, image.PropertyIdList);
            }
        }

        /// <summary>The key pressed on the slide on the screen.</summary>
        static void Press(ProgramWindow program, Keys key)
        {
            program.Run(() =>
            {
                // Takes the first owned full-screen form that is visible at full opacity; First
                // throws if there is none.
                Form slide = program.Form.OwnedForms.OfType<FullScreenForm>().First(s => s.Visible && s.Opacity == 1);
                // OnKeyDown is protected on Control, so it is called through reflection, which
                // needs neither focus nor a real key message.
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(slide, new object[] { new KeyEventArgs(key) });
            });
        }

        [Fact]
        public void SlideShowStartsAtTheCurrentPhotoGoesRoundTheListInOrderSpacePausesAndEscapeStops()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pe-slides-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ArrayList list = new ArrayList();
            foreach (Color color in new[] { Color.Red, Color.Lime, Color.Blue })
            {
                // These photos are never catalogued; the list holds bare objects with only a path
                // and a name, each a 40 × 30 image of one colour.
                list.Add(new VirtualImagesObject { FullName = TestCatalogue.WriteImage(folder, color.Name + ".png", 40, 30, color), Name = color.Name });
            }
            using (ProgramWindow program = new ProgramWindow())
            {
                MainForm form = program.Form;
                program.Run(() =>
                {
                    form.arrayCurrentListOfVirtualImages = list;
                    // The current photo is the last one (Blue), so the show should start at index
                    // 2.
                    form.currentImageObject = (VirtualImagesObject)list[2];
                    // The shortest interval lets the WaitFor calls below see the index move
                    // quickly.
                    form.form_slideshow.numericUpDown_interval.Value = 1;
                    program.Item<ToolStripButton>("RUNSLIDESHOW").PerformClick();
                });
                Assert.True(form.boolIsSlideShowMode);
                Assert.Equal(2, form.intSlideShowIndex);
                FullScreenForm slide = program.Get(() => form.OwnedForms.OfType<FullScreenForm>().Single(s => s.Visible));
                Assert.Equal(program.Get(() => Screen.FromControl(form).Bounds), program.Get(() => slide.Bounds));
                // The pixel in the middle of the slide shows which photo is on screen.
                Assert.Equal(Color.Blue.ToArgb(), program.Get(() => ((Bitmap)slide.Image).GetPixel(slide.Width / 2, slide.Height / 2).ToArgb()));

                // From index 2 the show wraps to 0 and then moves to 1.
                program.WaitFor(() => form.intSlideShowIndex == 0);
                program.WaitFor(() => form.intSlideShowIndex == 1);
                Press(program, Keys.Space);
                // While paused, three seconds pass without the index leaving 1.
                System.Threading.Thread.Sleep(3000);
                Assert.Equal(1, form.intSlideShowIndex);
                // A second Space resumes the show, which goes on to index 2.
                Press(program, Keys.Space);
                program.WaitFor(() => form.intSlideShowIndex == 2);

                Press(program, Keys.Escape);
                Assert.False(form.boolIsSlideShowMode);
                // Escape leaves no full-screen form owned by the main form.
                Assert.Empty(program.Get(() => form.OwnedForms.OfType<FullScreenForm>().ToArray()));
            }
        }
    }
}
