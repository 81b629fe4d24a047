/*
 * Tests the image filters one factory at a time on tiny bitmaps built pixel by pixel, with no form
 * or catalogue. Each test fills a parameter set through P, passes it to its factory and compares a
 * few output pixels or the output size with values worked out by hand, allowing ±1 through Near
 * where rounding may differ.
 */
using System;
using System.Drawing;
using EasyDigitalPhotoEditor;
using EasyDigitalPhotoEditor.EffectFactories;
using Reestr;
using Xunit;

namespace PhotoEditor.Tests
{
    public class EffectTests
    {
        /// <summary>
        /// Builds a w × h bitmap with colour(x, y) at each pixel; tests use the function to plant a
        /// marker or encode position.
        /// </summary>
        static Bitmap Make(int w, int h, Func<int, int, Color> colour)
        {
            Bitmap bmp = new Bitmap(w, h);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++) bmp.SetPixel(x, y, colour(x, y));
            return bmp;
        }

        static Bitmap Grey(int w, int h, int v) { return Make(w, h, (x, y) => Color.FromArgb(v, v, v)); }

        /// <summary>
        /// Filters return Image; the cast assumes a Bitmap, which GetPixel needs.
        /// </summary>
        static Color At(Image img, int x, int y) { return ((Bitmap)img).GetPixel(x, y); }

        /// <summary>
        /// Sets fields on a new parameter set inline and returns it, so a set can be built in one
        /// expression.
        /// </summary>
        static T P<T>(T ep, Action<T> set) { set(ep); return ep; }

        /// <summary>
        /// Lets the result be off by one either way, for rounding.
        /// </summary>
        static void Near(int expected, int actual) { Assert.InRange(actual, expected - 1, expected + 1); }

        /// <summary>
        /// Version and type strings passed to every parameter set's constructor.
        /// </summary>
        static string V = "1.0", B = "Base Params";

        [Theory]
        [InlineData(ENUM_ROTATE.LEFT, 0, 2)]
        [InlineData(ENUM_ROTATE.RIGHT, 1, 0)]
        [InlineData(ENUM_ROTATE.ROTATE180, 2, 1)]
        [InlineData(ENUM_ROTATE.MIRROR_X, 2, 0)]
        [InlineData(ENUM_ROTATE.MIRROR_Y, 0, 1)]
        public void RotateFlipMovesTheTopLeftPixel(ENUM_ROTATE type, int x, int y)
        {
            // Red only at (0,0) of a 3 × 2 image; after each turn or flip the red pixel shows
            // where the top-left corner went, e.g. RIGHT gives 2 × 3 with red at (1,0), and
            // MIRROR_Y keeps 3 × 2 with red at (0,1).
            Bitmap src = Make(3, 2, (i, j) => i + j == 0 ? Color.Red : Color.Blue);
            Image img = new RotateFlipFactory(type).CreateImageAfterRotateFilter(src);
            Assert.Equal(Color.Red.ToArgb(), At(img, x, y).ToArgb());
            // The source still has red at (0,0), so the filter writes a new image and leaves its
            // input alone.
            Assert.Equal(Color.Red.ToArgb(), At(src, 0, 0).ToArgb());
        }

        [Fact]
        public void CropKeepsTheEdgeRectangle()
        {
            Bitmap src = Make(10, 8, (x, y) => Color.FromArgb(x * 20, y * 20, 0));
            // Edges left 2, top 1, right 7, bottom 5 keep columns 2–6 and rows 1–4: 5 × 4, with
            // right and bottom excluded.
            Image img = new CropFactory(P(new EPCrop(V, "EPCrop", B, V), e => { e.left = 2; e.top = 1; e.right = 7; e.bottom = 5; })).CreateImageAfterCropFilter(src);
            Assert.Equal(new Size(5, 4), img.Size);
            // Output (0,0) is source (2,1), colour (2·20, 1·20, 0) = (40, 20, 0).
            Assert.Equal(Color.FromArgb(40, 20, 0).ToArgb(), At(img, 0, 0).ToArgb());
        }

        [Theory]
        [InlineData(30f, 0, 45, 38)]
        [InlineData(30f, 1, 21, 10)]
        public void StraightenSizeFollowsAngleAndAutoCrop(float angle, int autoCrop, int w, int h)
        {
            // Without auto-crop the 40 × 20 image turned by 30° fills its bounding box: 40·cos30 +
            // 20·sin30 ≈ 44.6, so 45 wide, and 40·sin30 + 20·cos30 ≈ 37.3, so 38 high; with
            // auto-crop it shrinks to 21 × 10.
            Image img = new StraightenFactory(P(new EPStraighten(V, "EPStraighten", B, V), e => { e.angle = angle; e.intautocrop = autoCrop; })).CreateImageAfterStraightenFilter(Grey(40, 20, 100));
            Assert.Equal(new Size(w, h), img.Size);
            // The centre lies inside the turned picture, so it keeps the grey 100.
            Near(100, At(img, w / 2, h / 2).R);
        }

