/*
 * Builds, for one effect type, a column of parameter rows whose values are kept in step across
 * slider, number box and list. It shows the current photo next to a live after-preview. initImage
 * clones the current picture and resets the rows whenever the photo, or its size, differs from the
 * one the defaults were set for. Any edit sets a redraw flag that timer1 acts on after a pause;
 * the preview applies the effect, scaled to the visible part of the photo, through the effect
 * factories. Apply and "Apply to all" turn the rows into a parameter set, append it to the photos'
 * editing history and queue the photos for rendering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using MB.Controls;
using Reestr;
using EasyDigitalPhotoEditor.EffectFactories;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// The panel of one of the Edit-menu effects that have no panel of their own: crop, straighten,
    /// resize (basic window), brightness and contrast, levels, saturation, colorize, colour balance,
    /// colour stretch (colour-adjustments window), unsharp mask, sepia, Gaussian blur, jitter, add
    /// noise and soft focus (effects window). The ENUM_PROGRAM_Active_Panels value it is made with
    /// picks the effect; each value of the effect's EP* class is one labelled row, a ColorSlider
    /// with a numeric box or a list of choices. The host calls initImage() when the panel is shown
    /// or the photo changes, as for Edit_EFEdge_Panel; Before/After previews, Reset, Apply and Apply
    /// to all work as there, and the history entry is named by the EP class.
    /// </summary>
    public class Edit_EffectParameters_Panel : UserControl
    {
        /// <summary>
        /// One parameter. Key is the XML attribute it is saved under. A row with Choices is a list
        /// whose Value is the index of the chosen item and whose stored value is Values[index];
        /// any other row is a ColorSlider moving in steps of 10^-Decimals with a numeric box.
        /// </summary>
        public class ParameterRow
        {
            /// <summary>
            /// Row() returns the first row that has a given key, so keys must be unique within one
            /// panel type.
            /// </summary>
            public string Key;
            /// <summary>
            /// For a slider row, Value is in the parameter's own units (for example 0.5 for Blend);
            /// for a choice row it is the index of the selected item.
            /// </summary>
            public double Minimum, Maximum, Default, Value;
            public int Decimals;
            public string[] Choices, Values;
            public Label label, unit;
            public ColorSlider slider;
            public NumericTextBox box;
            public ComboBox choice;

            /// <summary>
            /// A slider position is Value times Scale as an integer: Decimals 2 gives Scale 100, so
            /// a Blend of 0.5 sits at position 50 of a 0..100 slider.
            /// </summary>
            public int Scale { get { return (int)Math.Pow(10, Decimals); } }
        }

        public ENUM_PROGRAM_Active_Panels panelType;
        public List<ParameterRow> rows = new List<ParameterRow>();
        /// <summary>
        /// The id of the photo the current defaults belong to; it stays 0 until
        /// ResetAllParametersToDefault first runs.
        /// </summary>
        public int intVIOId = 0;
        /// <summary>
        /// The photo size that the pixel-based ranges were set for; initImage resets the rows when
        /// the size changes.
        /// </summary>
        Size sizeOfDefaults;
        /// <summary>
        /// The set most recently built by PrepareObjectForEditHistory.
        /// </summary>
        public BaseEditingParameterSet parametesSet;

        /// <summary>
        /// A 1×1 placeholder until initImage clones the current photo, so im.Size and im.Width can
        /// be read before any photo is loaded.
        /// </summary>
        System.Drawing.Image im = new System.Drawing.Bitmap(1, 1);
        /// <summary>
        /// The after-preview currently shown in board 2; each replaced preview is disposed.
        /// </summary>
        System.Drawing.Image imgWorkedImage;
        /// <summary>
        /// Within this class, only the Levels panel creates this, in initImage, from a downscaled
        /// copy of the photo.
        /// </summary>
        HistogrammFactory histogramm;
        /// <summary>
        /// True while code writes into the controls, so the change events they raise neither feed
        /// back into the other controls nor count as edits.
        /// </summary>
        bool syncing = false;
        bool parametersChanged_MustRedraw = false;
        /// <summary>
        /// Milliseconds since the last change, added up by timer1_Tick.
        /// </summary>
        int intCounterOfTicksAfterChanges = 0;

        /// <summary>
        /// The translated texts come from MainForm.Instance.GS, so MainForm.Instance must exist
        /// before any panel is created.
        /// </summary>
        public Edit_EffectParameters_Panel(ENUM_PROGRAM_Active_Panels type)
        {
            panelType = type;
            InitializeComponent();

            label_before.Text = MainForm.Instance.GS("BeforeEdit");
            label_after.Text = MainForm.Instance.GS("AfterEdit");
            button1.Text = MainForm.Instance.GS("ep_Reset");
            button_ApplyAll.Text = MainForm.Instance.GS("ep_Applytoall");
            toolTip1.SetToolTip(button_ApplyAll, MainForm.Instance.GS("ep_Applytoallhint"));
            button_Apply.Text = MainForm.Instance.GS("ep_Apply");

            // Rows are added first and then set to their defaults; the pixel-based rows hold
            // placeholder values until SetRangesOfThePhoto runs.
            AddParameterRows();
            foreach (ParameterRow row in rows) SetRowValue(row, row.Default);
            // In this class only the Levels case creates pictureBox_histogramm, so only the Levels
            // table gets this extra row after its own rows.
            if (pictureBox_histogramm != null)
            {
                // RowCount++ both puts the histogram on the next free row and grows the table by
                // one row.
                tableLayoutPanel_rows.Controls.Add(pictureBox_histogramm, 0, tableLayoutPanel_rows.RowCount++);
                tableLayoutPanel_rows.SetColumnSpan(pictureBox_histogramm, 3);
            }
        }

        #region rows of each effect

        private void AddParameterRows()
        {
            // Index 0 is No and index 1 is Yes, matching the recorded values "0" and "1" in the
            // choice rows that use this list.
            string[] noYes = { MainForm.Instance.GS("ep_No"), MainForm.Instance.GS("ep_Yes") };
            // The three names map to the recorded values 1, 2 and 3 in both the Straighten and the
            // Resize rows.
            string[] interpolation = { MainForm.Instance.GS("ep_NearestPixel"), MainForm.Instance.GS("ep_Bicubic"), MainForm.Instance.GS("ep_Bilinear") };
            string pixels = MainForm.Instance.GS("pixels");
            switch (panelType)
            {
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Crop:
                    label_title.Text = MainForm.Instance.GS("ep_CropTitle");
                    // Edge coordinates in source pixels; their ranges and defaults follow the photo.
                    AddSlider("left", "ep_Left", 0, 1, 0, 0, pixels);
                    AddSlider("top", "ep_Top", 0, 1, 0, 0, pixels);
                    AddSlider("right", "ep_Right", 0, 1, 1, 0, pixels);
                    AddSlider("bottom", "ep_Bottom", 0, 1, 1, 0, pixels);
                    break;
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Straighten:
                    label_title.Text = MainForm.Instance.GS("ep_StraightenTitle");
                    // One decimal, so the slider runs from -450 to 450 and each small step is 0.1
                    // degree.
                    AddSlider("Angle", "ep_Angle", -45, 45, 0, 1, MainForm.Instance.GS("ep_degrees"));
                    // Default index 1 selects the second interpolation name, which is recorded as
                    // 2.
                    AddChoice("TypeOfRotation", "ep_Interpolation", interpolation, new string[] { "1", "2", "3" }, 1);
                    AddChoice("boolAutoCrop", "ep_AutoCrop", noYes, new string[] { "0", "1" }, 1);
                    break;
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Resize:
                    label_title.Text = MainForm.Instance.GS("ep_ResizeTitle");
                    // A 1..1 placeholder; a 1200-pixel-wide photo later gets 1..4800, and a
                    // 20-pixel-wide photo gets 1..100.
                    AddSlider("NewWidth", "ep_Width", 1, 1, 1, 0, pixels);
                    AddSlider("NewHeight", "ep_Height", 1, 1, 1, 0, pixels);
                    // Default index 2 selects width-and-height fitting.
                    AddChoice("fitmode", "ep_FitMode", new string[] { MainForm.Instance.GS("ep_Width"), MainForm.Instance.GS("ep_Height"), MainForm.Instance.GS("ep_WidthAndHeight") }, new string[] { "0", "1", "2" }, 2);
                    AddChoice("intConstrainProportionFlag", "ep_KeepProportions", noYes, new string[] { "0", "1" }, 1);
                    AddChoice("resizemode", "ep_ResizeMode", new string[] { MainForm.Instance.GS("ep_EnlargeOrReduce"), MainForm.Instance.GS("ep_EnlargeOnly"), MainForm.Instance.GS("ep_ReduceOnly") }, new string[] { "0", "1", "2" }, 0);
                    AddChoice("TypeOfResampleAlgorithm", "ep_Interpolation", interpolation, new string[] { "1", "2", "3" }, 1);
                    break;
                case ENUM_PROGRAM_Active_Panels.EditCABrightnessAndContrast:
                    label_title.Text = MainForm.Instance.GS("ep_BrightnessAndContrastTitle");
                    AddSlider("Brightness", "ep_Brightness", -255, 255, 0, 0, "");
                    AddSlider("Contrast", "ep_Contrast", -100, 100, 0, 0, "%");
                    break;
                case ENUM_PROGRAM_Active_Panels.EditCALevels:
                    label_title.Text = MainForm.Instance.GS("ep_LevelsTitle");
                    // The channel is recorded as a word (ALL, RED, GREEN or BLUE), read through
                    // S(); DrawHistogramm uses the same word to pick the channel colour.
                    AddChoice("Type", "ep_Channels", new string[] { MainForm.Instance.GS("ep_AllChannels"), MainForm.Instance.GS("ep_Red"), MainForm.Instance.GS("ep_Green"), MainForm.Instance.GS("ep_Blue") }, new string[] { "ALL", "RED", "GREEN", "BLUE" }, 0);
                    // Begin and End are also the two markers that DrawHistogramm draws on the
                    // histogram.
                    AddSlider("Begin", "ep_Begin", 0, 254, 0, 0, "");
                    AddSlider("End", "ep_End", 1, 255, 255, 0, "");
                    // 256 pixels wide, one column per level from 0 to 255.
                    pictureBox_histogramm = new PictureBox();
                    pictureBox_histogramm.Size = new Size(256, 110);
                    pictureBox_histogramm.Margin = new Padding(0, 6, 0, 0);
                    break;
                case ENUM_PROGRAM_Active_Panels.EditCASaturation:
                    label_title.Text = MainForm.Instance.GS("ep_SaturationTitle");
                    AddSlider("Saturation", "ep_Saturation", -100, 100, 0, 0, "%");
                    // The list shows HSL or YUV, but I() records 1 or 2.
                    AddChoice("Type", "ep_ColorSpace", new string[] { "HSL", "YUV" }, new string[] { "1", "2" }, 0);
                    break;
                case ENUM_PROGRAM_Active_Panels.EditCAColorize:
                    label_title.Text = MainForm.Instance.GS("ep_ColorizeTitle");
                    AddChoice("Type", "ep_Type", new string[] { MainForm.Instance.GS("ep_ColorizeHSL"), MainForm.Instance.GS("ep_ColorizeRGB"), MainForm.Instance.GS("ep_ColorizeSOL") }, new string[] { "HSL", "RGB", "SOL" }, 0);
                    AddSlider("Hue", "ep_Hue", 0, 255, 0, 0, "");
                    AddSlider("Saturation", "ep_Saturation", 0, 255, 128, 0, "");
                    // Two decimals: the slider runs from 0 to 100 and starts at 50.
                    AddSlider("Blend", "ep_Blend", 0, 1, 0.5, 2, "");
                    AddSlider("R", "ep_Red", -255, 255, 0, 0, "");
                    AddSlider("G", "ep_Green", -255, 255, 0, 0, "");
                    AddSlider("B", "ep_Blue", -255, 255, 0, 0, "");
                    AddSlider("Solarize", "ep_Solarize", 0, 255, 128, 0, "");
                    // GetParameterSet turns the recorded "1" into true and "0" into false.
                    AddChoice("LinkedColors", "ep_LinkedChannels", noYes, new string[] { "0", "1" }, 1);
                    break;
                case ENUM_PROGRAM_Active_Panels.EditCAColorBalance:
                    label_title.Text = MainForm.Instance.GS("ep_ColorBalanceTitle");
                    AddChoice("Type", "ep_Type", new string[] { MainForm.Instance.GS("ep_GammaLinked"), MainForm.Instance.GS("ep_GammaPerChannel") }, new string[] { "LINK", "IND" }, 0);
                    // With two decimals, gamma 0.1..5 becomes slider positions 10..500, and the
                    // default 1 sits at position 100.
                    AddSlider("Value", "ep_Gamma", 0.1, 5, 1, 2, "");
                    AddSlider("R", "ep_Red", 0.1, 5, 1, 2, "");
                    AddSlider("G", "ep_Green", 0.1, 5, 1, 2, "");
                    AddSlider("B", "ep_Blue", 0.1, 5, 1, 2, "");
                    break;
                case ENUM_PROGRAM_Active_Panels.EditCAColorStretch:
                    label_title.Text = MainForm.Instance.GS("ep_ColorStretchTitle");
                    AddChoice("Method", "ep_Method", new string[] { MainForm.Instance.GS("ep_Luminance"), MainForm.Instance.GS("ep_LinkedChannels"), MainForm.Instance.GS("ep_IndependentChannels") }, new string[] { "0", "1", "2" }, 0);
                    // Three decimals give slider positions 0..1000; GetParameterSet reads Value
                    // directly as a double, so no rounding to an int happens.
                    AddSlider("Value", "ep_Threshold", 0, 1, 0, 3, "");
                    break;
                case ENUM_PROGRAM_Active_Panels.Edit_EFUnSharpMask_Panel:
                    label_title.Text = MainForm.Instance.GS("ep_UnSharpMaskTitle");
                    // One decimal: the slider runs from 1 to 500, and the default radius 5 is
                    // position 50.
                    AddSlider("Radius", "ep_Radius", 0.1, 50, 5, 1, pixels);
                    AddSlider("Amount", "ep_Amount", 0, 5, 0.5, 2, "");
                    AddSlider("Thresold", "ep_Threshold", 0, 255, 0, 0, "");
                    break;
                case ENUM_PROGRAM_Active_Panels.Edit_EFSepia_Panel:
                    label_title.Text = MainForm.Instance.GS("ep_SepiaTitle");
                    AddSlider("SepiaTone", "ep_SepiaTone", 0, 100, 30, 0, "%");
                    break;
                case ENUM_PROGRAM_Active_Panels.Edit_EFGaussianBlur_Panel:
                    label_title.Text = MainForm.Instance.GS("ep_GaussianBlurTitle");
                    // 0.1..100 with one decimal gives slider positions 1..1000.
                    AddSlider("Radius", "ep_Radius", 0.1, 100, 1, 1, pixels);
                    break;
                case ENUM_PROGRAM_Active_Panels.Edit_EFJitter_Panel:
                    label_title.Text = MainForm.Instance.GS("ep_JitterTitle");
                    // A whole number of pixels; ScaleForPreview rounds it and keeps it at least 1
                    // in the preview.
                    AddSlider("Radius", "ep_Radius", 1, 50, 2, 0, pixels);
                    break;
                case ENUM_PROGRAM_Active_Panels.Edit_EFNoise_Panel:
                    label_title.Text = MainForm.Instance.GS("ep_NoiseTitle");
                    // EPAddNoise keeps the noise level under the name Radius.
                    AddSlider("Radius", "ep_NoiseLevel", 0, 255, 20, 0, "");
                    break;
                case ENUM_PROGRAM_Active_Panels.Edit_EFSoftFocuse_Panel:
                    label_title.Text = MainForm.Instance.GS("ep_SoftFocusTitle");
                    AddSlider("BlurRadius", "ep_Radius", 0.1, 100, 5, 1, pixels);
                    // The focus disc in source pixels; ranges and defaults follow the photo.
                    AddSlider("Size", "ep_FocusSize", 1, 1, 1, 0, pixels);
                    AddSlider("x", "ep_FocusX", 0, 1, 0, 0, pixels);
                    AddSlider("y", "ep_FocusY", 0, 1, 0, 0, pixels);
                    break;
            }
        }

        /// <summary>
        /// Ranges and defaults of the rows measured in the photo's own pixels.
        /// </summary>
        private void SetRangesOfThePhoto(int width, int height)
        {
            // Only crop, resize and soft focus have rows measured in pixels; every other type
            // keeps the ranges it was built with.
            switch (panelType)
            {
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Crop:
                    SetRange(Row("left"), 0, width, 0);
                    SetRange(Row("top"), 0, height, 0);
                    SetRange(Row("right"), 0, width, width);
                    SetRange(Row("bottom"), 0, height, height);
                    break;
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Resize:
                    // Up to four times the photo size, and never less than 100: a 30-pixel-wide
                    // photo allows widths of 1..100.
                    SetRange(Row("NewWidth"), 1, Math.Max(4 * width, 100), width);
                    SetRange(Row("NewHeight"), 1, Math.Max(4 * height, 100), height);
                    break;
                case ENUM_PROGRAM_Active_Panels.Edit_EFSoftFocuse_Panel:
                    // The focus size defaults to a quarter of the shorter side, and to at least 1;
                    // a 3-pixel-high photo gives 3 / 4 = 0, which is raised to 1.
                    SetRange(Row("Size"), 1, Math.Max(width, height), Math.Max(1, Math.Min(width, height) / 4));
                    SetRange(Row("x"), 0, width, width / 2);
                    SetRange(Row("y"), 0, height, height / 2);
                    break;
            }
        }

        /// <summary>
        /// The parameter set of the rows, in source pixels, as it is recorded in the history.
        /// </summary>
        public BaseEditingParameterSet GetParameterSet()
        {
            // Every set is stamped with the program version, a name equal to its class name, the
            // type "Base Params" and the version "1.0".
            string ver = MainForm.Instance.strOfficialProgramVersion;
            switch (panelType)
            {
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Crop:
                    EPCrop crop = new EPCrop(ver, "EPCrop", "Base Params", "1.0");
                    crop.left = I("left"); crop.top = I("top"); crop.right = I("right"); crop.bottom = I("bottom");
                    return crop;
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Straighten:
                    EPStraighten straighten = new EPStraighten(ver, "EPStraighten", "Base Params", "1.0");
                    straighten.angle = F("Angle");
                    straighten.intTypeOfRotation = I("TypeOfRotation");
                    straighten.intautocrop = I("boolAutoCrop");
                    return straighten;
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Resize:
                    EPResample resample = new EPResample(ver, "EPResample", "Base Params", "1.0");
                    // The new size is written to both the New* fields and the *InPixels fields.
                    resample.intNewWidth = resample.intwidthInPixels = I("NewWidth");
                    resample.intNewHeight = resample.intheightInPixels = I("NewHeight");
                    if (im.Width > 0 && im.Height > 0)
                    {
                        // The percentages follow from the loaded photo: a width of 1800 on a
                        // 1200-pixel-wide photo gives 150.
                        resample.intwidthInPercents = 100f * resample.intNewWidth / im.Width;
                        resample.intheightInPercents = 100f * resample.intNewHeight / im.Height;
                    }
                    resample.strPercentsOrPixels = "PIXELS";
                    // The list indices 0..2 are cast straight to ENUM_FitMode and ENUM_ResizeMode,
                    // so the order of the list items must match the numbering of the enums.
                    resample.fitmode = (ENUM_FitMode)I("fitmode");
                    resample.intConstrainProportionFlag = I("intConstrainProportionFlag");
                    resample.resizemode = (ENUM_ResizeMode)I("resizemode");
                    resample.intTypeOfResampleAlgorithm = I("TypeOfResampleAlgorithm");
                    return resample;
                case ENUM_PROGRAM_Active_Panels.EditCABrightnessAndContrast:
                    EPBrightnessAndContrast bc = new EPBrightnessAndContrast(ver, "EPBrightnessAndContrast", "Base Params", "1.0");
                    bc.intb = I("Brightness"); bc.intc = I("Contrast");
                    return bc;
                case ENUM_PROGRAM_Active_Panels.EditCALevels:
                    EPLevels levels = new EPLevels(ver, "EPLevels", "Base Params", "1.0");
                    // The channel word comes from S(), while Begin and End are rounded to whole
                    // levels by I().
                    levels.typeOfChannels = S("Type"); levels.in_left = I("Begin"); levels.in_right = I("End");
                    return levels;
                case ENUM_PROGRAM_Active_Panels.EditCASaturation:
                    EPSaturation saturation = new EPSaturation(ver, "EPSaturation", "Base Params", "1.0");
                    saturation.Saturate = I("Saturation"); saturation.type = I("Type");
                    return saturation;
                case ENUM_PROGRAM_Active_Panels.EditCAColorize:
                    EPColorize colorize = new EPColorize(ver, "EPColorize", "Base Params", "1.0");
                    colorize.Type = S("Type");
                    colorize.int_HSL_hue = I("Hue"); colorize.int_HSL_Saturation = I("Saturation"); colorize.float_HSL_Blend = F("Blend");
                    colorize.int_RGB_Red = I("R"); colorize.int_RGB_Green = I("G"); colorize.int_RGB_Blue = I("B");
                    // Only a recorded "1" gives linked colours.
                    colorize.int_Sol_value = I("Solarize"); colorize.bool_Linkedcolors = I("LinkedColors") == 1;
                    return colorize;
                case ENUM_PROGRAM_Active_Panels.EditCAColorBalance:
                    EPColorBalance balance = new EPColorBalance(ver, "EPColorBalance", "Base Params", "1.0");
                    balance.Type = S("Type"); balance.float_Link_value = F("Value");
                    balance.float_IND_Red = F("R"); balance.float_IND_Green = F("G"); balance.float_IND_Blue = F("B");
                    return balance;
                case ENUM_PROGRAM_Active_Panels.EditCAColorStretch:
                    EPColorStretch stretch = new EPColorStretch(ver, "EPColorStretch", "Base Params", "1.0");
                    // Read from the row itself rather than through F(), so the threshold keeps
                    // double precision.
                    stretch.Type = I("Method"); stretch.double_Thresold_value = Row("Value").Value;
                    return stretch;
                case ENUM_PROGRAM_Active_Panels.Edit_EFUnSharpMask_Panel:
                    EPUnSharpMask unsharp = new EPUnSharpMask(ver, "EPUnSharpMask", "Base Params", "1.0");
                    unsharp.float_radius = F("Radius"); unsharp.float_amount = F("Amount"); unsharp.int_Thresold_value = I("Thresold");
                    return unsharp;
                case ENUM_PROGRAM_Active_Panels.Edit_EFSepia_Panel:
                    EPSepia sepia = new EPSepia(ver, "EPSepia", "Base Params", "1.0");
                    sepia.int_sepia_tone = I("SepiaTone");
                    return sepia;
                case ENUM_PROGRAM_Active_Panels.Edit_EFGaussianBlur_Panel:
                    EPGaussianBlur blur = new EPGaussianBlur(ver, "EPGaussianBlur", "Base Params", "1.0");
                    blur.radius = F("Radius");
                    return blur;
                case ENUM_PROGRAM_Active_Panels.Edit_EFJitter_Panel:
                    EPJitter jitter = new EPJitter(ver, "EPJitter", "Base Params", "1.0");
                    // Rounded through I() even though the slider has no decimals; a typed value
                    // that was clamped to the range is used as it stands.
                    jitter.radius = I("Radius");
                    return jitter;
                case ENUM_PROGRAM_Active_Panels.Edit_EFNoise_Panel:
                    EPAddNoise noise = new EPAddNoise(ver, "EPAddNoise", "Base Params", "1.0");
                    noise.radius = I("Radius");
                    return noise;
                case ENUM_PROGRAM_Active_Panels.Edit_EFSoftFocuse_Panel:
                    EPSoftFocuse focus = new EPSoftFocuse(ver, "EPSoftFocuse", "Base Params", "1.0");
                    focus.float_blurRadiusAmount = F("BlurRadius"); focus.int_focusRadius = I("Size"); focus.x = I("x"); focus.y = I("y");
                    return focus;
            }
            // Any other panel type gets no set.
            return null;
        }

        /// <summary>
        /// The parameter set turned into preview pixels: the preview is the part of the photo that
        /// starts at origin, made koef times smaller, so lengths are divided by koef and positions
        /// are moved by origin first.
        /// </summary>
        private static void ScaleForPreview(BaseEditingParameterSet ep, double koef, Point origin)
        {
            // A 1000-pixel source region shown in 250 pixels gives koef 4; sets that are not
            // listed here (angle, colours, tone, noise) are used unchanged.
            if (ep is EPCrop)
            {
                EPCrop crop = (EPCrop)ep;
                // With srcRect starting at (1000, 500) and koef 4, a crop left of 1400 becomes
                // (1400 - 1000) / 4 = 100 preview pixels; the casts truncate.
                crop.left = (int)((crop.left - origin.X) / koef); crop.right = (int)((crop.right - origin.X) / koef);
                crop.top = (int)((crop.top - origin.Y) / koef); crop.bottom = (int)((crop.bottom - origin.Y) / koef);
            }
            else if (ep is EPResample)
            {
                EPResample resample = (EPResample)ep;
                // Kept at least 1 pixel: 3 source pixels at koef 4 truncate to 0 and are raised to
                // 1.
                resample.intNewWidth = Math.Max(1, (int)(resample.intNewWidth / koef));
                resample.intNewHeight = Math.Max(1, (int)(resample.intNewHeight / koef));
            }
            else if (ep is EPUnSharpMask) ((EPUnSharpMask)ep).float_radius = (float)(((EPUnSharpMask)ep).float_radius / koef);
            else if (ep is EPGaussianBlur) ((EPGaussianBlur)ep).radius = (float)(((EPGaussianBlur)ep).radius / koef);
            else if (ep is EPJitter) ((EPJitter)ep).radius = Math.Max(1, (int)Math.Round(((EPJitter)ep).radius / koef));
            else if (ep is EPSoftFocuse)
            {
                EPSoftFocuse focus = (EPSoftFocuse)ep;
                focus.float_blurRadiusAmount = (float)(focus.float_blurRadiusAmount / koef);
                // Truncated without a lower bound, so a small focus disc can become 0 in the
                // preview.
                focus.int_focusRadius = (int)(focus.int_focusRadius / koef);
                focus.x = (int)((focus.x - origin.X) / koef);
                focus.y = (int)((focus.y - origin.Y) / koef);
            }
        }

        /// <summary>
        /// The picture after the effect of the parameter set, by its factory.
        /// </summary>
        public static Image CreateImageAfterEffect(BaseEditingParameterSet ep, Bitmap bmp)
        {
            // Dispatches on the runtime type; an unrecognised set returns the input bitmap itself,
            // which UpdateCurrentWorkedImage checks for before disposing.
            if (ep is EPCrop) return new CropFactory((EPCrop)ep).CreateImageAfterCropFilter(bmp);
            if (ep is EPStraighten) return new StraightenFactory((EPStraighten)ep).CreateImageAfterStraightenFilter(bmp);
            if (ep is EPResample) return new ResampleFactory((EPResample)ep).CreateImageAfterResampleFilter(bmp);
            if (ep is EPBrightnessAndContrast) return new BrightnessAndContrastFactory((EPBrightnessAndContrast)ep).CreateImageAfterBrightnessAndContrastFilter(bmp);
            if (ep is EPLevels) return new LevelsFactory((EPLevels)ep).CreateImageAfterLevelsFilter(bmp);
            if (ep is EPSaturation) return new SaturationFactory((EPSaturation)ep).CreateImageAfterSaturationFilter(bmp);
            if (ep is EPColorize) return new ColorizeFactory((EPColorize)ep).CreateImageAfterColorizeFilter(bmp);
            if (ep is EPColorBalance) return new ColorBalanceFactory((EPColorBalance)ep).CreateImageAfterColorBalanceFilter(bmp);
            if (ep is EPColorStretch) return new ColorStretchFactory((EPColorStretch)ep).CreateImageAfterColorStretchFilter(bmp);
            if (ep is EPUnSharpMask) return new UnSharpMaskFactory((EPUnSharpMask)ep).CreateImageAfterUnSharpMaskFilter(bmp);
            if (ep is EPSepia) return new SepiaFactory((EPSepia)ep).CreateImageAfterSepiaFilter(bmp);
            if (ep is EPGaussianBlur) return new GaussianBlurFactory((EPGaussianBlur)ep).CreateImageAfterGaussianBlurFilter(bmp);
            if (ep is EPJitter) return new JitterFactory((EPJitter)ep).CreateImageAfterJitterFilter(bmp);
            if (ep is EPAddNoise) return new AddNoiseFactory((EPAddNoise)ep).CreateImageAfterAddNoiseFilter(bmp);
            if (ep is EPSoftFocuse) return new SoftFocusFactory((EPSoftFocuse)ep).CreateImageAfterSoftFocusFilter(bmp);
            return bmp;
        }

        #endregion

        #region rows

        public ParameterRow Row(string key)
        {
            // A linear search by key; it returns null when the panel has no such row.
            foreach (ParameterRow row in rows) if (row.Key == key) return row;
            return null;
        }

        private int I(string key)
        {
            ParameterRow row = Row(key);
            // For a choice row, the recorded string is parsed: index 1 of the values {"1","2","3"}
            // gives 2.
            if (row.Choices != null) return int.Parse(row.Values[(int)row.Value]);
            // Math.Round rounds halves to the even neighbour by default, so 2.5 gives 2 and 3.5
            // gives 4.
            return (int)Math.Round(row.Value);
        }

        private float F(string key)
        {
            return (float)Row(key).Value;
        }

        private string S(string key)
        {
            ParameterRow row = Row(key);
            // Used for choice rows whose recorded values are words, such as ALL or LINK.
            return row.Values[(int)row.Value];
        }

        private Label NewLabel(string text, ContentAlignment align)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Dock = DockStyle.Fill;
            label.Text = text;
            label.TextAlign = align;
            return label;
        }

        /// <summary>
        /// A row of a number: its name, a numeric box and the unit, with a ColorSlider below.
        /// </summary>
        private void AddSlider(string key, string gsKey, double min, double max, double def, int decimals, string unit)
        {
            ParameterRow row = new ParameterRow();
            row.Key = key; row.Minimum = min; row.Maximum = max; row.Default = def; row.Decimals = decimals;
            row.label = NewLabel(MainForm.Instance.GS(gsKey), ContentAlignment.MiddleLeft);
            row.unit = NewLabel(unit, ContentAlignment.MiddleLeft);

            row.box = new NumericTextBox();
            // The box accepts a minus sign only when the range goes below zero.
            row.box.AllowNegative = min < 0;
            row.box.MaxDecimalPlaces = decimals;
            // Up to five whole digits, enough for the 4 × width maximum of the resize rows on
            // photos up to 24999 pixels wide.
            row.box.MaxWholeDigits = 5;
            row.box.Prefix = "";
            row.box.Dock = DockStyle.Fill;
            row.box.TextChanged += new EventHandler(box_TextChanged);

            row.slider = new ColorSlider();
            row.slider.BarInnerColor = Color.Gainsboro;
            row.slider.BarOuterColor = Color.Silver;
            row.slider.BarPenColor = Color.DarkGray;
            row.slider.BorderRoundRectSize = new Size(2, 2);
            row.slider.ElapsedInnerColor = Color.Gainsboro;
            row.slider.ElapsedOuterColor = Color.Silver;
            row.slider.ThumbRoundRectSize = new Size(4, 4);
            row.slider.ThumbSize = 10;
            // One small step is one slider unit, that is 10^-Decimals of the value; a large step
            // is ten of these.
            row.slider.SmallChange = 1u;
            row.slider.LargeChange = 10u;
            row.slider.Dock = DockStyle.Fill;
            row.slider.Height = 25;
            row.slider.ValueChanged += new EventHandler(slider_ValueChanged);
            // Sets the slider bounds before the slider joins the table; the value is written later
            // by SetRowValue.
            SetRange(row, min, max, def);

            // Each slider parameter takes two table rows: name, box and unit on row r, and the
            // slider across all three columns on row r + 1.
            int r = tableLayoutPanel_rows.RowCount;
            tableLayoutPanel_rows.RowCount = r + 2;
            tableLayoutPanel_rows.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel_rows.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel_rows.Controls.Add(row.label, 0, r);
            tableLayoutPanel_rows.Controls.Add(row.box, 1, r);
            tableLayoutPanel_rows.Controls.Add(row.unit, 2, r);
            tableLayoutPanel_rows.Controls.Add(row.slider, 0, r + 1);
            tableLayoutPanel_rows.SetColumnSpan(row.slider, 3);
            rows.Add(row);
        }

        /// <summary>
        /// A row of a choice: its name and a list; values holds what is recorded for each item.
        /// </summary>
        private void AddChoice(string key, string gsKey, string[] choices, string[] values, int def)
        {
            ParameterRow row = new ParameterRow();
            // For a choice row, Minimum and Maximum are item indices and Default is the index
            // selected at first.
            row.Key = key; row.Choices = choices; row.Values = values; row.Minimum = 0; row.Maximum = choices.Length - 1; row.Default = def;
            row.label = NewLabel(MainForm.Instance.GS(gsKey), ContentAlignment.MiddleLeft);
            row.choice = new ComboBox();
            // DropDownList allows no free text, so SelectedIndex always points into Values once an
            // item is chosen.
            row.choice.DropDownStyle = ComboBoxStyle.DropDownList;
            row.choice.Items.AddRange(choices);
            row.choice.Dock = DockStyle.Fill;
            row.choice.SelectedIndexChanged += new EventHandler(choice_SelectedIndexChanged);

            int r = tableLayoutPanel_rows.RowCount;
            tableLayoutPanel_rows.RowCount = r + 1;
            tableLayoutPanel_rows.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel_rows.Controls.Add(row.label, 0, r);
            tableLayoutPanel_rows.Controls.Add(row.choice, 1, r);
            // The list spans the box and unit columns.
            tableLayoutPanel_rows.SetColumnSpan(row.choice, 2);
            rows.Add(row);
        }

        private void SetRange(ParameterRow row, double min, double max, double def)
        {
            row.Minimum = min; row.Maximum = max; row.Default = def;
            // The box gets the real range, while the slider gets the range multiplied by Scale
            // below.
            row.box.RangeMin = min;
            row.box.RangeMax = max;
            // The previous value is restored rather than cleared, so a nested call does not switch
            // off the guard of its caller; any ValueChanged raised while the bounds move is
            // ignored.
            bool was = syncing;
            syncing = true;
            // For a 0..1 range with 3 decimals, the slider runs from 0 to 1000.
            row.slider.Minimum = (int)Math.Round(min * row.Scale);
            row.slider.Maximum = (int)Math.Round(max * row.Scale);
            syncing = was;
        }

        /// <summary>
        /// Writes the value into the row's controls without counting it as the user's change.
        /// </summary>
        private void SetRowValue(ParameterRow row, double value)
        {
            bool was = syncing;
            syncing = true;
            row.Value = value;
            // For a choice, the value is the item index and is used as the SelectedIndex.
            if (row.choice != null) row.choice.SelectedIndex = (int)value;
            else
            {
                // The slider position is clamped to its bounds while row.Value keeps the given
                // value, so a default outside a placeholder range (for example 1 on 0..1 after a
                // change) is not lost.
                row.slider.Value = Math.Max(row.slider.Minimum, Math.Min(row.slider.Maximum, (int)Math.Round(value * row.Scale)));
                // Uses the current culture, the same one that box_TextChanged parses with, so the
                // decimal separator matches.
                row.box.Text = value.ToString("F" + row.Decimals, CultureInfo.CurrentCulture);
            }
            syncing = was;
        }

        private ParameterRow RowOf(object control)
        {
            // Finds the row by comparing the sender against all three of its possible controls.
            foreach (ParameterRow row in rows) if (row.slider == control || row.box == control || row.choice == control) return row;
            return null;
        }

        private void slider_ValueChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            ParameterRow row = RowOf(sender);
            // Slider position 37 at Scale 10 gives a value of 3.7.
            row.Value = (double)row.slider.Value / row.Scale;
            // The box is written under syncing, so box_TextChanged returns early instead of
            // pushing the value back to the slider.
            syncing = true;
            row.box.Text = row.Value.ToString("F" + row.Decimals, CultureInfo.CurrentCulture);
            syncing = false;
            ParametersChanged();
        }

        private void box_TextChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            ParameterRow row = RowOf(sender);
            double value;
            // An unfinished number ("", "-", "2.") changes nothing until it is one.
            if (!double.TryParse(row.box.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value)) return;
            // A typed value outside the range is clamped in Value and on the slider, but the box
            // keeps showing what was typed.
            row.Value = Math.Max(row.Minimum, Math.Min(row.Maximum, value));
            syncing = true;
            // The slider follows the clamped value; 2.34 on a one-decimal row becomes position 23.
            row.slider.Value = (int)Math.Round(row.Value * row.Scale);
            syncing = false;
            ParametersChanged();
        }

        private void choice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            ParameterRow row = RowOf(sender);
            // For a choice, the item index itself is the value.
            row.Value = row.choice.SelectedIndex;
            ParametersChanged();
        }

        private void ParametersChanged()
        {
            // Apply becomes available only after a change, and each reset or apply turns it off
            // again.
            button_Apply.Enabled = true;
            button_ApplyAll.Enabled = true;
            // The histogram markers are redrawn immediately, while the preview waits for timer1.
            DrawHistogramm();
            parametersChanged_MustRedraw = true;
            // Resetting the counter restarts the pause, so dragging a slider rebuilds the preview
            // once the user stops.
            intCounterOfTicksAfterChanges = 0;
        }

        #endregion

        #region image and preview

        public void initImage()
        {
            // Disables the controls first when the current photo's last edit is still being
            // rendered.
            TestEnableStatusForAllControlsOfForm();

            System.Drawing.Image im_ = MainForm.Instance.allFilesListFrame.GetCurrentImage_new();
            // With no current picture, the previous clone stays in place and the timer is not
            // started.
            if (im_ == null) return;
            Rectangle cloneRect = new Rectangle(0, 0, im_.Width, im_.Height);
            // Clone gives this panel its own 32bppPArgb bitmap, which is what board 1 shows and
            // what the sizes are taken from.
            im = ((Bitmap)im_).Clone(cloneRect, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            myImageControl1.Image = im;
            myImageControl1.DrawingBoard1.fittoscreen();

            if (pictureBox_histogramm != null)
            {
                // The histogram is counted on a copy of at most 512 pixels across.
                double k = Math.Min(1.0, 512.0 / Math.Max(im.Width, im.Height));
                // A 4000×3000 photo gives k = 0.128 and a 512×384 copy; a 300-pixel-wide photo
                // gives k = 1, so no reduction happens.
                using (Bitmap small = (Bitmap)MainForm.Instance.GetResizedImage_EasyMethod(im, (int)(im.Width * k), (int)(im.Height * k), ENUM_SPEED_MODES.FAST))
                {
                    histogramm = new HistogrammFactory();
                    histogramm.CreateBaseForHistogramm(small);
                }
            }

            // A set bool_Flag7 forces a reset and is then cleared, so it acts only once.
            if (MainForm.Instance.currentImageObject.bool_Flag7) { ResetAllParametersToDefault(); MainForm.Instance.currentImageObject.bool_Flag7 = false; }
            // Another photo, or this one at another size (after a crop or resize), brings back the
            // defaults, some of which are measured in its pixels.
            if ((MainForm.Instance.currentImageObject.IdVirtualImages != intVIOId) || (im.Size != sizeOfDefaults)) ResetAllParametersToDefault();
            // Runs again in case no reset happened, because the histogram data were just rebuilt
            // for the new picture.
            DrawHistogramm();

            // The preview is rebuilt on the second tick after this point.
            parametersChanged_MustRedraw = true;
            intCounterOfTicksAfterChanges = 0;
            this.timer1.Enabled = true;
            this.timer1.Start();
        }

        public void ResetAllParametersToDefault()
        {
            // Records which photo, and which size, the defaults now belong to, so initImage does
            // not reset again for the same ones.
            intVIOId = MainForm.Instance.currentImageObject.IdVirtualImages;
            sizeOfDefaults = im.Size;
            button_Apply.Enabled = false;
            button_ApplyAll.Enabled = false;
            // Ranges come first, then values, because SetRangesOfThePhoto sets the Default values
            // that the loop writes.
            SetRangesOfThePhoto(im.Width, im.Height);
            foreach (ParameterRow row in rows) SetRowValue(row, row.Default);
            DrawHistogramm();

            parametersChanged_MustRedraw = true;
            intCounterOfTicksAfterChanges = 0;
        }

        /// <summary>
        /// The Levels histogram of the photo, with the markers of Begin and End, in the colour of
        /// the chosen channel.
        /// </summary>
        private void DrawHistogramm()
        {
            // Past this check the panel is a Levels panel, so the Type, Begin and End rows exist.
            if (pictureBox_histogramm == null || histogramm == null) return;
            string type = S("Type");
            Image old = pictureBox_histogramm.Image;
            pictureBox_histogramm.Image = histogramm.PrepareImageHistogramm(pictureBox_histogramm.Width, pictureBox_histogramm.Height,
                type == "RED", type == "GREEN", type == "BLUE", type == "ALL", false, false, I("Begin"), I("End"));
            // The old picture is disposed only after the picture box holds the new one.
            if (old != null) old.Dispose();
        }

        /// <summary>
        /// Rebuilds the after-preview: the part of the photo shown in board 1, at the size it is
        /// shown, with the effect of the rows scaled to it.
        /// </summary>
        public void UpdateCurrentWorkedImage(ENUM_SPEED_MODES quality)
        {
            // Board 1's image, visible region and on-screen rectangle together define what the
            // preview shows.
            Image original = myImageControl1.DrawingBoard1.m_OriginalImage;
            Rectangle srcRect = myImageControl1.DrawingBoard1.SrcRect;
            Rectangle destRect = myImageControl1.DrawingBoard1.DestRect;
            // Nothing is drawn while board 1 has no image or shows an empty region.
            if (original == null || srcRect.Width <= 0 || srcRect.Height <= 0 || destRect.Width <= 0 || destRect.Height <= 0) return;

            // The visible part srcRect is drawn at destRect's size, so each preview pixel stands
            // for koef source pixels.
            Bitmap imgBeforeProc = new Bitmap(destRect.Width, destRect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(imgBeforeProc))
            {
                // Bilinear for FAST, the only mode used by timer1_Tick; high-quality bicubic
                // otherwise.
                g.InterpolationMode = quality == ENUM_SPEED_MODES.FAST ? InterpolationMode.Bilinear : InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(original, new Rectangle(0, 0, destRect.Width, destRect.Height), srcRect, GraphicsUnit.Pixel);
            }
            // A 2000-pixel-wide srcRect shown in 500 pixels gives koef 4; a zoom above 100% gives
            // koef below 1, which makes radii larger in the preview.
            double koef = (double)srcRect.Width / destRect.Width;
            // A fresh set is built each time, so scaling it leaves the rows untouched.
            BaseEditingParameterSet ep = GetParameterSet();
            ScaleForPreview(ep, koef, srcRect.Location);

            Image previous = imgWorkedImage;
            imgWorkedImage = CreateImageAfterEffect(ep, imgBeforeProc);
            // The factory result can be the input itself (CreateImageAfterEffect returns it for
            // unknown sets), and it is disposed only when it is not the result.
            if (imgWorkedImage != imgBeforeProc) imgBeforeProc.Dispose();
            myImageControl2.Image = imgWorkedImage;
            myImageControl2.DrawingBoard1.ZoomFactor = 1;
            // The previous preview is disposed only after board 2 holds the new one.
            if (previous != null) previous.Dispose();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            intCounterOfTicksAfterChanges = intCounterOfTicksAfterChanges + timer1.Interval;
            // Capped so the count cannot grow without bound while idle; 5000 is still past the 300
            // ms threshold.
            if (intCounterOfTicksAfterChanges > 10000) intCounterOfTicksAfterChanges = 5000;
            // With Interval 300, the first tick after a change makes the counter 300, which is not
            // above 300, so the redraw comes on the second tick, 300 to 600 ms after the last
            // change.
            if (parametersChanged_MustRedraw && intCounterOfTicksAfterChanges > 300)
            {
                intCounterOfTicksAfterChanges = 0;
                parametersChanged_MustRedraw = false;
                UpdateCurrentWorkedImage(ENUM_SPEED_MODES.FAST);
            }
        }

        /// <summary>
        /// Moving or zooming board 1 (mouse) redraws the after-preview for the part now shown.
        /// </summary>
        private void DrawingBoard1_ViewChanged(object sender, EventArgs e)
        {
            // Only marks the preview for redrawing; timer1 rebuilds it after the same pause as for
            // an edit.
            parametersChanged_MustRedraw = true;
            intCounterOfTicksAfterChanges = 0;
        }

        #endregion

        #region enable, reset, apply

        public void initControls()
        {
            // The buttons stay off until a change; the host calls initImage afterwards, which sets
            // the rows for the photo.
            TestEnableStatusForAllControlsOfForm();
            button_Apply.Enabled = false;
            button_ApplyAll.Enabled = false;
            // Another photo's defaults are set by initImage, once its size is known.
        }

        public void TestEnableStatusForAllControlsOfForm(bool status)
        {
            // Only Reset and the row controls are switched here; the Apply buttons are handled by
            // their own callers.
            button1.Enabled = status;
            foreach (ParameterRow row in rows)
            {
                if (row.slider != null) row.slider.Enabled = status;
                if (row.box != null) row.box.Enabled = status;
                if (row.choice != null) row.choice.Enabled = status;
            }
        }

        /// <summary>
        /// A null current image counts as ready, so the controls are enabled.
        /// </summary>
        public void TestEnableStatusForAllControlsOfForm()
        {
            // Reserved1 == 1: the photo's last edit is still being rendered.
            if (MainForm.Instance.currentImageObject != null && MainForm.Instance.currentImageObject.Reserved1 == 1) TestEnableStatusForAllControlsOfForm(false); else TestEnableStatusForAllControlsOfForm(true);
        }

        public EditingHistoryObject PrepareObjectForEditHistory(int localIdOfEditedImage)
        {
            EditingHistoryObject ehoLight = new EditingHistoryObject();

            // Built fresh from the rows in source pixels each time; the XML string of the set is
            // what the entry stores.
            parametesSet = GetParameterSet();
            // These fixed values are the same for every entry this panel makes, whichever photo it
            // is for.
            ehoLight.IdEditingHistory = 0;
            ehoLight.IdVirtualPhoto = localIdOfEditedImage;
            ehoLight.Order = -1;
            ehoLight.ReselectParams = -1;
            ehoLight.Active = 1;
            ehoLight.Type = parametesSet.ParamType;
            ehoLight.Name = parametesSet.ParamName;
            ehoLight.Ver = parametesSet.ParamVer;
            ehoLight.EditingParamsSet = parametesSet.GetFormattedStringOfXML();
            ehoLight.FullSizeRender = 1;
            ehoLight.InitParam = 0;
            ehoLight.CashMissing = 1;

            return ehoLight;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ResetAllParametersToDefault();
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            button_Apply.Enabled = false;
            button_ApplyAll.Enabled = false;
            // The controls stay off from here; initImage turns them back on through
            // TestEnableStatusForAllControlsOfForm.
            TestEnableStatusForAllControlsOfForm(false);
            ApplyForOneFunction();
        }

        public void ApplyForOneFunction()
        {
            // The photo being edited is the one in the current image frame, which need not be
            // selected in the list.
            int localIdOfEditedImage = MainForm.Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages;

            VirtualImagesObject vioLight = MainForm.Instance.dm_local.GetVirtualImageById(localIdOfEditedImage);
            // The existing history is loaded before the new entry is appended, and the whole array
            // is then written back.
            vioLight.GetCurrentArrayOfEditingHistory();

            vioLight.Reserved1 = 1; // its a signal orders at start of rendering
            MainForm.Instance.SetReserverdForVIO1(vioLight, 1);
            // Board 1 is fitted to the screen again, which raises the preview redraw through its
            // view handling only if ViewChanged fires.
            this.myImageControl1.DrawingBoard1.fittoscreen();

            // PrepareObjectForEditHistory reads the rows at this moment, so the entry matches what
            // the preview showed.
            vioLight.AddEditingHistoryElementToVirtualImage(PrepareObjectForEditHistory(localIdOfEditedImage));

            MainForm.Instance.dm_local.AddEditingHistoryFromArrayList(vioLight.arrayOfEditingHistory);
            // The thumbnail comes from the last preview shown.
            MainForm.Instance.SaveOrUpdateThumbNailToToDBHistoryEdition(imgWorkedImage ?? im, vioLight);
            // Queued last, after the history and the thumbnail are stored.
            MainForm.Instance.AddVIOWichMustRenderToStack(vioLight.IdVirtualImages);
        }

        public void ApplyForALLFunction()
        {
            button_Apply.Enabled = false;
            button_ApplyAll.Enabled = false;
            TestEnableStatusForAllControlsOfForm(false);

            // With no thumbnail items, only the current photo is edited.
            if ((MainForm.Instance.form_ImagesList.itemThumbNailItem != null) && (MainForm.Instance.form_ImagesList.itemThumbNailItem.Length > 0))
            {
                ArrayList arrayCheked = new ArrayList();
                for (int i = 0; i < MainForm.Instance.form_ImagesList.itemThumbNailItem.Length; i++)
                {
                    // Only selected thumbnails are collected, each with its own virtual image
                    // object.
                    if (MainForm.Instance.form_ImagesList.itemThumbNailItem[i].bool_selected)
                    {
                        arrayCheked.Add(MainForm.Instance.form_ImagesList.itemThumbNailItem[i].virtualimageobject);
                    }
                }

                for (int i = 0; i < arrayCheked.Count; i++)
                {
                    // The current image is left to ApplyForOneFunction at the end, so it gets one
                    // entry whether or not it is selected; the others get no thumbnail.
                    if (MainForm.Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages != ((VirtualImagesObject)arrayCheked[i]).IdVirtualImages)
                    {
                        // Each other photo gets the same steps as in ApplyForOneFunction, except
                        // the thumbnail and the fit to screen.
                        int localIdOfEditedImage = ((VirtualImagesObject)arrayCheked[i]).IdVirtualImages;

                        VirtualImagesObject vioLight = MainForm.Instance.dm_local.GetVirtualImageById(localIdOfEditedImage);
                        vioLight.GetCurrentArrayOfEditingHistory();
                        vioLight.Reserved1 = 1; // its a signal orders at start of rendering
                        MainForm.Instance.SetReserverdForVIO1(vioLight, 1);

                        vioLight.AddEditingHistoryElementToVirtualImage(PrepareObjectForEditHistory(localIdOfEditedImage));

                        MainForm.Instance.dm_local.AddEditingHistoryFromArrayList(vioLight.arrayOfEditingHistory);
                        MainForm.Instance.AddVIOWichMustRenderToStack(vioLight.IdVirtualImages);
                    }
                }
            }
            // The current photo is always handled last, after the others are queued.
            ApplyForOneFunction();
        }

        private void button_ApplyToAll_Click(object sender, EventArgs e)
        {
            ApplyForALLFunction();
        }

        private void Edit_EffectParameters_Panel_ControlRemoved(object sender, ControlEventArgs e)
        {
            // Any child control being removed from the panel drops the cached preview.
            if (imgWorkedImage != null) imgWorkedImage.Dispose();
            imgWorkedImage = null;
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // The components container holds toolTip1 and timer1, so disposing it stops the timer.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 300 ms timer interval sets the pause used in timer1_Tick; the right column is a
        /// fixed 281 pixels, and the two previews share the rest equally.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new ToolTip(this.components);
            this.timer1 = new Timer(this.components);
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label_before = new Label();
            this.label_after = new Label();
            this.myImageControl1 = new MyImageControl();
            this.myImageControl2 = new MyImageControl();
            this.tableLayoutPanel_right = new TableLayoutPanel();
            this.label_title = new Label();
            this.panel_rows = new Panel();
            this.tableLayoutPanel_rows = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.button1 = new Button();
            this.button_ApplyAll = new Button();
            this.button_Apply = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel_right.SuspendLayout();
            this.panel_rows.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 281F));
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label_before, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label_after, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.myImageControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.myImageControl2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_right, 2, 0);
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel_right, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label_before, label_after
            // 
            this.label_before.Dock = DockStyle.Fill;
            this.label_before.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.label_before.Text = "Before";
            this.label_before.TextAlign = ContentAlignment.MiddleCenter;
            this.label_after.Dock = DockStyle.Fill;
            this.label_after.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.label_after.Text = "After";
            this.label_after.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // myImageControl1, myImageControl2
            // 
            this.myImageControl1.Dock = DockStyle.Fill;
            this.myImageControl1.Margin = new Padding(0);
            this.myImageControl1.Name = "myImageControl1";
            this.myImageControl1.ScrollbarsVisible = false;
            this.myImageControl1.DrawingBoard1.ViewChanged += new EventHandler(this.DrawingBoard1_ViewChanged);
            this.myImageControl2.Dock = DockStyle.Fill;
            this.myImageControl2.Margin = new Padding(0);
            this.myImageControl2.Name = "myImageControl2";
            this.myImageControl2.ScrollbarsVisible = false;
            this.myImageControl2.ZoomOnMouseWheel = false;
            this.myImageControl2.PanMode = false;
            // 
            // tableLayoutPanel_right: title, the rows (scrolled when they do not fit), the buttons
            // 
            this.tableLayoutPanel_right.ColumnCount = 1;
            this.tableLayoutPanel_right.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_right.RowCount = 3;
            this.tableLayoutPanel_right.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel_right.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_right.RowStyles.Add(new RowStyle(SizeType.Absolute, 41F));
            this.tableLayoutPanel_right.Controls.Add(this.label_title, 0, 0);
            this.tableLayoutPanel_right.Controls.Add(this.panel_rows, 0, 1);
            this.tableLayoutPanel_right.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel_right.Dock = DockStyle.Fill;
            this.tableLayoutPanel_right.Margin = new Padding(7, 0, 7, 0);
            this.tableLayoutPanel_right.Name = "tableLayoutPanel_right";
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Dock = DockStyle.Fill;
            this.label_title.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.label_title.Margin = new Padding(0, 8, 0, 8);
            this.label_title.Name = "label_title";
            // 
            // panel_rows
            // 
            this.panel_rows.AutoScroll = true;
            this.panel_rows.Dock = DockStyle.Fill;
            this.panel_rows.Margin = new Padding(0);
            this.panel_rows.Controls.Add(this.tableLayoutPanel_rows);
            // 
            // tableLayoutPanel_rows: name | box | unit, the slider on the line below
            // 
            this.tableLayoutPanel_rows.AutoSize = true;
            this.tableLayoutPanel_rows.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel_rows.ColumnCount = 3;
            this.tableLayoutPanel_rows.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_rows.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.tableLayoutPanel_rows.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel_rows.RowCount = 0;
            this.tableLayoutPanel_rows.Dock = DockStyle.Top;
            this.tableLayoutPanel_rows.Name = "tableLayoutPanel_rows";
            // 
            // tableLayoutPanel2: Reset, Apply to all, Apply
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.button1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_ApplyAll, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_Apply, 2, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Margin = new Padding(0, 3, 0, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.button1.Dock = DockStyle.Fill;
            this.button1.Name = "button1";
            this.button1.Text = "Reset";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button_ApplyAll.Dock = DockStyle.Fill;
            this.button_ApplyAll.Name = "button_ApplyAll";
            this.button_ApplyAll.Text = "Apply to all";
            this.button_ApplyAll.Enabled = false;
            this.button_ApplyAll.Click += new EventHandler(this.button_ApplyToAll_Click);
            this.button_Apply.Dock = DockStyle.Fill;
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Text = "Apply";
            this.button_Apply.Enabled = false;
            this.button_Apply.Click += new EventHandler(this.button_Apply_Click);
            // 
            // Edit_EffectParameters_Panel
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular);
            this.Name = "Edit_EffectParameters_Panel";
            this.Size = new Size(944, 480);
            this.ControlRemoved += new ControlEventHandler(this.Edit_EffectParameters_Panel_ControlRemoved);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel_right.ResumeLayout(false);
            this.tableLayoutPanel_right.PerformLayout();
            this.panel_rows.ResumeLayout(false);
            this.panel_rows.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel_right;
        private TableLayoutPanel tableLayoutPanel_rows;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel_rows;
        public Label label_title;
        private Label label_before;
        private Label label_after;
        public MyImageControl myImageControl1;
        public MyImageControl myImageControl2;
        /// <summary>
        /// Stays null for every type except Levels, and its null checks decide whether a histogram
        /// is drawn.
        /// </summary>
        public PictureBox pictureBox_histogramm;
        public Button button1;
        public Button button_ApplyAll;
        public Button button_Apply;
        private ToolTip toolTip1;
        private Timer timer1;
    }
}
