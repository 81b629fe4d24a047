/*
 * Drives MainForm and its edit windows end to end on real image files: replaying a photo's editing
 * history, recording Apply and undo steps in the catalogue, freeing preview bitmaps, late
 * thumbnail loads, the background render worker and the Edit menu. Most tests take the form from
 * TestCatalogue.Open, set its stacks, frames and current photo by hand, and call worker methods
 * such as methodNewAddedFilesFactory directly instead of waiting for them. The render test and
 * EditMenuTests use a running ProgramWindow instead and reach it through Run, Get and WaitFor.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using EasyDigitalPhotoEditor.EditWindows;
using Reestr;
using Xunit;

namespace PhotoEditor.Tests
{
    /// <summary>
    /// Tests in the Catalogue collection run one after another rather than in parallel, so no other
    /// class of that collection touches the form state and stacks these tests overwrite while they
    /// run.
    /// </summary>
    [Collection("Catalogue")]
    public class EditingTests
    {
        /// <summary>
        /// Builds one history row for a rotation: the EPRotate set's XML becomes EditingParamsSet,
        /// Order sets where the step runs in a replay, and Active 0 leaves the step out, as the
        /// replay test shows.
        /// </summary>
        static EditingHistoryObject Rotate(ENUM_ROTATE type, int order, int active)
        {
            EPRotate ep = new EPRotate("1.0", "EPRotate", "Base Params", "1.0");
            ep.RotateType = type;
            return new EditingHistoryObject { Name = "EPRotate", Order = order, Active = active, EditingParamsSet = ep.GetFormattedStringOfXML() };
        }

        /// <summary>A PNG of 3 × 2 pixels, red at the top left, blue elsewhere.</summary>
        static string WriteMarkedPhoto(string folder)
        {
            // The file name is fixed, so each call needs its own folder; a second call into the
            // same folder would overwrite the file.
            string path = Path.Combine(folder, "a.png");
            using (Bitmap bmp = new Bitmap(3, 2))
            {
                // The single red corner pixel is the marker the replay test follows through each
                // turn and flip.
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
            // This object is not read from the catalogue; the path, the extension and the history
            // list on the next line are all the test gives the replay.
            VirtualImagesObject vio = new VirtualImagesObject { FullName = path, Ext = ".png" };
            // The list is in neither Order nor the order the steps must run in; applying them in
            // list order would leave the red pixel somewhere else.
            vio.arrayOfEditingHistory = new ArrayList { Rotate(ENUM_ROTATE.MIRROR_X, 2, 1), Rotate(ENUM_ROTATE.LEFT, 3, leftActive), Rotate(ENUM_ROTATE.RIGHT, 1, 1) };

            // Steps run by Order: RIGHT (1) turns 3 × 2 into 2 × 3 and moves red from (0,0) to
            // (1,0), then MIRROR_X (2) moves it to (0,0). With leftActive 1, LEFT (3) turns 2 × 3
            // back into 3 × 2 and moves red to (0,1), the second data row.
            Bitmap img = (Bitmap)form.GetLastImageAfterAllEditingHistory(vio);

            Assert.Equal(new Size(width, height), img.Size);
            Assert.Equal(Color.Red.ToArgb(), img.GetPixel(redX, redY).ToArgb());
            // A fresh object for the same file with no history still comes back 3 × 2, so the
            // replay above left the original at the path as it was.
            Assert.Equal(new Size(3, 2), form.GetLastImageAfterAllEditingHistory(new VirtualImagesObject { FullName = path, Ext = ".png" }).Size);
        }

        /// <summary>A new catalogue in Edit mode with one red 40 × 30 photo loaded as the current one.</summary>
        static VirtualImagesObject OpenAPhotoForEditing(MainForm form)
        {
            // The language set is assigned before any panel or window is built, from English.xml
            // in the program's languages folder.
            form.ML = new MultiLanguage(Path.Combine(MultiLanguage.GetLanguagesFolder(), "English.xml"));
            // A new stack, so the id an Apply pushes is the only entry the test later pops.
            form.stackForVIOWichMustRender = new Stack();
            string folder = TestCatalogue.NewFolder("edge");
            string path = TestCatalogue.WriteImage(folder, "a.jpg", 40, 30, Color.Red);
            form.AddDirectoryToDb_New(folder);
            // Pops the entry AddDirectoryToDb_New queued for the folder and runs the new-files
            // factory on it on this thread, so the photo is in the catalogue before the lookup
            // below.
            form.methodNewAddedFilesFactory(form.stackForNewAddedFiles.Pop());
            // The photo is found by the MD5 computed from its file.
            VirtualImagesObject vio = form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(path));
            // Mode, current photo and the current frame's object, original bitmap and ORIGINAL
            // status together stand for a photo loaded and shown in Edit mode.
            form.currentProgramMode = ENUM_PROGRAM_MODES.EDIT;
            form.currentImageObject = vio;
            form.allFilesListFrame = new AllFilesListFrame();
            form.allFilesListFrame.imageFrameCurrent.imageobject = vio;
            form.allFilesListFrame.imageFrameCurrent.imgOriginal = new Bitmap(path);
            form.allFilesListFrame.imageFrameCurrent.imgStatus = ENUM_IMAGE_STATUS.ORIGINAL;
            return vio;
        }

        // Apply in the Edge panel of the effects window: one history row with the kernel size in
        // its XML, the photo waits for its render, the panel's picture is the step's preview.
        [Fact]
        public void EdgePanelApplyRecordsOneHistoryRowWithItsXml()
        {
            MainForm form = TestCatalogue.Open();
            VirtualImagesObject vio = OpenAPhotoForEditing(form);
            // A new window that is never shown; ShowPanel alone makes the Edge panel its current
            // panel.
            EffectsEditWindow window = new EffectsEditWindow();

            window.ShowPanel(ENUM_PROGRAM_Active_Panels.Edit_EFEdge_Panel);
            Assert.Same(window.edgePanel, window.currentPanel);
            // A radius typed below the slider's minimum leaves the slider at its minimum.
            TextBox radius = (TextBox)typeof(Edit_EFEdge_Panel).GetField("textBox_radius", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window.edgePanel);
            // The box is a private field, so it is reached by reflection; the assert shows the
            // slider's minimum is 2.
            radius.Text = "1";
            Assert.Equal(2, window.edgePanel.colorSlider_Radius.Value);
            // The box allows one decimal place; the kernel size is the whole part.
            radius.Text = 4.5.ToString(System.Globalization.CultureInfo.CurrentCulture);
            // 4.5 is formatted with the current culture, so the text carries the local decimal
            // separator.
            Assert.Equal(4, window.edgePanel.colorSlider_Radius.Value);
            // The slider is then set directly to 6, the value the recorded XML must hold.
            window.edgePanel.colorSlider_Radius.Value = 6;
            // Applies without a click; the assertions below check the catalogue row, the render
            // marker, the render stack and the preview cache it leaves.
            window.edgePanel.ApplyForOneFunction();

            // Assert.Single fails if Apply wrote no row or more than one for this photo.
            EditingHistoryObject step = (EditingHistoryObject)Assert.Single(form.dm_local.GetArrayEditingHistoryByVirtualId(vio.IdVirtualImages));
            Assert.Equal("EPEdge", step.Name);
            // The stored EditingParamsSet is parsed back with the EPEdge string constructor; its
            // radius must be the slider's 6.
            Assert.Equal(6, new EPEdge(step.EditingParamsSet).radius);
            // Reserved1 on the stored photo row is 1, the marker the render worker test waits to
            // see cleared.
            Assert.Equal(1, form.dm_local.GetVirtualImageById(vio.IdVirtualImages).Reserved1);
            // Pop throws on an empty stack, so this also proves Apply queued the photo for
            // rendering.
            Assert.Equal(vio.IdVirtualImages, form.stackForVIOWichMustRender.Pop());
            // The step's preview is in the current image's cache, the picture the panel shows.
            Assert.True(form.IsCashOfCurrentImageExistHistoryEdition(step));
        }

        // Each preview redraw of an effect panel lets go of the preview it replaces, but not of
        // board 1's copy of the photo, which im holds until the first preview.
        [Theory]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_EFEdge_Panel)]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_EFSoftLight_Panel)]
        public void EffectPanelRedrawLetsGoOfTheLastPreview(ENUM_PROGRAM_Active_Panels type)
        {
            OpenAPhotoForEditing(TestCatalogue.Open());
            EffectsEditWindow window = new EffectsEditWindow();
            window.ClientSize = new Size(1000, 700);
            window.ShowPanel(type);
            UserControl panel = window.currentPanel;
            // GetMethod without binding flags finds only public methods, so
            // UpdateCurrentWorkedImage must be public on each panel type tested.
            MethodInfo redraw = panel.GetType().GetMethod("UpdateCurrentWorkedImage");
            // Reads the Image of a private MyImageControl field by name: myImageControl1 holds the
            // photo, myImageControl2 the preview.
            Func<string, Image> board = name => ((MyImageControl)panel.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel)).Image;

            redraw.Invoke(panel, new object[] { ENUM_SPEED_MODES.FAST });
            // The first preview is kept so it can be checked after the second redraw replaces it.
            Image first = board("myImageControl2");
            redraw.Invoke(panel, new object[] { ENUM_SPEED_MODES.FAST });

            // Width 40 is the photo's own, and reading it proves that image is still alive.
            Assert.Equal(40, board("myImageControl1").Width);
            // A disposed System.Drawing Image throws ArgumentException when its Width is read, so
            // this shows the first preview was disposed.
            Assert.Throws<ArgumentException>(() => first.Width);
            // The new preview is alive and has a width.
            Assert.NotEqual(0, board("myImageControl2").Width);
        }

        // The basic window's undo items: the last step of the selected photos, all steps of the
        // current photo (UNDO Tag), all steps of the selected photos; the photo waits for its render.
        [Theory]
        [InlineData("menuItem_UndoLastStep", 2)]
        [InlineData("menuItem_UndoAll", 0)]
        [InlineData("menuItem_UndoAllSelected", 0)]
        public void UndoRemovesTheLastStepOrAllAndRendersAgain(string item, int remaining)
        {
            MainForm form = TestCatalogue.Open();
            form.stackForVIOWichMustRender = new Stack();
            string folder = TestCatalogue.NewFolder("undo");
            string path = TestCatalogue.WriteImage(folder, "a.jpg", 40, 30, Color.Red);
            form.AddDirectoryToDb_New(folder);
            form.methodNewAddedFilesFactory(form.stackForNewAddedFiles.Pop());
            VirtualImagesObject vio = form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(path));
            // Three active rotations with Order 1 to 3; undoing the last step leaves the first two
            // in order, so remaining is 2.
            ArrayList steps = new ArrayList { Rotate(ENUM_ROTATE.RIGHT, 1, 1), Rotate(ENUM_ROTATE.MIRROR_X, 2, 1), Rotate(ENUM_ROTATE.LEFT, 3, 1) };
            // Each row is tied to the photo before it is stored; the ids compared below are read
            // from these same objects after storing.
            foreach (EditingHistoryObject step in steps) step.IdVirtualPhoto = vio.IdVirtualImages;
            form.dm_local.AddEditingHistoryFromArrayList(steps);
            form.allFilesListFrame = new AllFilesListFrame();
            form.allFilesListFrame.imageFrameCurrent.imageobject = vio;
            // GetUninitializedObject creates the list form without running its constructor; only
            // its thumbnail array is set, holding this photo as the one selected item.
            form.form_ImagesList = (Reestr.SubSystemForms.ImagesListForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Reestr.SubSystemForms.ImagesListForm));
            form.form_ImagesList.itemThumbNailItem = new[] { new ShablonOfthabnails { virtualimageobject = vio, bool_selected = true } };
            // Delegate.CreateDelegate binds the form's MainMenuClick by name, so the window's menu
            // items reach the main form's handler.
            BasicEditWindow window = new BasicEditWindow((EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "MainMenuClick"));

            // Items[item] finds the menu item by its Name, and PerformClick raises its Click.
            window.menuStrip_Actions.Items[item].PerformClick();

            ArrayList left = form.dm_local.GetArrayEditingHistoryByVirtualId(vio.IdVirtualImages);
            Assert.Equal(remaining, left.Count);
            // The remaining rows must be the first steps in Order, matched by global id: undoing
            // the last step keeps the RIGHT and MIRROR_X rows.
            for (int i = 0; i < remaining; i++)
                Assert.Equal(((EditingHistoryObject)steps[i]).IdEditingHistory_Global, ((EditingHistoryObject)left[i]).IdEditingHistory_Global);
            // Each of the three items marks the photo for rendering again and pushes it on the
            // render stack.
            Assert.Equal(1, form.dm_local.GetVirtualImageById(vio.IdVirtualImages).Reserved1);
            Assert.Equal(vio.IdVirtualImages, form.stackForVIOWichMustRender.Pop());
        }

        // The thumbnail loads run beside the photo's own load: one that ends last (current, next or
        // previous frame) leaves the frame ORIGINAL, so its edit panel can open.
        [Fact]
        public void ALateThumbnailLeavesTheLoadedPhotoReadyForEditing()
        {
            MainForm form = TestCatalogue.Open();
            string folder = TestCatalogue.NewFolder("late");
            string path = TestCatalogue.WriteImage(folder, "a.jpg", 40, 30, Color.Red);
            form.AddDirectoryToDb_New(folder);
            form.methodNewAddedFilesFactory(form.stackForNewAddedFiles.Pop());
            // Runs the thumbnail worker step on this thread so the photo's stored thumbnail exists
            // before the frame loads it.
            form.methodThumbnailFactory(form.stackForThumbNails.Pop());
            FileImageFrame frame = new FileImageFrame();
            frame.imageobject = form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(path));
            // ORIGINAL is set first, as if the photo's own load had already ended.
            frame.imgStatus = ENUM_IMAGE_STATUS.ORIGINAL;

            // Run after ORIGINAL, these are the late loads; none of them may change the status.
            frame.PrepareThumbnail();
            frame.NextPrepareThumbnail();
            frame.PrevPrepareThumbnail();

            // The thumbnail did load, so the calls above did their work.
            Assert.NotNull(frame.imgThumbnail);
            Assert.Equal(ENUM_IMAGE_STATUS.ORIGINAL, frame.imgStatus);
        }

        // A photo waiting for its render: the render worker, started by its timer, replays the
        // history, stores the edited thumbnail, the preview of the last step and the new size,
        // and clears the marker.
        [Fact]
        public void RenderWorkerMakesTheEditedThumbnailAndPreview()
        {
            // A unique folder under the temp path, outside TestCatalogue; its parent is deleted at
            // the end.
            string folder = Path.Combine(Path.Combine(Path.GetTempPath(), "pe-test-" + Guid.NewGuid().ToString("N")), "render");
            Directory.CreateDirectory(folder);
            string path = TestCatalogue.WriteImage(folder, "a.jpg", 40, 30, Color.Red);
            // ProgramWindow.Start runs the program on this folder; the using block disposes it
            // before the folder is deleted.
            using (ProgramWindow program = ProgramWindow.Start(folder))
            {
                MainForm form = program.Form;
                string md5 = form.GetMD5FromFileName(path);
                // Waits until the program's own catalogue pass has given the photo a positive
                // Idtn, so its row exists before history is added.
                program.WaitFor(() => form.dm_local.GetVirtualImageByMD5(md5).Idtn > 0);
                VirtualImagesObject vio = form.dm_local.GetVirtualImageByMD5(md5);
                EditingHistoryObject step = Rotate(ENUM_ROTATE.RIGHT, 1, 1);
                step.IdVirtualPhoto = vio.IdVirtualImages;
                // History row, marker 1 and render-stack entry are set in one program.Run call,
                // the same state an Apply leaves.
                program.Run(() =>
                {
                    form.dm_local.AddEditingHistoryFromArrayList(new ArrayList { step });
                    form.SetReserverdForVIO1(vio, 1);
                    form.AddVIOWichMustRenderToStack(vio.IdVirtualImages);
                });

                // Reserved1 back at 0 is the signal that the worker has rendered the photo.
                program.WaitFor(() => form.dm_local.GetVirtualImageById(vio.IdVirtualImages).Reserved1 == 0);

                VirtualImagesObject rendered = form.dm_local.GetVirtualImageById(vio.IdVirtualImages);
                // Turning the 40 × 30 photo right stores 30 wide by 40 high.
                Assert.Equal(new Size(30, 40), new Size(rendered.Width, rendered.Height));
                using (Image thumbnail = form.GetCurrentRezizedImageThumbNailById(rendered))
                    Assert.Equal(new Size(30, 40), thumbnail.Size);
                // The preview cached for the step is the rotated photo as well.
                using (Image preview = form.GetCashFromTempFolderEditingHistory(step))
                    Assert.Equal(new Size(30, 40), preview.Size);
            }
            // Deletes the parent pe-test folder and everything under it.
            Directory.Delete(Path.GetDirectoryName(folder), true);
        }
    }

    /// <summary>
    /// IClassFixture gives every row of the theory below the same running ProgramWindow, so each
    /// row starts from the mode and window the previous row left.
    /// </summary>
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
            // The item is found by tagOrName, and the click goes through program.Run.
            ToolStripMenuItem item = program.Item<ToolStripMenuItem>(tagOrName);
            program.Run(() => item.PerformClick());

            Assert.Equal(ENUM_PROGRAM_MODES.EDIT, form.currentProgramMode);
            Assert.Equal(panel, form.currentActivePanelType);
            // The window hosting the panel; its type follows the panel's group: basic, colour
            // adjustments or effects.
            EditWindow window = form.GetEditWindowOfPanel(panel);
            Assert.IsType(windowType, window);
            // Shown means not hidden, the active content of its pane, and titled with the menu
            // item's text.
            Func<bool> shown = () => !window.IsHidden && window.Pane.ActiveContent == window && window.Text == item.Text;
            Assert.True(program.Get(shown));

            // VIEW hides the window; EDIT then brings the same window object back.
            program.Run(() => program.Item<ToolStripMenuItem>("VIEW").PerformClick());
            Assert.True(program.Get(() => window.IsHidden));
            program.Run(() => program.Item<ToolStripMenuItem>("EDIT").PerformClick());
            Assert.True(program.Get(shown));
        }
    }
}
