/*
 * Runs a strip that shows the current list of virtual images as a horizontal row of thumbnail
 * tiles, along with the color, rating, compare and on/off controls of the shared filter.
 * ShowImagesList makes one ShablonOfthabnails entry per image in
 * MainForm.Instance.arrayCurrentListOfVirtualImages, but creates only a few ThumbnailImageViewer
 * tiles, and sizes the panel's scroll range to cover every entry. On scroll or mouse wheel,
 * GetcurrentpositionOfScroll and testmovelocation work out which entries fall in the visible zone,
 * and movelocation moves spare tiles onto them. Selection lives in each entry's bool_selected
 * flag, and the Select and Refresh methods keep the tiles' IsActive state in step with those
 * flags. The filter controls read and change MainForm.Instance.filtercomplex and, while filtering
 * is on, ask MainForm to reload the thumbnails of the selected album node.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using Reestr.SubSystemForms;

namespace Reestr.SubSystemForms
{
    public partial class ImagesListForm : FormWindow
    {
        /// <summary>
        /// Holds one entry per image of the current list, in list order. Each tile's pozition
        /// indexes into it. An entry's setted, mustbeset and inzone flags record whether a tile
        /// shows it, whether a tile must be moved onto it, and whether it lies in the visible zone.
        /// ShowImagesList replaces the whole array.
        /// </summary>
        public EasyDigitalPhotoEditor.ShablonOfthabnails[] itemThumbNailItem;
        /// <summary>
        /// One-based index of the first item in view, worked out by GetcurrentpositionOfScroll from
        /// the horizontal scroll offset; testmovelocation builds its zone around it.
        /// </summary>
        public int currentpositionOfScroll;
        private string p = "";
        /// <summary>
        /// Number of tile controls the panel holds at once. ShowImagesList sets it to the tiles
        /// that fit plus four spares, or to the item count when there are few items.
        /// </summary>
        private int lengthOfAllTHNIV = 20;
        /// <summary>
        /// Side length in pixels of a thumbnail, read from a probe viewer in ShowImagesList. The
        /// step from one item to the next along the strip is this value plus 6.
        /// </summary>
        private int sizeOfThumbNailBox = 120;
        private int globalsizePix;
        /// <summary>
        /// Item count of the current list. The loops in testmovelocation and movelocation run up to
        /// it, so it has to match itemThumbNailItem.Length; ShowImagesList sets both together.
        /// </summary>
        private int numberOfPictures = 1000;
        /// <summary>
        /// The tile batch added by the last ShowImagesList call. It starts as an empty array so the
        /// first call has nothing to remove.
        /// </summary>
        private System.Windows.Forms.Control[] ctrls_old;
        /// <summary>
        /// Scroll extent given to the panel: the width of all items laid end to end, with a height
        /// of 0.
        /// </summary>
        private Size ss;
        public int intStarRating_old;
        public int intColorLabel1_old = -1;
        public int intColorLabel2_old = -1;
        public int intColorLabel3_old = -1;
        public int intColorLabel4_old = -1;
        public int intColorLabel5_old = -1;
        public int intCompareValue_old = 2;
        /// <summary>
        /// Points at UpdatePictureBox_ul; UpdatePictureBox_Safe passes it to Invoke when it is
        /// called off the UI thread.
        /// </summary>
        private SetUlPBDelegate ulSetPBDelegate;

        /// <summary>
        /// Makes the tile whose image has the given id the only active one; only tiles that are
        /// currently active get switched off. Every control in the panel is cast to
        /// ThumbnailImageViewer, so the panel must hold nothing else. Only the tiles change here;
        /// the bool_selected flags are left to the caller.
        /// </summary>
        public void RefreshThumbnailsWhichChangeSelectedSelectOnlyOne(int intIdVirtualImages)
        {
            ThumbnailImageViewer tn;
            foreach (Control ctrl1 in panelOfThambnails.Controls)
            {
                tn = (EasyDigitalPhotoEditor.ThumbnailImageViewer)ctrl1;
                if (tn.virtualimageObject.IdVirtualImages == intIdVirtualImages)
                {
                    tn.IsActive = true;
                }
                else
                {
                    if (tn.IsActive)
                    {
                        tn.IsActive = false;
                    }
                }
            }
        }

        /// <summary>
        /// Copies into each tile with the given id the bool_selected flag of the entry at that
        /// tile's pozition. Every other tile is given back the IsActive value it already has.
        /// Called after SelectOneMoreElement toggles a flag.
        /// </summary>
        public void RefreshThumbnailsWhichChangeSelectedSelectOneMore(int intIdVirtualImages)
        {
            ThumbnailImageViewer tn;
            foreach (Control ctrl1 in panelOfThambnails.Controls)
            {
                tn = (EasyDigitalPhotoEditor.ThumbnailImageViewer)ctrl1;
                if (tn.virtualimageObject.IdVirtualImages == intIdVirtualImages)
                {
                    tn.IsActive = itemThumbNailItem[tn.pozition].bool_selected;
                }
                else
                {
                    tn.IsActive = tn.IsActive;
                }
            }
        }

        /// <summary>
        /// Brings every tile into step with the flags. For each entry it scans all tiles and gives
        /// any tile with the same image id that entry's bool_selected. If several entries share an
        /// id, such a tile ends with the flag of the last of them.
        /// </summary>
        public void RefreshALL1ThumbnailsWhichChangeSelected()
        {
            for (int j = 0; j < itemThumbNailItem.Length; j++)
            {
                ThumbnailImageViewer tn;
                foreach (Control ctrl1 in panelOfThambnails.Controls)
                {
                    tn = (EasyDigitalPhotoEditor.ThumbnailImageViewer)ctrl1;
                    if (itemThumbNailItem[j].virtualimageobject.IdVirtualImages == tn.virtualimageObject.IdVirtualImages)
                    {
                        tn.IsActive = itemThumbNailItem[j].bool_selected;
                    }
                }
            }
        }

        /// <summary>
        /// Switches every tile off without touching the bool_selected flags; DeSelectAll clears the
        /// flags before calling it.
        /// </summary>
        public  void RefreshALL2ThumbnailsWhichAreDeSelected()
        {
            ThumbnailImageViewer tn;
            foreach (Control ctrl1 in panelOfThambnails.Controls)
            {
                tn = (EasyDigitalPhotoEditor.ThumbnailImageViewer)ctrl1;
                tn.IsActive = false;
            }
        }

        /// <summary>
        /// Switches every tile on without touching the flags; SelectAll sets them before calling
        /// it.
        /// </summary>
        public void RefreshALL2ThumbnailsWhichAreSelected()
        {
            ThumbnailImageViewer tn;
            foreach (Control ctrl1 in panelOfThambnails.Controls)
            {
                tn = (EasyDigitalPhotoEditor.ThumbnailImageViewer)ctrl1;
                tn.IsActive = true;
            }
        }

        /// <summary>
        /// Выделить диапазон эл-ов.
        /// </summary>
        public void SelectRangeOfElements(int sel_SelectedIndex1, int sel_SelectedIndex2)
        {
            // Either id may come first in the list. The first of the two ids met sets startIndex,
            // and the later match of the other sets endIndex. Example: ids 7 and 3, with 3 at
            // index 2 and 7 at index 5, give startIndex 2 and endIndex 5. Equal ids select just
            // that one entry, because the same index becomes both start and end.
            if (itemThumbNailItem != null && itemThumbNailItem.Length > 0)
            {
                string flagFirst = "";
                int startIndex = -1;
                int endIndex = -1;
                for (int i = 0; i < itemThumbNailItem.Length; i++)
                {
                    if (sel_SelectedIndex1 == itemThumbNailItem[i].virtualimageobject.IdVirtualImages && flagFirst == "")
                    {
                        flagFirst = "TheFirstIs1";
                        startIndex = i;
                    }
                    if (sel_SelectedIndex2 == itemThumbNailItem[i].virtualimageobject.IdVirtualImages && flagFirst == "")
                    {
                        flagFirst = "TheFirstIs2";
                        startIndex = i;
                    }
                    if (sel_SelectedIndex1 == itemThumbNailItem[i].virtualimageobject.IdVirtualImages && flagFirst == "TheFirstIs2")
                    {
                        flagFirst = "finish";
                        endIndex = i;
                    }
                    if (sel_SelectedIndex2 == itemThumbNailItem[i].virtualimageobject.IdVirtualImages && flagFirst == "TheFirstIs1")
                    {
                        flagFirst = "finish";
                        endIndex = i;
                    }
                }
                // If either id is missing, no flag changes, though the tiles are still redrawn
                // from the flags below. Otherwise entries from startIndex to endIndex inclusive
                // are selected and all others are cleared.
                if (startIndex >= 0 && endIndex >= 0)
                {
                    for (int i = 0; i < itemThumbNailItem.Length; i++)
                    {
                        if (i >= startIndex && i <= endIndex)
                        {
                            itemThumbNailItem[i].bool_selected = true;
                        }
                        else
                        {
                            itemThumbNailItem[i].bool_selected = false;
                        }
                    }
                }
                RefreshALL1ThumbnailsWhichChangeSelected();
            }

        }

        /// <summary>
        /// Removes the whole editing history of every selected image and queues it to be rendered
        /// again. The selected entries are read from MainForm.Instance.form_ImagesList rather than
        /// from this instance. Each image is then fetched again by id from dm_local, so its history
        /// list is current.
        /// </summary>
        public void ApplyForALLFunctionReset()
        {
            if (MainForm.Instance.form_ImagesList.itemThumbNailItem != null)
            {
                if (MainForm.Instance.form_ImagesList.itemThumbNailItem.Length > 0)
                {
                    // The selected objects are collected first, and only then is the database
                    // touched for each of them.
                    ArrayList arr=new ArrayList();
                    for (int j = 0; j < MainForm.Instance.form_ImagesList.itemThumbNailItem.Length; j++)
                    {
                        if (MainForm.Instance.form_ImagesList.itemThumbNailItem[j].bool_selected)
                        {
                            arr.Add(MainForm.Instance.form_ImagesList.itemThumbNailItem[j].virtualimageobject);
                        }
                    }
                    if (arr.Count > 0)
                    {
                        for (int j = 0; j < arr.Count; j++)
                        {
                            int id = ((VirtualImagesObject)arr[j]).IdVirtualImages;
                            VirtualImagesObject vio = MainForm.Instance.dm_local.GetVirtualImageById(id);
                            // GetCurrentArrayOfEditingHistory fills arrayOfEditingHistory. An
                            // image with an empty history is skipped, so it is neither changed nor
                            // queued for rendering.
                            vio.GetCurrentArrayOfEditingHistory();
                            if (vio.arrayOfEditingHistory.Count > 0)
                            {
                                MainForm.Instance.dm_local.DeleteEditingHistoryByVirtualImageId_NotForTransaction(vio.IdVirtualImages);
                                // Reserved1 is set to 1 both on the object and through
                                // SetReserverdForVIO1, and then the image id is pushed onto
                                // MainForm's render stack.
                                vio.Reserved1 = 1;
                                MainForm.Instance.SetReserverdForVIO1(vio, 1);
                                MainForm.Instance.AddVIOWichMustRenderToStack(vio.IdVirtualImages);
                            }
                        }
                    }
                    
                }
            }

        }

        /// <summary>
        /// Entry point that removes every edit of the selected images.
        /// </summary>
        public void ResetEditingsParams()
        {
            ApplyForALLFunctionReset();
        }

        /// <summary>
        /// Entry point that removes only the last edit entry of each selected image.
        /// </summary>
        public void ResetEditingsParams_OneStepRollback()
        {
            ApplyForALLFunctionReset_OneStepRollback();
        }

        /// <summary>
        /// Walks the selection the same way as ApplyForALLFunctionReset, but deletes only one
        /// history row per image before marking and queuing the image.
        /// </summary>
        public void ApplyForALLFunctionReset_OneStepRollback()
        {
            if (MainForm.Instance.form_ImagesList.itemThumbNailItem != null)
            {
                if (MainForm.Instance.form_ImagesList.itemThumbNailItem.Length > 0)
                {
                    ArrayList arr=new ArrayList();
                    for (int j = 0; j < MainForm.Instance.form_ImagesList.itemThumbNailItem.Length; j++)
                    {
                        if (MainForm.Instance.form_ImagesList.itemThumbNailItem[j].bool_selected)
                        {
                            arr.Add(MainForm.Instance.form_ImagesList.itemThumbNailItem[j].virtualimageobject);
                        }
                    }
                    if (arr.Count > 0)
                    {
                        for (int j = 0; j < arr.Count; j++)
                        {
                            int id = ((VirtualImagesObject)arr[j]).IdVirtualImages;
                            VirtualImagesObject vio = MainForm.Instance.dm_local.GetVirtualImageById(id);
                            vio.GetCurrentArrayOfEditingHistory();
                            if (vio.arrayOfEditingHistory.Count > 0)
                            {
                                // The last element of arrayOfEditingHistory is the one deleted, by
                                // its IdEditingHistory. Example: a history of three entries keeps
                                // its first two.
                                int IdEditingHistory = ((EditingHistoryObject)vio.arrayOfEditingHistory[vio.arrayOfEditingHistory.Count - 1]).IdEditingHistory;
                                MainForm.Instance.dm_local.DeleteEditingHistory_OneStep_ById_NotForTransaction(IdEditingHistory);
                                vio.Reserved1 = 1;
                                MainForm.Instance.SetReserverdForVIO1(vio, 1);
                                MainForm.Instance.AddVIOWichMustRenderToStack(vio.IdVirtualImages);
                            }
                        }
                    }
                    
                }
            }

        }

        /// <summary>
        /// Sets every flag, lights every tile, then lets MainForm rebuild its selection through
        /// CollectSelectedImages. A missing or empty list does nothing, not even the MainForm call.
        /// </summary>
        public void SelectAll()
        {
            if (itemThumbNailItem != null)
            {
                if (itemThumbNailItem.Length > 0)
                {
                    for (int j = 0; j < itemThumbNailItem.Length; j++)
                    {
                        itemThumbNailItem[j].bool_selected = true;
                    }

                    RefreshALL2ThumbnailsWhichAreSelected();
                    MainForm.Instance.CollectSelectedImages();
                }
            }
        }

        /// <summary>
        /// Mirror of SelectAll: clears every flag and switches every tile off before MainForm
        /// collects the now empty selection.
        /// </summary>
        public void DeSelectAll()
        {
            if (itemThumbNailItem != null)
            {
                if (itemThumbNailItem.Length > 0)
                {
                    for (int j = 0; j < itemThumbNailItem.Length; j++)
                    {
                            itemThumbNailItem[j].bool_selected = false;
                    }

                    RefreshALL2ThumbnailsWhichAreDeSelected();
                    MainForm.Instance.CollectSelectedImages();
                }
            }
        }

        /// <summary>
        /// Makes vio the single selection. If its entry is already selected, the flags stay as they
        /// are and the tiles are only redrawn from them, so other selected entries remain selected.
        /// Otherwise the tiles are switched first, and then the flags are set so that only entries
        /// with vio's id are selected. An id that is not in the list changes nothing.
        /// </summary>
        public void SelectOnlyOneElement(VirtualImagesObject vio)
        {
            if (itemThumbNailItem != null)
            {
                if (itemThumbNailItem.Length > 0)
                {
                    for (int j = 0; j < itemThumbNailItem.Length; j++)
                    {
                        if (vio.IdVirtualImages == itemThumbNailItem[j].virtualimageobject.IdVirtualImages)
                        {
                            if (itemThumbNailItem[j].bool_selected)
                            {
                                RefreshALL1ThumbnailsWhichChangeSelected();
                            }
                            else
                            {
                                RefreshThumbnailsWhichChangeSelectedSelectOnlyOne(vio.IdVirtualImages);
                                for (int k = 0; k < itemThumbNailItem.Length; k++)
                                {
                                    if (vio.IdVirtualImages == itemThumbNailItem[k].virtualimageobject.IdVirtualImages)
                                    {
                                        itemThumbNailItem[k].bool_selected = true;
                                    }
                                    else
                                    {
                                        itemThumbNailItem[k].bool_selected = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the same steps as SelectOnlyOneElement: vio's entry becomes the sole selection
        /// unless it is already selected.
        /// </summary>
        public void SelectFirstElement(VirtualImagesObject vio)
        {
            if (itemThumbNailItem != null)
            {
                if (itemThumbNailItem.Length > 0)
                {
                    for (int j = 0; j < itemThumbNailItem.Length; j++)
                    {
                        if (vio.IdVirtualImages == itemThumbNailItem[j].virtualimageobject.IdVirtualImages)
                        {
                            if (itemThumbNailItem[j].bool_selected)
                            {
                                RefreshALL1ThumbnailsWhichChangeSelected();
                            }
                            else
                            {
                                RefreshThumbnailsWhichChangeSelectedSelectOnlyOne(vio.IdVirtualImages);
                                for (int k = 0; k < itemThumbNailItem.Length; k++)
                                {
                                    if (vio.IdVirtualImages == itemThumbNailItem[k].virtualimageobject.IdVirtualImages)
                                    {
                                        itemThumbNailItem[k].bool_selected = true;
                                    }
                                    else
                                    {
                                        itemThumbNailItem[k].bool_selected = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the selection of vio's entry and leaves all other entries as they are.
        /// </summary>
        public void SelectOneMoreElement(VirtualImagesObject vio)
        {
            if (itemThumbNailItem != null)
            {
                if (itemThumbNailItem.Length > 0)
                {
                    for (int j = 0; j < itemThumbNailItem.Length; j++)
                    {
                        if (vio.IdVirtualImages == itemThumbNailItem[j].virtualimageobject.IdVirtualImages)
                        {
                            // A positive id alone is enough to toggle. For ids of 0 or less the
                            // FullName must also match. Example: of two entries with id 0 and
                            // different FullName, only the one whose FullName equals vio's flips.
                            if (vio.IdVirtualImages > 0)
                            {
                                itemThumbNailItem[j].bool_selected =!itemThumbNailItem[j].bool_selected;
                            }
                            else
                            {
                                if (vio.FullName == itemThumbNailItem[j].virtualimageobject.FullName)
                                {
                                    itemThumbNailItem[j].bool_selected =!itemThumbNailItem[j].bool_selected;
                                }
                            }
                        }
                    }

                    // Redraws only the tiles showing vio's id, each from the flag its own entry
                    // now holds.
                    RefreshThumbnailsWhichChangeSelectedSelectOneMore(vio.IdVirtualImages);
                }
            }
        }

        private void LoadParameters()
        {
        }

        public void SaveParameters()
        {
        }

        public ImagesListForm()
        {
            // An empty batch, so the removal loop in ShowImagesList has nothing to do on the first
            // call.
            ctrls_old = new Control[0];
            // Created before InitializeComponent, so UpdatePictureBox_Safe already has its
            // delegate when the later steps of the constructor call it.
            ulSetPBDelegate = new SetUlPBDelegate(UpdatePictureBox_ul);
            InitializeComponent();
            // Visible texts come from MainForm.Instance.GS. MainForm.Instance must exist before
            // this form is built, since the constructor reads it throughout.
            label_Zoom.Text = MainForm.Instance.GS("dlg_Filtersis");
            myShadowActiveLabel_on.Text = MainForm.Instance.GS("");
            myShadowActiveLabel_off.Text = MainForm.Instance.GS("dlg_OFF");
            label1.Text = MainForm.Instance.GS("dlg_Color");
            label2.Text = MainForm.Instance.GS("dlg_Rating");
            label3.Text = MainForm.Instance.GS("dlg_Note1");
            
            // Handlers go on the inner pictureBox1 of each ButtonPicture, and the handlers switch
            // on that inner box's Tag. The same three handlers serve all five stars.
            myButtonPicture_star1.pictureBox1.MouseDown += new MouseEventHandler(starPictureBox_MouseDown);
            myButtonPicture_star1.pictureBox1.MouseLeave += new EventHandler(starPictureBox_MouseLeave);
            myButtonPicture_star1.pictureBox1.MouseMove += new MouseEventHandler(starPictureBox_MouseMove);

            myButtonPicture_star2.pictureBox1.MouseDown += new MouseEventHandler(starPictureBox_MouseDown);
            myButtonPicture_star2.pictureBox1.MouseLeave += new EventHandler(starPictureBox_MouseLeave);
            myButtonPicture_star2.pictureBox1.MouseMove += new MouseEventHandler(starPictureBox_MouseMove);

            myButtonPicture_star3.pictureBox1.MouseDown += new MouseEventHandler(starPictureBox_MouseDown);
            myButtonPicture_star3.pictureBox1.MouseLeave += new EventHandler(starPictureBox_MouseLeave);
            myButtonPicture_star3.pictureBox1.MouseMove += new MouseEventHandler(starPictureBox_MouseMove);

            myButtonPicture_star4.pictureBox1.MouseDown += new MouseEventHandler(starPictureBox_MouseDown);
            myButtonPicture_star4.pictureBox1.MouseLeave += new EventHandler(starPictureBox_MouseLeave);
            myButtonPicture_star4.pictureBox1.MouseMove += new MouseEventHandler(starPictureBox_MouseMove);

            myButtonPicture_star5.pictureBox1.MouseDown += new MouseEventHandler(starPictureBox_MouseDown);
            myButtonPicture_star5.pictureBox1.MouseLeave += new EventHandler(starPictureBox_MouseLeave);
            myButtonPicture_star5.pictureBox1.MouseMove += new MouseEventHandler(starPictureBox_MouseMove);
            

            // The five color flags share one set of handlers, just as the stars do.
            buttonPicture_red.pictureBox1.MouseDown += new MouseEventHandler(colorlabelPictureBox_MouseDown);
            buttonPicture_red.pictureBox1.MouseLeave += new EventHandler(colorlabelPictureBox_MouseLeave);
            buttonPicture_red.pictureBox1.MouseMove += new MouseEventHandler(colorlabelPictureBox_MouseMove);

            buttonPicture_yellow.pictureBox1.MouseDown += new MouseEventHandler(colorlabelPictureBox_MouseDown);
            buttonPicture_yellow.pictureBox1.MouseLeave += new EventHandler(colorlabelPictureBox_MouseLeave);
            buttonPicture_yellow.pictureBox1.MouseMove += new MouseEventHandler(colorlabelPictureBox_MouseMove);

            buttonPicture_green.pictureBox1.MouseDown += new MouseEventHandler(colorlabelPictureBox_MouseDown);
            buttonPicture_green.pictureBox1.MouseLeave += new EventHandler(colorlabelPictureBox_MouseLeave);
            buttonPicture_green.pictureBox1.MouseMove += new MouseEventHandler(colorlabelPictureBox_MouseMove);

            buttonPicture_blue.pictureBox1.MouseDown += new MouseEventHandler(colorlabelPictureBox_MouseDown);
            buttonPicture_blue.pictureBox1.MouseLeave += new EventHandler(colorlabelPictureBox_MouseLeave);
            buttonPicture_blue.pictureBox1.MouseMove += new MouseEventHandler(colorlabelPictureBox_MouseMove);

            buttonPicture_violet.pictureBox1.MouseDown += new MouseEventHandler(colorlabelPictureBox_MouseDown);
            buttonPicture_violet.pictureBox1.MouseLeave += new EventHandler(colorlabelPictureBox_MouseLeave);
            buttonPicture_violet.pictureBox1.MouseMove += new MouseEventHandler(colorlabelPictureBox_MouseMove);

            // Each button gets four images (flat, shadow, gray shadow and inactive), and initi()
            // runs after all four are set. The rating and color code below shows srcWithShadowBW
            // for active and srcInactive for inactive.
            myButtonPicture_star1.srcWithoutShadow = Resource.fil_star1_flat1_copy;
            myButtonPicture_star1.srcWithShadowBW = Resource.fil_star1_shadow_gray_copy;
            myButtonPicture_star1.srcWithShadow = Resource.fil_star1_shadow_copy;
            myButtonPicture_star1.srcInactive = Resource.fil_star1_inactive_copy;
            myButtonPicture_star1.initi();

            myButtonPicture_star2.srcWithoutShadow = Resource.fil_star1_flat1_copy;
            myButtonPicture_star2.srcWithShadowBW = Resource.fil_star1_shadow_gray_copy;
            myButtonPicture_star2.srcWithShadow = Resource.fil_star1_shadow_copy;
            myButtonPicture_star2.srcInactive = Resource.fil_star1_inactive_copy;
            myButtonPicture_star2.initi();

            myButtonPicture_star3.srcWithoutShadow = Resource.fil_star1_flat1_copy;
            myButtonPicture_star3.srcWithShadowBW = Resource.fil_star1_shadow_gray_copy;
            myButtonPicture_star3.srcWithShadow = Resource.fil_star1_shadow_copy;
            myButtonPicture_star3.srcInactive = Resource.fil_star1_inactive_copy;
            myButtonPicture_star3.initi();

            myButtonPicture_star4.srcWithoutShadow = Resource.fil_star1_flat1_copy;
            myButtonPicture_star4.srcWithShadowBW = Resource.fil_star1_shadow_gray_copy;
            myButtonPicture_star4.srcWithShadow = Resource.fil_star1_shadow_copy;
            myButtonPicture_star4.srcInactive = Resource.fil_star1_inactive_copy;
            myButtonPicture_star4.initi();

            myButtonPicture_star5.srcWithoutShadow = Resource.fil_star1_flat1_copy;
            myButtonPicture_star5.srcWithShadowBW = Resource.fil_star1_shadow_gray_copy;
            myButtonPicture_star5.srcWithShadow = Resource.fil_star1_shadow_copy;
            myButtonPicture_star5.srcInactive = Resource.fil_star1_inactive_copy;
            myButtonPicture_star5.initi();
            
            // The Tags "1" to "5" on the inner boxes are what the star handlers switch on; the
            // Tags set in the designer sit on the outer ButtonPicture and are not read here.
            myButtonPicture_star1.pictureBox1.Tag = "1";
            myButtonPicture_star2.pictureBox1.Tag = "2";
            myButtonPicture_star3.pictureBox1.Tag = "3";
            myButtonPicture_star4.pictureBox1.Tag = "4";
            myButtonPicture_star5.pictureBox1.Tag = "5";

            // The inner boxes fill their 13 by 15 table cells, so the whole cell reacts to the
            // mouse.
            myButtonPicture_star1.pictureBox1.Dock = DockStyle.Fill;
            myButtonPicture_star2.pictureBox1.Dock = DockStyle.Fill;
            myButtonPicture_star3.pictureBox1.Dock = DockStyle.Fill;
            myButtonPicture_star4.pictureBox1.Dock = DockStyle.Fill;
            myButtonPicture_star5.pictureBox1.Dock = DockStyle.Fill;

            buttonPicture_red.srcWithoutShadow = Resource.fil_colorflag_flat_red_copy;
            buttonPicture_red.srcWithShadowBW = Resource.fil_colorflag_shadow_gray_red_copy;
            buttonPicture_red.srcWithShadow = Resource.fil_colorflag_shadow_red_copy;
            buttonPicture_red.srcInactive = Resource.fil_colorflag_inactive_red_copy;
            buttonPicture_red.initi();

            buttonPicture_yellow.srcWithoutShadow = Resource.fil_colorflag_flat_yellow_copy;
            buttonPicture_yellow.srcWithShadowBW = Resource.fil_colorflag_shadow_gray_yellow_copy;
            buttonPicture_yellow.srcWithShadow = Resource.fil_colorflag_shadow_yellow_copy;
            buttonPicture_yellow.srcInactive = Resource.fil_colorflag_inactive_yellow_copy;
            buttonPicture_yellow.initi();

            buttonPicture_green.srcWithoutShadow = Resource.fil_colorflag_flat_green_copy;
            buttonPicture_green.srcWithShadowBW = Resource.fil_colorflag_shadow_gray_green_copy;
            buttonPicture_green.srcWithShadow = Resource.fil_colorflag_shadow_green_copy;
            buttonPicture_green.srcInactive = Resource.fil_colorflag_inactive_green_copy;
            buttonPicture_green.initi();

            buttonPicture_blue.srcWithoutShadow = Resource.fil_colorflag_flat_blue_copy;
            buttonPicture_blue.srcWithShadowBW = Resource.fil_colorflag_shadow_gray_blue_copy;
            buttonPicture_blue.srcWithShadow = Resource.fil_colorflag_shadow_blue_copy;
            buttonPicture_blue.srcInactive = Resource.fil_colorflag_inactive_blue_copy;
            buttonPicture_blue.initi();

            buttonPicture_violet.srcWithoutShadow = Resource.fil_colorflag_flat_violet_copy;
            buttonPicture_violet.srcWithShadowBW = Resource.fil_colorflag_shadow_gray_violet_copy;
            buttonPicture_violet.srcWithShadow = Resource.fil_colorflag_shadow_violet_copy;
            buttonPicture_violet.srcInactive = Resource.fil_colorflag_inactive_violet_copy;
            buttonPicture_violet.initi();

            // For the color flags, "1" is red through "5" violet; colorlabelPictureBox_MouseDown
            // maps these to colorFilter1 through colorFilter5.
            buttonPicture_red.pictureBox1.Tag = "1";
            buttonPicture_yellow.pictureBox1.Tag = "2";
            buttonPicture_green.pictureBox1.Tag = "3";
            buttonPicture_blue.pictureBox1.Tag = "4";
            buttonPicture_violet.pictureBox1.Tag = "5";

            buttonPicture_red.pictureBox1.Dock = DockStyle.Fill;
            buttonPicture_yellow.pictureBox1.Dock = DockStyle.Fill;
            buttonPicture_green.pictureBox1.Dock = DockStyle.Fill;
            buttonPicture_blue.pictureBox1.Dock = DockStyle.Fill;
            buttonPicture_violet.pictureBox1.Dock = DockStyle.Fill;
            
            // Brings the on/off labels, the compare icon, the stars and the color flags into step
            // with MainForm.Instance.filtercomplex as it stands. updateCompareFilterControls also
            // reloads the thumbnails when filtering is on, so building the form can trigger a
            // reload.
            updateChangeFilterControls();

            updateCompareFilterControls();

            UpdateCurrentRating();
            UpdateCurrentColorMark();

            LoadParameters();
            // Every control on the form, nested ones included, gets the focus-on-hover handler and
            // the wheel handlers.
            AddIventsToAllControls(this);
            // Ctrl+A reaches ImagesListForm_KeyDown from the tile that has the focus.
            this.KeyPreview = true;


        }

        /// <summary>
        /// Makes the five color boxes paint any pending change at once while the pointer moves over
        /// them.
        /// </summary>
        private void colorlabelPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            buttonPicture_red.pictureBox1.Update();
            buttonPicture_yellow.pictureBox1.Update();
            buttonPicture_green.pictureBox1.Update();
            buttonPicture_blue.pictureBox1.Update();
            buttonPicture_violet.pictureBox1.Update();

        }

        /// <summary>
        /// Flips the sign of the clicked color's filter value; UpdateCurrentColorMark treats a
        /// value above zero as active. Example: a colorFilter3 of 1 becomes -1, so green turns
        /// inactive. A value of 0 stays 0, so a flag at 0 cannot be toggled here.
        /// </summary>
        private void colorlabelPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            switch ((sender as System.Windows.Forms.PictureBox).Tag.ToString())
            {
                case "1":
                    MainForm.Instance.filtercomplex.colorFilter1 = MainForm.Instance.filtercomplex.colorFilter1 * (-1);
                    break;
                case "2":
                    MainForm.Instance.filtercomplex.colorFilter2 = MainForm.Instance.filtercomplex.colorFilter2 * (-1);
                    break;
                case "3":
                    MainForm.Instance.filtercomplex.colorFilter3 = MainForm.Instance.filtercomplex.colorFilter3 * (-1);
                    break;
                case "4":
                    MainForm.Instance.filtercomplex.colorFilter4 = MainForm.Instance.filtercomplex.colorFilter4 * (-1);
                    break;
                case "5":
                    MainForm.Instance.filtercomplex.colorFilter5 = MainForm.Instance.filtercomplex.colorFilter5 * (-1);
                    break;
            }

            // Thumbnails are reloaded only while filtering is on; otherwise the change is just
            // stored. This handler does not redraw the flags itself; MouseLeave calls
            // UpdateCurrentColorMark.
            if (MainForm.Instance.filtercomplex.isFiltersSetted)
            {
                MainForm.Instance.ShowThubnailsOfSelectedAlbumNode();
            }
        }

        /// <summary>
        /// Shows each color flag from the sign of its filter value: above zero it is active and
        /// shows srcWithShadowBW, while zero or below shows srcInactive. Painting goes through
        /// UpdatePictureBox_Safe, which hands the Update call to the UI thread when needed.
        /// </summary>
        public void UpdateCurrentColorMark()
        {
            if (MainForm.Instance.filtercomplex.colorFilter1 > 0)
            {
                buttonPicture_red.active = true;
            }
            else
            {
                buttonPicture_red.active = false;
            }

            if (MainForm.Instance.filtercomplex.colorFilter2 > 0)
            {
                buttonPicture_yellow.active = true;
            }
            else
            {
                buttonPicture_yellow.active = false;
            }

            if (MainForm.Instance.filtercomplex.colorFilter3 > 0)
            {
                buttonPicture_green.active = true;
            }
            else
            {
                buttonPicture_green.active = false;
            }

            if (MainForm.Instance.filtercomplex.colorFilter4 > 0)
            {
                buttonPicture_blue.active = true;
            }
            else
            {
                buttonPicture_blue.active = false;
            }

            if (MainForm.Instance.filtercomplex.colorFilter5 > 0) 
            {
                buttonPicture_violet.active = true;
            }
            else
            {
                buttonPicture_violet.active = false;
            }

            if (buttonPicture_red.active)
            {
                buttonPicture_red.pictureBox1.Image = buttonPicture_red.srcWithShadowBW;

            }
            else
            {
                buttonPicture_red.pictureBox1.Image = buttonPicture_red.srcInactive;
            }

            if (buttonPicture_yellow.active)
            {
                buttonPicture_yellow.pictureBox1.Image = buttonPicture_yellow.srcWithShadowBW;
            }
            else
            {
                buttonPicture_yellow.pictureBox1.Image = buttonPicture_yellow.srcInactive;
            }

            if (buttonPicture_green.active)
            {
                buttonPicture_green.pictureBox1.Image = buttonPicture_green.srcWithShadowBW;
            }
            else
            {
                buttonPicture_green.pictureBox1.Image = buttonPicture_green.srcInactive;
            }

            if (buttonPicture_blue.active)
            {
                buttonPicture_blue.pictureBox1.Image = buttonPicture_blue.srcWithShadowBW;
            }
            else
            {
                buttonPicture_blue.pictureBox1.Image = buttonPicture_blue.srcInactive;
            }

            if (buttonPicture_violet.active)
            {
                buttonPicture_violet.pictureBox1.Image = buttonPicture_violet.srcWithShadowBW;
            }
            else
            {
                buttonPicture_violet.pictureBox1.Image = buttonPicture_violet.srcInactive;
            }

            UpdatePictureBox_Safe(buttonPicture_red.pictureBox1);
            UpdatePictureBox_Safe(buttonPicture_yellow.pictureBox1);
            UpdatePictureBox_Safe(buttonPicture_green.pictureBox1);
            UpdatePictureBox_Safe(buttonPicture_blue.pictureBox1);
            UpdatePictureBox_Safe(buttonPicture_violet.pictureBox1);

        }

        /// <summary>
        /// Leaving a color box drops any hover look and shows the stored filter state again.
        /// </summary>
        private void colorlabelPictureBox_MouseLeave(object sender, EventArgs e)
        {

            UpdateCurrentColorMark();

        }

        /// <summary>
        /// Previews a rating on hover. Stars below the hovered one show the active image and stars
        /// above it show the inactive one; the hovered star's own image is not set here. Example:
        /// over star 3, stars 1 and 2 look active and stars 4 and 5 inactive. All five stars were
        /// given the same resources, so star1's images serve for each.
        /// </summary>
        private void starPictureBox_MouseMove(object sender, MouseEventArgs e)
        {

            switch ((sender as System.Windows.Forms.PictureBox).Tag.ToString())
            {
                case "1":
                    myButtonPicture_star2.pictureBox1.Image = myButtonPicture_star1.srcInactive;
                    myButtonPicture_star3.pictureBox1.Image = myButtonPicture_star1.srcInactive;
                    myButtonPicture_star4.pictureBox1.Image = myButtonPicture_star1.srcInactive;
                    myButtonPicture_star5.pictureBox1.Image = myButtonPicture_star1.srcInactive;
                    break;
                case "2":
                    myButtonPicture_star1.pictureBox1.Image = myButtonPicture_star1.srcWithShadowBW;
                    myButtonPicture_star3.pictureBox1.Image = myButtonPicture_star1.srcInactive;
                    myButtonPicture_star4.pictureBox1.Image = myButtonPicture_star1.srcInactive;
                    myButtonPicture_star5.pictureBox1.Image = myButtonPicture_star1.srcInactive;
                    break;
                case "3":
                    myButtonPicture_star1.pictureBox1.Image = myButtonPicture_star1.srcWithShadowBW;
                    myButtonPicture_star2.pictureBox1.Image = myButtonPicture_star1.srcWithShadowBW;
                    myButtonPicture_star4.pictureBox1.Image = myButtonPicture_star1.srcInactive;
                    myButtonPicture_star5.pictureBox1.Image = myButtonPicture_star1.srcInactive;
                    break;
                case "4":
                    myButtonPicture_star1.pictureBox1.Image = myButtonPicture_star1.srcWithShadowBW;
                    myButtonPicture_star2.pictureBox1.Image = myButtonPicture_star1.srcWithShadowBW;
                    myButtonPicture_star3.pictureBox1.Image = myButtonPicture_star1.srcWithShadowBW;
                    myButtonPicture_star5.pictureBox1.Image = myButtonPicture_star1.srcInactive;
                    break;
                case "5":
                    myButtonPicture_star1.pictureBox1.Image = myButtonPicture_star1.srcWithShadowBW;
                    myButtonPicture_star2.pictureBox1.Image = myButtonPicture_star1.srcWithShadowBW;
                    myButtonPicture_star3.pictureBox1.Image = myButtonPicture_star1.srcWithShadowBW;
                    myButtonPicture_star4.pictureBox1.Image = myButtonPicture_star1.srcWithShadowBW;
                    break;
            }
            // Each star is painted at once so the preview follows the pointer.
            UpdatePictureBox_Safe(myButtonPicture_star1.pictureBox1);
            UpdatePictureBox_Safe(myButtonPicture_star2.pictureBox1);
            UpdatePictureBox_Safe(myButtonPicture_star3.pictureBox1);
            UpdatePictureBox_Safe(myButtonPicture_star4.pictureBox1);
            UpdatePictureBox_Safe(myButtonPicture_star5.pictureBox1);
            

        }

        /// <summary>
        /// Sets the rating filter to the clicked star's number, or clears it to 0 when that star
        /// already is the current rating. Example: with a rating of 3, clicking star 3 gives 0 and
        /// clicking star 4 gives 4. A Tag outside "1" to "5" leaves val at 0.
        /// </summary>
        private void starPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            int val = 0;
            switch ((sender as System.Windows.Forms.PictureBox).Tag.ToString())
            {
                case "1":
                    val = 1;
                    break;
                case "2":
                    val = 2;
                    break;
                case "3":
                    val = 3;
                    break;
                case "4":
                    val = 4;
                    break;
                case "5":
                    val = 5;
                    break;
            }
            if (val == MainForm.Instance.filtercomplex.ratingFilter)
            {
                MainForm.Instance.filtercomplex.ratingFilter = 0;
            }
            else
            {
                MainForm.Instance.filtercomplex.ratingFilter = val;
            }
            // As with the color flags, thumbnails reload only while filtering is on; the stars are
            // redrawn when the pointer leaves.
            if (MainForm.Instance.filtercomplex.isFiltersSetted)
            {
                MainForm.Instance.ShowThubnailsOfSelectedAlbumNode();
            }
        }

        /// <summary>
        /// Matches UpdatePictureBox_ul, so Invoke can pass the picture box as its single argument.
        /// </summary>
        private delegate void SetUlPBDelegate(System.Windows.Forms.PictureBox tn);

        /// <summary>
        /// Lights the first n stars for a rating filter of n. Example: 2 lights stars 1 and 2 and
        /// darkens stars 3 to 5. A value outside 0 to 5 leaves the active flags as they were, and
        /// the images then follow those flags.
        /// </summary>
        public void UpdateCurrentRating()
        {
            switch (MainForm.Instance.filtercomplex.ratingFilter)
            {
                case 0:
                    myButtonPicture_star1.active = false;
                    myButtonPicture_star2.active = false;
                    myButtonPicture_star3.active = false;
                    myButtonPicture_star4.active = false;
                    myButtonPicture_star5.active = false;
                    break;
                case 1:
                    myButtonPicture_star1.active = true;
                    myButtonPicture_star2.active = false;
                    myButtonPicture_star3.active = false;
                    myButtonPicture_star4.active = false;
                    myButtonPicture_star5.active = false;
                    break;
                case 2:
                    myButtonPicture_star1.active = true;
                    myButtonPicture_star2.active = true;
                    myButtonPicture_star3.active = false;
                    myButtonPicture_star4.active = false;
                    myButtonPicture_star5.active = false;
                    break;
                case 3:
                    myButtonPicture_star1.active = true;
                    myButtonPicture_star2.active = true;
                    myButtonPicture_star3.active = true;
                    myButtonPicture_star4.active = false;
                    myButtonPicture_star5.active = false;
                    break;
                case 4:
                    myButtonPicture_star1.active = true;
                    myButtonPicture_star2.active = true;
                    myButtonPicture_star3.active = true;
                    myButtonPicture_star4.active = true;
                    myButtonPicture_star5.active = false;
                    break;
                case 5:
                    myButtonPicture_star1.active = true;
                    myButtonPicture_star2.active = true;
                    myButtonPicture_star3.active = true;
                    myButtonPicture_star4.active = true;
                    myButtonPicture_star5.active = true;
                    break;
            }

            if (myButtonPicture_star1.active)
            {
                myButtonPicture_star1.pictureBox1.Image = myButtonPicture_star1.srcWithShadowBW;
            }
            else
            {
                myButtonPicture_star1.pictureBox1.Image = myButtonPicture_star1.srcInactive;
            }

            if (myButtonPicture_star2.active)
            {
                myButtonPicture_star2.pictureBox1.Image = myButtonPicture_star2.srcWithShadowBW;
            }
            else
            {
                myButtonPicture_star2.pictureBox1.Image = myButtonPicture_star2.srcInactive;
            }

            if (myButtonPicture_star3.active)
            {
                myButtonPicture_star3.pictureBox1.Image = myButtonPicture_star3.srcWithShadowBW;
            }
            else
            {
                myButtonPicture_star3.pictureBox1.Image = myButtonPicture_star3.srcInactive;
            }

            if (myButtonPicture_star4.active)
            {
                myButtonPicture_star4.pictureBox1.Image = myButtonPicture_star4.srcWithShadowBW;
            }
            else
            {
                myButtonPicture_star4.pictureBox1.Image = myButtonPicture_star4.srcInactive;
            }

            if (myButtonPicture_star5.active)
            {
                myButtonPicture_star5.pictureBox1.Image = myButtonPicture_star5.srcWithShadowBW;
            }
            else
            {
                myButtonPicture_star5.pictureBox1.Image = myButtonPicture_star5.srcInactive;
            }

            

            UpdatePictureBox_Safe(myButtonPicture_star1.pictureBox1);
            UpdatePictureBox_Safe(myButtonPicture_star2.pictureBox1);
            UpdatePictureBox_Safe(myButtonPicture_star3.pictureBox1);
            UpdatePictureBox_Safe(myButtonPicture_star4.pictureBox1);
            UpdatePictureBox_Safe(myButtonPicture_star5.pictureBox1);
        }

        /// <summary>
        /// Control.Update paints the box's invalid region right away and has to run on the thread
        /// that owns the form. From any other thread the call is sent there with Invoke, which
        /// waits until it has run.
        /// </summary>
        private void UpdatePictureBox_Safe(System.Windows.Forms.PictureBox tn)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(this.ulSetPBDelegate, new object[] { tn });
                return;
            }
            else
            {
                tn.Update();
            }
        }

        /// <summary>
        /// The UI-thread target of ulSetPBDelegate.
        /// </summary>
        private void UpdatePictureBox_ul(System.Windows.Forms.PictureBox tn)
        {
            tn.Update();
        }

        /// <summary>
        /// Leaving a star drops the hover preview and shows the stored rating again.
        /// </summary>
        private void starPictureBox_MouseLeave(object sender, EventArgs e)
        {
            UpdateCurrentRating();
        }

        /// <summary>
        /// Attaches the focus and wheel handlers to c and to every control below it. Handlers are
        /// only ever added, so a second call on the same control adds a second set.
        /// </summary>
        public void AddIventsToAllControls(Control c)
        {
            RecursionOfControls(c);
        }

        /// <summary>
        /// Works like AddIventsToAllControls, but only for controls whose Name equals
        /// nameOfControls, together with all their descendants. The search starts at the form.
        /// </summary>
        public void AddIventsToAllControlsWithName(string nameOfControls)
        {
            RecursionOfControls(this, nameOfControls);
        }

        /// <summary>
        /// Depth first: the control itself, then each child in order.
        /// </summary>
        private void RecursionOfControls(Control c)
        {

            SetBaseIventsForControls(c);
            for (int i = 0; i < c.Controls.Count; i++)
            {
                RecursionOfControls(c.Controls[i]);
            }
        }

        /// <summary>
        /// When a control matches, its whole subtree is handled by the overload without a name.
        /// Otherwise the search goes on into its children, so every matching control anywhere in
        /// the tree is reached.
        /// </summary>
        private void RecursionOfControls(Control c, string nameOfControls)
        {
            if (c.Name.Equals(nameOfControls))
            {
                SetBaseIventsForControls(c);
                for (int i = 0; i < c.Controls.Count; i++)
                {
                    RecursionOfControls(c.Controls[i]);
                }
            }
            else
            {
                for (int i = 0; i < c.Controls.Count; i++)
                {
                    RecursionOfControls(c.Controls[i], nameOfControls);
                }
            }
        }

        private void toolStripContainer1_ContentPanel_Load(object sender, EventArgs e)
        {



        }

        /// <summary>
        /// Rebuilds the strip from MainForm.Instance.arrayCurrentListOfVirtualImages. The old tiles
        /// and the old panel are disposed, a new panel takes the same table cell, one entry is made
        /// per image, and only enough tiles for the visible width plus spares are created. The
        /// scroll range still spans all images, and testmovelocation moves tiles later as the strip
        /// scrolls. Selection flags are not carried over from the old entries.
        /// </summary>
        public void ShowImagesList()
        {
            // A copy is walked: disposing a viewer removes it from the panel's collection.
            Control[] oldControls = new Control[panelOfThambnails.Controls.Count];
            panelOfThambnails.Controls.CopyTo(oldControls, 0);
            foreach (Control ctrl1 in oldControls)
            {
                ThumbnailImageViewer tn = (EasyDigitalPhotoEditor.ThumbnailImageViewer)ctrl1;
                // Each old viewer gets destructor() before Dispose, the same order used for the
                // probe viewer below.
                tn.destructor();
                tn.Dispose();
                panelOfThambnails.Controls.Remove(ctrl1);
            }
            // The panel itself is taken out of the table and disposed. A fresh one with the
            // designer's settings and handlers goes back into column 0, row 1.
            this.tableLayoutPanel1.Controls.Remove(panelOfThambnails);
            panelOfThambnails.Dispose();

            this.panelOfThambnails = new System.Windows.Forms.Panel();
            this.panelOfThambnails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOfThambnails.Location = new System.Drawing.Point(0, 15);
            this.panelOfThambnails.Margin = new System.Windows.Forms.Padding(0);
            this.panelOfThambnails.Name = "panelOfThambnails";
            // Dock Fill overrides this size once the table lays the panel out.
            this.panelOfThambnails.Size = new System.Drawing.Size(726, 189);
            this.panelOfThambnails.TabIndex = 2;
            this.panelOfThambnails.MouseLeave += new System.EventHandler(this.panelOfThambnails_MouseLeave);
            this.panelOfThambnails.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Thambnails_Paint);
            this.panelOfThambnails.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel_Thambnails_Scroll);
            this.panelOfThambnails.Resize += new EventHandler(this.panel_Thambnails_Resize);
            this.panelOfThambnails.SizeChanged += new System.EventHandler(this.panel_Thambnails_SizeChanged);
            this.panelOfThambnails.MouseEnter += new System.EventHandler(this.panelOfThambnails_MouseEnter);

            this.tableLayoutPanel1.Controls.Add(this.panelOfThambnails, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);

            #region инициализация listitambnails

            // A missing list counts as zero images, which leaves an empty strip.
            if (MainForm.Instance.arrayCurrentListOfVirtualImages == null)
                {
                    numberOfPictures = 0;
                }
                else
                {
                    numberOfPictures = MainForm.Instance.arrayCurrentListOfVirtualImages.Count;
                }

                #region DataTableInit itemThumbNailItem


                // Its length equals numberOfPictures, which the loops in testmovelocation and
                // movelocation rely on.
                itemThumbNailItem = new ShablonOfthabnails[numberOfPictures];//Массив элементов, работа с которыми отрабатывается под флагом

                for (int i = 0; i < numberOfPictures; i++)
                {
                    itemThumbNailItem[i] = new ShablonOfthabnails();
                    // All flags start false; only the entries given a tile below are marked
                    // setted.
                    itemThumbNailItem[i].setted = false;
                    itemThumbNailItem[i].mustbeset = false;
                    itemThumbNailItem[i].inzone = false;
                    itemThumbNailItem[i].virtualimageobject = (VirtualImagesObject)MainForm.Instance.arrayCurrentListOfVirtualImages[i];
                }

                #endregion

                // Tiles take the panel's height minus the height of the horizontal scrollbar, as
                // reported by GetSystemMetrics, so they fit above the scrollbar.
                int thumbnailheight = panelOfThambnails.Height - PlatformInvokeUSER32.GetSystemMetrics(SystemMetric.SM_CYHSCROLL);


                panelOfThambnails.AutoScrollPosition = new System.Drawing.Point(0, 0);

                // A probe viewer is sized to that height so that its panel1.Height gives the
                // thumbnail side. Each tile is that side plus 7 wide.
                ThumbnailImageViewer tt = new ThumbnailImageViewer(-1, "", 1,1);
                tt.Height = thumbnailheight;
                sizeOfThumbNailBox = tt.panel1.Height;
                tt.Width = sizeOfThumbNailBox + 7;
                // The scroll width spans every image at a step of side plus 6. Example: a side of
                // 120 and 1000 images give 126000 pixels, though only a few tiles exist.
                ss = new Size((sizeOfThumbNailBox + 6) * numberOfPictures, 0);
                panelOfThambnails.AutoScrollMinSize = ss;
                // Example: a panel 995 wide with a side of 120 fits 995 / 120 = 8 tiles, so 8 + 4
                // = 12 tiles are planned.
                int numberOfVegPic = panelOfThambnails.Width / sizeOfThumbNailBox;
                int i2 = 4;//Количество резевных  ThumbnailViewer

                lengthOfAllTHNIV = numberOfVegPic + i2;
                // The cap adds the spares a second time before comparing with the item count.
                // Example: 12 + 4 = 16, and with 14 images that exceeds 14, so 14 tiles are made,
                // one per image. With no images the count is 0 and no tile is made.
                if ((lengthOfAllTHNIV + i2) > itemThumbNailItem.Length)
                {
                    lengthOfAllTHNIV = itemThumbNailItem.Length;
                }
                Control[] ctrls = new Control[lengthOfAllTHNIV];
                
                // The queue is emptied here and refilled with the images of the new tiles.
                MainForm.Instance.queueForShownThumbNails.Clear();
                for (int i = 0; i < lengthOfAllTHNIV; i++)
                {
                    // Tile i shows entry i with pozition i, so the tiles start on the first
                    // lengthOfAllTHNIV images.
                    ThumbnailImageViewer tn = new ThumbnailImageViewer(i, itemThumbNailItem[i].virtualimageobject.FullName, sizeOfThumbNailBox, sizeOfThumbNailBox);
                    tn.Width = tt.Width;
                    tn.Height = tt.Height;
                    tn.sizepix = sizeOfThumbNailBox;
                    // The tile stays hidden while it is filled and placed, and is shown after
                    // MoveToPosition.
                    tn.Visible = false;
                    itemThumbNailItem[i].setted = true;
                    itemThumbNailItem[i].mustbeset = false;
                    tn.virtualimageObject = itemThumbNailItem[i].virtualimageobject;
                    MainForm.Instance.SetLabelText(tn.label_filename, itemThumbNailItem[i].virtualimageobject.Name);
                    tn.toolTip1.SetToolTip(tn.label_filename, MainForm.Instance.GreateToolTipStringByVIO(tn.virtualimageObject));
                    tn.SetColorNormal();

                    // Images with an Idtn of 0 or less are queued by global id. MainForm's count
                    // is then set to the stack length plus the queue length.
                    if (tn.virtualimageObject.Idtn <= 0)
                    {
                        MainForm.Instance.queueForShownThumbNails.Enqueue(tn.virtualimageObject.IdVirtualImages_Global);
                        MainForm.Instance.intCountOfStackForStackForThumbNails = MainForm.Instance.stackForThumbNails.Count + MainForm.Instance.queueForShownThumbNails.Count;
                    }

                    tn.boolIsImageChanged = true;
                    // Placed for item i at the current scroll offset, which was reset to 0 above.
                    tn.MoveToPosition(i, panelOfThambnails.AutoScrollPosition.X);
                    tn.Visible = true;

                    ctrls[i] = tn;

                    tn.BringToFront();

                }
                // The viewer that gave the sizes is not shown.
                tt.destructor();
                tt.Dispose();

                // Clear comes before AddRange so the panel holds exactly the new tiles.
                panelOfThambnails.Controls.Clear();
                panelOfThambnails.Controls.AddRange(ctrls);


                #region TestPositionScroll не нужно

                // globalsizePix keeps the side used for this build.
                globalsizePix = sizeOfThumbNailBox;


                #endregion

            #endregion

            panelOfThambnails.AutoScrollPosition = new System.Drawing.Point(0, 0);
            // Any tile of the previous batch still in the panel is removed, and the new batch
            // becomes ctrls_old.
            for (int j = 0; j < ctrls_old.Length; j++)
            {
                panelOfThambnails.Controls.Remove(ctrls_old[j]);
            }
            ctrls_old = ctrls;
            // The new panel and its tiles need the focus and wheel handlers, since the constructor
            // only reached the controls that existed then.
            AddIventsToAllControls(panelOfThambnails);

            panelOfThambnails.AutoScrollPosition = new System.Drawing.Point(0, 0);

        }

        private void panel_Thambnails_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Turns the scroll offset into the one-based index of the first item in view.
        /// AutoScrollPosition.X is 0 or negative, so it is negated, divided by the item step of
        /// side plus 6, truncated, and increased by 1. Example: an X of -600 with a side of 120
        /// gives 600 / 126 = 4.76, so 4 + 1 = 5.
        /// </summary>
        public void GetcurrentpositionOfScroll()
        {

            int x1 = panelOfThambnails.AutoScrollPosition.X;
            double d1 = -x1;
            double d2 = sizeOfThumbNailBox;

            currentpositionOfScroll = ((int)(d1 / (d2 + 6d))) + 1;
        }

        /// <summary>
        /// Each scroll reads the position again and repositions tiles to match.
        /// </summary>
        private void panel_Thambnails_Scroll(object sender, ScrollEventArgs e)
        {
            GetcurrentpositionOfScroll();
            testmovelocation();

        }

        #region testmovelocation

        /// <summary>
        /// Recomputes every entry's flags for the visible zone, then calls movelocation. The zone
        /// covers indices from currentpositionOfScroll - 2 up to, but not including,
        /// currentpositionOfScroll + lengthOfAllTHNIV - 2. Example: position 5 with 12 tiles gives
        /// indices 3 to 14.
        /// </summary>
        public void testmovelocation()
        {

            for (int i = 0; i < numberOfPictures; i++)
            {
                // All flags start cleared, so only the tile walk below can mark an entry setted.
                itemThumbNailItem[i].setted = false;
                itemThumbNailItem[i].mustbeset = false;
                itemThumbNailItem[i].inzone = false;
            }

            //проявляем размещенные в дефолтном положении и меняем их флаги в соответствии с их соотвествующей зоной видимости.

            foreach (Control tn3 in panelOfThambnails.Controls)
            {
                // Each tile marks its own entry setted. A tile whose entry lies in the zone is
                // pinned with boolCanMoveFromCurrentPosition false; a tile outside the zone
                // becomes free to take another entry.
                ThumbnailImageViewer tn = (EasyDigitalPhotoEditor.ThumbnailImageViewer)tn3;
                itemThumbNailItem[tn.pozition].inzone = false;
                itemThumbNailItem[tn.pozition].mustbeset = false;
                itemThumbNailItem[tn.pozition].setted = true;
                if ((tn.pozition >= currentpositionOfScroll - 2) & (tn.pozition < (currentpositionOfScroll + lengthOfAllTHNIV - 2)))
                {
                    itemThumbNailItem[tn.pozition].inzone = true;
                    tn.boolCanMoveFromCurrentPosition = false;
                }
                else
                {
                    tn.boolCanMoveFromCurrentPosition = true;

                }


            }

            // Entries in the zone that have no tile get mustbeset; entries outside the zone lose
            // both inzone and mustbeset.
            for (int i = 0; i < numberOfPictures; i++)
            {
                if ((i >= currentpositionOfScroll - 2) & (i < (currentpositionOfScroll + lengthOfAllTHNIV - 2)))
                {
                    itemThumbNailItem[i].inzone = true;

                    if (!itemThumbNailItem[i].setted)
                    {
                        itemThumbNailItem[i].mustbeset = true;//данный элемент должен быть зарезервирован!!
                    }
                    else if (itemThumbNailItem[i].setted)
                    {
                        itemThumbNailItem[i].mustbeset = false;//если положении данного элемента устроит, то перезагружать его не надо будет
                    }
                }
                else
                {
                    itemThumbNailItem[i].mustbeset = false;
                    itemThumbNailItem[i].inzone = false;

                }

            }

            movelocation();

        }
        #endregion

        #region movelocation

        /// <summary>
        /// For each entry that needs a tile, the first free tile in the panel is moved onto it. The
        /// tile takes the entry's image, selection, label and tooltip, is placed at that index and
        /// pinned, and the entry it left is cleared. Setting mustbeset false on the new entry makes
        /// later tiles in the same walk pass it by.
        /// </summary>
        public void movelocation()
        {
            int i;
            for (i = 0; i < numberOfPictures; i++)
            {
                if (itemThumbNailItem[i].mustbeset & !itemThumbNailItem[i].setted & itemThumbNailItem[i].inzone)
                {
                    #region for1

                    // The queue is cleared for each entry that gets a tile and then refilled in
                    // the tile walk, so after the loop it holds the tiles' images as of the last
                    // such entry.
                    MainForm.Instance.queueForShownThumbNails.Clear();

                    foreach (Control tn3 in panelOfThambnails.Controls)
                    {
                        ThumbnailImageViewer tn = (EasyDigitalPhotoEditor.ThumbnailImageViewer)tn3;
                        if (itemThumbNailItem[i].mustbeset == true && tn.boolCanMoveFromCurrentPosition == true)
                        {
                            // The tile's index before the move, saved so that the entry it showed
                            // can be cleared below.
                            int pozition_i = tn.pozition;//резервируем позицию элемента
                            tn.virtualimageObject = itemThumbNailItem[i].virtualimageobject;
                            tn.SetColorNormal();
                            // Selection follows the entry, not the tile, so a reused tile shows
                            // the new image's selection state.
                            tn.IsActive = itemThumbNailItem[i].bool_selected;
                            
                            MainForm.Instance.SetLabelText(tn.label_filename, itemThumbNailItem[i].virtualimageobject.Name);
                            tn.toolTip1.SetToolTip(tn.label_filename, MainForm.Instance.GreateToolTipStringByVIO(tn.virtualimageObject));

                            tn.boolIsImageChanged = true;
                            tn.MoveToPosition(i, panelOfThambnails.AutoScrollPosition.X);

                            tn.boolCanMoveFromCurrentPosition = false;

                            // The entry the tile left no longer has a tile; the next zone pass can
                            // give it one if it comes back into view.
                            itemThumbNailItem[pozition_i].inzone = false;
                            itemThumbNailItem[pozition_i].mustbeset = false;
                            itemThumbNailItem[pozition_i].setted = false;

                            itemThumbNailItem[i].inzone = true;
                            itemThumbNailItem[i].mustbeset = false;
                            itemThumbNailItem[i].setted = true;
                        }

                        // Asked for once the viewer shows its new image, as ShowImagesList does, so
                        // the queue holds every shown image.
                        //не являющиеся потомками от VirtualImage (источник изображения: Имя файла) - не имеют Idtn 
                        if (tn.virtualimageObject.Idtn <= 0)
                        {
                            MainForm.Instance.queueForShownThumbNails.Enqueue(tn.virtualimageObject.IdVirtualImages_Global);
                            MainForm.Instance.intCountOfStackForStackForThumbNails = MainForm.Instance.stackForThumbNails.Count + MainForm.Instance.queueForShownThumbNails.Count;

                        }
                    }

                    #endregion
                }
            }
        }
        #endregion

        private void panel_Thambnails_SizeChanged(object sender, EventArgs e)
        {

        }

        private void timerForResize_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every size change of the form rebuilds the whole strip, so the tile count follows the
        /// new width and height.
        /// </summary>
        private void ImagesListForm_SizeChanged(object sender, EventArgs e)
        {
            ShowImagesList();
        }

        private void ImagesListForm_ResizeEnd(object sender, EventArgs e)
        {
        }

        private void panel_Thambnails_Resize(object sender, EventArgs e)
        {

        }

        private void panelOfThambnails_MouseEnter(object sender, EventArgs e)
        {

        }

        private void panelOfThambnails_MouseLeave(object sender, EventArgs e)
        {

        }

        private void button1_MouseEnter(object sender, EventArgs e)
        {

        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Gives focus to whatever control the pointer enters, unless it has focus already;
        /// SetBaseIventsForControls attaches it.
        /// </summary>
        private void WriteNameOfControl(Object sender, EventArgs e)
        {
            Control c = (Control)sender;

            if (!c.Focused)
            {
                c.Focus();
            }

        }

        /// <summary>
        /// Adds the focus-on-hover handler and a MouseHelper whose wheel events reposition the
        /// tiles.
        /// </summary>
        public void SetBaseIventsForControls(Control c)
        {
            c.MouseEnter += new EventHandler(WriteNameOfControl);
            MouseHelper h = new MouseHelper(c);

            h.WheelBackward += new System.Windows.Forms.MouseEventHandler(OnWheelBackward);
            h.WheelForward += new System.Windows.Forms.MouseEventHandler(OnWheelForward);
        }

        /// <summary>
        /// A wheel turn re-reads the scroll position and moves tiles, the same as a scroll event.
        /// </summary>
        private void OnWheelBackward(object sender, MouseEventArgs e)
        {
            GetcurrentpositionOfScroll();
            testmovelocation();


        }

        /// <summary>
        /// Same steps as OnWheelBackward for the other wheel direction.
        /// </summary>
        private void OnWheelForward(object sender, MouseEventArgs e)
        {
            GetcurrentpositionOfScroll();
            testmovelocation();
        }

        private void tableLayoutPanel1_MouseEnter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only Control alone together with A counts, since Modifiers must equal Control exactly,
        /// so Ctrl+Shift+A is ignored. MainForm makes the selection.
        /// </summary>
        private void ImagesListForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                MainForm.Instance.Sel_SelectALL();
            }
        }

        /// <summary>
        /// Shows whether filtering is on. The matching label is set active and drawn black; the
        /// other is set inactive and drawn gray (130, 130, 130).
        /// </summary>
        public void updateChangeFilterControls()
        {
            if (MainForm.Instance.filtercomplex.isFiltersSetted)
            {
                myShadowActiveLabel_off.SetActiveFlag(false);
                myShadowActiveLabel_on.SetActiveFlag(true);

                myShadowActiveLabel_off.ForeColor = Color.FromArgb(130, 130, 130);
                myShadowActiveLabel_on.ForeColor = Color.FromArgb(0, 0, 0);

            }
            else
            {
                myShadowActiveLabel_off.SetActiveFlag(true);
                myShadowActiveLabel_on.SetActiveFlag(false);


                myShadowActiveLabel_on.ForeColor = Color.FromArgb(130, 130, 130);
                myShadowActiveLabel_off.ForeColor = Color.FromArgb(0, 0, 0);
            }
        }

        /// <summary>
        /// Turns filtering off only when it is on, then redraws the labels and reloads the
        /// thumbnails unfiltered. A click while it is already off does nothing.
        /// </summary>
        private void myShadowActiveLabel_off_Click(object sender, EventArgs e)
        {
            if (MainForm.Instance.filtercomplex.isFiltersSetted)
            {
                MainForm.Instance.filtercomplex.isFiltersSetted = false;
                updateChangeFilterControls();
                MainForm.Instance.ShowThubnailsOfSelectedAlbumNode();
            }

        }

        /// <summary>
        /// Mirror of the OFF handler: turns filtering on only when it is off, then redraws the
        /// labels and reloads the thumbnails.
        /// </summary>
        private void myShadowActiveLabel_on_Click(object sender, EventArgs e)
        {
            if (!MainForm.Instance.filtercomplex.isFiltersSetted)
            {
                MainForm.Instance.filtercomplex.isFiltersSetted = true;
                updateChangeFilterControls();
                MainForm.Instance.ShowThubnailsOfSelectedAlbumNode();
            }
        }

        /// <summary>
        /// Shows the compare icon for a compareParam of 1, 2 or 3; any other value keeps the
        /// current image. It also reloads the thumbnails when filtering is on, so a compare change
        /// takes effect at once.
        /// </summary>
        public void updateCompareFilterControls()
        {
            switch (MainForm.Instance.filtercomplex.compareParam)
            {
                case 1:
                    pictureBox_compare.Image = Resource.compareSymbol1;
                    break;
                case 2:
                    pictureBox_compare.Image = Resource.compareSymbol2;
                    break;
                case 3:
                    pictureBox_compare.Image = Resource.compareSymbol3;
                    break;

            }
            pictureBox_compare.Update();
            if (MainForm.Instance.filtercomplex.isFiltersSetted)
            {
                MainForm.Instance.ShowThubnailsOfSelectedAlbumNode();
            }

        }

        /// <summary>
        /// Cycles compareParam through 1, 2, 3 and back to 1: 3 becomes 4 and is wrapped to 1. A
        /// value that starts outside 1 to 3 is not wrapped; for example 0 becomes 1, but 5 becomes
        /// 6.
        /// </summary>
        private void pictureBox_compare_Click(object sender, EventArgs e)
        {
            MainForm.Instance.filtercomplex.compareParam = MainForm.Instance.filtercomplex.compareParam + 1;

            if (MainForm.Instance.filtercomplex.compareParam == 4)
            {
                MainForm.Instance.filtercomplex.compareParam = 1;
            }
            updateCompareFilterControls();
        }

        /// <summary>
        /// On load, MainForm is asked for the thumbnails of the selected album node.
        /// </summary>
        private void ImagesListForm_Load(object sender, EventArgs e)
        {
            MainForm.Instance.ShowThubnailsOfSelectedAlbumNode();
        }
    }
}