        [Theory]
        [InlineData(ENUM_FitMode.Width_only, 0, ENUM_ResizeMode.Enlarge_or_reduce, 4, 9, 4, 2)]
        [InlineData(ENUM_FitMode.Height_only, 0, ENUM_ResizeMode.Enlarge_or_reduce, 9, 8, 16, 8)]
        [InlineData(ENUM_FitMode.Width_and_height, 0, ENUM_ResizeMode.Enlarge_or_reduce, 3, 3, 3, 3)]
        [InlineData(ENUM_FitMode.Width_and_height, 1, ENUM_ResizeMode.Enlarge_or_reduce, 4, 4, 4, 2)]
        [InlineData(ENUM_FitMode.Width_and_height, 0, ENUM_ResizeMode.Reduce_only, 16, 8, 8, 4)]
        [InlineData(ENUM_FitMode.Width_and_height, 0, ENUM_ResizeMode.Enlarge_only, 4, 2, 8, 4)]
        public void ResampleSizeFollowsFitAndResizeMode(ENUM_FitMode fit, int keep, ENUM_ResizeMode mode, int nw, int nh, int w, int h)
        {
            // From 8 × 4: Width_only 4 gives 4 × 2 and Height_only 8 gives 16 × 8, keeping 2:1 and
            // ignoring the other number; Width_and_height takes 3 × 3 as given, or with
            // proportions kept fits 4 × 2 inside 4 × 4; Reduce_only will not grow to 16 × 8 and
            // Enlarge_only will not shrink to 4 × 2, both leaving 8 × 4.
            EPResample ep = P(new EPResample(V, "EPResample", B, V), e => { e.fitmode = fit; e.intConstrainProportionFlag = keep; e.resizemode = mode; e.intNewWidth = nw; e.intNewHeight = nh; });
            Assert.Equal(new Size(w, h), new ResampleFactory(ep).CreateImageAfterResampleFilter(Grey(8, 4, 50)).Size);
        }

        [Theory]
        [InlineData(50, 25, 203, 228)]
        public void AutoLevelsStretchesEachChannelByStrength(int level, int low, int high, int blue)
        {
            // Red is 50 and 150, blue 100 and 200. A full stretch would map each channel's low to
            // 0 and high to 255; level 50 goes half way: 50 → 25, 150 → 202.5 ≈ 203, and blue 200
            // → 227.5 ≈ 228.
            Bitmap src = Make(2, 1, (x, y) => x == 0 ? Color.FromArgb(50, 20, 100) : Color.FromArgb(150, 220, 200));
            Image img = new AutoLevelsFactory(P(new EPAutoLevels(V, "EPAutoLevels", B, V), e => e.intLevel = level)).CreateImageAfterAutoLevelsFilter(src);
            Near(low, At(img, 0, 0).R);
            Near(high, At(img, 1, 0).R);
            Near(blue, At(img, 1, 0).B);
        }

        [Fact]
        public void AutoContrastSteepensAroundMidGrey()
        {
            // Greys 64, 128 and 192: the outer two move apart past 64 and 192 while the middle
            // stays near 128.
            Bitmap src = Make(3, 1, (x, y) => Color.FromArgb(64 + 64 * x, 64 + 64 * x, 64 + 64 * x));
            Image img = new AutoContrastFactory(new EPAutoContrast(V, "EPAutoContrast", B, V)).CreateImageAfterAutoContrastFilter(src);
            Assert.True(At(img, 0, 0).R < 64 && At(img, 2, 0).R > 192);
            Near(128, At(img, 1, 0).R);
        }

        [Fact]
        public void AutoColorEnhanceMakesDullColoursVivid()
        {
            // The dull pixel's R − B of 30 rises to about 45; the neutral grey has no colour to
            // boost and stays exactly grey.
            Bitmap src = Make(2, 1, (x, y) => x == 0 ? Color.FromArgb(140, 120, 110) : Color.Gray);
            Image img = new AutoColorEnhanceFactory(new EPAutoColorEnhance(V, "EPAutoColorEnhance", B, V)).CreateImageAfterAutoColorEnhanceFilter(src);
            Assert.InRange(At(img, 0, 0).R - At(img, 0, 0).B, 44, 46);
            Assert.Equal(Color.Gray.ToArgb(), At(img, 1, 0).ToArgb());
        }

