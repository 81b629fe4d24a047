using System;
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
                program.WaitFor(() => form.StatusBar_Inprocess.Text == form.GS("other_Allprocessesarecompleted"));

                Assert.True(program.Get(() => form.main_photo_privew.DockState == DockState.Document && form.main_photo_privew.Visible));
                Assert.Null(program.Get(() => form.main_photo_privew.myImageControl1.Image));
                Assert.Equal(ENUM_PROGRAM_MODES.VIEW, form.currentProgramMode);
                Assert.Equal("Add folder", program.Item<ToolStripButton>("ADDFOLDER").Text);
                Assert.False(program.Ended(1000));
                Assert.True(program.Get(() => form.Visible));
            }
        }

        [Fact]
        public void ACopyThatDidNotTakeTheMutexClosesOnTheNextTick()
        {
            using (ProgramWindow program = new ProgramWindow())
            {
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
                ToolStripMenuItem english = program.Item<ToolStripMenuItem>(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages"), "English.xml"));
                Assert.Equal("English", english.Text);
                Assert.True(english.Checked);

                program.Run(() => english.PerformClick());
                Assert.NotSame(before, program.Form.ML);
                Assert.Equal("ON", program.Form.GS(""));
            }
        }
    }
}
