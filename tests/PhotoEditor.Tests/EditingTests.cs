using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using EasyDigitalPhotoEditor.EditWindows;
using Reestr;
using Xunit;

namespace PhotoEditor.Tests
{
    [Collection("Catalogue")]
    public class EditingTests
    {
        static EditingHistoryObject Rotate(ENUM_ROTATE type, int order, int active)
        {
            EPRotate ep = new EPRotate("1.0", "EPRotate", "Base Params", "1.0");
            ep.RotateType = type;
            return new EditingHistoryObject { Name = "EPRotate", Order = order, Active = active, EditingParamsSet = ep.GetFormattedStringOfXML() };
        }

        /// <summary>A PNG of 3 × 2 pixels, red at the top left, blue elsewhere.</summary>
        static string WriteMarkedPhoto(string folder)
        {
            string path = Path.Combine(folder, "a.png");
            using (Bitmap bmp = new Bitmap(3, 2))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Blue);
                bmp.SetPixel(0, 0, Color.Red);
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }

        // Right then mirror: the steps run in Order, not in list order; the left turn counts only when active.
        [Theory]
        [InlineData(0, 2, 3, 0, 0)]
        [InlineData(1, 3, 2, 0, 1)]
        public void ReplayRunsTheActiveStepsInOrderOnTheOriginal(int leftActive, int width, int height, int redX, int redY)
        {
            MainForm form = TestCatalogue.Open();
            string path = WriteMarkedPhoto(TestCatalogue.NewFolder("replay"));
            VirtualImagesObject vio = new VirtualImagesObject { FullName = path, Ext = ".png" };
            vio.arrayOfEditingHistory = new ArrayList { Rotate(ENUM_ROTATE.MIRROR_X, 2, 1), Rotate(ENUM_ROTATE.LEFT, 3, leftActive), Rotate(ENUM_ROTATE.RIGHT, 1, 1) };

            Bitmap img = (Bitmap)form.GetLastImageAfterAllEditingHistory(vio);

            Assert.Equal(new Size(width, height), img.Size);
            Assert.Equal(Color.Red.ToArgb(), img.GetPixel(redX, redY).ToArgb());
            Assert.Equal(new Size(3, 2), form.GetLastImageAfterAllEditingHistory(new VirtualImagesObject { FullName = path, Ext = ".png" }).Size);
        }
    }

    [Collection("Catalogue")]
    public class EditMenuTests : IClassFixture<ProgramWindow>
    {
        private readonly ProgramWindow program;
        private readonly MainForm form;

        public EditMenuTests(ProgramWindow program)
        {
            this.program = program;
            form = program.Form;
        }

        // Each Edit-menu item opens the window of its panel in Edit mode; leaving Edit mode and
        // coming back shows it again. The colour-balance Tag begins with a Cyrillic С.
        [Theory]
        [InlineData("CROP", ENUM_PROGRAM_Active_Panels.Edit_BA_Crop, typeof(BasicEditWindow))]
        [InlineData("STR", ENUM_PROGRAM_Active_Panels.Edit_BA_Straighten, typeof(BasicEditWindow))]
        [InlineData("RESIZE", ENUM_PROGRAM_Active_Panels.Edit_BA_Resize, typeof(BasicEditWindow))]
        [InlineData("BRIGHTNESS", ENUM_PROGRAM_Active_Panels.EditCABrightnessAndContrast, typeof(ColorAdjustmentsEditWindow))]
        [InlineData("levelsToolStripMenuItem", ENUM_PROGRAM_Active_Panels.EditCALevels, typeof(ColorAdjustmentsEditWindow))]
        [InlineData("Saturation", ENUM_PROGRAM_Active_Panels.EditCASaturation, typeof(ColorAdjustmentsEditWindow))]
        [InlineData("Colorize", ENUM_PROGRAM_Active_Panels.EditCAColorize, typeof(ColorAdjustmentsEditWindow))]
        [InlineData("\u0421olorbalance", ENUM_PROGRAM_Active_Panels.EditCAColorBalance, typeof(ColorAdjustmentsEditWindow))]
        [InlineData("Colorstretch", ENUM_PROGRAM_Active_Panels.EditCAColorStretch, typeof(ColorAdjustmentsEditWindow))]
        [InlineData("Unsharp mask", ENUM_PROGRAM_Active_Panels.Edit_EFUnSharpMask_Panel, typeof(EffectsEditWindow))]
        [InlineData("Sepia", ENUM_PROGRAM_Active_Panels.Edit_EFSepia_Panel, typeof(EffectsEditWindow))]
        [InlineData("Gaussian blur", ENUM_PROGRAM_Active_Panels.Edit_EFGaussianBlur_Panel, typeof(EffectsEditWindow))]
        [InlineData("Jitter", ENUM_PROGRAM_Active_Panels.Edit_EFJitter_Panel, typeof(EffectsEditWindow))]
        [InlineData("Add noise", ENUM_PROGRAM_Active_Panels.Edit_EFNoise_Panel, typeof(EffectsEditWindow))]
        [InlineData("Soft light", ENUM_PROGRAM_Active_Panels.Edit_EFSoftLight_Panel, typeof(EffectsEditWindow))]
        [InlineData("Edge effect", ENUM_PROGRAM_Active_Panels.Edit_EFEdge_Panel, typeof(EffectsEditWindow))]
        [InlineData("Soft focus", ENUM_PROGRAM_Active_Panels.Edit_EFSoftFocuse_Panel, typeof(EffectsEditWindow))]
        public void EditMenuItemOpensTheWindowOfItsPanel(string tagOrName, ENUM_PROGRAM_Active_Panels panel, Type windowType)
        {
            ToolStripMenuItem item = program.Item<ToolStripMenuItem>(tagOrName);
            program.Run(() => item.PerformClick());

            Assert.Equal(ENUM_PROGRAM_MODES.EDIT, form.currentProgramMode);
            Assert.Equal(panel, form.currentActivePanelType);
            EditWindow window = form.GetEditWindowOfPanel(panel);
            Assert.IsType(windowType, window);
            Func<bool> shown = () => !window.IsHidden && window.Pane.ActiveContent == window && window.Text == item.Text;
            Assert.True(program.Get(shown));

            program.Run(() => program.Item<ToolStripMenuItem>("VIEW").PerformClick());
            Assert.True(program.Get(() => window.IsHidden));
            program.Run(() => program.Item<ToolStripMenuItem>("EDIT").PerformClick());
            Assert.True(program.Get(shown));
        }
    }
}
