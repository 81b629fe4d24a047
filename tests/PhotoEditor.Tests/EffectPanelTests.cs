/*
 * Checks the generic effect-parameters panel for each edit type: Apply stores one history row
 * whose XML holds the entered value, and reset returns a field to its default and disables Apply.
 * Open catalogues a new 40 × 30 photo, makes it the current one in Edit mode and builds the panel
 * for the given type; Set fills one parameter row the way a user would.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using EasyDigitalPhotoEditor;
using Reestr;
using Xunit;

namespace PhotoEditor.Tests
{
    /// <summary>
    /// Shares the Catalogue collection with the editing tests, so none of them runs alongside
    /// these.
    /// </summary>
    [Collection("Catalogue")]
    public class EffectPanelTests
    {
        /// <summary>
        /// The folder node for this fixed guid is looked up and used as the parent when the photos
        /// folder is saved.
        /// </summary>
        static readonly Guid RootFolder = new Guid("00000000-0000-0000-0000-000000000001");

        /// <summary>The panel of the effect on a catalogued 40x30 photo that is the current one in Edit mode.</summary>
        static Edit_EffectParameters_Panel Open(ENUM_PROGRAM_Active_Panels type, out VirtualImagesObject vio)
        {
            MainForm form = TestCatalogue.Open();
            form.ML = new MultiLanguage(Path.Combine(MultiLanguage.GetLanguagesFolder(), "English.xml"));
            form.stackForVIOWichMustRender = new Stack();
            string folder = TestCatalogue.NewFolder("photos");
            string photo = TestCatalogue.WriteImage(folder, "a.jpg", 40, 30, Color.Olive);
            form.strCurrentDirectory = folder;
            // Saves the folder with the photo under the RootFolder node, so the photo has a
            // catalogue row to look up by MD5 next.
            form.SaveDirectoryWithImagesToDB(form.GetMD5FromFileName(photo), folder, form.dm_local.GetFolderNodeIdByGuid(RootFolder), false);
            vio = form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(photo));
            form.currentProgramMode = ENUM_PROGRAM_MODES.EDIT;
            form.currentImageObject = vio;
            form.allFilesListFrame = new AllFilesListFrame();
            form.allFilesListFrame.imageFrameCurrent.imageobject = vio;
            form.allFilesListFrame.imageFrameCurrent.imgOriginal = new Bitmap(photo);
            // One panel class serves every type; the type passed in decides which keys Row finds.
            Edit_EffectParameters_Panel panel = new Edit_EffectParameters_Panel(type);
            // As the edit windows initialise their panels.
            panel.initControls();
            panel.initImage();
            return panel;
        }

        static void Set(Edit_EffectParameters_Panel panel, string key, double value)
        {
            // Row fetches the parameter row by key; choice rows take the value as an index, other
            // rows get it typed into the box in the current culture.
            Edit_EffectParameters_Panel.ParameterRow row = panel.Row(key);
            if (row.choice != null) row.choice.SelectedIndex = (int)value;
            else row.box.Text = value.ToString(CultureInfo.CurrentCulture);
        }

        [Theory]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_BA_Crop, "left", 3, "EPCrop", "EPCrop", "left", "3")]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_BA_Straighten, "Angle", -2.5, "EPStraighten", "EPStraighten", "Angle", "-2.50")]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_BA_Resize, "NewWidth", 20, "EPResample", "EPResample", "NewWidth", "20")]
        [InlineData(ENUM_PROGRAM_Active_Panels.EditCABrightnessAndContrast, "Contrast", 40, "EPBrightnessAndContrast", "EPBrightnessAndContrast", "Contrast", "40")]
        [InlineData(ENUM_PROGRAM_Active_Panels.EditCALevels, "End", 200, "EPLevels", "EPLevels_base", "End", "200")]
        [InlineData(ENUM_PROGRAM_Active_Panels.EditCASaturation, "Type", 1, "EPSaturation", "EPSaturation", "Type", "2")]
        [InlineData(ENUM_PROGRAM_Active_Panels.EditCAColorize, "Hue", 100, "EPColorize", "EPColorize_HSL", "Hue", "100")]
        [InlineData(ENUM_PROGRAM_Active_Panels.EditCAColorBalance, "R", 1.5, "EPColorBalance", "EPColorBalance_IND", "R", "1.500")]
        [InlineData(ENUM_PROGRAM_Active_Panels.EditCAColorStretch, "Value", 0.25, "EPColorStretch", "EPColorStretch", "Value", "0.250")]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_EFUnSharpMask_Panel, "Amount", 1.25, "EPUnSharpMask", "EPUnSharpMask", "Amount", "1.250")]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_EFSepia_Panel, "SepiaTone", 60, "EPSepia", "EPSepia", "SepiaTone", "60")]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_EFGaussianBlur_Panel, "Radius", 3.5, "EPGaussianBlur", "EPGaussianBlur", "Radius", "3.500")]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_EFJitter_Panel, "Radius", 4, "EPJitter", "EPJitter", "Radius", "4")]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_EFNoise_Panel, "Radius", 50, "EPAddNoise", "EPAddNoise", "Radius", "50")]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_EFSoftFocuse_Panel, "Size", 9, "EPSoftFocuse", "EPSoftFocuse", "Size", "9")]
        public void ApplyRecordsOneHistoryRowWithTheParameterOfThePanel(ENUM_PROGRAM_Active_Panels type, string key, double value, string name, string element, string attribute, string expected)
        {
            VirtualImagesObject vio;
            Edit_EffectParameters_Panel panel = Open(type, out vio);
            Set(panel, key, value);
            // A changed value enables Apply; the reset test shows it disabled again after a reset.
            Assert.True(panel.button_Apply.Enabled);

            // Clicking Apply stores the step for the current photo.
            panel.button_Apply.PerformClick();

            ArrayList history = MainForm.Instance.dm_local.GetArrayEditingHistoryByVirtualId(vio.IdVirtualImages);
            EditingHistoryObject eho = (EditingHistoryObject)Assert.Single(history);
            Assert.Equal(name, eho.Name);
            Assert.Equal("Base Params", eho.Type);
            Assert.Equal("1.0", eho.Ver);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(eho.EditingParamsSet);
            Assert.Equal(name, ((XmlElement)doc.SelectSingleNode("/root/EditingSet")).GetAttribute("paramName"));
            // The value's element can differ from the parameter name (EPLevels_base,
            // EPColorize_HSL, EPColorBalance_IND) and has its own format: choice index 1 is
            // written as "2", -2.5 as "-2.50" and 1.5 as "1.500".
            Assert.Equal(expected, ((XmlElement)doc.SelectSingleNode("/root/EditingSet/" + element)).GetAttribute(attribute));
            // Peek, unlike Pop, leaves the id on the render stack.
            Assert.Equal(vio.IdVirtualImages, MainForm.Instance.stackForVIOWichMustRender.Peek());
        }

        [Theory]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_EFSepia_Panel, "SepiaTone", 80, 30)]
        [InlineData(ENUM_PROGRAM_Active_Panels.Edit_BA_Crop, "right", 10, 40)]
        [InlineData(ENUM_PROGRAM_Active_Panels.EditCAColorize, "Type", 2, 0)]
        public void PanelOpensWithTheDefaultsAndResetRestoresThem(ENUM_PROGRAM_Active_Panels type, string key, double value, double byDefault)
        {
            VirtualImagesObject vio;
            Edit_EffectParameters_Panel panel = Open(type, out vio);
            // Defaults from the data: sepia tone 30, crop right 40 (equal to the photo's width)
            // and colorize type index 0.
            Assert.Equal(byDefault, panel.Row(key).Value);
            Set(panel, key, value);
            Assert.Equal(value, panel.Row(key).Value);

            // button1 resets the panel.
            panel.button1.PerformClick();

            Edit_EffectParameters_Panel.ParameterRow row = panel.Row(key);
            Assert.Equal(byDefault, row.Value);
            // Slider rows show the value in their text box; choice rows show it as the selected
            // index.
            if (row.slider != null) Assert.Equal(byDefault.ToString(CultureInfo.CurrentCulture), row.box.Text);
            else Assert.Equal((int)byDefault, row.choice.SelectedIndex);
            // After a reset nothing is pending, so Apply is disabled.
            Assert.False(panel.button_Apply.Enabled);
        }
    }
}
