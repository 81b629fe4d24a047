/*
 * Starts the real program through ProgramWindow and checks its start-up state, the closing of a
 * copy that may not run, view-mode switching, the language menu, and opening with a photo. Each
 * test acts on the program's UI thread with Run, reads with Get, and uses WaitFor for state
 * reached by background work, such as cataloguing or loading a photo.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Reestr;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace PhotoEditor.Tests
{
    [Collection("Catalogue")]
    public class StartTests
    {
        [Fact]
        public void StartWithoutAPhotoOpensTheEmptyMainWindowAndKeepsItOpen()
        {
            using (ProgramWindow program = new ProgramWindow())
            {
                MainForm form = program.Form;
                // The expected text is looked up through GS, so the wait works with whatever
                // language file is loaded.
                program.WaitFor(() => form.StatusBar_Inprocess.Text == form.GS("other_Allprocessesarecompleted"));

                Assert.True(program.Get(() => form.main_photo_privew.DockState == DockState.Document && form.main_photo_privew.Visible));
                Assert.Null(program.Get(() => form.main_photo_privew.myImageControl1.Image));
                Assert.Equal(ENUM_PROGRAM_MODES.VIEW, form.currentProgramMode);
                Assert.Equal("Add folder", program.Item<ToolStripButton>("ADDFOLDER").Text);
                // Ended(1000) is false when the program is still running a second later.
                Assert.False(program.Ended(1000));
                Assert.True(program.Get(() => form.Visible));
            }
        }

        [Fact]
        public void ACopyThatDidNotTakeTheMutexClosesOnTheNextTick()
        {
            using (ProgramWindow program = new ProgramWindow())
            {
                // Clearing the flag stands for a copy that did not take the mutex; the program
                // must then end within ten seconds and dispose its form.
                program.Run(() => program.Form.boolIsProgramCanRun = false);

                Assert.True(program.Ended(10000));
                Assert.True(program.Form.IsDisposed);
            }
        }

        [Fact]
        public void ViewMenuSwitchesTheModeAndShowsItsWindows()
        {
            using (ProgramWindow program = new ProgramWindow())
            {
                MainForm form = program.Form;
                // The program starts in VIEW mode, with the folders-and-albums pane hidden.
                Assert.True(program.Get(() => form.form_foldersandalbums.IsHidden));

                program.Run(() => program.Item<ToolStripMenuItem>("ORGANIZE").PerformClick());
                Assert.Equal(ENUM_PROGRAM_MODES.ORGANIZE, form.currentProgramMode);
                Assert.False(program.Get(() => form.form_foldersandalbums.IsHidden));
                Assert.True(program.Get(() => form.toolStripButton_Organize.Checked));

                program.Run(() => program.Item<ToolStripMenuItem>("VIEW").PerformClick());
                Assert.Equal(ENUM_PROGRAM_MODES.VIEW, form.currentProgramMode);
                Assert.True(program.Get(() => form.form_foldersandalbums.IsHidden));
            }
        }

        [Fact]
        public void LanguageMenuListsTheLanguageFilesAndSwitchingReloadsTheStrings()
        {
            using (ProgramWindow program = new ProgramWindow())
            {
                EasyDigitalPhotoEditor.MultiLanguage before = program.Form.ML;
                // Language menu items are found by the full path of their language file and show
                // the file name without its extension.
                ToolStripMenuItem english = program.Item<ToolStripMenuItem>(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages"), "English.xml"));
                Assert.Equal("English", english.Text);
                Assert.True(english.Checked);

                program.Run(() => english.PerformClick());
                // Clicking the language replaces ML with a new object, even when it is the
                // language already checked.
                Assert.NotSame(before, program.Form.ML);
                Assert.Equal("ON", program.Form.GS(""));
            }
        }

        private static void WritePhoto(string path, int width, int height, Color color)
        {
            using (Bitmap photo = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(photo)) g.Clear(color);
                photo.Save(path, ImageFormat.Jpeg);
            }
        }

        [Fact]
        public void StartWithAPhotoShowsItFittedAndNextShowsTheNextPhoto()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pe-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string first = Path.Combine(folder, "a.jpg");
            // The photos differ in orientation, 400 × 200 and 200 × 400, so SrcRect shows which
            // one is on the board.
            WritePhoto(first, 400, 200, Color.Red);
            WritePhoto(Path.Combine(folder, "b.jpg"), 200, 400, Color.Blue);

            using (ProgramWindow program = ProgramWindow.Start(first))
            {
                DrawingBoard board = program.Form.main_photo_privew.myImageControl1.DrawingBoard1;
                // The photo shows at once; its folder is catalogued before the next one can be shown.
                program.WaitFor(() => board.SrcRect == new Rectangle(0, 0, 400, 200) && !program.Form.boolIsThisFirstImageLoading);
                // Fitted zoom is the smaller of the two ratios; on an 800 × 300 board,
                // min(800/400, 300/200) = 1.5.
                Assert.Equal(program.Get(() => Math.Min(board.Width / 400.0, board.Height / 200.0)), board.ZoomFactor, 6);

                program.Run(() => program.Item<ToolStripButton>("NEXT").PerformClick());
                // NEXT moves to b.jpg, the other photo in the folder.
                program.WaitFor(() => board.SrcRect == new Rectangle(0, 0, 200, 400));
            }
        }
    }
}