        [Theory]
        [InlineData(50, 0, 100, 150)]
        public void BrightnessAndContrastMoveTheLevels(int b, int c, int v, int expected)
        {
            // Brightness 50 with contrast 0 moves grey 100 to 150.
            Image img = new BrightnessAndContrastFactory(P(new EPBrightnessAndContrast(V, "x", B, V), e => { e.intb = b; e.intc = c; })).CreateImageAfterBrightnessAndContrastFilter(Grey(1, 1, v));
            Assert.Equal(expected, At(img, 0, 0).G);
        }

        [Theory]
        [InlineData("ALL", 128, 128)]
        [InlineData("RED", 128, 100)]
        public void LevelsStretchTheInputRangeOfTheChosenChannels(string type, int red, int green)
        {
            // Greys 50, 100 and 150 with input range 50–150: 50 → 0, 150 → 255, 100 → 127.5 ≈ 128.
            // ALL stretches green too; RED leaves green at 100.
            Bitmap src = Make(3, 1, (x, y) => Color.FromArgb(50 + 50 * x, 50 + 50 * x, 50 + 50 * x));
            Image img = new LevelsFactory(P(new EPLevels(V, "EPLevels", B, V), e => { e.typeOfChannels = type; e.in_left = 50; e.in_right = 150; })).CreateImageAfterLevelsFilter(src);
            Assert.Equal(0, At(img, 0, 0).R);
            Assert.Equal(255, At(img, 2, 0).R);
            Near(red, At(img, 1, 0).R);
            Near(green, At(img, 1, 0).G);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void SaturationScalesColourfulness(int type)
        {
            Bitmap src = Grey(1, 1, 0);
            src.SetPixel(0, 0, Color.FromArgb(200, 100, 50));
            // Same source each run: Saturate -100 must drain the colour to grey, and 50 must push
            // R − B beyond the original 150.
            Func<int, Color> run = s => At(new SaturationFactory(P(new EPSaturation(V, "EPSaturation", B, V), e => { e.type = type; e.Saturate = s; })).CreateImageAfterSaturationFilter(src), 0, 0);
            Color grey = run(-100), vivid = run(50);
            Assert.True(Math.Abs(grey.R - grey.G) <= 1 && Math.Abs(grey.G - grey.B) <= 1, grey.ToString());
            Assert.True(vivid.R - vivid.B > 150, vivid.ToString());
        }

        [Theory]
        [InlineData("HSL", false, 100, 128, 100)]
        [InlineData("RGB", false, 230, 90, 100)]
        [InlineData("SOL", false, 55, 128, 100)]
        [InlineData("SOL", true, 55, 127, 155)]
        public void ColorizeFollowsItsType(string type, bool linked, int r, int g, int b)
        {
            EPColorize ep = P(new EPColorize(V, "EPColorize", B, V), e =>
            {
                // Fields of every type are set, so one lambda serves all rows.
                e.Type = type; e.int_HSL_hue = 85; e.int_HSL_Saturation = 255; e.float_HSL_Blend = 1;
                e.int_RGB_Red = 30; e.int_RGB_Green = -38; e.int_Sol_value = 140; e.bool_Linkedcolors = linked;
            });
            // Source (200, 128, 100). RGB adds 30 to red and −38 to green: (230, 90, 100). SOL
            // with value 140 unlinked flips only red, 255 − 200 = 55; linked flips all three: (55,
            // 127, 155).
            Color c = At(new ColorizeFactory(ep).CreateImageAfterColorizeFilter(Make(1, 1, (x, y) => Color.FromArgb(200, 128, 100))), 0, 0);
            // With hue 85, HSL is only checked for green dominating, not for exact values.
            if (type == "HSL") { Assert.True(c.G > c.R && c.G > c.B, c.ToString()); return; }
            Assert.Equal(Color.FromArgb(r, g, b).ToArgb(), c.ToArgb());
        }

        [Theory]
        [InlineData("LINK", 180, 180)]
        [InlineData("IND", 180, 128)]
        public void ColorBalanceAppliesGamma(string type, int red, int green)
        {
            // Gamma 2 on grey 128: 255·(128/255)^(1/2) ≈ 180. LINK applies it to all channels; IND
            // sets only the red gamma, so green stays 128.
            EPColorBalance ep = P(new EPColorBalance(V, "EPColorBalance", B, V), e => { e.Type = type; e.float_Link_value = 2; e.float_IND_Red = 2; });
            Color c = At(new ColorBalanceFactory(ep).CreateImageAfterColorBalanceFilter(Grey(1, 1, 128)), 0, 0);
            Near(red, c.R);
            Near(green, c.G);
        }

        [Theory]
        [InlineData(2, 0, 255, 0, 255)]
        [InlineData(1, 85, 255, 0, 85)]
        [InlineData(0, 141, 255, 0, 141)]
        public void ColorStretchFollowsItsMethod(int method, int r0, int r1, int g0, int g1)
        {
            Bitmap src = Make(2, 1, (x, y) => x == 0 ? Color.FromArgb(100, 50, 50) : Color.FromArgb(200, 100, 100));
            // Red is 100/200, green 50/100, threshold 0. Method 2 stretches each channel to 0–255
            // on its own; method 1 uses one range over all channels, 50–200, so red 100 → 85 and
            // green 100 → 85; method 0 lifts red 100 and green 100 to 141.
            Image img = new ColorStretchFactory(P(new EPColorStretch(V, "EPColorStretch", B, V), e => { e.Type = method; e.double_Thresold_value = 0; })).CreateImageAfterColorStretchFilter(src);
            Assert.Equal(new[] { r0, r1, g0, g1 }, new int[] { At(img, 0, 0).R, At(img, 1, 0).R, At(img, 0, 0).G, At(img, 1, 0).G });
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(60, false)]
        public void UnSharpMaskOvershootsAnEdgeAboveTheThreshold(int threshold, bool changed)
        {
            // A step from 100 to 150 between x = 5 and x = 6.
            Bitmap src = Make(12, 1, (x, y) => x < 6 ? Color.FromArgb(100, 100, 100) : Color.FromArgb(150, 150, 150));
            Image img = new UnSharpMaskFactory(P(new EPUnSharpMask(V, "EPUnSharpMask", B, V), e => { e.float_radius = 2; e.float_amount = 1; e.int_Thresold_value = threshold; })).CreateImageAfterUnSharpMaskFilter(src);
            // Radius 2, amount 1: with threshold 0 the edge overshoots, x = 5 below 100 and x = 6
            // above 150; a threshold of 60 exceeds the step of 50, so nothing changes there.
            Assert.Equal(changed, At(img, 5, 0).R < 100 && At(img, 6, 0).R > 150);
            // x = 0, five pixels from the edge, stays 100 in both cases.
            Assert.Equal(100, At(img, 0, 0).R);
        }

        [Theory]
        [InlineData(30)]
        public void SepiaTintsGreyByTone(int tone)
        {
            Color c = At(new SepiaFactory(P(new EPSepia(V, "EPSepia", B, V), e => e.int_sepia_tone = tone)).CreateImageAfterSepiaFilter(Grey(1, 1, 128)), 0, 0);
            // Grey 128 comes out warm: red ≥ green ≥ blue, and with a tone above 0 red exceeds
            // blue.
            Assert.True(c.R >= c.G && c.G >= c.B);
            Assert.Equal(tone > 0, c.R > c.B);
        }

        [Theory]
        [InlineData(2f, 1, 11)]
        [InlineData(40f, 20, 161)]
        public void GaussianBlurSpreadsWhiteAndKeepsTheTotal(float radius, int size, int n)
        {
            // first centres the white square: n 11 and size 1 give the single pixel (5,5); n 161
            // and size 20 give rows and columns 70–89, leaving room for the blur's tails.
            int first = n / 2 - size / 2;
            Bitmap src = Make(n, n, (x, y) => x >= first && x < first + size && y >= first && y < first + size ? Color.White : Color.Black);
            Image img = new GaussianBlurFactory(P(new EPGaussianBlur(V, "EPGaussianBlur", B, V), e => e.radius = radius)).CreateImageAfterGaussianBlurFilter(src);
            long total = 0;
            for (int y = 0; y < n; y++) for (int x = 0; x < n; x++) total += At(img, x, y).R;
            // The centre must drop below white, and the first black pixel right of the square must
            // gain light.
            Assert.True(At(img, n / 2, n / 2).R < 255 && At(img, first + size, n / 2).R > 0);
            // Total brightness stays the square's 255·size², within 2% plus 20 for rounding.
            Assert.InRange(total, 255 * size * size * 0.98 - 20, 255 * size * size * 1.02 + 20);
        }

        [Fact]
        public void JitterMovesPixelsWithinTheRadius()
        {
            // Red holds x and green holds y, so each output pixel tells which source pixel it came
            // from.
            Bitmap src = Make(20, 20, (x, y) => Color.FromArgb(x, y, 0));
            Image img = new JitterFactory(P(new EPJitter(V, "EPJitter", B, V), e => e.radius = 2)).CreateImageAfterJitterFilter(src);
            bool moved = false;
            for (int y = 0; y < 20; y++)
                for (int x = 0; x < 20; x++)
                {
                    Color c = At(img, x, y);
                    // No pixel comes from more than 2 away on either axis, and at least one has
                    // moved.
                    Assert.True(Math.Abs(c.R - x) <= 2 && Math.Abs(c.G - y) <= 2);
                    moved |= c.R != x;
                }
            Assert.True(moved);
        }

        [Fact]
        public void AddNoiseShiftsEachPixelEvenlyWithinHalfTheLevel()
        {
            // Radius 40 on grey 128: each pixel shifts by at most 20 either way, by the same
            // amount on all three channels, and at least one pixel changes.
            Image img = new AddNoiseFactory(P(new EPAddNoise(V, "EPAddNoise", B, V), e => e.radius = 40)).CreateImageAfterAddNoiseFilter(Grey(10, 10, 128));
            bool varied = false;
            for (int y = 0; y < 10; y++)
                for (int x = 0; x < 10; x++)
                {
                    Color c = At(img, x, y);
                    Assert.InRange(c.R, 108, 148);
                    Assert.True(c.R == c.G && c.G == c.B);
                    varied |= c.R != 128;
                }
            Assert.True(varied);
        }

        [Fact]
        public void SoftFocusKeepsTheDiscSharpAndBlursTheRest()
        {
            // A one-pixel checkerboard: blurring turns it mid grey, while unblurred pixels stay
            // pure white or black.
            Bitmap src = Make(40, 40, (x, y) => (x + y) % 2 == 0 ? Color.White : Color.Black);
            Image img = new SoftFocusFactory(P(new EPSoftFocuse(V, "EPSoftFocuse", B, V), e => { e.x = 10; e.y = 10; e.int_focusRadius = 6; e.float_blurRadiusAmount = 3; })).CreateImageAfterSoftFocusFilter(src);
            // (10,10) is the focus centre and white, (11,10) beside it black: both are untouched
            // within radius 6, while (30,30), outside the disc, is blurred to a grey between 90
            // and 165.
            Assert.Equal(255, At(img, 10, 10).R);
            Assert.Equal(0, At(img, 11, 10).R);
            Assert.InRange(At(img, 30, 30).R, 90, 165);
        }

        [Fact]
        public void EdgeWhitensFlatAreasAndDarkensEdges()
        {
            Bitmap src = Make(10, 4, (x, y) => x < 5 ? Color.Black : Color.White);
            // EdgeFactory takes the kernel size 3 directly rather than an EPEdge set.
            Image img = new EdgeFactory(3).CreateImageAfterEdgeFilter(src);
            // Black left of x = 5, white from it on: flat pixels (0,0), (3,1) and (9,3) turn
            // white; the two boundary columns, 4 and 5, turn black.
            Assert.Equal(new[] { 255, 255, 0, 0, 255 }, new int[] { At(img, 0, 0).R, At(img, 3, 1).R, At(img, 4, 1).R, At(img, 5, 1).R, At(img, 9, 3).R });
        }

        [Theory]
        [InlineData(100, 200)]
        public void SoftLightLaysTheOriginalOverABrightenedGlowByIntensity(int intensity, int expected)
        {
            // Grey 100 with brightness 200 and intensity 100 reads about 200 at the centre pixel
            // (3,3).
            EPSoftLight ep = P(new EPSoftLight(V, "EPSoftLight", B, V), e => { e.float_radius = 2; e.int_brightness = 200; e.int_intensity = intensity; });
            Near(expected, At(new SoftLightFactory(ep).CreateImageAfterSoftLightFilter(Grey(6, 6, 100)), 3, 3).R);
        }

        [Fact]
        public void HistogramCountsWhiteInTheTopGreyLevel()
        {
            // HistogrammFactory is fetched by name through reflection, and its Grey field is read
            // the same way.
            Type t = typeof(EPEdge).Assembly.GetType("EasyDigitalPhotoEditor.HistogrammFactory");
            object h = Activator.CreateInstance(t);
            t.GetMethod("CreateBaseForHistogramm").Invoke(h, new object[] { Grey(2, 2, 255) });
            // The four white pixels all land in grey level 255.
            Assert.Equal(4L, ((long[])t.GetField("Grey").GetValue(h))[255]);
        }
    }
}
