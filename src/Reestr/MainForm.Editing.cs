using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using EasyDigitalPhotoEditor.EditWindows;
using EasyDigitalPhotoEditor.EffectFactories;

namespace Reestr
{
    /// <summary>
    /// MainForm: the Edit menu and the edit windows, the replay of a photo's editing history from
    /// its original file, the background render of edited photos, their thumbnails and cached
    /// previews, and undo.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// The last message of a long edit step, set by the panels while they record a step.
        /// </summary>
        public string strWaitingStatusMessage;

        /// <summary>
        /// The worker that methodVIORenderFactory runs on; one at a time (boolVIORenderFactoryRunning).
        /// </summary>
        Thread threadVIORender;

        #region Edit menu and edit windows

        /// <summary>
        /// Every Edit-menu item: its Tag names the panel (currentActivePanelType) and so the edit
        /// window that hosts it; the program switches to Edit mode and shows that window with the
        /// panel for the current photo. The colour-balance Tag begins with a Cyrillic С.
        /// </summary>
        private void MainMenuEditClick(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            switch (item.Tag.ToString())
            {
                case "CROP":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.Edit_BA_Crop;
                    break;
                case "STR":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.Edit_BA_Straighten;
                    break;
                case "RESIZE":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.Edit_BA_Resize;
                    break;
                case "BRIGHTNESS":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.EditCABrightnessAndContrast;
                    break;
                case "Levels":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.EditCALevels;
                    break;
                case "Saturation":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.EditCASaturation;
                    break;
                case "Colorize":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.EditCAColorize;
                    break;
                case "\u0421olorbalance":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.EditCAColorBalance;
                    break;
                case "Colorstretch":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.EditCAColorStretch;
                    break;
                case "Unsharp mask":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.Edit_EFUnSharpMask_Panel;
                    break;
                case "Sepia":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.Edit_EFSepia_Panel;
                    break;
                case "Gaussian blur":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.Edit_EFGaussianBlur_Panel;
                    break;
                case "Jitter":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.Edit_EFJitter_Panel;
                    break;
                case "Add noise":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.Edit_EFNoise_Panel;
                    break;
                case "Soft light":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.Edit_EFSoftLight_Panel;
                    break;
                case "Edge effect":
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.Edit_EFEdge_Panel;
                    break;
                case "Soft focus":
                    // The same value as Edit_EFEffect1_Panel.
                    currentActivePanelType = ENUM_PROGRAM_Active_Panels.Edit_EFSoftFocuse_Panel;
                    break;
                default:
                    return;
            }
            EditWindow window = GetEditWindowOfPanel(currentActivePanelType);
            if (window != null)
            {
                window.strPanelTitle = item.Text;
            }
            SetProgramMode(ENUM_PROGRAM_MODES.EDIT);
        }

        /// <summary>
        /// The edit window that hosts the panel: Edit_BA_* the basic window, EditCA* the colour
        /// adjustments, Edit_EF* the effects; null for the other values.
        /// </summary>
        public EditWindow GetEditWindowOfPanel(ENUM_PROGRAM_Active_Panels panel)
        {
            switch (panel)
            {
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Crop:
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Straighten:
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Resize:
                    return editWindow_Basic;
                case ENUM_PROGRAM_Active_Panels.EditCABrightnessAndContrast:
                case ENUM_PROGRAM_Active_Panels.EditCASaturation:
                case ENUM_PROGRAM_Active_Panels.EditCAColorize:
                case ENUM_PROGRAM_Active_Panels.EditCAColorBalance:
                case ENUM_PROGRAM_Active_Panels.EditCAColorStretch:
                case ENUM_PROGRAM_Active_Panels.EditCALevels:
                    return editWindow_ColorAdjustments;
                case ENUM_PROGRAM_Active_Panels.Edit_EFUnSharpMask_Panel:
                case ENUM_PROGRAM_Active_Panels.Edit_EFNoise_Panel:
                case ENUM_PROGRAM_Active_Panels.Edit_EFJitter_Panel:
                case ENUM_PROGRAM_Active_Panels.Edit_EFGaussianBlur_Panel:
                case ENUM_PROGRAM_Active_Panels.Edit_EFSepia_Panel:
                case ENUM_PROGRAM_Active_Panels.Edit_EFEdge_Panel:
                case ENUM_PROGRAM_Active_Panels.Edit_EFSoftLight_Panel:
                case ENUM_PROGRAM_Active_Panels.Edit_EFSoftFocuse_Panel:
                    return editWindow_Effects;
            }
            return null;
        }

