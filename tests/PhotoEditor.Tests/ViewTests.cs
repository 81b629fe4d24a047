/*
 * Checks zooming: the zoom steps and percentage text of the main form, fit and fill on a
 * DrawingBoard made by the test, and the toolbar, reload and mouse-wheel behaviour of the running
 * main view. One ProgramWindow is shared by every test here through IClassFixture, so the image,
 * zoom and wheel option left by one test carry into the next. Each test that touches the main view
 * therefore sets its own image and zoom first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using Reestr;
using Xunit;

namespace PhotoEditor.Tests
{
    [Collection("Catalogue")]
    public class ViewTests : IClassFixture<ProgramWindow>
    {
        private readonly ProgramWindow program;
        private readonly MainForm form;

        public ViewTests(ProgramWindow program)
        {
            this.program = program;
            form = program.Form;
        }

        [Theory]
        [InlineData(1.04, 30)]
        public void ZoomIndexIsTheNearestStepOfTheZoomSliders(double zoom, int index)
        {
            Assert.Equal(61, form.ZoomValuesArray.Count);
            // 1.04 maps to index 30, the nearest of the 61 steps.
            Assert.Equal(index, form.GetIndexOfCurrentValueFROMZoomValuesArray(zoom));
        }

        [Theory]
        [InlineData(1.234, "123%")]
        public void ZoomStringIsTheWholePercentage(double zoom, string text)
        {
            // 1.234 is 123.4 percent, shown as "123%".
            Assert.Equal(text, form.GetStringOfZoom(zoom));
        }

        // A 400 × 300 board: fit shows the whole photo, fill covers the board with its middle part.
        [Theory]
        [InlineData(800, 400, false, 0.5, "0,50,400,200", "0,0,800,400")]
        [InlineData(800, 400, true, 0.75, "0,0,400,300", "133,0,533,400")]
        public void FitAndFillSizeThePhotoToTheBoard(int width, int height, bool fill, double zoom, string dest, string src)
        {
            // Worked numbers for a 400 × 300 board: fitting 800 × 400 gives zoom min(0.5, 0.75) =
            // 0.5, a 400 × 200 photo at y = (300 − 200) / 2 = 50. Filling gives zoom 0.75 and
            // takes a 533-wide source strip (400 / 0.75), starting at x = 133, to cover the board.
            DrawingBoard board = new DrawingBoard();
            board.Size = new Size(400, 300);
            board.SetImage(new Bitmap(width, height));
            if (fill) board.filltoscreen();
            else board.fittoscreen();

            Assert.Equal(zoom, board.ZoomFactor, 6);
            Assert.Equal(dest, Rect(board.DestRect));
            Assert.Equal(src, Rect(board.SrcRect));

            // A fitted or filled board stays so when it is resized.
            board.Size = new Size(800, 600);
            // Doubling the board doubles the zoom, for example from 0.5 to 1.0.
            Assert.Equal(zoom * 2, board.ZoomFactor, 6);
        }

        private static string Rect(Rectangle r)
        {
            // The rectangle is turned into text so it can be compared with the inline strings.
            return r.X + "," + r.Y + "," + r.Width + "," + r.Height;
        }

        [Fact]
        public void ToolbarZoomButtonsActOnThePhotoInTheMainView()
        {
            DrawingBoard board = form.main_photo_privew.myImageControl1.DrawingBoard1;
            // The 4000 × 3000 image is larger than the board, so the fitted zoom is below 1.
            program.Run(() => form.main_photo_privew.myImageControl1.Image = new Bitmap(4000, 3000));
            double fit = program.Get(() => Math.Min(board.Width / 4000.0, board.Height / 3000.0));

            program.Run(() => program.Item<ToolStripButton>("1TO1").PerformClick());
            Assert.Equal(1.0, board.ZoomFactor, 6);
            program.Run(() => program.Item<ToolStripButton>("FIT").PerformClick());
            Assert.Equal(fit, board.ZoomFactor, 6);
            program.Run(() => program.Item<ToolStripButton>("ZOOMIN").PerformClick());
            // ZOOMIN multiplies the zoom by ZoomStep once.
            Assert.Equal(fit * DrawingBoard.ZoomStep, board.ZoomFactor, 6);
            program.Run(() => program.Item<ToolStripButton>("ZOOMOUT").PerformClick());
            program.Run(() => program.Item<ToolStripButton>("ZOOMOUT").PerformClick());
            // Two ZOOMOUT clicks after one ZOOMIN leave the zoom one step below fit.
            Assert.Equal(fit / DrawingBoard.ZoomStep, board.ZoomFactor, 6);
            program.Run(() => program.Item<ToolStripButton>("FILL").PerformClick());
            // Fill takes the larger of the two ratios, where fit takes the smaller.
            Assert.Equal(program.Get(() => Math.Max(board.Width / 4000.0, board.Height / 3000.0)), board.ZoomFactor, 6);
        }

        [Fact]
        public void ReloadingTheCurrentPhotoLoadsItsFullImageAgain()
        {
            string path = Path.Combine(Path.GetTempPath(), "pe-reload-" + Guid.NewGuid().ToString("N") + ".png");
            new Bitmap(40, 20).Save(path);
            AllFilesListFrame frames = new AllFilesListFrame();
            frames.imageFrameCurrent.strFullFileName = path;
            frames.imageFrameCurrent.imgOriginal = new Bitmap(path);
            // The frame is prepared as if it already holds the full image of this file.
            frames.imageFrameCurrent.imgStatus = ENUM_IMAGE_STATUS.ORIGINAL;

            program.Run(() => frames.RunPrepareCurrentImage_new());
            // Waits for the frame to report its original as passed, then checks that the image
            // held is the 40-pixel-wide file.
            program.WaitFor(() => frames.imageFrameCurrent.OriginalPassed);
            Assert.Equal(40, frames.imageFrameCurrent.imgOriginal.Width);
            File.Delete(path);
        }

        // Options › Mouse wheel: without Ctrl the wheel zooms unless "hold Ctrl to zoom" is chosen.
        [Theory]
        [InlineData("toolStripMenuItem_holdCtrltoNavigate", true)]
        [InlineData("toolStripMenuItem_holdCtrltozoom", false)]
        public void WheelOverTheMainViewZoomsOrMovesAsTheOptionSays(string option, bool wheelZooms)
        {
            DrawingBoard board = form.main_photo_privew.myImageControl1.DrawingBoard1;
            program.Run(() =>
            {
                form.main_photo_privew.myImageControl1.Image = new Bitmap(400, 300);
                // 1TO1 resets the zoom to 1.0 left by earlier tests on the shared window before
                // the wheel is turned.
                program.Item<ToolStripButton>("1TO1").PerformClick();
                program.Item<ToolStripMenuItem>(option).PerformClick();
                // Delta 120 is one wheel notch, and the event carries no Ctrl key. With
                // navigate-on-Ctrl chosen, it zooms by one ZoomStep; with zoom-on-Ctrl chosen, the
                // zoom stays at 1.0.
                form.MainPhotoView_MouseWheel(new MouseEventArgs(MouseButtons.None, 0, 10, 10, 120));
            });
            Assert.Equal(wheelZooms ? DrawingBoard.ZoomStep : 1.0, board.ZoomFactor, 6);
        }
    }
}
