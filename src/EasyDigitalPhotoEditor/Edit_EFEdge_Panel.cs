/*
 * Hosts the edge enhancement editor: a before board with the current photo, an after board with an
 * edge-filtered preview, a radius slider and numeric box kept in sync, zoom controls, and Reset,
 * Apply and Apply to all buttons. Edits and zoom changes do not render at once; they set
 * parametersChanged_MustRedraw and zero a tick counter. timer1 later crops the visible part of the
 * before board, scales it to the display and runs the edge filter on it. initImage loads the photo
 * and starts that timer. Applying stores the radius as an editing history entry for each chosen
 * image and queues that image for full rendering.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.ComponentModel;
using MB.Controls;
using Reestr; // this is where MyImageControl is defined...

namespace EasyDigitalPhotoEditor
{
	/// <summary>
	/// Summary description for EPEdge_Panel.
	/// </summary>
	public class Edit_EFEdge_Panel : System.Windows.Forms.UserControl
	{ 
		/// <summary>
		/// Gate for the radius slider handler: while false, a slider change only records
		/// typeLastEditedControl, so writes made during a sync neither enable buttons nor schedule
		/// redraws.
		/// </summary>
		bool flag = true;
		bool boolFirstTime = true;
		/// <summary>
		/// Preview bitmap shown on board 2; between initImage and the first preview it is the copy
		/// also shown on board 1. It starts as a 1×1 bitmap.
		/// </summary>
		System.Drawing.Image im = new System.Drawing.Bitmap(1,1);

		/// <summary>
		/// When true, a BESTQUALITYANDSLOW render is skipped and board 2 receives the 1×1
		/// placeholder.
		/// </summary>
		bool lowThreadIsBisy = false;
		bool isShowWaiting = false;

		public int typeLastEditedControl = 2; // 1 - controlled from textbox, 2 - controlled from colorslider, 3 - controlled from Saturation controls


		/// <summary>
		/// Set by edits, zoom changes and initImage; timer1 renders once it is true and the tick
		/// counter has passed 300, then clears it.
		/// </summary>
		bool parametersChanged_MustRedraw = false;		
		bool boolIsGoodRenderImageShowed = false;



		/*-------------EDGE ENHANCEMENT PARAMETERS-----------------*/		
		public int intVIOId = 0;
		/// <summary>
		/// Board-sized copy made by initImage; non-null means initImage has run and the panel owns
		/// the images on board 1 and in im, which initImage and Dispose rely on before disposing
		/// them.
		/// </summary>
		private System.Drawing.Image imgWorkedImage;
		/// <summary>
		/// Milliseconds since the last change, advanced by timer1 and reset to 0 by each edit.
		/// </summary>
		int intCounterOfTicksAfterChanges = 0   ;
		/// <summary>
		/// Kernel radius in source pixels, as shown in the slider and the text box;
		/// UpdateCurrentWorkedImage scales it down for the preview.
		/// </summary>
		int int_radius;	
		public EPEdge parametesSet ;
		/// <summary>
		/// Used only inside RefreshWorkedImage and disposed there.
		/// </summary>
		Graphics g;
		/*--------------------------------------------------------*/



		/*-----------Zoom stuff-------------*/				
		double doubleZoomFactor = 1;		
		/*----------------------------------*/


		public bool bool_flag_textBox = false;

		int waitingcounter;


        // Zoom mode system
        private Reestr.ENUM_ZOOM_MODES CurrentZoomType;

        /// <summary>
        /// Set while a zoom button is held down and cleared on mouse up or leave.
        /// </summary>
        bool bool_isMouseIn = false;
        bool bool_isMouseOut = false;


		private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;
        private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Starts editing the current image: resets the parameters when the image id differs or its
		/// bool_Flag7 is set (then clears the flag), replaces the panel's copies and schedules a
		/// first render through timer1. Board 1 gets a 32bpp premultiplied ARGB clone the panel
		/// owns, not the frame's picture.
		/// </summary>
		public void initImage()
		{			
            TestEnableStatusForAllControlsOfForm();

            if (Reestr.MainForm.Instance.currentImageObject.bool_Flag7) { ResetAllParametersToDefault(); Reestr.MainForm.Instance.currentImageObject.bool_Flag7 = false; }
            if (Reestr.MainForm.Instance.currentImageObject.IdVirtualImages != intVIOId) ResetAllParametersToDefault();            
			
			System.Drawing.Image im_ = Reestr.MainForm.Instance.allFilesListFrame.GetCurrentImage_new();            
			
            Rectangle cloneRect = new Rectangle(0, 0, im_.Width, im_.Height);
            // The copy, preview and worked image of the last call are let go; before the first call
            // board 1 holds the frame's own picture, which is not the panel's.
            if (imgWorkedImage != null) { myImageControl1.Image.Dispose(); im.Dispose(); imgWorkedImage.Dispose(); }
            im = ((Bitmap)im_).Clone(cloneRect, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

            myImageControl1.Image = im;
            this.imgWorkedImage = Reestr.MainForm.Instance.GetResizedImage_EasyMethod(im, myImageControl1.DrawingBoard1.Width, myImageControl1.DrawingBoard1.Height, Reestr.ENUM_SPEED_MODES.BESTQUALITYANDSLOW);
            // Board 2 starts at board 1's zoom; UpdateCurrentWorkedImage sets it to 1 once the
            // preview is display-sized.
            myImageControl2.DrawingBoard1.ZoomFactor = myImageControl1.DrawingBoard1.ZoomFactor;

			parametersChanged_MustRedraw = true;
			intCounterOfTicksAfterChanges = 0;

			boolFirstTime = false;

			this.timer1.Enabled = true;
			this.timer1.Start();

		}


		/// <summary>
		/// Renders the after preview: crops the visible source area of board 1, scales it to the
		/// board's destination rectangle and runs the edge filter with the radius scaled the same
		/// way. FAST always renders; BESTQUALITYANDSLOW renders only while lowThreadIsBisy is
		/// false. Any other mode, or a skipped render, leaves board 2 showing a 1×1 bitmap.
		/// </summary>
		public void UpdateCurrentWorkedImage(Reestr.ENUM_SPEED_MODES quality)
		{
			
			System.Drawing.Image im_ = RefreshWorkedImage();

			Rectangle rectDest = myImageControl1.DrawingBoard1.DestRect;
	
			/*------ First we'll resize image what must be shown to size of DrawingBoard------ */
			System.Drawing.Image imgBeforeProc = Reestr.MainForm.Instance.GetResizedImage_EasyMethod(im_, rectDest.Width, rectDest.Height, Reestr.ENUM_SPEED_MODES.NORMAL);
			/*--------------------------------------------------------------------------------*/

			float koef = (float)im_.Width / (float)myImageControl1.DrawingBoard1.Width;			
			im_.Dispose();

			// The preview shown until now, let go once the new one is shown.
			System.Drawing.Image imPrevious = im;
			// Placeholder kept when no render happens and disposed when a real preview replaces
			// it.
			im = new System.Drawing.Bitmap(1, 1);			
			// Radius scaled from source to display pixels and truncated: a 1000-pixel-wide crop on
			// a 500-pixel board gives koef 2, so radius 4 becomes 2; with koef 5 it becomes 0.
			int radius_real = (int)(int_radius / koef);
			

			if (quality == Reestr.ENUM_SPEED_MODES.FAST)
			{
				im.Dispose();
				im = Reestr.MainForm.Instance.GetEdgeImageFromEnotherImage(imgBeforeProc, radius_real);
			}
			else if (quality == Reestr.ENUM_SPEED_MODES.BESTQUALITYANDSLOW)
			{
				if (!lowThreadIsBisy)
				{					
					im.Dispose();
					im = Reestr.MainForm.Instance.GetEdgeImageFromEnotherImage(imgBeforeProc, radius_real);
				}
			}
			// The scaled input is needed only by the filter call.
			imgBeforeProc.Dispose();

			myImageControl2.Image = im;
			// Before the first preview im is board 1's copy of the photo, which board 1 keeps.
			if (imPrevious != myImageControl1.Image) imPrevious.Dispose();
			// The preview is already at display size, so board 2 shows it unscaled.
			myImageControl2.DrawingBoard1.ZoomFactor = 1;
			
			this.isShowWaiting = false;
		}

		/// <summary>
		/// Schedules a re-render on a later timer tick without touching the parameters; zoom
		/// changes call it because the visible crop changes.
		/// </summary>
		public void RefreshAfterWindow()
		{
			isShowWaiting = true;
			parametersChanged_MustRedraw = true;
			intCounterOfTicksAfterChanges = 0;
		}


		#region controls event handlers
		/// <summary>
		/// Handler for colorSlider_Radius.ValueChanged, wired in InitializeComponent. The type is
		/// recorded even while flag is off, so a programmatic slider write leaves
		/// typeLastEditedControl at 2.
		/// </summary>
		private void colorSlider_Zoom_ValueChanged(object sender, System.EventArgs e)
		{
			typeLastEditedControl = 2;
			if (flag)
			{
				isShowWaiting = true;								
                button_Apply.Enabled = true;
                button_ApplyAll.Enabled = true;
				// textbox refresh
				if (bool_flag_textBox) GetValuesFromControlsAndRefreshLabels();
				// редравинг контенера
				parametersChanged_MustRedraw = true;
				intCounterOfTicksAfterChanges = 0;
			}
		}


		/// <summary>
		/// Copies the radius between slider and text box in the direction given by
		/// typeLastEditedControl. Both flags are off during the writes so the handlers they fire do
		/// not call back in, and both are set to true on exit whatever they were before.
		/// </summary>
		public void GetValuesFromControlsAndRefreshLabels()
		{
			flag = false;
			bool_flag_textBox = false;
			if (typeLastEditedControl == 2)
			{
				this.int_radius = colorSlider_Radius.Value;
				textBox_radius.Text = this.int_radius.ToString();
			}
			else if (typeLastEditedControl == 1)
			{
				string strAmount = textBox_radius.Text;
				// An emptied box counts as radius 2, the slider's minimum, and a typed radius is
				// kept within the slider's range, as the Soft light panel does. The box allows one
				// decimal place; the kernel size is its whole part.
				if (strAmount == "") strAmount = "2"; 
				// Example: "7.9" gives 7, and "1.5" gives 1, which is raised to the slider minimum
				// of 2.
				this.int_radius = (int)float.Parse(strAmount);
				int iv = int_radius;
				if (iv > colorSlider_Radius.Maximum) iv = colorSlider_Radius.Maximum;
				if (iv < colorSlider_Radius.Minimum) iv = colorSlider_Radius.Minimum;
				this.int_radius = iv;
				// This write fires the slider handler with flag off, which only sets
				// typeLastEditedControl back to 2.
				colorSlider_Radius.Value = iv;
			}
			
			isShowWaiting = true;
			bool_flag_textBox = true;
			flag = true;

		}

		#endregion

		/// <summary>
		/// Restores radius 4, ties the parameters to the current image's id, disables the Apply
		/// buttons and schedules a redraw.
		/// </summary>
		public void ResetAllParametersToDefault()
		{			
			intVIOId = Reestr.MainForm.Instance.currentImageObject.IdVirtualImages;
            button_Apply.Enabled = false;
            button_ApplyAll.Enabled = false;
			flag = false;
			bool_flag_textBox = false;
			// Written with the flags off, so the slider handler only records typeLastEditedControl
			// = 2. The sync below then copies 4 into the text box and int_radius.
			colorSlider_Radius.Value = 4;


			flag = true;
			bool_flag_textBox = true;
			// Copies the slider value into int_radius and the text box; the box's TextChanged
			// handler still runs its unconditional lines, which can re-enable the Apply buttons.
			GetValuesFromControlsAndRefreshLabels();

			parametersChanged_MustRedraw = true;
			intCounterOfTicksAfterChanges = 0;
			
		}


		/// <summary>
		/// Builds one active editing history entry holding int_radius as EPEdge XML for the given
		/// image id. Each call replaces parametesSet, so after Apply to all it holds the entry
		/// built for the current image.
		/// </summary>
		public EditingHistoryObject PrepareObjectForEditHistory(int localIdOfEditedImage)
		{
			EditingHistoryObject ehoLight = new EditingHistoryObject();

			Reestr.MainForm.Instance.strWaitingStatusMessage = "Сохранение в БД";

			// The stored radius is int_radius in source pixels, not the radius scaled for the
			// preview.
			parametesSet = new EPEdge(Reestr.MainForm.Instance.strOfficialProgramVersion, "EPEdge", "Base Params", "1.0");
			parametesSet.radius = int_radius;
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

		/// <summary>
		/// Enables or disables the Reset button and both radius inputs together; callers handle the
		/// Apply buttons separately.
		/// </summary>
		public void TestEnableStatusForAllControlsOfForm(bool status)
		{
			button1.Enabled = status;
			colorSlider_Radius.Enabled = status;
			textBox_radius.Enabled = status; 
			
		}


		private void Edit_Straighten_Panel_Resize(object sender, System.EventArgs e)
		{
			
		}



		/// <summary>
		/// Debounce for rendering: each tick adds the 300 ms interval, and a render needs more than
		/// 300. After an edit resets the counter to 0, the first tick reaches only 300 and the
		/// second, at 600, renders, which is 300 to 600 ms after the last change.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{

			intCounterOfTicksAfterChanges = intCounterOfTicksAfterChanges + timer1.Interval;
			// Bounds the counter while idle; the fallback 5000 is still above the threshold.
			if (intCounterOfTicksAfterChanges > 10000) intCounterOfTicksAfterChanges = 5000;

			if ((parametersChanged_MustRedraw) & (intCounterOfTicksAfterChanges > 300))
			{
				intCounterOfTicksAfterChanges = 0;
				this.boolIsGoodRenderImageShowed = false;
				parametersChanged_MustRedraw = false;

				// Timer renders use FAST.
				this.UpdateCurrentWorkedImage(Reestr.ENUM_SPEED_MODES.FAST);
			}
		}


		#region ButtonsEvents

		private void button1_Click(object sender, System.EventArgs e)
		{
			ResetAllParametersToDefault();
		}

		/// <summary>
		/// Prepares the controls for the current image: disables the Apply buttons, resets to
		/// defaults only when the image id differs from intVIOId, and syncs the slider and text
		/// box.
		/// </summary>
		public void initControls()
		{
            TestEnableStatusForAllControlsOfForm();
			boolFirstTime = true;
            button_Apply.Enabled = false;
            button_ApplyAll.Enabled = false;
			if (Reestr.MainForm.Instance.currentImageObject.IdVirtualImages != intVIOId)
			{
				intVIOId = Reestr.MainForm.Instance.currentImageObject.IdVirtualImages;
				ResetAllParametersToDefault();
			}
			
			// Runs with typeLastEditedControl as last left, normally 2, so the slider value
			// overwrites the text box.
			GetValuesFromControlsAndRefreshLabels();
		}
		/// <summary>
		/// Locks the radius controls while the current image's Reserved1 is 1, the value the apply
		/// methods set on images they queue for rendering.
		/// </summary>
		public void TestEnableStatusForAllControlsOfForm()
		{
			if (Reestr.MainForm.Instance.currentImageObject.Reserved1 == 1) TestEnableStatusForAllControlsOfForm(false);	else	TestEnableStatusForAllControlsOfForm(true);
		}

		#endregion

		#region Apply button event hendler

		private void button_Apply_Click(object sender, System.EventArgs e)
		{            
            button_Apply.Enabled = false;
            button_ApplyAll.Enabled = false;			
            TestEnableStatusForAllControlsOfForm(false);
			ApplyForOneFunction();
		}
		/// <summary>
		/// Applies the edit to the image in the current frame. It reloads that image and its
		/// history from dm_local, sets Reserved1 to 1 in memory and through SetReserverdForVIO1,
		/// appends the new entry, stores the history, saves a thumbnail and queues the image for
		/// rendering.
		/// </summary>
		public void ApplyForOneFunction()
		{
			int localIdOfEditedImage = Reestr.MainForm.Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages;
			
		
			VirtualImagesObject vioLight = Reestr.MainForm.Instance.dm_local.GetVirtualImageById(localIdOfEditedImage);	
			vioLight.GetCurrentArrayOfEditingHistory();			
			
			vioLight.Reserved1 = 1; // its a signal orders at start of rendering
			Reestr.MainForm.Instance.SetReserverdForVIO1(vioLight, 1);
			this.myImageControl1.DrawingBoard1.fittoscreen();
			
			vioLight.AddEditingHistoryElementToVirtualImage(PrepareObjectForEditHistory(localIdOfEditedImage));
			
			Reestr.MainForm.Instance.dm_local.AddEditingHistoryFromArrayList(vioLight.arrayOfEditingHistory);
			// The thumbnail is taken from the display-sized preview in im, not from a full render.
			Reestr.MainForm.Instance.SaveOrUpdateThumbNailToToDBHistoryEdition(im, vioLight);
			Reestr.MainForm.Instance.AddVIOWichMustRenderToStack(vioLight.IdVirtualImages);
		}

		#endregion

		#region Apply to all button event hendler
		/// <summary>
		/// Applies the same entry to every selected thumbnail except the current image, with no
		/// thumbnail save or board fit. It then calls ApplyForOneFunction, so the current image is
		/// edited even when it is not selected.
		/// </summary>
		public void ApplyForALLFunction()
		{
            button_Apply.Enabled = false;
            button_ApplyAll.Enabled = false;            
			TestEnableStatusForAllControlsOfForm(false);
	
			if ((Reestr.MainForm.Instance.form_ImagesList.itemThumbNailItem != null) && (Reestr.MainForm.Instance.form_ImagesList.itemThumbNailItem.Length > 0))
			{
				ArrayList arrayCheked = new ArrayList();
				for (int i=0; i<Reestr.MainForm.Instance.form_ImagesList.itemThumbNailItem.Length; i++)
				{
					if (Reestr.MainForm.Instance.form_ImagesList.itemThumbNailItem[i].bool_selected)
					{
						arrayCheked.Add(Reestr.MainForm.Instance.form_ImagesList.itemThumbNailItem[i].virtualimageobject);																		
					}						
				}

				if (arrayCheked.Count > 0)
				{
					ArrayList arrayModified = new ArrayList();
					for (int i=0; i<arrayCheked.Count; i++)
					{
						// The current image is skipped here because ApplyForOneFunction below
						// handles it.
						if (Reestr.MainForm.Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages != ((VirtualImagesObject)arrayCheked[i]).IdVirtualImages)
						{
							int localIdOfEditedImage = ((VirtualImagesObject)arrayCheked[i]).IdVirtualImages;
													
							VirtualImagesObject vioLight = Reestr.MainForm.Instance.dm_local.GetVirtualImageById(localIdOfEditedImage);	
							vioLight.GetCurrentArrayOfEditingHistory();
							vioLight.Reserved1 = 1; // its a signal orders at start of rendering
							Reestr.MainForm.Instance.SetReserverdForVIO1(vioLight, 1);

							vioLight.AddEditingHistoryElementToVirtualImage(PrepareObjectForEditHistory(localIdOfEditedImage));
								
							Reestr.MainForm.Instance.dm_local.AddEditingHistoryFromArrayList(vioLight.arrayOfEditingHistory);								
							Reestr.MainForm.Instance.AddVIOWichMustRenderToStack(vioLight.IdVirtualImages);
						}
					}

				}

			}
			ApplyForOneFunction();
		}

		private void button_ApplyToAll_Click(object sender, System.EventArgs e)
		{
			button_Apply.Enabled = false;
			button_ApplyAll.Enabled = false;
			TestEnableStatusForAllControlsOfForm(false);

			/* Get checked from list */
			ApplyForALLFunction();	
		}
		#endregion


		private void button_ResetParameters_Click(object sender, System.EventArgs e)
		{
			ResetAllParametersToDefault();
		}

		/// <summary>
		/// Unlike the slider handler, these lines run even while the flags are off, so a
		/// programmatic write to the box also enables the Apply buttons and schedules a redraw.
		/// </summary>
		private void textBox_amount_TextChanged(object sender, System.EventArgs e)
		{
			isShowWaiting = true;
			button_Apply.Enabled = true;
			button_ApplyAll.Enabled = true;				
			if ((bool_flag_textBox) && (flag)) 
			{
				// Type 1 makes the sync read the box; it is set back to 2 so later syncs read the
				// slider.
				typeLastEditedControl = 1;
			
				
				GetValuesFromControlsAndRefreshLabels();
				typeLastEditedControl = 2;			
			}
			// редравинг контенера
			parametersChanged_MustRedraw = true;
			intCounterOfTicksAfterChanges = 0;
		}


		/// <summary>
		/// Copies board 1's SrcRect out of m_OriginalImage at source resolution, with
		/// nearest-neighbour sampling and no smoothing so pixels are not blended. The caller owns
		/// the returned bitmap and disposes it, as UpdateCurrentWorkedImage does.
		/// </summary>
		public System.Drawing.Image RefreshWorkedImage()
		{
			Rectangle destRect = myImageControl1.DrawingBoard1.DestRect;

			Rectangle srcRect = myImageControl1.DrawingBoard1.SrcRect;

				
			System.Drawing.Image imPreRendered = new Bitmap(srcRect.Width, srcRect.Height);

			g = System.Drawing.Graphics.FromImage(imPreRendered);
			g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
					
			g.DrawImage(myImageControl1.DrawingBoard1.m_OriginalImage, new System.Drawing.Rectangle(0, 0, srcRect.Width, srcRect.Height), srcRect, GraphicsUnit.Pixel);
			g.Dispose();

            return imPreRendered;
		}


		/// <summary>
		/// Localizes the texts, gives both boards the frame's current picture, wires the zoom
		/// controls and shapes the zoom thumb; timer1 is started by initImage, not here.
		/// </summary>
		public Edit_EFEdge_Panel()
		{			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            label3.Text = MainForm.Instance.GS("ep_Enhancethevariationsbetweenadjacentpixels");
            label1.Text = MainForm.Instance.GS("ep_Sizeofthekernelradius");
            label2.Text = MainForm.Instance.GS("pixels");
            this.label_Zoom.Text = Reestr.MainForm.Instance.GS("dlg_Zoom");
            this.myShadowActiveLabel_fit.Text = Reestr.MainForm.Instance.GS("dlg_FIT");
            this.myShadowActiveLabel_fill.Text = Reestr.MainForm.Instance.GS("dlg_FILL");
            this.myShadowActiveLabel_asis.Text = Reestr.MainForm.Instance.GS("dlg_1to1");


            label7.Text = Reestr.MainForm.Instance.GS("BeforeEdit");
            label8.Text = Reestr.MainForm.Instance.GS("AfterEdit");
            button1.Text = Reestr.MainForm.Instance.GS("ep_Reset");
            button_ApplyAll.Text = Reestr.MainForm.Instance.GS("ep_Applytoall");
            toolTip1.SetToolTip(button_ApplyAll, Reestr.MainForm.Instance.GS("ep_Applytoallhint"));
            button_Apply.Text = Reestr.MainForm.Instance.GS("ep_Apply");			

			// These are the frame's own pictures; initImage replaces board 1's with a copy before
			// it disposes anything on board 1.
			myImageControl1.Image = Reestr.MainForm.Instance.allFilesListFrame.GetCurrentImage_new();
			myImageControl1.ZoomFactor = 1;

			myImageControl2.Image = Reestr.MainForm.Instance.allFilesListFrame.GetCurrentImage_new();
			myImageControl2.ZoomFactor = 1;
			/* L&F of images */
			myImageControl1.Dock = DockStyle.Fill;
			myImageControl1.DrawingBoard1.Dock = DockStyle.Fill;
			myImageControl2.DrawingBoard1.Dock = DockStyle.Fill;			
			myImageControl1.TableLayoutPanel1.Dock = DockStyle.Fill;
			myImageControl1.DrawingBoard1.Invalidate();
            



            // timer2's Tick handler is empty.
            this.timer2.Enabled = true;
            this.timer2.Start();

            #region Zoom controls events
            myButtonPicture1.pictureBox1.MouseDown += new MouseEventHandler(ZoomIn);
            myButtonPicture1.pictureBox1.MouseUp += new MouseEventHandler(ZoomIn_mouseUp);
            myButtonPicture1.pictureBox1.MouseLeave += new EventHandler(ZoomIn_mouseLeave);
            myButtonPicture2.pictureBox1.MouseDown += new MouseEventHandler(ZoomOut);
            myButtonPicture2.pictureBox1.MouseUp += new MouseEventHandler(ZoomOut_mouseUp);
            myButtonPicture2.pictureBox1.MouseLeave += new EventHandler(ZoomOut_mouseLeave);
            this.colorSlider_Zoom.ValueChanged += new System.EventHandler(this.colorSlider_Zoom_ValueChanged2);
            this.myShadowActiveLabel_asis.Click += new System.EventHandler(this.myShadowActiveLabel_asis_Click);
            this.myShadowActiveLabel_fill.Click += new System.EventHandler(this.myShadowActiveLabel_fill_Click);
            this.myShadowActiveLabel_fit.Click += new System.EventHandler(this.myShadowActiveLabel_fit_Click);
            #endregion


            #region Thumb Customization
            System.Drawing.Drawing2D.GraphicsPath gfx_path = new System.Drawing.Drawing2D.GraphicsPath();
            // Example: ThumbSize 10 and slider height 26 give a 10×23 box, and the polygon is a
            // down-pointing pentagon with corners (0,0), (10,0), (10,18), (5,23), (0,18).
            Size size_ = new Size(colorSlider_Zoom.ThumbSize, colorSlider_Zoom.Height * 9 / 10);
            gfx_path.AddPolygon
            (
            new Point[] { 
            new Point(0, 0),
            new Point(size_.Width, 0),
            new Point(size_.Width, (size_.Height * 4 / 5)), 
            new Point(size_.Width / 2, size_.Height), 
            new Point( 0, (size_.Height * 4 / 5))           
            });
            colorSlider_Zoom.ThumbCustomShape = gfx_path;
            #endregion

            #region Plus minus buttons init
            myButtonPicture1.srcWithoutShadow = global::EasyDigitalPhotoEditor.ZoomButton.WithoutShadowP;
            myButtonPicture1.srcWithShadowBW = global::EasyDigitalPhotoEditor.ZoomButton.WithShadowBWP;
            myButtonPicture1.srcWithShadow = global::EasyDigitalPhotoEditor.ZoomButton.WithShadowP;
            myButtonPicture1.initi();
            myButtonPicture2.srcWithoutShadow = global::EasyDigitalPhotoEditor.ZoomButton.WithoutShadowM;
            myButtonPicture2.srcWithShadowBW = global::EasyDigitalPhotoEditor.ZoomButton.WithShadowBWM;
            myButtonPicture2.srcWithShadow = global::EasyDigitalPhotoEditor.ZoomButton.WithShadowM;
            myButtonPicture2.initi(); 
            #endregion

		}

        private void timer2_Tick(object sender, EventArgs e)
        {
        }


        #region ZOOM BUTTONS EVENTS
        /// <summary>
        /// Returns while SetZoomFactor is writing the slider itself, which it marks with Tag
        /// "BUSY"; otherwise the slider index is looked up in ZoomValuesArray and applied to board
        /// 1.
        /// </summary>
        private void colorSlider_Zoom_ValueChanged2(object sender, EventArgs e)
        {
            if (this.colorSlider_Zoom.Tag.Equals("BUSY")) return;
            SetZoomFactor((double)Reestr.MainForm.Instance.ZoomValuesArray[this.colorSlider_Zoom.Value]);
            this.colorSlider_Zoom.Update();
            ZoomImageToZoomFactor();
        }

        public void ZoomImageToZoomFactor()
        {

            this.myImageControl1.DrawingBoard1.ZoomImageToZoomFactor(GetZoomFactor());
            this.RefreshAfterWindow();
        }

        /// <summary>
        /// Stores the factor, moves the slider and value label to match it unless the slider is
        /// busy, and highlights the label of the current zoom mode; CUSTOM highlights none.
        /// </summary>
        public void SetZoomFactor(double zf)
        {
            doubleZoomFactor = zf;

            if (this.colorSlider_Zoom.Tag.Equals("OPEN"))
            {
                // Marks the slider busy so the ValueChanged this write raises returns at once
                // instead of zooming again.
                this.colorSlider_Zoom.Tag = "BUSY";
                this.colorSlider_Zoom.Value = Reestr.MainForm.Instance.GetIndexOfCurrentValueFROMZoomValuesArray(zf);
                this.label_ZoomValue.Text = Reestr.MainForm.Instance.GetStringOfZoom(zf);
                this.colorSlider_Zoom.Tag = "OPEN";
            }

            switch (this.GetCurrentZoomType())
            {                
                case Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_AS_IS:
                    this.myShadowActiveLabel_asis.SetActiveFlag(true);
                    this.myShadowActiveLabel_fill.SetActiveFlag(false);
                    this.myShadowActiveLabel_fit.SetActiveFlag(false);
                    break;
                case Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_CUSTOM:
                    this.myShadowActiveLabel_asis.SetActiveFlag(false);
                    this.myShadowActiveLabel_fill.SetActiveFlag(false);
                    this.myShadowActiveLabel_fit.SetActiveFlag(false);
                    break;
                case Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_FILL:
                    this.myShadowActiveLabel_asis.SetActiveFlag(false);
                    this.myShadowActiveLabel_fill.SetActiveFlag(true);
                    this.myShadowActiveLabel_fit.SetActiveFlag(false);
                    break;
                case Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_FIT:
                    this.myShadowActiveLabel_asis.SetActiveFlag(false);
                    this.myShadowActiveLabel_fill.SetActiveFlag(false);
                    this.myShadowActiveLabel_fit.SetActiveFlag(true);
                    break;
            }


        }

        public Reestr.ENUM_ZOOM_MODES GetCurrentZoomType()
        {
            return CurrentZoomType;
        }
        public void SetCurrentZoomType(Reestr.ENUM_ZOOM_MODES zt)
        {
            CurrentZoomType = zt;
        }
        #region controls event handlers
        private void ZoomOut(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bool_isMouseOut = true;
            zoom_out();

        }

        private void ZoomIn(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bool_isMouseIn = true;
            zoom_in();
        }


        /// <summary>
        /// Lets board 1 pick the next zoom step, reads the factor back so the slider and label
        /// follow, and schedules a re-render of the new visible crop.
        /// </summary>
        public void zoom_in()
        {
            myImageControl1.DrawingBoard1.ZoomIn();
            SetZoomFactor(myImageControl1.DrawingBoard1.ZoomFactor);
            RefreshAfterWindow();
        }

        public void zoom_out()
        {
            myImageControl1.DrawingBoard1.ZoomOut();
            SetZoomFactor(myImageControl1.DrawingBoard1.ZoomFactor);
            RefreshAfterWindow();
        }

        private void ZoomIn_mouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bool_isMouseIn = false;
        }

        private void ZoomIn_mouseLeave(object sender, System.EventArgs e)
        {
            bool_isMouseIn = false;
        }


        private void ZoomOut_mouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bool_isMouseOut = false;
        }

        private void ZoomOut_mouseLeave(object sender, System.EventArgs e)
        {
            bool_isMouseOut = false;
        }
        #endregion

        private void myShadowActiveLabel_fill_Click(object sender, EventArgs e)
        {
            SetCurrentZoomType(Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_FILL);
            RefreshCurrentImage();
        }

        private void myShadowActiveLabel_asis_Click(object sender, EventArgs e)
        {
            SetCurrentZoomType(Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_AS_IS);
            RefreshCurrentImage();
        }

        private void myShadowActiveLabel_fit_Click(object sender, EventArgs e)
        {
            SetCurrentZoomType(Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_FIT);
            RefreshCurrentImage();
        }

        /// <summary>
        /// Applies the selected zoom mode to board 1, then reads the resulting factor back into the
        /// slider and label; CUSTOM reapplies the stored doubleZoomFactor.
        /// </summary>
        public void RefreshCurrentImage()
        {
            switch (GetCurrentZoomType())
            {
                case Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_AS_IS:
                    this.myImageControl1.DrawingBoard1.ZoomFactor = 1;
                    break;
                case Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_CUSTOM:
                    this.myImageControl1.DrawingBoard1.ZoomFactor = GetZoomFactor();
                    break;
                case Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_FILL:
                    this.myImageControl1.DrawingBoard1.filltoscreen();
                    break;
                case Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_FIT:
                    this.myImageControl1.DrawingBoard1.fittoscreen();
                    break;
            }
            SetZoomFactor(myImageControl1.DrawingBoard1.ZoomFactor);
            RefreshAfterWindow();
        }

        public double GetZoomFactor()
        {
            return doubleZoomFactor;
        }
        #endregion ZOOM BUTTONS EVENTS


		/// <summary>
		/// Runs when a child control is removed and releases the board-sized copy and the current
		/// preview.
		/// </summary>
		private void Edit_EFEdge_Panel_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e)
		{			
			if(imgWorkedImage != null)imgWorkedImage.Dispose();
			if(im != null)im.Dispose();
		}


		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// As in initImage: board 1 shows the panel's own copy once imgWorkedImage is set.
				if (imgWorkedImage != null) { myImageControl1.Image.Dispose(); im.Dispose(); imgWorkedImage.Dispose(); }
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel_zoomslider;

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Edit_EFEdge_Panel));
            this.colorSlider_Zoom = new MB.Controls.ColorSlider();
            this.myButtonPicture1 = new ButtonPicture();
            this.myButtonPicture2 = new ButtonPicture();
            this.label_Zoom = new System.Windows.Forms.Label();
            this.label_ZoomValue = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.button_Apply = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button_ApplyAll = new System.Windows.Forms.Button();
            this.colorSlider_Radius = new MB.Controls.ColorSlider();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_radius = new NumericTextBox();
            this.tableLayoutPanel_before_main = new System.Windows.Forms.TableLayoutPanel();
            this.myImageControl1 = new Reestr.MyImageControl();
            this.label7 = new System.Windows.Forms.Label();
            this.tableLayoutPanel_after_main = new System.Windows.Forms.TableLayoutPanel();
            this.myImageControl2 = new Reestr.MyImageControl();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBox_waiter = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5_mini_zooms = new System.Windows.Forms.TableLayoutPanel();
            this.myShadowActiveLabel_asis = new MyShadowActiveLabel();
            this.myShadowActiveLabel_fill = new MyShadowActiveLabel();
            this.myShadowActiveLabel_fit = new MyShadowActiveLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            tableLayoutPanel_zoomslider = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel_zoomslider.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel_before_main.SuspendLayout();
            this.tableLayoutPanel_after_main.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_waiter)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel5_mini_zooms.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_zoomslider
            // 
            tableLayoutPanel_zoomslider.ColumnCount = 5;
            tableLayoutPanel_zoomslider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel_zoomslider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            tableLayoutPanel_zoomslider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel_zoomslider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel_zoomslider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            tableLayoutPanel_zoomslider.Controls.Add(this.colorSlider_Zoom, 2, 0);
            tableLayoutPanel_zoomslider.Controls.Add(this.myButtonPicture1, 3, 0);
            tableLayoutPanel_zoomslider.Controls.Add(this.myButtonPicture2, 1, 0);
            tableLayoutPanel_zoomslider.Controls.Add(this.label_Zoom, 0, 0);
            tableLayoutPanel_zoomslider.Controls.Add(this.label_ZoomValue, 4, 0);
            tableLayoutPanel_zoomslider.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel_zoomslider.Location = new System.Drawing.Point(20, 0);
            tableLayoutPanel_zoomslider.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel_zoomslider.Name = "tableLayoutPanel_zoomslider";
            tableLayoutPanel_zoomslider.RowCount = 1;
            tableLayoutPanel_zoomslider.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel_zoomslider.Size = new System.Drawing.Size(269, 26);
            tableLayoutPanel_zoomslider.TabIndex = 1;
            // 
            // colorSlider_Zoom
            // 
            this.colorSlider_Zoom.BackColor = System.Drawing.Color.Transparent;
            this.colorSlider_Zoom.BarInnerColor = System.Drawing.Color.Gainsboro;
            this.colorSlider_Zoom.BarOuterColor = System.Drawing.Color.Silver;
            this.colorSlider_Zoom.BarPenColor = System.Drawing.Color.DarkGray;
            this.colorSlider_Zoom.BorderRoundRectSize = new System.Drawing.Size(2, 2);
            this.colorSlider_Zoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorSlider_Zoom.ElapsedInnerColor = System.Drawing.Color.Gainsboro;
            this.colorSlider_Zoom.ElapsedOuterColor = System.Drawing.Color.Silver;
            this.colorSlider_Zoom.LargeChange = ((uint)(2u));
            this.colorSlider_Zoom.Location = new System.Drawing.Point(55, 0);
            this.colorSlider_Zoom.Margin = new System.Windows.Forms.Padding(0);
            this.colorSlider_Zoom.Maximum = 60;
            this.colorSlider_Zoom.Name = "colorSlider_Zoom";
            this.colorSlider_Zoom.Size = new System.Drawing.Size(157, 26);
            this.colorSlider_Zoom.SmallChange = ((uint)(1u));
            this.colorSlider_Zoom.TabIndex = 1;
            this.colorSlider_Zoom.Tag = "OPEN";
            this.colorSlider_Zoom.Text = "colorSlider1";
            this.colorSlider_Zoom.ThumbRoundRectSize = new System.Drawing.Size(4, 4);
            this.colorSlider_Zoom.ThumbSize = 10;
            this.colorSlider_Zoom.Value = 10;
            // 
            // myButtonPicture1
            // 
            this.myButtonPicture1.Location = new System.Drawing.Point(216, 2);
            this.myButtonPicture1.Margin = new System.Windows.Forms.Padding(4, 2, 0, 0);
            this.myButtonPicture1.Name = "myButtonPicture1";
            this.myButtonPicture1.Size = new System.Drawing.Size(16, 23);
            this.myButtonPicture1.TabIndex = 3;
            // 
            // myButtonPicture2
            // 
            this.myButtonPicture2.Location = new System.Drawing.Point(33, 2);
            this.myButtonPicture2.Margin = new System.Windows.Forms.Padding(0, 2, 4, 0);
            this.myButtonPicture2.Name = "myButtonPicture2";
            this.myButtonPicture2.Size = new System.Drawing.Size(16, 23);
            this.myButtonPicture2.TabIndex = 4;
            // 
            // label_Zoom
            // 
            this.label_Zoom.AutoSize = true;
            this.label_Zoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Zoom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Zoom.ForeColor = System.Drawing.Color.DimGray;
            this.label_Zoom.Location = new System.Drawing.Point(0, 0);
            this.label_Zoom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.label_Zoom.Name = "label_Zoom";
            this.label_Zoom.Size = new System.Drawing.Size(33, 24);
            this.label_Zoom.TabIndex = 2;
            this.label_Zoom.Text = "Zoom";
            this.label_Zoom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_ZoomValue
            // 
            this.label_ZoomValue.AutoSize = true;
            this.label_ZoomValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_ZoomValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_ZoomValue.ForeColor = System.Drawing.Color.DimGray;
            this.label_ZoomValue.Location = new System.Drawing.Point(232, 0);
            this.label_ZoomValue.Margin = new System.Windows.Forms.Padding(0);
            this.label_ZoomValue.Name = "label_ZoomValue";
            this.label_ZoomValue.Size = new System.Drawing.Size(37, 26);
            this.label_ZoomValue.TabIndex = 2;
            this.label_ZoomValue.Text = "1:10";
            this.label_ZoomValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 281F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_before_main, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_after_main, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(869, 478);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel3.Controls.Add(this.label3, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 1, 10);
            this.tableLayoutPanel3.Controls.Add(this.colorSlider_Radius, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 1, 3);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(588, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 11;
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel3, 2);
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(281, 478);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(7, 25);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(237, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Enhance the variations between adjacent pixels";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 7;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.button_Apply, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.button1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_ApplyAll, 3, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(10, 440);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(261, 35);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // button_Apply
            // 
            this.button_Apply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Apply.Location = new System.Drawing.Point(177, 0);
            this.button_Apply.Margin = new System.Windows.Forms.Padding(0);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(80, 35);
            this.button_Apply.TabIndex = 0;
            this.button_Apply.Text = "Apply";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.Location = new System.Drawing.Point(3, 0);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 35);
            this.button1.TabIndex = 0;
            this.button1.Text = "Reset";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button_ApplyAll
            // 
            this.button_ApplyAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_ApplyAll.Location = new System.Drawing.Point(90, 0);
            this.button_ApplyAll.Margin = new System.Windows.Forms.Padding(0);
            this.button_ApplyAll.Name = "button_ApplyAll";
            this.button_ApplyAll.Size = new System.Drawing.Size(80, 35);
            this.button_ApplyAll.TabIndex = 0;
            this.button_ApplyAll.Text = "Apply to all";
            this.button_ApplyAll.UseVisualStyleBackColor = true;
            this.button_ApplyAll.Click += new System.EventHandler(this.button_ApplyToAll_Click);
            // 
            // colorSlider_Radius
            // 
            this.colorSlider_Radius.BackColor = System.Drawing.Color.Transparent;
            this.colorSlider_Radius.BarInnerColor = System.Drawing.Color.Gainsboro;
            this.colorSlider_Radius.BarOuterColor = System.Drawing.Color.Silver;
            this.colorSlider_Radius.BarPenColor = System.Drawing.Color.DarkGray;
            this.colorSlider_Radius.BorderRoundRectSize = new System.Drawing.Size(2, 2);
            this.colorSlider_Radius.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorSlider_Radius.ElapsedInnerColor = System.Drawing.Color.Gainsboro;
            this.colorSlider_Radius.ElapsedOuterColor = System.Drawing.Color.Silver;
            this.colorSlider_Radius.LargeChange = ((uint)(10u));
            this.colorSlider_Radius.Location = new System.Drawing.Point(10, 90);
            this.colorSlider_Radius.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.colorSlider_Radius.Minimum = 2;
            this.colorSlider_Radius.Name = "colorSlider_Radius";
            this.colorSlider_Radius.Size = new System.Drawing.Size(261, 21);
            this.colorSlider_Radius.SmallChange = ((uint)(1u));
            this.colorSlider_Radius.TabIndex = 3;
            this.colorSlider_Radius.Tag = "RGB_Blue";
            this.colorSlider_Radius.Text = "colorSlider1";
            this.colorSlider_Radius.ThumbRoundRectSize = new System.Drawing.Size(4, 4);
            this.colorSlider_Radius.ThumbSize = 10;
            this.colorSlider_Radius.Value = 100;
            this.colorSlider_Radius.ValueChanged += new System.EventHandler(this.colorSlider_Zoom_ValueChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.textBox_radius, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(7, 48);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(267, 40);
            this.tableLayoutPanel4.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 40);
            this.label1.TabIndex = 5;
            this.label1.Text = "Size of the kernel (radius):";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(180, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 40);
            this.label2.TabIndex = 4;
            this.label2.Text = "pixels";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_radius
            // 
            this.textBox_radius.AllowNegative = false;
            this.textBox_radius.DigitsInGroup = 0;
            this.textBox_radius.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_radius.Flags = 65536;
            this.textBox_radius.Font = new System.Drawing.Font("Tahoma", 9F);
            this.textBox_radius.Location = new System.Drawing.Point(123, 10);
            this.textBox_radius.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.textBox_radius.MaxDecimalPlaces = 1;
            this.textBox_radius.MaxLength = 5;
            this.textBox_radius.MaxWholeDigits = 5;
            this.textBox_radius.Name = "textBox_radius";
            this.textBox_radius.Prefix = "";
            this.textBox_radius.RangeMax = 100;
            this.textBox_radius.RangeMin = 2;
            this.textBox_radius.Size = new System.Drawing.Size(54, 22);
            this.textBox_radius.TabIndex = 6;
            this.textBox_radius.Text = "0";
            this.textBox_radius.TextChanged += new System.EventHandler(this.textBox_amount_TextChanged);
            // 
            // tableLayoutPanel_before_main
            // 
            this.tableLayoutPanel_before_main.ColumnCount = 1;
            this.tableLayoutPanel_before_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_before_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_before_main.Controls.Add(this.myImageControl1, 0, 1);
            this.tableLayoutPanel_before_main.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel_before_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_before_main.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel_before_main.Name = "tableLayoutPanel_before_main";
            this.tableLayoutPanel_before_main.RowCount = 2;
            this.tableLayoutPanel_before_main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_before_main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_before_main.Size = new System.Drawing.Size(288, 446);
            this.tableLayoutPanel_before_main.TabIndex = 5;
            // 
            // myImageControl1
            // 
            this.myImageControl1.AllowDrop = true;
            this.myImageControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myImageControl1.Image = null;
            this.myImageControl1.initialimage = null;
            this.myImageControl1.Location = new System.Drawing.Point(0, 23);
            this.myImageControl1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.myImageControl1.Name = "myImageControl1";
            this.myImageControl1.Origin = ((System.Drawing.PointF)(resources.GetObject("myImageControl1.Origin")));
            this.myImageControl1.PanButton = System.Windows.Forms.MouseButtons.Left;
            this.myImageControl1.PanMode = true;
            this.myImageControl1.ScrollbarsVisible = true;
            this.myImageControl1.Size = new System.Drawing.Size(288, 423);
            this.myImageControl1.StretchImageToFit = false;
            this.myImageControl1.TabIndex = 2;
            this.myImageControl1.ZoomFactor = 1D;
            this.myImageControl1.ZoomOnMouseWheel = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(282, 20);
            this.label7.TabIndex = 3;
            this.label7.Text = "Before";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel_after_main
            // 
            this.tableLayoutPanel_after_main.ColumnCount = 1;
            this.tableLayoutPanel_after_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_after_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_after_main.Controls.Add(this.myImageControl2, 0, 1);
            this.tableLayoutPanel_after_main.Controls.Add(this.tableLayoutPanel9, 0, 0);
            this.tableLayoutPanel_after_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_after_main.Location = new System.Drawing.Point(297, 3);
            this.tableLayoutPanel_after_main.Name = "tableLayoutPanel_after_main";
            this.tableLayoutPanel_after_main.RowCount = 2;
            this.tableLayoutPanel_after_main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_after_main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_after_main.Size = new System.Drawing.Size(288, 446);
            this.tableLayoutPanel_after_main.TabIndex = 6;
            // 
            // myImageControl2
            // 
            this.myImageControl2.AllowDrop = true;
            this.myImageControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myImageControl2.Image = null;
            this.myImageControl2.initialimage = null;
            this.myImageControl2.Location = new System.Drawing.Point(0, 23);
            this.myImageControl2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.myImageControl2.Name = "myImageControl2";
            this.myImageControl2.Origin = ((System.Drawing.PointF)(resources.GetObject("myImageControl2.Origin")));
            this.myImageControl2.PanButton = System.Windows.Forms.MouseButtons.Left;
            this.myImageControl2.PanMode = true;
            this.myImageControl2.ScrollbarsVisible = true;
            this.myImageControl2.Size = new System.Drawing.Size(288, 423);
            this.myImageControl2.StretchImageToFit = false;
            this.myImageControl2.TabIndex = 2;
            this.myImageControl2.ZoomFactor = 1D;
            this.myImageControl2.ZoomOnMouseWheel = true;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 4;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.Controls.Add(this.label8, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.pictureBox_waiter, 2, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(288, 20);
            this.tableLayoutPanel9.TabIndex = 12;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(115, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 20);
            this.label8.TabIndex = 3;
            this.label8.Text = "After";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox_waiter
            // 
            this.pictureBox_waiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_waiter.Location = new System.Drawing.Point(155, 3);
            this.pictureBox_waiter.Margin = new System.Windows.Forms.Padding(1, 3, 2, 1);
            this.pictureBox_waiter.Name = "pictureBox_waiter";
            this.pictureBox_waiter.Size = new System.Drawing.Size(18, 16);
            this.pictureBox_waiter.TabIndex = 4;
            this.pictureBox_waiter.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 5;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel6, 2);
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel6.Controls.Add(tableLayoutPanel_zoomslider, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel5_mini_zooms, 3, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 452);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(588, 26);
            this.tableLayoutPanel6.TabIndex = 7;
            // 
            // tableLayoutPanel5_mini_zooms
            // 
            this.tableLayoutPanel5_mini_zooms.ColumnCount = 4;
            this.tableLayoutPanel5_mini_zooms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5_mini_zooms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5_mini_zooms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5_mini_zooms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5_mini_zooms.Controls.Add(this.myShadowActiveLabel_asis, 2, 0);
            this.tableLayoutPanel5_mini_zooms.Controls.Add(this.myShadowActiveLabel_fill, 1, 0);
            this.tableLayoutPanel5_mini_zooms.Controls.Add(this.myShadowActiveLabel_fit, 0, 0);
            this.tableLayoutPanel5_mini_zooms.Controls.Add(this.label9, 3, 0);
            this.tableLayoutPanel5_mini_zooms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5_mini_zooms.Location = new System.Drawing.Point(298, 3);
            this.tableLayoutPanel5_mini_zooms.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tableLayoutPanel5_mini_zooms.Name = "tableLayoutPanel5_mini_zooms";
            this.tableLayoutPanel5_mini_zooms.RowCount = 1;
            this.tableLayoutPanel5_mini_zooms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5_mini_zooms.Size = new System.Drawing.Size(269, 23);
            this.tableLayoutPanel5_mini_zooms.TabIndex = 2;
            // 
            // myShadowActiveLabel_asis
            // 
            this.myShadowActiveLabel_asis.Angle = 0F;
            this.myShadowActiveLabel_asis.AutoSize = true;
            this.myShadowActiveLabel_asis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myShadowActiveLabel_asis.DrawGradient = false;
            this.myShadowActiveLabel_asis.DrawShadow = false;
            this.myShadowActiveLabel_asis.EndColor = System.Drawing.Color.LightSkyBlue;
            this.myShadowActiveLabel_asis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myShadowActiveLabel_asis.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.myShadowActiveLabel_asis.ForeColor = System.Drawing.Color.Black;
            this.myShadowActiveLabel_asis.Location = new System.Drawing.Point(66, 0);
            this.myShadowActiveLabel_asis.Name = "myShadowActiveLabel_asis";
            this.myShadowActiveLabel_asis.ShadowColor = System.Drawing.Color.DimGray;
            this.myShadowActiveLabel_asis.Size = new System.Drawing.Size(22, 23);
            this.myShadowActiveLabel_asis.StartColor = System.Drawing.Color.White;
            this.myShadowActiveLabel_asis.TabIndex = 0;
            this.myShadowActiveLabel_asis.Text = "1:1";
            this.myShadowActiveLabel_asis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.myShadowActiveLabel_asis.XOffset = 1F;
            this.myShadowActiveLabel_asis.YOffset = 1F;
            // 
            // myShadowActiveLabel_fill
            // 
            this.myShadowActiveLabel_fill.Angle = 0F;
            this.myShadowActiveLabel_fill.AutoSize = true;
            this.myShadowActiveLabel_fill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myShadowActiveLabel_fill.DrawGradient = false;
            this.myShadowActiveLabel_fill.DrawShadow = false;
            this.myShadowActiveLabel_fill.EndColor = System.Drawing.Color.LightSkyBlue;
            this.myShadowActiveLabel_fill.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myShadowActiveLabel_fill.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.myShadowActiveLabel_fill.ForeColor = System.Drawing.Color.Black;
            this.myShadowActiveLabel_fill.Location = new System.Drawing.Point(32, 0);
            this.myShadowActiveLabel_fill.Name = "myShadowActiveLabel_fill";
            this.myShadowActiveLabel_fill.ShadowColor = System.Drawing.Color.DimGray;
            this.myShadowActiveLabel_fill.Size = new System.Drawing.Size(28, 23);
            this.myShadowActiveLabel_fill.StartColor = System.Drawing.Color.White;
            this.myShadowActiveLabel_fill.TabIndex = 0;
            this.myShadowActiveLabel_fill.Text = "FILL";
            this.myShadowActiveLabel_fill.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.myShadowActiveLabel_fill.XOffset = 1F;
            this.myShadowActiveLabel_fill.YOffset = 1F;
            // 
            // myShadowActiveLabel_fit
            // 
            this.myShadowActiveLabel_fit.Angle = 0F;
            this.myShadowActiveLabel_fit.AutoSize = true;
            this.myShadowActiveLabel_fit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myShadowActiveLabel_fit.DrawGradient = false;
            this.myShadowActiveLabel_fit.DrawShadow = false;
            this.myShadowActiveLabel_fit.EndColor = System.Drawing.Color.LightSkyBlue;
            this.myShadowActiveLabel_fit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myShadowActiveLabel_fit.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.myShadowActiveLabel_fit.ForeColor = System.Drawing.Color.Black;
            this.myShadowActiveLabel_fit.Location = new System.Drawing.Point(3, 0);
            this.myShadowActiveLabel_fit.Name = "myShadowActiveLabel_fit";
            this.myShadowActiveLabel_fit.ShadowColor = System.Drawing.Color.DimGray;
            this.myShadowActiveLabel_fit.Size = new System.Drawing.Size(23, 23);
            this.myShadowActiveLabel_fit.StartColor = System.Drawing.Color.White;
            this.myShadowActiveLabel_fit.TabIndex = 0;
            this.myShadowActiveLabel_fit.Text = "FIT";
            this.myShadowActiveLabel_fit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.myShadowActiveLabel_fit.XOffset = 1F;
            this.myShadowActiveLabel_fit.YOffset = 1F;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(94, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(172, 23);
            this.label9.TabIndex = 3;
            this.label9.Text = "label9";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label9.Visible = false;
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // Edit_EFEdge_Panel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "Edit_EFEdge_Panel";
            this.Size = new System.Drawing.Size(944, 626);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.Edit_EFEdge_Panel_ControlRemoved);
            tableLayoutPanel_zoomslider.ResumeLayout(false);
            tableLayoutPanel_zoomslider.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel_before_main.ResumeLayout(false);
            this.tableLayoutPanel_before_main.PerformLayout();
            this.tableLayoutPanel_after_main.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_waiter)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel5_mini_zooms.ResumeLayout(false);
            this.tableLayoutPanel5_mini_zooms.PerformLayout();
            this.ResumeLayout(false);

		}
    #endregion

        public TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel2;
        private Button button_Apply;
        private Button button1;
        private Button button_ApplyAll;
        /// <summary>
        /// Radius slider with a minimum of 2; its ValueChanged goes to
        /// colorSlider_Zoom_ValueChanged.
        /// </summary>
        public MB.Controls.ColorSlider colorSlider_Radius;
		private TableLayoutPanel tableLayoutPanel4;
        public Label label1;
        public Label label2;
		/// <summary>
		/// Numeric box for the radius, limited by its own settings to 2–100, one decimal place and
		/// at most 5 characters.
		/// </summary>
		private NumericTextBox textBox_radius;
		private TableLayoutPanel tableLayoutPanel_before_main;
        /// <summary>
        /// Before board; its SrcRect and m_OriginalImage feed every preview, and its DestRect sets
        /// the preview size.
        /// </summary>
        private Reestr.MyImageControl myImageControl1;
		private System.Windows.Forms.Label label7;
		private TableLayoutPanel tableLayoutPanel_after_main;
        /// <summary>
        /// After board; shows im.
        /// </summary>
        private Reestr.MyImageControl myImageControl2;
        private TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Label label8;
        private PictureBox pictureBox_waiter;
        private TableLayoutPanel tableLayoutPanel6;
        /// <summary>
        /// Zoom slider whose Value, up to 60, indexes ZoomValuesArray; its Tag holds "OPEN" or
        /// "BUSY" as a re-entry lock.
        /// </summary>
        public MB.Controls.ColorSlider colorSlider_Zoom;
        private ButtonPicture myButtonPicture1;
        private ButtonPicture myButtonPicture2;
        public Label label_Zoom;
        public Label label_ZoomValue;
        private TableLayoutPanel tableLayoutPanel5_mini_zooms;
        /// <summary>
        /// Fit, fill and 1:1 labels; SetZoomFactor highlights the one matching CurrentZoomType.
        /// </summary>
        public MyShadowActiveLabel myShadowActiveLabel_asis;
        public MyShadowActiveLabel myShadowActiveLabel_fill;
        public MyShadowActiveLabel myShadowActiveLabel_fit;
        private Label label9;
        public System.Windows.Forms.Label label3;
        private System.Windows.Forms.Timer timer2;
       
   }
}