        /// <summary>
        /// In Edit mode: the window of the last panel chosen in the Edit menu comes to the front with
        /// that panel, or the basic window when none was chosen yet.
        /// </summary>
        public void ShowEditWindowOfCurrentPanel()
        {
            EditWindow window = GetEditWindowOfPanel(currentActivePanelType);
            if (window == null)
            {
                window = editWindow_Basic;
            }
            if (window == null || window.IsDisposed)
            {
                return;
            }
            window.Activate();
            window.ShowPanel(currentActivePanelType);
        }

        /// <summary>
        /// True when the current photo's own picture (not its thumbnail or preview) is loaded, so a
        /// panel can be made and initialised with it.
        /// </summary>
        public bool IsCurrentPhotoReadyForEditing()
        {
            return (allFilesListFrame != null) && (currentImageObject != null) && (allFilesListFrame.imageFrameCurrent != null) &&
                   (allFilesListFrame.imageFrameCurrent.imgStatus == ENUM_IMAGE_STATUS.ORIGINAL) && (allFilesListFrame.imageFrameCurrent.imgOriginal != null);
        }

        #endregion Edit menu and edit windows

        #region Replay of the editing history

        /// <summary>
        /// The edge effect of the panel's preview: kernel size radius, in the preview's pixels.
        /// </summary>
        public Image GetEdgeImageFromEnotherImage(Image img, int radius)
        {
            return new EdgeFactory(radius).CreateImageAfterEdgeFilter((Bitmap)img);
        }

        /// <summary>
        /// The photo as its history makes it: the original file, then each active step (Active not
        /// 0) in Order, each one on the result of the one before. Steps keep their source-pixel
        /// parameters. Null when the original cannot be read.
        /// </summary>
        public Image GetLastImageAfterAllEditingHistory(VirtualImagesObject vio)
        {
            Image img = GetImageFromFileName(vio.FullName, vio.Ext);
            if (img == null)
            {
                return null;
            }
            List<EditingHistoryObject> steps = new List<EditingHistoryObject>();
            foreach (EditingHistoryObject eho in vio.arrayOfEditingHistory)
            {
                // After every step of the same or a lower Order: steps of one Order keep their list order.
                int at = steps.Count;
                while (at > 0 && steps[at - 1].Order > eho.Order) at--;
                steps.Insert(at, eho);
            }
            foreach (EditingHistoryObject eho in steps)
            {
                if (eho.Active == 0)
                {
                    continue;
                }
                Image next = GetImageAfterEditingStep(eho, (Bitmap)img);
                if (next != null)
                {
                    img.Dispose();
                    img = next;
                }
            }
            return img;
        }

