/*
 * Drives the program's background work from a UI timer tick. On each tick it picks one progress
 * bar to show, builds the status text with the remaining counts, and starts a worker thread for
 * each job whose running flag is clear. The jobs read from shared stacks and a queue. Imported
 * files are hashed and written as OriginalFiles and VirtualImages rows, and each new or
 * thumbnail-less image has its GUID pushed for the two thumbnail workers. Hash reading does the
 * same for entries of the current list and may replace them in place. A worker clears its flag
 * when it ends, and most workers also reset their int_forstatus_N counter to the remaining count;
 * no worker is started during a slide show, and thumbnails wait until the import stack is empty.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using EasyDigitalPhotoEditor;
using WeifenLuo.WinFormsUI.Docking;

namespace Reestr
{
	/// <summary>
	/// MainForm: the main timer that starts the background jobs (import, thumbnails, render of
	/// edits, reading hashes, export, navigator preview), the jobs themselves and their progress in
	/// the status bar.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region 1.Timer_Service_ToolStripStatusLabels
		//1.Timer_Service_ToolStripStatusLabels

		#region ForMainCycle
		// ForMainCycle
		private void timer1_1_Tick_1(object sender, System.EventArgs e)
		{
			// When the program may not run, the main form is closed; the rest of this tick still
			// executes after Close returns.
			if (boolIsProgramCanRun == false)
			{
				Instance.Close();
			}

			// Set when one of the job containers has items, so that job's progress bar is shown;
			// otherwise the bar is reset to the completed text below.
			bool boolInicialisationAllProcessesisComplete = false;

			// Only one progress bar is shown per tick, chosen in this order: hash reading,
			// rendering of edits, import, thumbnails (stack, then the shown-thumbnail queue),
			// export. For example, while an import is also producing thumbnails, the import bar
			// wins until the import stack is empty.
			if (stackForVIOWithIDSWichMustRender.Count != 0)
			{
				AdditionalFunction_StatusBars_stackForVIOWithIDSWichMustRender();
				boolInicialisationAllProcessesisComplete = true;
			}
			else
			{
				if (stackForVIOWichMustRender.Count != 0)
				{
					AdditionalFunction_StatusBars_stackForVIOWichMustRender();
					boolInicialisationAllProcessesisComplete = true;
				}
				else
				{
					if (stackForNewAddedFiles.Count != 0)
					{
						AdditionalFunction_StatusBars_stackForNewAddedFiles();
						boolInicialisationAllProcessesisComplete = true;
					}
					else
					{
						if (stackForThumbNails.Count != 0)
						{
							AdditionalFunction_StatusBars_stackForThumbNails();
							boolInicialisationAllProcessesisComplete = true;
						}
						else
						{
							if (queueForShownThumbNails.Count != 0)
							{
								// The shown-thumbnail queue reports through the same thumbnail
								// bar, whose processed count subtracts both the stack and the
								// queue.
								AdditionalFunction_StatusBars_stackForThumbNails();
								boolInicialisationAllProcessesisComplete = true;
							}
							else
							{
								if (stackForVIOWichMustExport.Count != 0)
								{
									AdditionalFunction_StatusBars_stackForVIOWichMustExport();
									boolInicialisationAllProcessesisComplete = true;
								}
							}
						}
					}
				}
			}

			if (!boolInicialisationAllProcessesisComplete)
			{

				// No job container has items, so the bar gets the completed text with value 0 of
				// 100.
				Instance.SetToolStripStatusLabelWithBarText(Instance.StatusBar_Inprocess, Instance.GS("other_Allprocessesarecompleted"),0,100);


			}

			// The text part is driven by the int_forstatus_N counters, not by the container sizes.
			// A counter is set to 1 when its worker starts and set to the remaining count when the
			// worker finishes. The text therefore stays while the last item is still being
			// processed, even though its container is already empty.
			bool boolIsHaveMessage = false;

			string strMessage = "";
			if (int_forstatus_N_stackForVIOWichMustExport > 0)
			{
				boolIsHaveMessage = true;
				strMessage = strMessage + GS("other_Exportinginprocess") + " (" + stackForVIOWichMustExport.Count.ToString() + " " + GS("other_remains") + "); ";
			}

			if (int_forstatus_N_stackForVIOWichMustRender > 0)
			{
				boolIsHaveMessage = true;
				strMessage = strMessage + GS("other_Editinginprocess") + " (" + stackForVIOWichMustRender.Count.ToString() + " " + GS("other_remains") + "); ";
			}

			if (int_forstatus_N_stackForThumbNails > 0)
			{
				boolIsHaveMessage = true;
				// Thumbnail work remaining is the stack plus the shown-thumbnail queue, because
				// both feed the same workers.
				strMessage = strMessage + GS("other_Thumbnailscreationinprocess") + " (" + (stackForThumbNails.Count + queueForShownThumbNails.Count).ToString() + " " + GS("other_remains") + "); ";
			}

			if (int_forstatus_N_stackForNewAddedFiles > 0)
			{
				boolIsHaveMessage = true;
				strMessage = strMessage + GS("other_Importinginprocess") + " (" + stackForNewAddedFiles.Count.ToString() + " " + GS("other_remains") + "); ";
			}

			if (int_forstatus_N_stackForVIOWithIDSWichMustRender > 0)
			{
				boolIsHaveMessage = true;
				strMessage = strMessage + GS("other_ReadingHashesinprocess") + " (" + stackForVIOWithIDSWichMustRender.Count.ToString() + " " + GS("other_remains") + "); ";
			}

			if (strMessage.Length > 1)
			{
				// Drops the trailing "; " of the last part, e.g. "A (3 ...); B (1 ...); " becomes
				// "A (3 ...); B (1 ...)".
				strMessage = strMessage.Substring(0, strMessage.Length - 2);
			}

			if (!boolIsHaveMessage)
			{
				// There is nothing to report, but the label still holds earlier text. One more
				// pass with an empty message clears the label, and because the empty text is
				// stored below, this happens only once.
				if ((tempDljaSlejenijazaobnuleniem.Length == 0)  == false)
				{
					boolIsHaveMessage = true;
					strMessage = "";
				}
			}

			if (boolIsHaveMessage)
			{
				// waitingcounter cycles through 1 to 8 and picks the frame of the waiting
				// animation; after 8 it goes to 9 and wraps back to 1.
				waitingcounter = waitingcounter + 1;
				if (waitingcounter > 8)
				{
					waitingcounter = 1;
				}

				SetToolStripStatusLabelText(toolStripStatusLabel_prev, strMessage);

				// Remembers the last text shown, so the clearing pass above knows whether the
				// label still needs emptying.
				tempDljaSlejenijazaobnuleniem=strMessage;
				SetToolStripStatusLabelImageText(toolStripStatusLabel_prev, GetCurrentWaitingImage(waitingcounter));
				UpdateStatusStrip_Safe(statusStrip);
				
			}

			// Thumbnail work waits during a slide show and while any import is pending, so imports
			// run first. Each of the two thumbnail workers takes one item per start, guarded by
			// its own running flag.
			if ((stackForThumbNails.Count > 0)||(queueForShownThumbNails.Count>0))
			{
				if ((!Instance.boolIsSlideShowMode)&&(stackForNewAddedFiles.Count == 0)&&(boolThumbNailFactoryRunning==false))
				{
					// Only this first worker raises the thumbnail status counter;
					// methodThumbnailFactory sets it back to the remaining count when it ends.
					int_forstatus_N_stackForThumbNails = 1;

					boolThumbNailFactoryRunning = true;
					if (thread2 != null)
					{
						thread2.Abort();
						thread2 = null;
					}
					thread2 = new Thread(new ParameterizedThreadStart(methodThumbnailFactory));
					thread2.IsBackground = true;
					thread2.Priority = ThreadPriority.Lowest;
					// Items in queueForShownThumbNails are dequeued in arrival order and take
					// precedence. stackForThumbNails is popped, so the newest import comes first.
					if (queueForShownThumbNails.Count > 0)
					{
						thread2.Start(queueForShownThumbNails.Dequeue());
					}
					else
					{
						thread2.Start(stackForThumbNails.Pop());
					}
				}
			}

			// Counts are read again because the block above may have taken the last item, so the
			// second worker starts only if work is still left.
			if ((stackForThumbNails.Count > 0) || (queueForShownThumbNails.Count > 0))
			{
				if ((!Instance.boolIsSlideShowMode) && (stackForNewAddedFiles.Count == 0) && (boolThumbNailFactoryRunning2 == false))
				{
					boolThumbNailFactoryRunning2 = true;
					if (thread22 != null)
					{
						thread22.Abort();
						thread22 = null;
					}
					thread22 = new Thread(new ParameterizedThreadStart(methodThumbnailFactory2));
					thread22.IsBackground = true;
					thread22.Priority = ThreadPriority.Lowest;
					if (queueForShownThumbNails.Count > 0)
					{
						thread22.Start(queueForShownThumbNails.Dequeue());
					}
					else
					{
						thread22.Start(stackForThumbNails.Pop());
					}
				}
			}

			// Import handles one file per worker start and pops the most recently pushed entry.
			// The counter makes the import text appear until methodNewAddedFilesFactory sets it to
			// the remaining count.
			if ((stackForNewAddedFiles.Count > 0) && (!Instance.boolIsSlideShowMode) && (boolNewAddedFilesFactoryRunning == false))
			{
				int_forstatus_N_stackForNewAddedFiles = 1;

				boolNewAddedFilesFactoryRunning = true;

		
				thread3 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory));
				thread3.IsBackground = true;
				thread3.Priority = ThreadPriority.Lowest;
				thread3.Start(stackForNewAddedFiles.Pop());
			}

			// Hash reading of list entries runs one entry at a time in
			// methodVIOWithIDSRenderFactory, with its own flag and status counter.
			if (
				(stackForVIOWithIDSWichMustRender.Count > 0) &&
				(!Instance.boolIsSlideShowMode) &&
				(boolVIOWithIDSRenderFactoryRunning == false))
			{
				int_forstatus_N_stackForVIOWithIDSWichMustRender = 1;

				boolVIOWithIDSRenderFactoryRunning = true;
				if (thread5 != null)
				{
					thread5.Abort();
					thread5 = null;
				}
				thread5 = new Thread (new ParameterizedThreadStart(methodVIOWithIDSRenderFactory));
				thread5.IsBackground = true;
				thread5.Priority = ThreadPriority.Lowest;
				thread5.Start(stackForVIOWithIDSWichMustRender.Pop());
			}

			// Export writes one photo per thread, like import, and rests during a slide show.
			if ((stackForVIOWichMustExport.Count > 0) && (!Instance.boolIsSlideShowMode) && (boolVIOExportFactoryRunning == false))
			{
				int_forstatus_N_stackForVIOWichMustExport = 1;

				boolVIOExportFactoryRunning = true;
				threadExport = new Thread(new ParameterizedThreadStart(methodVIOExportFactory));
				threadExport.IsBackground = true;
				threadExport.Priority = ThreadPriority.Lowest;
				threadExport.Start(stackForVIOWichMustExport.Pop());
			}
		
			// The navigator preview is rebuilt only when a navigator board exists, an image is
			// current and no preview worker is running.
			if ((Instance.navigatortool_form != null) &&
				(!Instance.boolIsSlideShowMode) &&
				(Instance.navigatortool_form.navigatorBoard1 != null) &&
				(boolNavigatorImageRunningRunning == false) &&
				(currentImageObject != null))
			{
				// Restarts the preview when the board shows an image id other than the current
				// one, or when a redraw was requested, e.g. after methodVIORenderFactory sets
				// bool_Mustredraw.
				if ((Instance.navigatortool_form.navigatorBoard1.currentVioId != currentImageObject.IdVirtualImages) || (Instance.navigatortool_form.navigatorBoard1.bool_Mustredraw))
				{

					boolNavigatorImageRunningRunning = true;
					if (thread4 != null)
					{
						thread4.Abort();
						thread4 = null;
					}
					thread4 = new Thread(new ParameterizedThreadStart(methodNavigatorImageRunning));
					thread4.IsBackground = true;
					thread4.Priority = ThreadPriority.Lowest;
					thread4.Start(currentImageObject);

				}
			}
		}
		#endregion ForMainCycle

		#region methodNavigatorImageRunning
		/// <summary>
		/// Builds the navigator preview for the image passed by the timer. An id of 0, or a
		/// thumbnail that is not stored yet, only yields a placeholder image and the board is not
		/// redrawn. A stored thumbnail is decoded from its bytes and handed to the board.
		/// </summary>
		public void methodNavigatorImageRunning(Object obj1)
		{
			VirtualImagesObject virtualImagesObject = (VirtualImagesObject)obj1;

			Image img = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

			bool boolIsTryToOpenThumbNailFromCashIbase = false;
			// The thumbnail's stream must stay open while its image is in use.
			Stream imagestreamsource = null;


			if (virtualImagesObject.IdVirtualImages == 0)
			{
				img = Instance.GetImageByLanguageAndName("makingpreview");
				boolIsTryToOpenThumbNailFromCashIbase = false;
			}
			else
			{
				if (virtualImagesObject.IdVirtualImages != 0)
				{
					// Thumbnail bytes are looked up by Idtn; null means no thumbnail is stored for
					// this image yet.
					byte[] imgbyte = Instance.dm_tn.GetThumbNailById(virtualImagesObject.Idtn);
					if (imgbyte == null)
					{
						img = Instance.GetImageByLanguageAndName("loading_image1");
						boolIsTryToOpenThumbNailFromCashIbase = false;
					}
					else
					{
						boolIsTryToOpenThumbNailFromCashIbase = true;
						imagestreamsource = new MemoryStream(imgbyte);
						img = System.Drawing.Image.FromStream(imagestreamsource);
					}
				}
			}



			if (boolIsTryToOpenThumbNailFromCashIbase)
			{
				// The board gets a copy of the image and then builds its sketch for this image.
				// Any exception from either call is swallowed, so the flag below is still cleared.
				try
				{
					Instance.navigatortool_form.navigatorBoard1.CloneTheImageForNavigator(img);

					Instance.navigatortool_form.navigatorBoard1.CreateEskiz(virtualImagesObject);

				}
				catch
				{ }
			}

			if ((img != null) && (Instance.navigatortool_form != null))
			{
				// The id is also recorded in the placeholder cases, which keeps the timer from
				// restarting this worker on every tick for the same image.
				Instance.navigatortool_form.navigatorBoard1.currentVioId = virtualImagesObject.IdVirtualImages;
			}

			// The image is disposed before the stream it was read from, and only after the board
			// has made its own copy.
			img.Dispose();
			if (imagestreamsource != null)
			{
				imagestreamsource.Dispose();
			}
			// Clearing the flag lets the next tick start another preview.
			boolNavigatorImageRunningRunning = false;
		}
		#endregion methodNavigatorImageRunning

		#region methodNewAddedFilesFactory_oldd
		//Only Two local function - fs2, fi
		public void methodNewAddedFilesFactory_oldd(Object objNewFileToAdd) //FileData fileData)
		{
			// Older import path. It records the file with InitParam 2, keyed by full path, then
			// hashes every row still at InitParam 2 and moves it to 10, and finally links the
			// folder's original files to virtual images.
			ObjectFileDataAndAtributs objectFileDataAndAtributs = (ObjectFileDataAndAtributs)objNewFileToAdd;
			file = objectFileDataAndAtributs.fileData;
			int intIdFolderNode = objectFileDataAndAtributs.intIdFolderNode;

			oiriginalfilesobject = new OriginalFilesObject();

			oiriginalfilesobject.CashMissing = 1;

			oiriginalfilesobject.Name = Path.GetFileNameWithoutExtension(file.Name);
			oiriginalfilesobject.Ext = Path.GetExtension(file.Name);
			oiriginalfilesobject.Folder = new DirectoryInfo(file.Folder).Name;
			oiriginalfilesobject.FullName = file.FullName;
			oiriginalfilesobject.FullPath = file.Folder;
			oiriginalfilesobject.Height = -1;
			oiriginalfilesobject.Width = -1;
			oiriginalfilesobject.IdFolders = intIdFolderNode;
			oiriginalfilesobject.IsRawFormat = -1;

			//Optimization 2.0.30 strat
			oiriginalfilesobject.MD5 = "";
			//Optimization 2.0.30 finish
			oiriginalfilesobject.MissingFileFlag = 0;
			oiriginalfilesobject.Orientation = "";
			oiriginalfilesobject.Size = file.Length;
			// InitParam 2 marks the row as waiting for its hash; the loop below moves it to 10.
			oiriginalfilesobject.InitParam = 2;
			oiriginalfilesobject.TypeOfOriginalImage = Path.GetExtension(file.Name);

			//DateTime
			fi = new FileInfo(file.FullName);
			oiriginalfilesobject.DateOfModification = fi.LastWriteTime;

			// Lookup here is by FullName, so a file is matched by path and an existing row is
			// updated instead of added.
			int count2 = Instance.dm_local.ReadCountOfRows("OriginalFiles", "FullName", DbType.String, oiriginalfilesobject.FullName);

			if (count2 <= 0)
			{
				Instance.dm_local.AddImageObject(oiriginalfilesobject);
			}
			else
			{
				Instance.dm_local.UpdateImageObjectSetInitToOneByFullName(oiriginalfilesobject);
			}

			//----------------------------------------
			ArrayList arrayWichMustInitToOne = new ArrayList();
			// Fetches every row still waiting, which includes rows left at 2 by earlier calls, not
			// only the file just added.
			arrayWichMustInitToOne = Instance.dm_local.GetImagesByInitParamFromOriginalFiles(2);
			if (arrayWichMustInitToOne.Count > 0)
			{
				int counter = 0;
				for (int x = 0; x < arrayWichMustInitToOne.Count; x++)
				{
					counter = counter + 1;
					oiriginalfilesobject = (OriginalFilesObject)arrayWichMustInitToOne[x];

					if (fs2 != null)
					{
						fs2.Dispose();
					}
					fs2 = new FileStream(oiriginalfilesobject.FullName, FileMode.Open, FileAccess.Read);

					oiriginalfilesobject.IdFolders = intIdFolderNode;
					bool boolIsProsessOK = false;
					boolIsProsessOK = true;
					if (boolIsProsessOK)
					{
						// Progress is shown as position of total, e.g. the third of five waiting
						// rows shows 3 of 5.
						Instance.SetToolStripStatusLabelWithBarText(Instance.StatusBar_FileName, oiriginalfilesobject.FullName, x+1, arrayWichMustInitToOne.Count);

						oiriginalfilesobject.InitParam = 10;
						oiriginalfilesobject.MD5 = Instance.GetMD5FromStream(fs2);
						Instance.dm_local.UpdateOriginalFilesForTransaction(oiriginalfilesobject);
					}

					if (fs2 != null)
					{
						fs2.Close();
						fs2.Dispose();
					}
				}
			}

			// Runs once after the loop, for the folder of the file passed in.
			Instance.dm_local.AddOriginalFilesToVirtualImagesByFolder(file.Folder);



			boolNewAddedFilesFactoryRunning = false;

		}
		#endregion methodNewAddedFilesFactory_oldd

		#region methodNewAddedFilesFactory
		public void methodNewAddedFilesFactory(Object objNewFileToAdd) //FileData fileData)
		{
			ObjectFileDataAndAtributs objectFileDataAndAtributs = (ObjectFileDataAndAtributs)objNewFileToAdd;
			file = objectFileDataAndAtributs.fileData;
			int intIdFolderNode = objectFileDataAndAtributs.intIdFolderNode;
		
			// These fields tell the waiting display which file and folder are being imported.
			strForWaiterCurrentFileNameToAdd = file.FullName;
			Instance.strForWaiterCurrentFolderNameToAdd = Instance.dm_local.ReadFolderNode(objectFileDataAndAtributs.intIdFolderNode).VirtualName;
			Instance.intForWaiterCurrentFolderIdToAdd = objectFileDataAndAtributs.intIdFolderNode;

			oiriginalfilesobject = new OriginalFilesObject();

			oiriginalfilesobject.CashMissing = 1;

			oiriginalfilesobject.Name = Path.GetFileNameWithoutExtension(file.Name);
			oiriginalfilesobject.Ext = Path.GetExtension(file.Name);
			oiriginalfilesobject.Folder = new DirectoryInfo(file.Folder).Name;
			oiriginalfilesobject.FullName = file.FullName;
			oiriginalfilesobject.FullPath = file.Folder;
			oiriginalfilesobject.Height = -1;
			oiriginalfilesobject.Width = -1;
			oiriginalfilesobject.IdFolders = intIdFolderNode;
			oiriginalfilesobject.IsRawFormat = -1;

			//-----------------------------
			//Create Hash
			if (fs2 != null)
			{
				fs2.Dispose();
			}
			// The hash must be computed before the database lookup, because duplicates are
			// detected by MD5 and not by path. A file deleted or locked since it was queued is
			// skipped, and the next one can start.
			try
			{
				fs2 = new FileStream(oiriginalfilesobject.FullName, FileMode.Open, FileAccess.Read);
			}
			catch (IOException)
			{
				boolNewAddedFilesFactoryRunning = false;
				// The status counter still gets the remaining count, so the import text ends even
				// when the last file fails to open.
				int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
				return;
			}

			oiriginalfilesobject.InitParam = 10;
			oiriginalfilesobject.MD5 = Instance.GetMD5FromStream(fs2);

			if (fs2 != null)
			{
				fs2.Close();
				fs2.Dispose();
			}
			//-----------------------------

			oiriginalfilesobject.MissingFileFlag = 0;
			oiriginalfilesobject.Orientation = "";
			oiriginalfilesobject.Size = file.Length;
			oiriginalfilesobject.TypeOfOriginalImage = Path.GetExtension(file.Name);

			//DateTime
			fi = new FileInfo(file.FullName);
			oiriginalfilesobject.DateOfModification = fi.LastWriteTime;

			//-----------------------------
			//Add Or Update OriginalFiles and get oiriginalfilesobject with Id
			int count2 = Instance.dm_local.ReadCountOfRows("OriginalFiles", "MD5", DbType.String, oiriginalfilesobject.MD5);
			
			if (count2 <= 0)
			{
				// The new row is read back by its GUID so that IdOriginalFiles, used below as Idoi
				// of the virtual image, holds the database id.
				Instance.dm_local.AddImageObject(oiriginalfilesobject);
				//1.4.1
				oiriginalfilesobject = Instance.dm_local.GetOriginalImageByGUID(oiriginalfilesobject.IdOriginalFiles_Global);
			}
			else
			{
				// The same content is already stored, so the row with this hash is updated from
				// the fields set above.
				Instance.dm_local.UpdateOriginalFilesByHash(oiriginalfilesobject);
			}
			//-----------------------------

			//-----------------------------
			//Add Or Update VirtualImages and init bool is thumbnail stackForThumbNails fill.
			VirtualImagesObject virtualImagesObject;

			// One virtual image is kept per root hash; an "original" virtual copy is created only
			// when none exists.
			int int_result_numberof_virtualImagesObject = Instance.dm_local.ReadCountOfRows("VirtualImages", "MD5_OfRootImage", DbType.String, oiriginalfilesobject.MD5);
			if (int_result_numberof_virtualImagesObject <= 0)
			{
				virtualImagesObject = new VirtualImagesObject();

				virtualImagesObject.IdFolders = oiriginalfilesobject.IdFolders;
				virtualImagesObject.FullName = oiriginalfilesobject.FullName;
				virtualImagesObject.FullPath = oiriginalfilesobject.FullPath;
				virtualImagesObject.Name = oiriginalfilesobject.Name;
				virtualImagesObject.Ext = oiriginalfilesobject.Ext;
				virtualImagesObject.Folder = oiriginalfilesobject.Folder;
				virtualImagesObject.TypeOfImage = oiriginalfilesobject.TypeOfOriginalImage;
				virtualImagesObject.IsRawFormat = oiriginalfilesobject.IsRawFormat;
				virtualImagesObject.CaptureTime = new DateTime(1); //zero
				virtualImagesObject.ImportTime = DateTime.Now;
				virtualImagesObject.Orientation = "";
				virtualImagesObject.NameOfVirtualCopy = "original";
				virtualImagesObject.DateOfCreationVirtualCopy = new DateTime(1);
				virtualImagesObject.Idoi = oiriginalfilesobject.IdOriginalFiles;
				virtualImagesObject.MD5_OfRootImage = oiriginalfilesobject.MD5;
				virtualImagesObject.FolderName_OfRootImage = oiriginalfilesobject.Folder;
				virtualImagesObject.Idtn_OfRootImage = -1;
				virtualImagesObject.Time1 = new DateTime(1);

				Instance.dm_local.AddVirtualImageObject(virtualImagesObject);
				// The new image's GUID goes onto the thumbnail stack, and the progress total is
				// reset to the current stack plus queue size, so the thumbnail bar counts from
				// this point. E.g. with 4 waiting the total becomes 4, and after two are taken the
				// bar reads 2 of 4.
				Instance.stackForThumbNails.Push(virtualImagesObject.IdVirtualImages_Global);
				Instance.intCountOfStackForStackForThumbNails = Instance.stackForThumbNails.Count + queueForShownThumbNails.Count;
			}
			else
			{
				virtualImagesObject = Instance.dm_local.GetVirtualImageByMD5(oiriginalfilesobject.MD5);
				// An existing virtual image is queued for a thumbnail only if it has none yet
				// (Idtn 0 or below), so re-importing a file that already has one adds no work.
				if (virtualImagesObject.Idtn <= 0)
				{
					Instance.stackForThumbNails.Push(virtualImagesObject.IdVirtualImages_Global);
					Instance.intCountOfStackForStackForThumbNails = Instance.stackForThumbNails.Count + queueForShownThumbNails.Count;
				}
			}
			//-----------------------------

			boolNewAddedFilesFactoryRunning = false;
			// The remaining count keeps the import text on while more files wait; at 0 the text
			// disappears on a later tick.
			int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;

		}
		#endregion methodNewAddedFilesFactory

		#region methodThumbnailFactory
		/// <summary>
		/// Creates EXIF data and the thumbnail with cache for one image GUID, then reloads the row
		/// and refreshes its displayed thumbnail.
		/// </summary>
		public void methodThumbnailFactory(Object guidvirtualImageObject)
		{
			Guid currentFileForThumbNail = (Guid)guidvirtualImageObject;
			

			//-----------------------------------------
			VirtualImagesObject virtualImagesObject = Instance.dm_local.GetVirtualImageByGUID(currentFileForThumbNail);

			// Images that already have a thumbnail (Idtn 1 or above) are skipped, so a GUID taken
			// a second time does no work again.
			if (virtualImagesObject.Idtn < 1)
			{
				Instance.CreateAndSaveExifFromImageToDB(virtualImagesObject);
				Instance.CreateAndSaveThumbNailANDCashFromImageToDB(virtualImagesObject);
				// The row is read again so that the refresh gets the state written by the two
				// calls above.
				virtualImagesObject = Instance.dm_local.UpdateVirtualImageObjectFromDb_new(virtualImagesObject.IdVirtualImages_Global);

				Instance.RefreshThumbnailsById_new(virtualImagesObject);
			}
			boolThumbNailFactoryRunning = false;
			// Only this worker updates the thumbnail status counter; the counter falls to 0 when
			// both containers are empty.
			int_forstatus_N_stackForThumbNails = stackForThumbNails.Count + queueForShownThumbNails.Count;
		}
		#endregion methodThumbnailFactory

		#region methodThumbnailFactory2
		/// <summary>
		/// Second thumbnail worker doing the same steps. It clears only its own flag and leaves the
		/// status counter to methodThumbnailFactory.
		/// </summary>
		public void methodThumbnailFactory2(Object guidvirtualImageObject)
		{
			Guid currentFileForThumbNail = (Guid)guidvirtualImageObject;
			//----------------------------------------
			VirtualImagesObject virtualImagesObject = Instance.dm_local.GetVirtualImageByGUID(currentFileForThumbNail);

			if (virtualImagesObject.Idtn < 1)
			{
				Instance.CreateAndSaveExifFromImageToDB(virtualImagesObject);

				Instance.CreateAndSaveThumbNailANDCashFromImageToDB(virtualImagesObject);

				virtualImagesObject = Instance.dm_local.UpdateVirtualImageObjectFromDb_new(virtualImagesObject.IdVirtualImages_Global);

				Instance.RefreshThumbnailsById_new(virtualImagesObject);
			}
			boolThumbNailFactoryRunning2 = false;
		}
		#endregion methodThumbnailFactory2

		#region methodVIORenderFactory
		//Optimization 2.0.54 v2 Not Edit Now
		public void methodVIORenderFactory(Object virtualImageObjectId)
		{
			// Takes an integer id, unlike the thumbnail workers, which take a GUID.
			int intVirtualImagesObjectId = (int)virtualImageObjectId;
			VirtualImagesObject virtualImagesObject = Instance.dm_local.GetVirtualImageById(intVirtualImagesObjectId);

			// Work is done only when Reserved1 is 1; the edit history is then replayed to get the
			// final image.
			if (virtualImagesObject.Reserved1 == 1)
			{
				virtualImagesObject.GetCurrentArrayOfEditingHistory();
				Image lastimage = Instance.GetLastImageAfterAllEditingHistory(virtualImagesObject);

				if (lastimage != null)
				{
					//2.0.43
					Instance.SaveOrUpdateThumbNailToToDBHistoryEdition(lastimage, virtualImagesObject);
					// Reloaded after saving, so the call below gets the row as it now is in the
					// database.
					virtualImagesObject = Instance.dm_local.GetVirtualImageById(virtualImagesObject.IdVirtualImages);

					// Width and height are read before the image is disposed on the next line.
					SetReserverdForVIO2_withsizes(virtualImagesObject, 0, lastimage.Width, lastimage.Height);
					lastimage.Dispose();

					if (Instance.navigatortool_form != null)
					{
						if (Instance.navigatortool_form.navigatorBoard1 != null)
						{
							// Requesting a redraw makes the timer rebuild the navigator preview
							// from the new thumbnail.
							Instance.navigatortool_form.navigatorBoard1.bool_Mustredraw = true;
						}
					}
				}
				//end 2.0.43

				stackForVIOWichRenderedOk.Push(virtualImagesObject.IdVirtualImages);
			}

			boolVIORenderFactoryRunning = false;
			// The remaining render count drives the editing text in the timer; it falls to 0 when
			// the stack is empty.
			int_forstatus_N_stackForVIOWichMustRender = stackForVIOWichMustRender.Count;
		}
		//end Optimization 2.0.54 v2 Not Edit Now

		#endregion methodVIORenderFactory

		//Optimization 2.0.54
		#region AddVIOWichMustRenderToStack
		public void AddVIOWichMustRenderToStack(int VirtualImagesObjectId)
		{
			stackForVIOWichMustRender.Push(VirtualImagesObjectId);
			// The total is reset to the current size at each push, so the render bar counts items
			// taken since the last push; e.g. a total of 6 with 2 left reads 4 of 6 (66%).
			intCountOfStackForVIOWichMustRender = stackForVIOWichMustRender.Count;
		}
		#endregion AddVIOWichMustRenderToStack

		#region AddVIOWithIDSWichMustRenderToStack
		public void AddVIOWithIDSWichMustRenderToStack(VIOWithArrayIdToUpdate viowithid,bool bool_IsMuastAddAnyway)
		{
			bool bool_IsAlreadyHaveIt = false;
			// Unless forced, an entry whose localvio has the same FullName as one already waiting
			// is not pushed again. The check scans a snapshot of the stack, so its cost grows with
			// the stack size.
			if (!bool_IsMuastAddAnyway)
			{
				Array arrayTemp = stackForVIOWithIDSWichMustRender.ToArray();
				for (int i = 0; i < arrayTemp.Length; i++)
				{
					VIOWithArrayIdToUpdate vio = (VIOWithArrayIdToUpdate)arrayTemp.GetValue(i);
					if (vio.localvio.FullName == viowithid.localvio.FullName)
					{
						bool_IsAlreadyHaveIt = true;
					}
				}
			}
			
			if (!bool_IsAlreadyHaveIt)
			{
				stackForVIOWithIDSWichMustRender.Push(viowithid);
				// As with renders, the total restarts at the current stack size with each push.
				intCountOfStackForVIOWithIDSWichMustRender = stackForVIOWithIDSWichMustRender.Count;
			}
		}
		#endregion AddVIOWithIDSWichMustRenderToStack

		#region methodVIOWithIDSRenderFactory
		//Only two local data values - fi5, fs5
		public void methodVIOWithIDSRenderFactory(Object viowithidobj)
		{
			// Does the import steps for one entry of the current list: it hashes the file, adds or
			// updates the OriginalFiles and VirtualImages rows and queues a thumbnail if needed.
			// It then may put the resulting image back into the list at the recorded index.
			VIOWithArrayIdToUpdate viowithid = (VIOWithArrayIdToUpdate)viowithidobj;
			//----------------------------------------- start

			//-----------------------------
			//Create OriginalFilesObject;
			OriginalFilesObject oiriginalFilesObject = new OriginalFilesObject();

			oiriginalFilesObject.CashMissing = 1;

			oiriginalFilesObject.Name = Path.GetFileNameWithoutExtension(viowithid.filedata.Name);
			oiriginalFilesObject.Ext = viowithid.filedata.Extension;
			oiriginalFilesObject.Folder = new DirectoryInfo(viowithid.filedata.Folder).Name;
			oiriginalFilesObject.FullName = viowithid.filedata.FullName;
			oiriginalFilesObject.FullPath = viowithid.filedata.Folder;
			oiriginalFilesObject.Height = -1;
			oiriginalFilesObject.Width = -1;
			oiriginalFilesObject.IdFolders = viowithid.intIdFolderNode;
			oiriginalFilesObject.IsRawFormat = -1;

			//-----------------------------
			//Create Hash
			if (fs5 != null)
			{
				fs5.Dispose();
			}
			fs5 = new FileStream(oiriginalFilesObject.FullName, FileMode.Open, FileAccess.Read);

			oiriginalFilesObject.InitParam = 10;
			oiriginalFilesObject.MD5 = Instance.GetMD5FromStream(fs5);

			if (fs5 != null)
			{
				fs5.Close();
				fs5.Dispose();
			}
			//-----------------------------

			oiriginalFilesObject.MissingFileFlag = 0;
			oiriginalFilesObject.Orientation = "";
			oiriginalFilesObject.Size = viowithid.filedata.Length;
			oiriginalFilesObject.TypeOfOriginalImage = Path.GetExtension(viowithid.filedata.Name);

			//DateTime
			fi5 = new FileInfo(viowithid.filedata.FullName);
			oiriginalFilesObject.DateOfModification = fi5.LastWriteTime;
			//-----------------------------



			//-----------------------------
			//Add Or Update OriginalFiles and get oiriginalfilesobject with Id
			int count2 = Instance.dm_local.ReadCountOfRows("OriginalFiles", "MD5", DbType.String, oiriginalFilesObject.MD5);

			if (count2 <= 0)
			{
				Instance.dm_local.AddImageObject(oiriginalFilesObject);
				oiriginalFilesObject = Instance.dm_local.GetOriginalImageByGUID(oiriginalFilesObject.IdOriginalFiles_Global);
			}
			else
			{
				Instance.dm_local.UpdateOriginalFilesByHash(oiriginalFilesObject);
			}
			//-----------------------------

			//-----------------------------
			//Add Or Update VirtualImages and init bool is thumbnail stackForThumbNails fill.
			VirtualImagesObject virtualImagesObject;

			int int_result_numberof_virtualImagesObject = Instance.dm_local.ReadCountOfRows("VirtualImages", "MD5_OfRootImage", DbType.String, oiriginalFilesObject.MD5);
			if (int_result_numberof_virtualImagesObject <= 0)
			{
				virtualImagesObject = new VirtualImagesObject();

				// A new virtual image takes the GUID of the list entry, so the list item and the
				// database row share the GUID that is later used to look up the integer id.
				virtualImagesObject.IdVirtualImages_Global = viowithid.localvio.IdVirtualImages_Global;
				virtualImagesObject.IdFolders = oiriginalFilesObject.IdFolders;
				virtualImagesObject.FullName = oiriginalFilesObject.FullName;
				virtualImagesObject.FullPath = oiriginalFilesObject.FullPath;
				virtualImagesObject.Name = oiriginalFilesObject.Name;
				virtualImagesObject.Ext = oiriginalFilesObject.Ext;
				virtualImagesObject.Folder = oiriginalFilesObject.Folder;
				virtualImagesObject.TypeOfImage = oiriginalFilesObject.TypeOfOriginalImage;
				virtualImagesObject.IsRawFormat = oiriginalFilesObject.IsRawFormat;
				virtualImagesObject.CaptureTime = new DateTime(1); //zero
				virtualImagesObject.ImportTime = DateTime.Now;
				virtualImagesObject.Orientation = "";
				virtualImagesObject.NameOfVirtualCopy = "original";
				virtualImagesObject.DateOfCreationVirtualCopy = new DateTime(1);
				virtualImagesObject.Idoi = oiriginalFilesObject.IdOriginalFiles;
				virtualImagesObject.MD5_OfRootImage = oiriginalFilesObject.MD5;
				virtualImagesObject.FolderName_OfRootImage = oiriginalFilesObject.Folder;
				virtualImagesObject.Idtn_OfRootImage = -1;
				virtualImagesObject.Time1 = new DateTime(1);

				Instance.dm_local.AddVirtualImageObject(virtualImagesObject);
				Instance.stackForThumbNails.Push(virtualImagesObject.IdVirtualImages_Global);
				Instance.intCountOfStackForStackForThumbNails = Instance.stackForThumbNails.Count + queueForShownThumbNails.Count;
			}
			else
			{
				// When the hash is already known, the stored virtual image is used instead, so the
				// list entry may be replaced by a row with another GUID.
				virtualImagesObject = Instance.dm_local.GetVirtualImageByMD5(oiriginalFilesObject.MD5);
				if (virtualImagesObject.Idtn <= 0)
				{
					Instance.stackForThumbNails.Push(virtualImagesObject.IdVirtualImages_Global);
					Instance.intCountOfStackForStackForThumbNails = Instance.stackForThumbNails.Count + queueForShownThumbNails.Count;
				}
			}

			
			//-----------------------------

			if (filtercomplex.currentType == ENUM_LAST_SELECT_TYPE.NEWCURRENTFILE)
			{
				// The list can change while the worker runs: it is swapped, emptied first, under the
				// lock. Under the lock the bound is checked again and the entry is replaced only if it
				// still has the same FullName; the lock is released even when an update throws.
				if ((viowithid.int_AdOfVIOinMainArray < arrayCurrentListOfVirtualImages.Count) &&
					(viowithid.int_AdOfVIOinMainArray >= 0))
				{

					System.Threading.Monitor.Enter(localLockerForArrayList);
					try
					{
						if ((viowithid.int_AdOfVIOinMainArray < arrayCurrentListOfVirtualImages.Count) &&
							(viowithid.filedata.FullName == ((VirtualImagesObject)arrayCurrentListOfVirtualImages[viowithid.int_AdOfVIOinMainArray]).FullName))
						{
							// The integer id is read back by GUID so that the list entry and the
							// update below carry the database id.
							virtualImagesObject.IdVirtualImages = dm_local.UpdateVirtualImageObjectFrom_GetIdVirtualByGuid(virtualImagesObject.IdVirtualImages_Global);
							arrayCurrentListOfVirtualImages[viowithid.int_AdOfVIOinMainArray] = virtualImagesObject;

							dm_local.UpdateVirtualImageObject(virtualImagesObject);
							// Loads the edit history into the object now held in the list.
							virtualImagesObject.GetCurrentArrayOfEditingHistory();

							if (viowithid.int_AdOfVIOinMainArray < arrayCurrentListOfVirtualImages.Count)
							{
								// If the replaced entry is the image shown now, currentImageObject
								// is switched to the new object as well.
								if (currentImageObject.FullName == ((VirtualImagesObject)arrayCurrentListOfVirtualImages[viowithid.int_AdOfVIOinMainArray]).FullName)
								{
									virtualImagesObject.IdVirtualImages = dm_local.UpdateVirtualImageObjectFrom_GetIdVirtualByGuid(virtualImagesObject.IdVirtualImages_Global);
									Instance.currentImageObject = virtualImagesObject;
								}
							}
						}
					}
					finally
					{
						System.Threading.Monitor.Exit(localLockerForArrayList);
					}
				}
			}
			
			//------------------- end

			boolVIOWithIDSRenderFactoryRunning = false;
			// The remaining count keeps the hash-reading text on while entries wait.
			int_forstatus_N_stackForVIOWithIDSWichMustRender = stackForVIOWithIDSWichMustRender.Count;

		}
		#endregion methodVIOWithIDSRenderFactory

		//Optimization 2.0.54
		#region Status_ProcessingAndThumbNailCreation
		public void AdditionalFunction_ShowStatusOfExport()
		{
			// Progress for the export form: processed is the starting total minus what is left,
			// and the float division keeps the percent from truncating to 0. E.g. a total of 20
			// with 15 left gives 5 processed and 25%.
			int int_hundredpercent = 100;


			int int_processed = int_lastCountOfVIOsWichMustExport - stackForVIOWichMustExport.Count;
			int int_perssent = (int)(((float)int_processed / (float)int_lastCountOfVIOsWichMustExport) * 100);

			Instance.SetLabelWithBarText(Instance.form_export.labelWithBar1, GS("other_Exported") + " " + int_processed.ToString() + " " + GS("other_of") + " " + int_lastCountOfVIOsWichMustExport.ToString() + " " + GS("other_files"), int_perssent, int_hundredpercent);
		}

		/// <summary>
		/// Same export figures as above, shown in the main status bar; the tick calls this only
		/// while the export stack has items.
		/// </summary>
		public void AdditionalFunction_StatusBars_stackForVIOWichMustExport()
		{
			int int_hundredpercent = 100;


			int int_processed = int_lastCountOfVIOsWichMustExport - stackForVIOWichMustExport.Count;
			int int_perssent = (int)(((float)int_processed / (float)int_lastCountOfVIOsWichMustExport) * 100);

			Instance.SetToolStripStatusLabelWithBarText(Instance.StatusBar_Inprocess, GS("other_Exporting") + ": " + int_processed.ToString() + GS("other_of") + int_lastCountOfVIOsWichMustExport.ToString(), int_perssent, int_hundredpercent);
		}

		/// <summary>
		/// Render progress uses the total set by AddVIOWichMustRenderToStack at the last push.
		/// </summary>
		public void AdditionalFunction_StatusBars_stackForVIOWichMustRender()
		{
			int int_hundredpercent = 100;


			int int_processed = intCountOfStackForVIOWichMustRender - stackForVIOWichMustRender.Count;
			int int_perssent = (int)(((float)int_processed / (float)intCountOfStackForVIOWichMustRender) * 100);

			Instance.SetToolStripStatusLabelWithBarText(Instance.StatusBar_Inprocess, GS("other_Editingapplying") + ": " + int_processed.ToString() + GS("other_of") + intCountOfStackForVIOWichMustRender.ToString(), int_perssent, int_hundredpercent);
		}

		/// <summary>
		/// Uses the total set by AddVIOWithIDSWichMustRenderToStack; the tick calls this only while
		/// that stack has items.
		/// </summary>
		public void AdditionalFunction_StatusBars_stackForVIOWithIDSWichMustRender()
		{
			int int_hundredpercent = 100;


			int int_processed = intCountOfStackForVIOWithIDSWichMustRender - stackForVIOWithIDSWichMustRender.Count;
			int int_perssent = (int)(((float)int_processed / (float)intCountOfStackForVIOWithIDSWichMustRender) * 100);

			Instance.SetToolStripStatusLabelWithBarText(Instance.StatusBar_Inprocess, GS("other_Indexingandaddingnewphotostotheprogrambase") + ": " + int_processed.ToString() + GS("other_of") + intCountOfStackForVIOWithIDSWichMustRender.ToString(), int_perssent, int_hundredpercent);
		}

		/// <summary>
		/// Processed is the import total minus the files still on the stack; e.g. 10 total with 7
		/// left reads 3 of 10 (30%).
		/// </summary>
		public void AdditionalFunction_StatusBars_stackForNewAddedFiles()
		{
			int int_hundredpercent = 100;


			int int_processed = intCountOfStackForForNewAddedFiles - stackForNewAddedFiles.Count;
			int int_perssent = (int)(((float)int_processed / (float)intCountOfStackForForNewAddedFiles) * 100);

			Instance.SetToolStripStatusLabelWithBarText(Instance.StatusBar_Inprocess, GS("other_Addingnewphotostotheprogrambase") + ": " + int_processed.ToString() + GS("other_of") + intCountOfStackForForNewAddedFiles.ToString(), int_perssent, int_hundredpercent);
		}

		public void AdditionalFunction_StatusBars_stackForThumbNails()
		{
			int int_hundredpercent = 100;

			// Both containers are subtracted because the two thumbnail workers take from either;
			// the total is the stack plus queue size at the last push.
			int int_processed = intCountOfStackForStackForThumbNails - stackForThumbNails.Count - queueForShownThumbNails.Count;
			int int_perssent = (int)(((float)int_processed / (float)intCountOfStackForStackForThumbNails) * 100);

			Instance.SetToolStripStatusLabelWithBarText(Instance.StatusBar_Inprocess, GS("other_Creatingofthumbnails") + ": " + int_processed.ToString() + GS("other_of") + intCountOfStackForStackForThumbNails.ToString(), int_perssent, int_hundredpercent);
		}
		#endregion Status_ProcessingAndThumbNailCreation

		#endregion	//1.Timer_Service_ToolStripStatusLabels

	} //End of MainForm
}
