/*
 * Applies rotate, auto levels, auto contrast and colour enhance to photos, removes photos, and
 * dispatches main menu commands. Each edit builds an editing history element, adds it to the
 * photo's loaded history, passes the whole history to dm_local and queues the photo's id for
 * rendering. Each edit has a one-image path for the current frame and a selection path. The
 * selection path handles every selected thumbnail except the current one, then calls the one-image
 * path, so the current image gets a single element. Removal collects the current or the selected
 * photos, shows a dialog chosen by the filter's last selection type, acts on its result, then
 * drops the photos from the current list and moves the view.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using EasyDigitalPhotoEditor;
using Reestr.SubSystemForms;
using WeifenLuo.WinFormsUI.Docking;
using RecyclerProject;

namespace Reestr
{
	/// <summary>
	/// MainForm: rotate, auto levels, auto contrast and colour enhance on the current or the
	/// selected photos, removing photos from disk, catalogue, album or keyword, and the main menu's
	/// commands.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Adds a rotate element to the current image's history, but only when a current frame
		/// exists, its MD5_OfRootImage is non-empty and its Reserved1 is still 0. rot is kept only
		/// in local_param_retate_type, which is written first; PrepareObjectForEditHistory_Rotate
		/// receives just the image id.
		/// </summary>
		public void RotateCurrentImage_ApplyForOneFunction(ENUM_ROTATE rot)
		{
			local_param_retate_type = rot;
			if (Instance.allFilesListFrame != null && Instance.allFilesListFrame.imageFrameCurrent != null)
			{
				// The image is fetched again from dm_local by its global id rather than taken from
				// the frame, and the edit is applied to that object.
				VirtualImagesObject virtualImageByGUID = Instance.dm_local.GetVirtualImageByGUID(Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages_Global);
				if (virtualImageByGUID.MD5_OfRootImage.Length > 0 && virtualImageByGUID.Reserved1 == 0)
				{
					// The existing history must be loaded before the new element is added, because
					// the whole array is handed to dm_local below. Without this step, only the new
					// element would be passed on.
					virtualImageByGUID.GetCurrentArrayOfEditingHistory();
					// Reserved1 is set to 1 on the object and again through SetReserverdForVIO1.
					// The check above skips any image whose Reserved1 is already non-zero.
					virtualImageByGUID.Reserved1 = 1;
					Instance.SetReserverdForVIO1(virtualImageByGUID, 1);
					// Only the one-image path refits the preview to the screen; the selection loop
					// does not.
					Instance.main_photo_privew.myImageControl1.DrawingBoard1.fittoscreen();
					virtualImageByGUID.AddEditingHistoryElementToVirtualImage(Instance.PrepareObjectForEditHistory_Rotate(virtualImageByGUID.IdVirtualImages));
					Instance.dm_local.AddEditingHistoryFromArrayList(virtualImageByGUID.arrayOfEditingHistory);
					// Queues the id so the image is rendered again with the new history.
					Instance.AddVIOWichMustRenderToStack(virtualImageByGUID.IdVirtualImages);
				}
			}
		}

		/// <summary>
		/// Rotates every selected thumbnail, then the current image. The current image is left out
		/// of the loop and handled by the final call, so it is not rotated twice. Selected images
		/// do not pass the MD5 or Reserved1 checks that the one-image path applies.
		/// </summary>
		public void RotateCurrentImage_ApplyForSELECTED(ENUM_ROTATE rot)
		{
			local_param_retate_type = rot;
			if (Instance.form_ImagesList.itemThumbNailItem != null && Instance.form_ImagesList.itemThumbNailItem.Length > 0)
			{
				// The selected objects are gathered first; a null or empty thumbnail array skips
				// straight to the final call.
				ArrayList arrayList = new ArrayList();
				for (int i = 0; i < Instance.form_ImagesList.itemThumbNailItem.Length; i++)
				{
					if (Instance.form_ImagesList.itemThumbNailItem[i].bool_selected)
					{
						arrayList.Add(Instance.form_ImagesList.itemThumbNailItem[i].virtualimageobject);
					}
				}
				if (arrayList.Count > 0)
				{
					for (int j = 0; j < arrayList.Count; j++)
					{
						// An image is processed here when there is no current frame, or when its
						// local id differs from the current frame's id.
						if (Instance.allFilesListFrame == null || Instance.allFilesListFrame.imageFrameCurrent == null || Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages != ((VirtualImagesObject)arrayList[j]).IdVirtualImages)
						{
							int idVirtualImage = ((VirtualImagesObject)arrayList[j]).IdVirtualImages;
							// The selected object is reloaded from dm_local by local id, so the
							// edit goes to the stored copy rather than the thumbnail's.
							VirtualImagesObject virtualImagesObject = Instance.dm_local.GetVirtualImageById(idVirtualImage);
							virtualImagesObject.GetCurrentArrayOfEditingHistory();
							virtualImagesObject.Reserved1 = 1;
							Instance.SetReserverdForVIO1(virtualImagesObject, 1);
							virtualImagesObject.AddEditingHistoryElementToVirtualImage(Instance.PrepareObjectForEditHistory_Rotate(idVirtualImage));
							Instance.dm_local.AddEditingHistoryFromArrayList(virtualImagesObject.arrayOfEditingHistory);
							Instance.AddVIOWichMustRenderToStack(virtualImagesObject.IdVirtualImages);
						}
					}
				}
			}
			// Runs even when nothing is selected, so the current image is always considered.
			RotateCurrentImage_ApplyForOneFunction(rot);
		}

		/// <summary>
		/// Builds a new auto levels history element for one image. The EPAutoLevels parameter set
		/// is stored in parametesSet_AutoLevels, replacing the previous one on every call.
		/// intPercentLevel goes into its intLevel, and the set's XML string becomes
		/// EditingParamsSet. IdEditingHistory is 0 and Order and ReselectParams are -1, while
		/// Active, FullSizeRender and CashMissing are 1.
		/// </summary>
		public EditingHistoryObject PrepareObjectForEditHistory_AutoLevels(int localIdOfEditedImage, int intPercentLevel)
		{
			parametesSet_AutoLevels = new EPAutoLevels(Instance.strOfficialProgramVersion, "EPAutoLevels", "Base Params", "1.0");
			parametesSet_AutoLevels.intLevel = intPercentLevel;
			EditingHistoryObject editingHistoryObject = new EditingHistoryObject();
			editingHistoryObject.IdEditingHistory = 0;
			editingHistoryObject.IdVirtualPhoto = localIdOfEditedImage;
			editingHistoryObject.Order = -1;
			editingHistoryObject.ReselectParams = -1;
			editingHistoryObject.Active = 1;
			// Type, Name and Ver are copied from the parameter set built above, not written
			// separately.
			editingHistoryObject.Type = parametesSet_AutoLevels.ParamType;
			editingHistoryObject.Name = parametesSet_AutoLevels.ParamName;
			editingHistoryObject.Ver = parametesSet_AutoLevels.ParamVer;
			editingHistoryObject.EditingParamsSet = parametesSet_AutoLevels.GetFormattedStringOfXML();
			editingHistoryObject.FullSizeRender = 1;
			editingHistoryObject.InitParam = 0;
			editingHistoryObject.CashMissing = 1;
			return editingHistoryObject;
		}

		/// <summary>
		/// Same path as the one-image rotate: it requires a current frame, a non-empty
		/// MD5_OfRootImage and Reserved1 of 0, and it passes intPercentLevel through to the history
		/// element.
		/// </summary>
		public void AutoLevels_ApplyForOneFunction(int intPercentLevel)
		{
			if (Instance.allFilesListFrame != null && Instance.allFilesListFrame.imageFrameCurrent != null)
			{
				VirtualImagesObject virtualImageByGUID = Instance.dm_local.GetVirtualImageByGUID(Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages_Global);
				if (virtualImageByGUID.MD5_OfRootImage.Length > 0 && virtualImageByGUID.Reserved1 == 0)
				{
					virtualImageByGUID.GetCurrentArrayOfEditingHistory();
					virtualImageByGUID.Reserved1 = 1;
					Instance.SetReserverdForVIO1(virtualImageByGUID, 1);
					Instance.main_photo_privew.myImageControl1.DrawingBoard1.fittoscreen();
					virtualImageByGUID.AddEditingHistoryElementToVirtualImage(Instance.PrepareObjectForEditHistory_AutoLevels(virtualImageByGUID.IdVirtualImages, intPercentLevel));
					Instance.dm_local.AddEditingHistoryFromArrayList(virtualImageByGUID.arrayOfEditingHistory);
					Instance.AddVIOWichMustRenderToStack(virtualImageByGUID.IdVirtualImages);
				}
			}
		}

		/// <summary>
		/// Applies auto levels with the same level to every selected image except the current one,
		/// then to the current image through the one-image path.
		/// </summary>
		public void AutoLevelsCurrent_ApplyForSELECTED(int intPercentLevel)
		{
			if (Instance.form_ImagesList.itemThumbNailItem != null && Instance.form_ImagesList.itemThumbNailItem.Length > 0)
			{
				ArrayList arrayList = new ArrayList();
				for (int i = 0; i < Instance.form_ImagesList.itemThumbNailItem.Length; i++)
				{
					if (Instance.form_ImagesList.itemThumbNailItem[i].bool_selected)
					{
						arrayList.Add(Instance.form_ImagesList.itemThumbNailItem[i].virtualimageobject);
					}
				}
				if (arrayList.Count > 0)
				{
					for (int j = 0; j < arrayList.Count; j++)
					{
						if (Instance.allFilesListFrame == null || Instance.allFilesListFrame.imageFrameCurrent == null || Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages != ((VirtualImagesObject)arrayList[j]).IdVirtualImages)
						{
							int idVirtualImage = ((VirtualImagesObject)arrayList[j]).IdVirtualImages;
							VirtualImagesObject virtualImagesObject = Instance.dm_local.GetVirtualImageById(idVirtualImage);
							virtualImagesObject.GetCurrentArrayOfEditingHistory();
							virtualImagesObject.Reserved1 = 1;
							Instance.SetReserverdForVIO1(virtualImagesObject, 1);
							virtualImagesObject.AddEditingHistoryElementToVirtualImage(Instance.PrepareObjectForEditHistory_AutoLevels(idVirtualImage, intPercentLevel));
							Instance.dm_local.AddEditingHistoryFromArrayList(virtualImagesObject.arrayOfEditingHistory);
							Instance.AddVIOWichMustRenderToStack(virtualImagesObject.IdVirtualImages);
						}
					}
				}
			}
			// Called whatever the selection holds, so the current image is handled once, here.
			AutoLevels_ApplyForOneFunction(intPercentLevel);
		}

		/// <summary>
		/// Builds an auto contrast history element the same way as the auto levels builder. The
		/// EPAutoContrast set is kept in parametesSet_AutoContrast, and intPercentLevel is stored
		/// in its intLevel.
		/// </summary>
		public EditingHistoryObject PrepareObjectForEditHistory_AutoContrast(int localIdOfEditedImage, int intPercentLevel)
		{
			parametesSet_AutoContrast = new EPAutoContrast(Instance.strOfficialProgramVersion, "EPAutoContrast", "Base Params", "1.0");
			parametesSet_AutoContrast.intLevel = intPercentLevel;
			EditingHistoryObject editingHistoryObject = new EditingHistoryObject();
			editingHistoryObject.IdEditingHistory = 0;
			editingHistoryObject.IdVirtualPhoto = localIdOfEditedImage;
			editingHistoryObject.Order = -1;
			editingHistoryObject.ReselectParams = -1;
			editingHistoryObject.Active = 1;
			editingHistoryObject.Type = parametesSet_AutoContrast.ParamType;
			editingHistoryObject.Name = parametesSet_AutoContrast.ParamName;
			editingHistoryObject.Ver = parametesSet_AutoContrast.ParamVer;
			// The level reaches the element only inside this XML string.
			editingHistoryObject.EditingParamsSet = parametesSet_AutoContrast.GetFormattedStringOfXML();
			editingHistoryObject.FullSizeRender = 1;
			editingHistoryObject.InitParam = 0;
			editingHistoryObject.CashMissing = 1;
			return editingHistoryObject;
		}

		/// <summary>
		/// One-image auto contrast, guarded the same way: a current frame, a non-empty
		/// MD5_OfRootImage and Reserved1 of 0.
		/// </summary>
		public void AutoContrast_ApplyForOneFunction(int intPercentLevel)
		{
			if (Instance.allFilesListFrame != null && Instance.allFilesListFrame.imageFrameCurrent != null)
			{
				VirtualImagesObject virtualImageByGUID = Instance.dm_local.GetVirtualImageByGUID(Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages_Global);
				if (virtualImageByGUID.MD5_OfRootImage.Length > 0 && virtualImageByGUID.Reserved1 == 0)
				{
					virtualImageByGUID.GetCurrentArrayOfEditingHistory();
					virtualImageByGUID.Reserved1 = 1;
					Instance.SetReserverdForVIO1(virtualImageByGUID, 1);
					Instance.main_photo_privew.myImageControl1.DrawingBoard1.fittoscreen();
					virtualImageByGUID.AddEditingHistoryElementToVirtualImage(Instance.PrepareObjectForEditHistory_AutoContrast(virtualImageByGUID.IdVirtualImages, intPercentLevel));
					Instance.dm_local.AddEditingHistoryFromArrayList(virtualImageByGUID.arrayOfEditingHistory);
					Instance.AddVIOWichMustRenderToStack(virtualImageByGUID.IdVirtualImages);
				}
			}
		}

		/// <summary>
		/// Selection path for auto contrast, which skips the current image inside the loop and
		/// handles it in the final call.
		/// </summary>
		public void AutoContrastCurrent_ApplyForSELECTED(int intPercentLevel)
		{
			if (Instance.form_ImagesList.itemThumbNailItem != null && Instance.form_ImagesList.itemThumbNailItem.Length > 0)
			{
				ArrayList arrayList = new ArrayList();
				for (int i = 0; i < Instance.form_ImagesList.itemThumbNailItem.Length; i++)
				{
					if (Instance.form_ImagesList.itemThumbNailItem[i].bool_selected)
					{
						arrayList.Add(Instance.form_ImagesList.itemThumbNailItem[i].virtualimageobject);
					}
				}
				if (arrayList.Count > 0)
				{
					for (int j = 0; j < arrayList.Count; j++)
					{
						if (Instance.allFilesListFrame == null || Instance.allFilesListFrame.imageFrameCurrent == null || Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages != ((VirtualImagesObject)arrayList[j]).IdVirtualImages)
						{
							int idVirtualImage = ((VirtualImagesObject)arrayList[j]).IdVirtualImages;
							// Each selected id is reloaded from dm_local before its history is
							// loaded and extended.
							VirtualImagesObject virtualImagesObject = Instance.dm_local.GetVirtualImageById(idVirtualImage);
							virtualImagesObject.GetCurrentArrayOfEditingHistory();
							virtualImagesObject.Reserved1 = 1;
							Instance.SetReserverdForVIO1(virtualImagesObject, 1);
							virtualImagesObject.AddEditingHistoryElementToVirtualImage(Instance.PrepareObjectForEditHistory_AutoContrast(idVirtualImage, intPercentLevel));
							Instance.dm_local.AddEditingHistoryFromArrayList(virtualImagesObject.arrayOfEditingHistory);
							Instance.AddVIOWichMustRenderToStack(virtualImagesObject.IdVirtualImages);
						}
					}
				}
			}
			// Handles the current image after the loop, subject to the Reserved1 guard.
			AutoContrast_ApplyForOneFunction(intPercentLevel);
		}

		/// <summary>
		/// Builds an auto colour enhance history element. The new EPAutoColorEnhance set replaces
		/// parametesSet_AutoColorEnhance, and its XML, which carries intPercentLevel, becomes
		/// EditingParamsSet.
		/// </summary>
		public EditingHistoryObject PrepareObjectForEditHistory_AutoColorEnhance(int localIdOfEditedImage, int intPercentLevel)
		{
			parametesSet_AutoColorEnhance = new EPAutoColorEnhance(Instance.strOfficialProgramVersion, "EPAutoColorEnhance", "Base Params", "1.0");
			parametesSet_AutoColorEnhance.intLevel = intPercentLevel;
			EditingHistoryObject editingHistoryObject = new EditingHistoryObject();
			editingHistoryObject.IdEditingHistory = 0;
			editingHistoryObject.IdVirtualPhoto = localIdOfEditedImage;
			editingHistoryObject.Order = -1;
			editingHistoryObject.ReselectParams = -1;
			editingHistoryObject.Active = 1;
			editingHistoryObject.Type = parametesSet_AutoColorEnhance.ParamType;
			editingHistoryObject.Name = parametesSet_AutoColorEnhance.ParamName;
			editingHistoryObject.Ver = parametesSet_AutoColorEnhance.ParamVer;
			editingHistoryObject.EditingParamsSet = parametesSet_AutoColorEnhance.GetFormattedStringOfXML();
			editingHistoryObject.FullSizeRender = 1;
			editingHistoryObject.InitParam = 0;
			editingHistoryObject.CashMissing = 1;
			return editingHistoryObject;
		}

		/// <summary>
		/// One-image colour enhance, guarded in the same way as the other one-image edits.
		/// </summary>
		public void AutoColorEnhance_ApplyForOneFunction(int intPercentLevel)
		{
			if (Instance.allFilesListFrame != null && Instance.allFilesListFrame.imageFrameCurrent != null)
			{
				VirtualImagesObject virtualImageByGUID = Instance.dm_local.GetVirtualImageByGUID(Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages_Global);
				if (virtualImageByGUID.MD5_OfRootImage.Length > 0 && virtualImageByGUID.Reserved1 == 0)
				{
					virtualImageByGUID.GetCurrentArrayOfEditingHistory();
					virtualImageByGUID.Reserved1 = 1;
					Instance.SetReserverdForVIO1(virtualImageByGUID, 1);
					Instance.main_photo_privew.myImageControl1.DrawingBoard1.fittoscreen();
					virtualImageByGUID.AddEditingHistoryElementToVirtualImage(Instance.PrepareObjectForEditHistory_AutoColorEnhance(virtualImageByGUID.IdVirtualImages, intPercentLevel));
					Instance.dm_local.AddEditingHistoryFromArrayList(virtualImageByGUID.arrayOfEditingHistory);
					Instance.AddVIOWichMustRenderToStack(virtualImageByGUID.IdVirtualImages);
				}
			}
		}

		/// <summary>
		/// Selection path for colour enhance; a null or empty thumbnail array still reaches the
		/// final call for the current image.
		/// </summary>
		public void AutoColorEnhanceCurrent_ApplyForSELECTED(int intPercentLevel)
		{
			if (Instance.form_ImagesList.itemThumbNailItem != null && Instance.form_ImagesList.itemThumbNailItem.Length > 0)
			{
				ArrayList arrayList = new ArrayList();
				for (int i = 0; i < Instance.form_ImagesList.itemThumbNailItem.Length; i++)
				{
					if (Instance.form_ImagesList.itemThumbNailItem[i].bool_selected)
					{
						arrayList.Add(Instance.form_ImagesList.itemThumbNailItem[i].virtualimageobject);
					}
				}
				if (arrayList.Count > 0)
				{
					for (int j = 0; j < arrayList.Count; j++)
					{
						if (Instance.allFilesListFrame == null || Instance.allFilesListFrame.imageFrameCurrent == null || Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages != ((VirtualImagesObject)arrayList[j]).IdVirtualImages)
						{
							int idVirtualImage = ((VirtualImagesObject)arrayList[j]).IdVirtualImages;
							VirtualImagesObject virtualImagesObject = Instance.dm_local.GetVirtualImageById(idVirtualImage);
							virtualImagesObject.GetCurrentArrayOfEditingHistory();
							virtualImagesObject.Reserved1 = 1;
							Instance.SetReserverdForVIO1(virtualImagesObject, 1);
							virtualImagesObject.AddEditingHistoryElementToVirtualImage(Instance.PrepareObjectForEditHistory_AutoColorEnhance(idVirtualImage, intPercentLevel));
							Instance.dm_local.AddEditingHistoryFromArrayList(virtualImagesObject.arrayOfEditingHistory);
							Instance.AddVIOWichMustRenderToStack(virtualImagesObject.IdVirtualImages);
						}
					}
				}
			}
			// The current image is handled only here, so it gets the edit once.
			AutoColorEnhance_ApplyForOneFunction(intPercentLevel);
		}

		/// <summary>
		/// Removes the deleted images from the current list by global id and moves the view to a
		/// neighbour. indexOfLastRemoved ends as the index of the last removal. The new current
		/// image is the one just before that index, or the first one when indexOfLastRemoved is 0.
		/// Example: with 5 images, removing index 3 leaves 4 and shows the new item at index 2.
		/// </summary>
		public void RemoveCorrectFromListAndChangeView(ArrayList SelectedVIOs)
		{
			// -1 means no image matched, and then the view is left unchanged.
			int indexOfLastRemoved = -1;
			for (int i = 0; i < SelectedVIOs.Count; i++)
			{
				for (int j = 0; j < Instance.arrayCurrentListOfVirtualImages.Count; j++)
				{
					VirtualImagesObject virtualImagesObject = (VirtualImagesObject)SelectedVIOs[i];
					VirtualImagesObject virtualImagesObject2 = (VirtualImagesObject)arrayCurrentListOfVirtualImages[j];
					// Images are matched by global id, so an image that appears more than once in
					// the list is removed at each matching place.
					if (virtualImagesObject.IdVirtualImages_Global == virtualImagesObject2.IdVirtualImages_Global)
					{
						arrayCurrentListOfVirtualImages.RemoveAt(j);
						indexOfLastRemoved = j;
					}
				}
			}
			if (indexOfLastRemoved >= 0)
			{
				VirtualImagesObject virtualImagesObject3 = new VirtualImagesObject();
				// When the list becomes empty, no new current image is set.
				if (arrayCurrentListOfVirtualImages.Count == 0)
				{
					virtualImagesObject3 = new VirtualImagesObject();
				}
				else if (indexOfLastRemoved <= arrayCurrentListOfVirtualImages.Count)
				{
					if (indexOfLastRemoved == 0)
					{
						virtualImagesObject3 = (VirtualImagesObject)arrayCurrentListOfVirtualImages[0];
					}
					else if (indexOfLastRemoved > 0)
					{
						virtualImagesObject3 = (VirtualImagesObject)arrayCurrentListOfVirtualImages[indexOfLastRemoved - 1];
					}
					SetCurrentImageObjectAndRefreshMainView(virtualImagesObject3);
				}
			}
		}

		/// <summary>
		/// Confirms and performs a removal according to filtercomplex.currentType. Nothing happens
		/// for an empty list, a null filter, any other type, or a dialog result the code does not
		/// handle. Each dialog is disposed straight after ShowDialog, and only its result is used
		/// afterwards. The list and the view change only after a handled result.
		/// </summary>
		public void removeViosLocal(ArrayList SelectedVIOs)
		{
			if (SelectedVIOs.Count > 0 && Instance.filtercomplex != null)
			{
				switch (Instance.filtercomplex.currentType)
				{
				case ENUM_LAST_SELECT_TYPE.FOLDER:
				{
					EasyDigitalPhotoEditor.Windows.DeleteSelectedImagesFromFolder deleteSelectedImagesFromFolder = new EasyDigitalPhotoEditor.Windows.DeleteSelectedImagesFromFolder(SelectedVIOs);
					DialogResult dialogResult = deleteSelectedImagesFromFolder.ShowDialog();
					deleteSelectedImagesFromFolder.Dispose();
					// OK deletes both the database rows and the files; DeletePhotoFromDisk removes
					// the rows itself.
					if (dialogResult == DialogResult.OK)
					{
						DeletePhotoFromDisk(SelectedVIOs);
						RemoveCorrectFromListAndChangeView(SelectedVIOs);
					}
					else if (dialogResult == DialogResult.Ignore)
					{
						DeletePhotoFromDatabase(SelectedVIOs);
						RemoveCorrectFromListAndChangeView(SelectedVIOs);
					}
					break;
				}
				case ENUM_LAST_SELECT_TYPE.NEWCURRENTFILE:
				{
					EasyDigitalPhotoEditor.Windows.DeleteSelectedImagesFromFolder deleteSelectedImagesFromFolder2 = new EasyDigitalPhotoEditor.Windows.DeleteSelectedImagesFromFolder(SelectedVIOs);
					DialogResult dialogResult2 = deleteSelectedImagesFromFolder2.ShowDialog();
					deleteSelectedImagesFromFolder2.Dispose();
					if (dialogResult2 == DialogResult.OK)
					{
						// This branch calls dm_local directly before DeletePhotoFromDisk, which
						// goes through DeletePhotoFromDatabase as well. That second call refreshes
						// thumbnails outside VIEW mode.
						Instance.dm_local.DeleteAllPhotosFromDataBase(SelectedVIOs);
						DeletePhotoFromDisk(SelectedVIOs);
						RemoveCorrectFromListAndChangeView(SelectedVIOs);
					}
					else if (dialogResult2 == DialogResult.Ignore)
					{
						// Ignore removes the database rows without the thumbnail refresh, because
						// it calls dm_local directly.
						Instance.dm_local.DeleteAllPhotosFromDataBase(SelectedVIOs);
						RemoveCorrectFromListAndChangeView(SelectedVIOs);
					}
					break;
				}
				case ENUM_LAST_SELECT_TYPE.ALBUM:
				{
					EasyDigitalPhotoEditor.Windows.DeleteSelectedImagesFromAlbum deleteSelectedImagesFromAlbum = new EasyDigitalPhotoEditor.Windows.DeleteSelectedImagesFromAlbum(SelectedVIOs, Instance.filtercomplex.GetlastSelectedAlbum());
					DialogResult dialogResult3 = deleteSelectedImagesFromAlbum.ShowDialog();
					deleteSelectedImagesFromAlbum.Dispose();
					if (dialogResult3 == DialogResult.OK)
					{
						// OK only detaches the photos from the last selected album; the photos and
						// files stay.
						DeletePhotoFromAlbum(SelectedVIOs, Instance.filtercomplex.lastSelectedAlbumId);
						RemoveCorrectFromListAndChangeView(SelectedVIOs);
					}
					break;
				}
				case ENUM_LAST_SELECT_TYPE.KEYWORD:
				{
					EasyDigitalPhotoEditor.Windows.DeleteSelectedImagesFromKeyword deleteSelectedImagesFromKeyword = new EasyDigitalPhotoEditor.Windows.DeleteSelectedImagesFromKeyword(SelectedVIOs, Instance.filtercomplex.GetlastSelectedKeyword());
					DialogResult dialogResult4 = deleteSelectedImagesFromKeyword.ShowDialog();
					deleteSelectedImagesFromKeyword.Dispose();
					if (dialogResult4 == DialogResult.OK)
					{
						// OK only detaches the photos from the last selected keyword.
						DeletePhotoFromKeyword(SelectedVIOs, Instance.filtercomplex.lastSelectedKeywordId);
						RemoveCorrectFromListAndChangeView(SelectedVIOs);
					}
					break;
				}
				}
			}
		}

		/// <summary>
		/// Wraps the current image in a one-item list for removeViosLocal. Unlike the edit paths,
		/// it does not check Reserved1; it requires only a current frame and a non-empty
		/// MD5_OfRootImage.
		/// </summary>
		public void RemoveSelectedImage_ApplyForOneFunction()
		{
			if (Instance.allFilesListFrame != null && Instance.allFilesListFrame.imageFrameCurrent != null)
			{
				VirtualImagesObject virtualImageByGUID = Instance.dm_local.GetVirtualImageByGUID(Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages_Global);
				if (virtualImageByGUID.MD5_OfRootImage.Length > 0)
				{
					// The object is reloaded by global id, so removal works on the stored copy.
					ArrayList arrayList = new ArrayList();
					virtualImageByGUID.GetCurrentArrayOfEditingHistory();
					arrayList.Add(virtualImageByGUID);
					removeViosLocal(arrayList);
				}
			}
		}

		/// <summary>
		/// Collects the selected thumbnails only when currentImageObject is set. Otherwise an empty
		/// list is passed, which removeViosLocal ignores.
		/// </summary>
		public void RemoveSelectedImages_ApplyForAllFunction()
		{
			if (Instance.form_ImagesList.itemThumbNailItem != null && Instance.form_ImagesList.itemThumbNailItem.Length > 0)
			{
				ArrayList arrayList = new ArrayList();
				if (currentImageObject != null)
				{
					for (int i = 0; i < Instance.form_ImagesList.itemThumbNailItem.Length; i++)
					{
						if (Instance.form_ImagesList.itemThumbNailItem[i].bool_selected)
						{
							arrayList.Add(Instance.form_ImagesList.itemThumbNailItem[i].virtualimageobject);
						}
					}
				}
				removeViosLocal(arrayList);
			}
		}

		/// <summary>
		/// true removes only the current image and does nothing when there is none; false removes
		/// the selected thumbnails.
		/// </summary>
		public void RemoveSelectedImages(bool deletingonlycurrent)
		{
			if (deletingonlycurrent)
			{
				if (currentImageObject != null)
				{
					RemoveSelectedImage_ApplyForOneFunction();
				}
			}
			else
			{
				RemoveSelectedImages_ApplyForAllFunction();
			}
		}

		/// <summary>
		/// Removes the database rows first, then hands each existing file to Recycler.DelFile.
		/// </summary>
		public void DeletePhotoFromDisk(ArrayList arraylist)
		{
			DeletePhotoFromDatabase(arraylist);
			for (int i = 0; i < arraylist.Count; i++)
			{
				VirtualImagesObject virtualImagesObject = (VirtualImagesObject)arraylist[i];
				string fullName = virtualImagesObject.FullName;
				// Paths whose file no longer exists are skipped, so rows are still removed for
				// files that are already gone.
				if (!File.Exists(fullName))
				{
					continue;
				}
				// An exception on one file is swallowed, so the remaining files are still
				// processed.
				try
				{
					Recycler.DelFile(fullName);
				}
				catch (Exception)
				{
				}
			}
		}

		public void DeletePhotoFromDatabase(ArrayList arraylist)
		{
			Instance.dm_local.DeleteAllPhotosFromDataBase(arraylist);
			// Thumbnails are rebuilt only when the program mode is not VIEW.
			if (currentProgramMode != ENUM_PROGRAM_MODES.VIEW)
			{
				Instance.ShowThubnailsOfSelectedAlbumNode();
			}
		}

		/// <summary>
		/// Removes only the link between the photos and album idAlbum through dm_local. Thumbnails
		/// are refreshed outside VIEW mode.
		/// </summary>
		public void DeletePhotoFromAlbum(ArrayList arraylist, int idAlbum)
		{
			Instance.dm_local.RemoveAlbumAttachingFromPhotos(arraylist, idAlbum);
			if (currentProgramMode != ENUM_PROGRAM_MODES.VIEW)
			{
				Instance.ShowThubnailsOfSelectedAlbumNode();
			}
		}

		/// <summary>
		/// Removes only the link between the photos and keyword idKeyWord, with the same thumbnail
		/// refresh rule.
		/// </summary>
		public void DeletePhotoFromKeyword(ArrayList arraylist, int idKeyWord)
		{
			Instance.dm_local.RemoveKeywordAttachingFromPhotos(arraylist, idKeyWord);
			if (currentProgramMode != ENUM_PROGRAM_MODES.VIEW)
			{
				Instance.ShowThubnailsOfSelectedAlbumNode();
			}
		}

		private void toolStripButton5_Click(object sender, EventArgs e)
		{
			RunViewConfiguration_StartingOfCURRENTImageInitialisation("c:\\!!!!!!!Фотографии!!!!!!!!!\\DSC_7226.jpg");
		}

		private void toolStripButton4_Click(object sender, EventArgs e)
		{
			RunViewConfiguration_StartingOfCURRENTImageInitialisation("C:\\Русская живопись часть6 (HQ)\\Илья РЕПИН\\Илья РЕПИН (1844-1930). Какой простор!. Холст, масло\\0repin_Kakoy_prostor1.jpg");
		}

		private void toolStripButton7_Click(object sender, EventArgs e)
		{
			RunViewConfiguration_StartingOfCURRENTImageInitialisation("c:\\1234\\Кисель????.JPG");
		}

		/// <summary>
		/// Dispatches on the Tag string of the clicked menu item, so sender must be a
		/// ToolStripMenuItem with a non-null Tag. An empty tag returns at once, and an unknown tag
		/// falls through without action.
		/// </summary>
		private void MainMenuClick(object sender, EventArgs e)
		{
			string text = (sender as ToolStripMenuItem).Tag.ToString();
			if (text.Length <= 0)
			{
				return;
			}
			switch (text)
			{
			case "FULLSCREEN":
				Instance.RunFullScreen();
				break;
			case "ADDFOLDER":
				Add_Folder_Main();
				break;
			case "RUNSLIDESHOW":
				Instance.RunSlideShow();
				break;
			case "EXPORTPHOTOS":
				// Switching into export mode happens only once; clicking again while already in
				// EXPORT leaves the layout untouched.
				if (currentProgramMode != ENUM_PROGRAM_MODES.EXPORT)
				{
					currentProgramMode = ENUM_PROGRAM_MODES.EXPORT;
					// Export mode sets CurrentConfiguration to "EDIT", then recolours the menu
					// buttons and rebuilds the layout in that order.
					CurrentConfiguration = "EDIT";
					FillColorOfButtonsMainMenu();
					ReconfigLayaut();
				}
				break;
			// Ratings map directly: CLEARRATING gives 0 and the tags "1" to "5" give the same
			// numbers.
			case "CLEARRATING":
				Instance.SetCurrentRating(0);
				break;
			case "1":
				Instance.SetCurrentRating(1);
				break;
			case "2":
				Instance.SetCurrentRating(2);
				break;
			case "3":
				Instance.SetCurrentRating(3);
				break;
			case "4":
				Instance.SetCurrentRating(4);
				break;
			case "5":
				Instance.SetCurrentRating(5);
				break;
			// Colour labels map CLEARLABEL to 0 and RED, YELLOW, GREEN, BLUE, VIOLET to 1 to 5 in
			// that order.
			case "CLEARLABEL":
				Instance.SetCurrentColor(0);
				break;
			case "RED":
				Instance.SetCurrentColor(1);
				break;
			case "YELLOW":
				Instance.SetCurrentColor(2);
				break;
			case "GREEN":
				Instance.SetCurrentColor(3);
				break;
			case "BLUE":
				Instance.SetCurrentColor(4);
				break;
			case "VIOLET":
				Instance.SetCurrentColor(5);
				break;
			case "NOTE":
				Instance.RunNotesWritingShow();
				break;
			// Rotate and flip menu items use the one-image path, so they affect only the current
			// image, not the selection.
			case "ROTATELEFT":
				Instance.RotateCurrentImage_ApplyForOneFunction(ENUM_ROTATE.LEFT);
				break;
			case "ROTATERIGHT":
				Instance.RotateCurrentImage_ApplyForOneFunction(ENUM_ROTATE.RIGHT);
				break;
			case "FLIPHORIZONTAL":
				Instance.RotateCurrentImage_ApplyForOneFunction(ENUM_ROTATE.MIRROR_X);
				break;
			case "FLIPVERTICAL":
				Instance.RotateCurrentImage_ApplyForOneFunction(ENUM_ROTATE.MIRROR_Y);
				break;
			case "RELOCATE":
				Instance.RelocateCurrentFile();
				break;
			case "UNDO":
				Instance.ApplyForCURRENTFunctionReset();
				break;
			case "COPYFULLPATH":
				Instance.CopyFullPathOfOriginalToClipboard();
				break;
			case "PROPERTIES":
				Instance.ShowCurrentProperties();
				break;
			// Each zoom item sets the zoom type and then applies it; setting it alone would not
			// change the view.
			case "FIT":
				Instance.SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_FIT);
				Instance.ApplyCurrentZoomType();
				break;
			case "FILL":
				Instance.SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_FILL);
				Instance.ApplyCurrentZoomType();
				break;
			case "ACTUALSIZE":
				Instance.SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_AS_IS);
				Instance.ApplyCurrentZoomType();
				break;
			case "NEXT":
				Instance.ListToNextImage();
				break;
			case "PREV":
				Instance.ListToToPrevImage();
				break;
			// The menu removes only the current image, through the confirm dialog of
			// removeViosLocal.
			case "REMOVEPHOTO":
				Instance.RemoveSelectedImages(true);
				break;
			}
		}
	}
}