        /// <summary>
        /// One history step on bmp, dispatched on its Name (the parameter class) to the parameters
        /// read from its XML and that effect's factory; a new image, or null for a Name not known.
        /// </summary>
        public Image GetImageAfterEditingStep(EditingHistoryObject eho, Bitmap bmp)
        {
            string xml = eho.EditingParamsSet;
            switch (eho.Name)
            {
                case "EPRotate":
                    return new RotateFlipFactory(new EPRotate(xml).RotateType).CreateImageAfterRotateFilter(bmp);
                case "EPAutoLevels":
                    return new AutoLevelsFactory(new EPAutoLevels(xml)).CreateImageAfterAutoLevelsFilter(bmp);
                case "EPAutoContrast":
                    return new AutoContrastFactory(new EPAutoContrast(xml)).CreateImageAfterAutoContrastFilter(bmp);
                case "EPAutoColorEnhance":
                    return new AutoColorEnhanceFactory(new EPAutoColorEnhance(xml)).CreateImageAfterAutoColorEnhanceFilter(bmp);
                case "EPEdge":
                    return new EdgeFactory(new EPEdge(xml).radius).CreateImageAfterEdgeFilter(bmp);
                case "EPSoftLight":
                    return new SoftLightFactory(new EPSoftLight(xml)).CreateImageAfterSoftLightFilter(bmp);
                case "EPCrop":
                    return new CropFactory(new EPCrop(xml)).CreateImageAfterCropFilter(bmp);
                case "EPStraighten":
                    return new StraightenFactory(new EPStraighten(xml)).CreateImageAfterStraightenFilter(bmp);
                case "EPResample":
                    return new ResampleFactory(new EPResample(xml)).CreateImageAfterResampleFilter(bmp);
                case "EPBrightnessAndContrast":
                    return new BrightnessAndContrastFactory(new EPBrightnessAndContrast(xml)).CreateImageAfterBrightnessAndContrastFilter(bmp);
                case "EPLevels":
                    return new LevelsFactory(new EPLevels(xml)).CreateImageAfterLevelsFilter(bmp);
                case "EPSaturation":
                    return new SaturationFactory(new EPSaturation(xml)).CreateImageAfterSaturationFilter(bmp);
                case "EPColorize":
                    return new ColorizeFactory(new EPColorize(xml)).CreateImageAfterColorizeFilter(bmp);
                case "EPColorBalance":
                    return new ColorBalanceFactory(new EPColorBalance(xml)).CreateImageAfterColorBalanceFilter(bmp);
                case "EPColorStretch":
                    return new ColorStretchFactory(new EPColorStretch(xml)).CreateImageAfterColorStretchFilter(bmp);
                case "EPUnSharpMask":
                    return new UnSharpMaskFactory(new EPUnSharpMask(xml)).CreateImageAfterUnSharpMaskFilter(bmp);
                case "EPSepia":
                    return new SepiaFactory(new EPSepia(xml)).CreateImageAfterSepiaFilter(bmp);
                case "EPGaussianBlur":
                    return new GaussianBlurFactory(new EPGaussianBlur(xml)).CreateImageAfterGaussianBlurFilter(bmp);
                case "EPJitter":
                    return new JitterFactory(new EPJitter(xml)).CreateImageAfterJitterFilter(bmp);
                case "EPAddNoise":
                    return new AddNoiseFactory(new EPAddNoise(xml)).CreateImageAfterAddNoiseFilter(bmp);
                case "EPSoftFocuse":
                    return new SoftFocusFactory(new EPSoftFocuse(xml)).CreateImageAfterSoftFocusFilter(bmp);
            }
            return null;
        }

        #endregion Replay of the editing history

        #region Render marker, thumbnails and cached previews of edited photos

        /// <summary>
        /// Stores the photo's render marker Reserved1 (1: its edits wait for the render) and gives
        /// it to the copies of the photo in memory, so the panels see it on the current photo.
        /// </summary>
        public void SetReserverdForVIO1(VirtualImagesObject vio, int value)
        {
            vio.Reserved1 = value;
            dm_local.UpdateVirtualImageObjectReserved1(vio);
            CopyRenderState(vio, false);
        }

        /// <summary>
        /// After a render: stores the marker (0 when done) with the rendered width and height.
        /// </summary>
        public void SetReserverdForVIO2_withsizes(VirtualImagesObject vio, int value, int width, int height)
        {
            vio.Reserved1 = value;
            dm_local.UpdateVirtualImageObjectReserved2_withsizes(vio, width, height);
            vio.Width = width;
            vio.Height = height;
        }

        /// <summary>
        /// The copies of the photo in the current list, the current photo and its frame take vio's
        /// marker and size, and its history too when withHistory.
        /// </summary>
        void CopyRenderState(VirtualImagesObject vio, bool withHistory)
        {
            List<VirtualImagesObject> copies = new List<VirtualImagesObject>();
            Monitor.Enter(localLockerForArrayList);
            if (arrayCurrentListOfVirtualImages != null)
            {
                foreach (VirtualImagesObject item in arrayCurrentListOfVirtualImages)
                {
                    copies.Add(item);
                }
            }
            Monitor.Exit(localLockerForArrayList);
            copies.Add(currentImageObject);
            if (allFilesListFrame != null)
            {
                copies.Add(allFilesListFrame.localimageobject);
            }
            foreach (VirtualImagesObject copy in copies)
            {
                if ((copy != null) && (copy != vio) && (copy.IdVirtualImages_Global == vio.IdVirtualImages_Global))
                {
                    copy.Reserved1 = vio.Reserved1;
                    copy.Width = vio.Width;
                    copy.Height = vio.Height;
                    if (withHistory)
                    {
                        copy.arrayOfEditingHistory = vio.arrayOfEditingHistory;
                    }
                }
            }
        }

        /// <summary>
        /// The edited picture img of the photo becomes its thumbnail (its row in the thumbnail
        /// database is rewritten) and the cached preview of its last history step, and its tile in
        /// the strip is redrawn.
        /// </summary>
        public void SaveOrUpdateThumbNailToToDBHistoryEdition(Image img, VirtualImagesObject vio)
        {
            ThumbNail tn = new ThumbNail();
            using (Image small = GetResizedCopy(img, 200))
            using (MemoryStream ms = new MemoryStream())
            {
                small.Save(ms, ImageFormat.Jpeg);
                tn.data = ms.ToArray();
                tn.width = small.Width;
                tn.height = small.Height;
            }
            if (vio.Idtn > 0)
            {
                tn.idtn = vio.Idtn;
                dm_tn.UpdateThumbNailDataById(tn);
            }
            else
            {
                vio.Idtn = dm_tn.AddThumbNail(tn);
                dm_local.UpdateVirtualImageObjectOnlyThumbnail(vio);
            }

            if (vio.arrayOfEditingHistory.Count > 0)
            {
                EditingHistoryObject last = (EditingHistoryObject)vio.arrayOfEditingHistory[vio.arrayOfEditingHistory.Count - 1];
                using (Image preview = GetResizedCopy(img, 1280))
                {
                    preview.Save(GetCashFileNameEditingHistory(last), ImageFormat.Jpeg);
                }
            }

            RefreshThumbnailsById_new(vio);
        }

        /// <summary>
        /// The cached preview of the photo after the step: Catalog1\Cache\&lt;the step's global id&gt;.jpg
        /// beside the databases. The global id stays while the local ids change on every write of
        /// the history.
        /// </summary>
        string GetCashFileNameEditingHistory(EditingHistoryObject eho)
        {
            string folder = Path.Combine(Path.Combine(GetCurrentMyPicturesFolder(), "Catalog1"), "Cache");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, eho.IdEditingHistory_Global.ToString() + ".jpg");
        }

        public bool IsCashOfCurrentImageExistHistoryEdition(EditingHistoryObject eho)
        {
            return File.Exists(GetCashFileNameEditingHistory(eho));
        }

        /// <summary>
        /// The cached preview of the photo after the step, or null when there is none.
        /// </summary>
        public Image GetCashFromTempFolderEditingHistory(EditingHistoryObject eho)
        {
            if (!IsCashOfCurrentImageExistHistoryEdition(eho))
            {
                return null;
            }
            return GetImageFromBytes(File.ReadAllBytes(GetCashFileNameEditingHistory(eho)));
        }

        #endregion Render marker, thumbnails and cached previews of edited photos

        #region Background render

        /// <summary>
        /// The render worker's timer: when no render runs, the photos rendered since the last tick
        /// are shown again, then the next photo waiting (stackForVIOWichMustRender) is rendered by
        /// methodVIORenderFactory on a thread of its own. It also brings the edit panel up to date
        /// with the current photo once its picture is loaded.
        /// </summary>
        private void timer_VIORENDER_Tick(object sender, EventArgs e)
        {
            if (!boolVIORenderFactoryRunning)
            {
                while (stackForVIOWichRenderedOk.Count > 0)
                {
                    RefreshViewsAfterRender((int)stackForVIOWichRenderedOk.Pop());
                }
                if (stackForVIOWichMustRender.Count > 0)
                {
                    int_forstatus_N_stackForVIOWichMustRender = 1;
                    boolVIORenderFactoryRunning = true;
                    threadVIORender = new Thread(new ParameterizedThreadStart(methodVIORenderFactory));
                    threadVIORender.IsBackground = true;
                    threadVIORender.Priority = ThreadPriority.BelowNormal;
                    threadVIORender.Start(stackForVIOWichMustRender.Pop());
                }
            }
            RefreshEditPanelOfCurrentPhoto();
        }

        /// <summary>
        /// After the photo was rendered: its copies in memory take the new history and marker, and
        /// when it is the current photo the main view loads it again (the cached preview of its
        /// last step, then the replay) and its edit panel is made new for it.
        /// </summary>
        void RefreshViewsAfterRender(int idVirtualImages)
        {
            VirtualImagesObject rendered = dm_local.GetVirtualImageById(idVirtualImages);
            rendered.GetCurrentArrayOfEditingHistory();
            CopyRenderState(rendered, true);
            if ((currentImageObject != null) && (currentImageObject.IdVirtualImages_Global == rendered.IdVirtualImages_Global))
            {
                bool listed = false;
                Monitor.Enter(localLockerForArrayList);
                if (arrayCurrentListOfVirtualImages != null)
                {
                    foreach (VirtualImagesObject item in arrayCurrentListOfVirtualImages)
                    {
                        listed = listed || (item.IdVirtualImages == currentImageObject.IdVirtualImages);
                    }
                }
                Monitor.Exit(localLockerForArrayList);
                if (listed)
                {
                    SetCurrentImageObjectAndRefreshMainView(currentImageObject);
                }
                // The panel shown next for the photo starts again from its defaults.
                currentImageObject.bool_Flag7 = true;
                EditWindow window = GetEditWindowOfPanel(currentActivePanelType);
                if (window != null)
                {
                    window.boolMustRefreshPanel = true;
                }
            }
        }

        /// <summary>
        /// In Edit mode the panel of the current edit window follows the current photo: once its
        /// picture is loaded, after a move to another photo or after its render.
        /// </summary>
        void RefreshEditPanelOfCurrentPhoto()
        {
            if (currentProgramMode != ENUM_PROGRAM_MODES.EDIT)
            {
                return;
            }
            EditWindow window = GetEditWindowOfPanel(currentActivePanelType);
            if ((window != null) && !window.IsDisposed && IsCurrentPhotoReadyForEditing() &&
                (window.boolMustRefreshPanel || (window.guidPanelPhoto != currentImageObject.IdVirtualImages_Global)))
            {
                window.ShowPanel(currentActivePanelType);
            }
        }

        #endregion Background render

        #region Undo

        /// <summary>
        /// Undo all (the UNDO Tag): the whole editing history of the current photo is deleted and
        /// the photo is rendered again from its original.
        /// </summary>
        public void ApplyForCURRENTFunctionReset()
        {
            if (allFilesListFrame != null && allFilesListFrame.imageFrameCurrent != null)
            {
                VirtualImagesObject vio = dm_local.GetVirtualImageByGUID(allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages_Global);
                vio.GetCurrentArrayOfEditingHistory();
                if (vio.arrayOfEditingHistory.Count > 0)
                {
                    dm_local.DeleteEditingHistoryByVirtualImageId_NotForTransaction(vio.IdVirtualImages);
                    vio.Reserved1 = 1;
                    SetReserverdForVIO1(vio, 1);
                    AddVIOWichMustRenderToStack(vio.IdVirtualImages);
                }
            }
        }

        #endregion Undo
    }
}
