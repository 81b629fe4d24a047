/*
 * Opens an image file or a folder in the viewer and lets the user step through the folder's
 * images. An opened file is shown at once, its folder is registered as a catalogue node, and every
 * sibling file is queued so it can be catalogued. The first image at start-up goes through the
 * same steps on a background thread that blocks until indexing and frame preparation finish. The
 * methods share state: currentImageObject, the allFilesListFrame navigator,
 * boolIsThisFirstImageLoading, and arrayCurrentListOfVirtualImages, which is swapped under
 * localLockerForArrayList. The NEWCURRENTFILE filter type, set when a single file is opened, makes
 * the next/previous methods queue neighbours that are not yet catalogued.
 */
#region Using derectives

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Reestr;
#endregion

namespace Reestr
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs on the thread started by RunViewConfiguration_StartingOfFIRSTImageInitialisation.
        /// It shows strCurrentFullNameOfFileOrDir, indexes its folder, builds a fresh frame
        /// navigator around the catalogued image, and returns only after both the current and the
        /// next frame report ready.
        /// </summary>
        public void ThreadLoadingFirstImage()
        {
            if (File.Exists(strCurrentFullNameOfFileOrDir))
            {
                string s_fnwe = Path.GetFileNameWithoutExtension(strCurrentFullNameOfFileOrDir);
                string s_ext = Path.GetExtension(strCurrentFullNameOfFileOrDir);
                string s_dir = Path.GetDirectoryName(strCurrentFullNameOfFileOrDir);
                strCurrentDirectory = Path.GetDirectoryName(strCurrentFullNameOfFileOrDir);
                Instance.SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_FIT);

                // The file is decoded straight onto the preview before any hashing or indexing, so
                // something is on screen during the slow steps below.
                Instance.main_photo_privew.myImageControl1.Image = GetImageFromFileName(strCurrentFullNameOfFileOrDir, s_ext);

                // A bare file name gives an empty directory, so the working folder, where the file
                // was found, is used as the base and the path is made absolute before hashing,
                // cataloguing and sibling listing.
                if (s_dir.Length == 0)
                {
                    s_dir = Directory.GetCurrentDirectory();
                    strCurrentFullNameOfFileOrDir = Path.Combine(s_dir, strCurrentFullNameOfFileOrDir);
                }

                // The hash is the key for finding this image in the catalogue, both in
                // SaveDirectoryWithImagesToDB and in the lookup after it.
                string currentMd5 = GetMD5FromFileName(strCurrentFullNameOfFileOrDir);

                // Blocks this thread until one of two things happens: the folder is found already
                // catalogued with this image fully registered, or background indexing reports that
                // all hashes are read. The hash lookup below therefore runs only after that point.
                // The folder is attached under the node found by a fixed GUID.
                bool localcontrol = SaveDirectoryWithImagesToDB(currentMd5, s_dir, Instance.dm_local.GetFolderNodeIdByGuid(new Guid("00000000-0000-0000-0000-000000000001")), false);
                SetToolStripEnable(toolStripButton_Organize, true);
                SetToolStripEnable(toolStripButton_Export, true);
                SetToolStripEnable(toolStripButton_SlideShow, true);
                SetToolStripEnable(toolStripButton_Edit, true);
                // The filter is set to FOLDER, not NEWCURRENTFILE, before thumbnails are shown, so
                // the next/previous methods will not queue uncatalogued neighbours for this
                // session.
                Instance.filtercomplex.currentType = ENUM_LAST_SELECT_TYPE.FOLDER;
                Instance.filtercomplex.lastSelectedFolder = s_dir;

                ShowThubnailsOfSelectedAlbumNode();  

                EasyDigitalPhotoEditor.VirtualImagesObject tempVIO = dm_local.GetVirtualImageByMD5(currentMd5);
                currentImageObject = new EasyDigitalPhotoEditor.VirtualImagesObject();
                currentImageObject = tempVIO;
                currentImageObject.GetCurrentArrayOfEditingHistory();
                // Rating and colour mark reach the preview only while the main view is the active
                // window, the same check UpdateRatingColorAndOtherBycurrentImageObject makes.
                if (currentActivePanelWindow == ENUM_PROGRAM_Active_Windows.MAINVIEW)
                {
                    main_photo_privew.intStarRating = currentImageObject.Rating;
                    main_photo_privew.UpdateCurrentRating();

                    main_photo_privew.intColorLabel = currentImageObject.ColorMark;
                    main_photo_privew.UpdateCurrentColorMark();

                }

                // A new navigator is built with every current-slot flag false, so the IsFileReady
                // wait below cannot be satisfied by readiness left over from an earlier frame.
                EasyDigitalPhotoEditor.AllFilesListFrame tempAll = new EasyDigitalPhotoEditor.AllFilesListFrame();
                tempAll.imageFrameCurrent.IsFileReady        = false;
                tempAll.imageFrameCurrent.IsFileGood         = false;
                tempAll.imageFrameCurrent.OriginalPassed     = false;
                tempAll.imageFrameCurrent.CashPassed         = false;
                tempAll.imageFrameCurrent.ThumbnailPassed    = false;

            
                tempAll.InitCurrentPosition(currentImageObject);
                tempAll.localimageobject = currentImageObject;
                allFilesListFrame = tempAll;

                tempAll.RunPrepareCurrentImage_new();
                SetImageToFormView();

                while (!allFilesListFrame.imageFrameCurrent.IsFileReady) Thread.Sleep(100);
                

                // The first-image flag is cleared only after the current frame reports ready. Both
                // waits poll every 100 ms with no timeout, so this thread stays alive until the
                // next frame is ready as well.
                boolIsThisFirstImageLoading = false;
                while (!allFilesListFrame.imageFrameNext.IsFileReady) Thread.Sleep(100);

                return;
            }
            else
            {
                // For a missing file the path is cleared and a message shown, but
                // boolIsThisFirstImageLoading is left as it was.
                UserMessages.Message("The file does not exist", "Wrong input parameter 4 ");
                strCurrentFullNameOfFileOrDir = "";
            }
        }

        /// <summary>
        /// Copies the current image's rating and colour mark into the preview and refreshes both.
        /// It does nothing unless the main view is the active window.
        /// </summary>
        public void UpdateRatingColorAndOtherBycurrentImageObject()
        {
            if (currentActivePanelWindow == ENUM_PROGRAM_Active_Windows.MAINVIEW)
            {
                main_photo_privew.intStarRating = currentImageObject.Rating;
                main_photo_privew.UpdateCurrentRating();

                main_photo_privew.intColorLabel = currentImageObject.ColorMark;
                main_photo_privew.UpdateCurrentColorMark();
            }
        }

        /// <summary>
        /// Makes element 0 of the current list the current image and rebuilds the navigator around
        /// it. With an empty list nothing changes, including the existing navigator.
        /// </summary>
        public void InitFirstImageOfSelectedArray()
        {
            if (arrayCurrentListOfVirtualImages.Count > 0)
            {
                EasyDigitalPhotoEditor.VirtualImagesObject LocalVIO = (EasyDigitalPhotoEditor.VirtualImagesObject)arrayCurrentListOfVirtualImages[0];
                currentImageObject = new EasyDigitalPhotoEditor.VirtualImagesObject();
                currentImageObject = LocalVIO;
                currentImageObject.GetCurrentArrayOfEditingHistory();
                UpdateRatingColorAndOtherBycurrentImageObject();
                EasyDigitalPhotoEditor.AllFilesListFrame tempAll = new EasyDigitalPhotoEditor.AllFilesListFrame();
                tempAll.imageFrameCurrent.IsFileReady = false;
                tempAll.imageFrameCurrent.IsFileGood = false;
                tempAll.imageFrameCurrent.OriginalPassed = false;
                tempAll.imageFrameCurrent.CashPassed = false;
                tempAll.imageFrameCurrent.ThumbnailPassed = false;
                tempAll.InitCurrentPosition(currentImageObject);
                tempAll.localimageobject = currentImageObject;
                allFilesListFrame = tempAll;
                // The list control selects the same first element, and the selection is collected
                // before the frame is prepared and shown.
                Instance.form_ImagesList.SelectFirstElement((EasyDigitalPhotoEditor.VirtualImagesObject)arrayCurrentListOfVirtualImages[0]);
                Instance.CollectSelectedImages();

                

                tempAll.RunPrepareCurrentImage_new();
                SetImageToFormView();
            }
        }


        /// <summary>
        /// Lists the folder's supported files and queues each one with the given folder node id
        /// through the method below.
        /// </summary>
        public void PutFolderToStack(string strFullFolder, int intIdFolderNode)
        {
            ArrayList arrayListOfFilesFromFolder = GetAllFilesFromFolder(strFullFolder, allSuportedExtensions, false);

            PutArrayListWithNewFilesToStackFactory(arrayListOfFilesFromFolder, intIdFolderNode);
            
        }

        /// <summary>
        /// Wraps each FileData in an ObjectFileDataAndAtributs tagged with the folder node id and
        /// pushes it onto stackForNewAddedFiles. Each entry is cast to FileData, so the list must
        /// hold only that type.
        /// </summary>
        public void PutArrayListWithNewFilesToStackFactory(ArrayList arraylistwithnewFiles, int intIdFolderNode)
        {
            int iCount = arraylistwithnewFiles.Count;
            for (int i = 0; i < iCount; ++i)
            {
                stackForNewAddedFiles.Push(new EasyDigitalPhotoEditor.ObjectFileDataAndAtributs((EasyDigitalPhotoEditor.FileData)arraylistwithnewFiles[i], intIdFolderNode));
            }
            // The stored count is the size of the whole stack, so it includes items pushed earlier
            // and not yet taken off.
            intCountOfStackForForNewAddedFiles = stackForNewAddedFiles.Count;
        }

        /// <summary>
        /// Registers str_currentDir as a folder node under int_destinationFolder and indexes its
        /// files. Returns true only when the node was already present and the image with
        /// strCurrentMD5 has positive virtual-image, Idtn and folder ids. Otherwise it returns
        /// false after the indexing thread reports that all hashes are read.
        /// </summary>
        public bool SaveDirectoryWithImagesToDB(string strCurrentMD5, string str_currentDir, int int_destinationFolder, bool bool_ShowWaiterWindow)
        {
            ArrayList arrayListOfFilesFromFolder = GetAllFilesFromFolder(str_currentDir, allSuportedExtensions, false);
            int iCount = arrayListOfFilesFromFolder.Count;
            boolWaiterStop = false;
            int id_parent = int_destinationFolder;
            // The node is named by the last path segment. For example, C:\Photos\Trip gives the
            // name Trip.
            EasyDigitalPhotoEditor.FolderNode tempNode = new EasyDigitalPhotoEditor.FolderNode(str_currentDir,
                                                                                                new DirectoryInfo(str_currentDir).Name ?? "", EasyDigitalPhotoEditor.FolderNodeTypes.FOLDERNODE);
            Instance.local_fn = tempNode;
            // tempNode is passed by ref, and its IdFolders is read after this call to tell the
            // indexing worker which node the files belong to.
            EasyDigitalPhotoEditor.DbQueryResult result = Instance.dm_local.AddNewGroupFolderNode(ref tempNode, id_parent);
            if (result == EasyDigitalPhotoEditor.DbQueryResult.ALRADYPRESENT)
            {
                EasyDigitalPhotoEditor.VirtualImagesObject tempVirtualImage = dm_local.GetVirtualImageByMD5(strCurrentMD5);

                // All three ids must be positive to skip indexing. A present folder whose image
                // lacks any of them is indexed again below.
                if ((tempVirtualImage.IdVirtualImages > 0) && (tempVirtualImage.Idtn > 0) && (tempVirtualImage.IdFolders > 0))
                {
                    return true;
                }
            }
            // The worker receives the same file list both in its constructor and as the thread
            // start argument.
            EasyDigitalPhotoEditor.MainThreadLoadImages d = new EasyDigitalPhotoEditor.MainThreadLoadImages(arrayListOfFilesFromFolder);
            d.iIdFolderNode = tempNode.IdFolders;
            
            Thread Load_Images_To_DB = new Thread(d.DoMainWork);
            Load_Images_To_DB.IsBackground = true;
            // A background thread at the lowest priority does not keep the process alive on exit
            // and yields to the interface and loading work.
            Load_Images_To_DB.Priority = ThreadPriority.Lowest;
            Load_Images_To_DB.Start(arrayListOfFilesFromFolder);
            
            // ShowDialog is modal, so when the waiter is requested this method blocks until the
            // dialog closes and only then starts polling. The progress runs from 1 to the file
            // count; for 40 files, int_maxValue is 40.
            if (bool_ShowWaiterWindow)
            {
                indexingImagesDialogWaiter = new EasyDigitalPhotoEditor.IndexingImagesDialogWaiter();
                indexingImagesDialogWaiter.int_currentvalue = 1;
                indexingImagesDialogWaiter.int_maxValue = iCount;
                indexingImagesDialogWaiter.init();
                indexingImagesDialogWaiter.ShowDialog();
            }
            // Polls every 100 ms with no timeout until the worker sets
            // local_boolIsAllHashesReadReady.
            while (!d.local_boolIsAllHashesReadReady)
            {
                Thread.Sleep(100);
            }
            boolWaiterStop = true;
            return false;
        }

        /// <summary>
        /// Starts the first-image thread only while boolIsThisFirstImageLoading is set. That thread
        /// clears the flag after the current frame is ready, and opening a file through the method
        /// further down also clears it.
        /// </summary>
        public void RunViewConfiguration_StartingOfFIRSTImageInitialisation()
        {
            if (boolIsThisFirstImageLoading)
            {
                LoadingFirstImage = new Thread(ThreadLoadingFirstImage);
                LoadingFirstImage.IsBackground = true;
                LoadingFirstImage.Start();
            }
        }        
        
        /// <summary>
        /// Classifies a file before it is opened. It returns 0 for a file that passes, 1 when it
        /// does not exist, 100 when it is larger than 200 MB, -1 when its length cannot be read,
        /// and 5 when it fails the decode test.
        /// </summary>
        public int FileTest(string strCurrentFullNameOfFile)
        {
            int Test_Return = 0;
            string s_path;
            string s_ext;
            string s_dir;


            if (File.Exists(strCurrentFullNameOfFile))
            {
                s_path = Path.GetFileNameWithoutExtension(strCurrentFullNameOfFile);
                s_ext  = Path.GetExtension(strCurrentFullNameOfFile);
                s_dir  = Path.GetDirectoryName(strCurrentFullNameOfFile);
                
                try
                {
                    FileInfo localfileinfo = new FileInfo(strCurrentFullNameOfFile);
                    long localfilelength = localfileinfo.Length;
                    // The limit is 200 × 1024 × 1024 = 209,715,200 bytes. A file of 209,715,201
                    // bytes returns 100, while one of exactly 209,715,200 goes on to the decode
                    // test.
                    if (localfilelength > (200 * 1024 * 1024)) return 100;
                }
                catch (Exception)
                {
                    return -1;
                }

                // The decode test runs only after the size check, so oversized files are never
                // decoded.
                bool tb = IsFileDecodedGood(strCurrentFullNameOfFile, s_ext);
                if (!tb)
                {
                    return 5;
                }
            }
            else
            {
                return 1;
            }

            return Test_Return;
        }
        
        /// <summary>
        /// Opens a path passed in from outside. An existing file is shown in VIEW layout with its
        /// folder registered and every sibling queued for cataloguing. An existing directory is
        /// handed to AddDirectoryToDb_New. Anything else gives a message and clears the stored
        /// path.
        /// </summary>
        public void RunViewConfiguration_StartingOfCURRENTImageInitialisation(string newFileNameOrDir)
        {
            // The wildcard characters ? and * are replaced with underscores before the existence
            // checks. For example, a?b*.jpg becomes a_b_.jpg.
            newFileNameOrDir = newFileNameOrDir.Replace("?","_").Replace("*","_");
            if (File.Exists(newFileNameOrDir))
            {
                /// Устрйоство активного окна
                Instance.currentActivePanelType = ENUM_PROGRAM_Active_Panels.MainView;
                boolIsThisFirstImageLoading = false;
                CurrentConfiguration = "VIEW";
                // The layout switches to VIEW and the menu colours are refreshed before anything
                // loads, so the image lands in the view layout.
                ReconfigLayaut();
                FillColorOfButtonsMainMenu();
                string s_path = Path.GetFileNameWithoutExtension(newFileNameOrDir);
                string s_ext  = Path.GetExtension(newFileNameOrDir);
                string s_dir  = Path.GetDirectoryName(newFileNameOrDir);
                strCurrentDirectory = Path.GetDirectoryName(newFileNameOrDir);
                Instance.SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_FIT);

                if (s_dir.Length == 0)
                {
                    s_dir = Directory.GetCurrentDirectory();
                    newFileNameOrDir = Path.Combine(s_dir, newFileNameOrDir);
                }

                string localMD5       = GetMD5FromFileName(newFileNameOrDir);
                EasyDigitalPhotoEditor.VirtualImagesObject tempVIO = dm_local.GetVirtualImageByMD5(localMD5);
                // The catalogue record's FullName is overwritten with the path as opened, so later
                // steps use this absolute path.
                tempVIO.FullName = newFileNameOrDir;


                EasyDigitalPhotoEditor.AllFilesListFrame tempAll = new EasyDigitalPhotoEditor.AllFilesListFrame();
                tempAll.imageFrameCurrent.IsFileReady     = false;
                tempAll.imageFrameCurrent.IsFileGood      = false;
                tempAll.imageFrameCurrent.OriginalPassed  = false;
                tempAll.imageFrameCurrent.CashPassed      = false;
                tempAll.imageFrameCurrent.ThumbnailPassed = false;

                allFilesListFrame = new EasyDigitalPhotoEditor.AllFilesListFrame();
                // A positive id means the file is already catalogued. Its record, history and
                // ratings are used, and the view is filled through SetImageToFormView.
                if (tempVIO.IdVirtualImages > 0)
                {
                    currentImageObject = tempVIO;
                    currentImageObject.GetCurrentArrayOfEditingHistory();
                    CurrentRetingsAndOthersToCorrentView(currentImageObject);
                    allFilesListFrame.imageFrameCurrent.thisStatusedImageIsShowed =EasyDigitalPhotoEditor.ENUM_IMAGE_STATUS.UNKNOWN;
                    SetImageToFormView();
                }
                else
                {
                    // An uncatalogued file is decoded directly onto the preview. The current
                    // object is a bare record holding only the path until the render queue fills
                    // it in.
                    Instance.main_photo_privew.myImageControl1.Image = GetImageFromFileName(newFileNameOrDir, s_ext);
                    currentImageObject = new EasyDigitalPhotoEditor.VirtualImagesObject();
                    currentImageObject.FullName = newFileNameOrDir;
                }


                // The navigator built here replaces the one created just above, and it carries the
                // chosen current object.
                tempAll.localimageobject = currentImageObject;
                allFilesListFrame = tempAll;
                base.Show();
                Activate();
                BringToFront();



                // NEWCURRENTFILE is the filter type the next/previous methods check before queuing
                // neighbours whose id is still zero or less.
                Instance.filtercomplex.currentType = ENUM_LAST_SELECT_TYPE.NEWCURRENTFILE;
                Instance.filtercomplex.lastSelectedFolder = s_dir;

                ArrayList arrayListOfFilesFromFolder = GetAllFilesFromFolder(s_dir, allSuportedExtensions, false);

                int file_Count = arrayListOfFilesFromFolder.Count;

                folderNodeOfOpenedFile = new EasyDigitalPhotoEditor.FolderNode(s_dir,
                                                                            new DirectoryInfo(s_dir).Name ?? "", EasyDigitalPhotoEditor.FolderNodeTypes.FOLDERNODE);
                Instance.local_fn = folderNodeOfOpenedFile;
                // folderNodeOfOpenedFile is passed by ref, so its IdFolders after this call is the
                // id given to every queued file below and later by navigation.
                EasyDigitalPhotoEditor.DbQueryResult result = Instance.dm_local.AddNewGroupFolderNode(ref folderNodeOfOpenedFile, Instance.dm_local.GetFolderNodeIdByGuid(new Guid("00000000-0000-0000-0000-000000000001")));
                ArrayList local_ArrayForArrayCurrentListOfVirtualImages = new ArrayList();
                // Each sibling gets a bare record with path, folder, extension and name. It is
                // queued with its zero-based list position i and the flag false, so the render
                // queue can write results back into that slot.
                for (int i = 0; i < file_Count; ++i)
                {
                    EasyDigitalPhotoEditor.VirtualImagesObject local_VirtualFileObject = new EasyDigitalPhotoEditor.VirtualImagesObject();
                    local_VirtualFileObject.FullName          = ((EasyDigitalPhotoEditor.FileData)arrayListOfFilesFromFolder[i]).FullName;
                    local_VirtualFileObject.Folder            = ((EasyDigitalPhotoEditor.FileData)arrayListOfFilesFromFolder[i]).Folder;
                    local_VirtualFileObject.Ext               = ((EasyDigitalPhotoEditor.FileData)arrayListOfFilesFromFolder[i]).Extension;
                    local_VirtualFileObject.Name              = ((EasyDigitalPhotoEditor.FileData)arrayListOfFilesFromFolder[i]).Name;
                    local_ArrayForArrayCurrentListOfVirtualImages.Add(local_VirtualFileObject);

                    EasyDigitalPhotoEditor.VIOWithArrayIdToUpdate localObject = new EasyDigitalPhotoEditor.VIOWithArrayIdToUpdate();
                    localObject.filedata                                      = ((EasyDigitalPhotoEditor.FileData)arrayListOfFilesFromFolder[i]);
                    localObject.intIdFolderNode                               = folderNodeOfOpenedFile.IdFolders;
                    localObject.int_AdOfVIOinMainArray                        = i;
                    localObject.localvio                                      = local_VirtualFileObject;
                    AddVIOWithIDSWichMustRenderToStack(localObject, false);
                }

                // The list is swapped while holding localLockerForArrayList. The old list is
                // cleared in place before the new one is assigned, so any code still holding the
                // old reference sees it empty.
                System.Threading.Monitor.Enter(localLockerForArrayList);
                if (Instance.arrayCurrentListOfVirtualImages != null)
                {
                    Instance.arrayCurrentListOfVirtualImages.Clear();
                }
                Instance.arrayCurrentListOfVirtualImages = local_ArrayForArrayCurrentListOfVirtualImages;
                System.Threading.Monitor.Exit(localLockerForArrayList);

                // The navigator is positioned on the opened file, which is then queued last with
                // the flag true. Its slot is the navigator's current index minus one, the same
                // field the loop above fills with i.
                allFilesListFrame.InitCurrentPosition(currentImageObject);
                EasyDigitalPhotoEditor.VIOWithArrayIdToUpdate localObject2 = new EasyDigitalPhotoEditor.VIOWithArrayIdToUpdate();
                localObject2.filedata                                      = new EasyDigitalPhotoEditor.FileData(currentImageObject.FullName);
                localObject2.intIdFolderNode                               = folderNodeOfOpenedFile.IdFolders;
                localObject2.int_AdOfVIOinMainArray                        = allFilesListFrame.intCurrentIndexOfFile - 1;
                localObject2.localvio                                      = currentImageObject;
                AddVIOWithIDSWichMustRenderToStack(localObject2, true);

                boolIsThisFirstImageLoading = false;
             }
            else if(Directory.Exists(newFileNameOrDir))
            {
                // A directory path goes to the folder import and does not change the view
                // configuration here.
                AddDirectoryToDb_New(newFileNameOrDir);
            }
            else
            {
                UserMessages.Message("The file does not exist", "Wrong input parameter 5");
                strCurrentFullNameOfFileOrDir = "";
            }
        }

        public void RefreshCurrentImage_LoadingComplite_del(int IdOfImageWichComplited)
        {
        }
        
        
        /// <summary>
        /// Steps the navigator forward one image. When the filter type is NEWCURRENTFILE, it queues
        /// the new current image and the next one if either is uncatalogued, then refreshes the
        /// view.
        /// </summary>
        public void ListToNextImage()
        {
            if (allFilesListFrame != null)
            {

                // The movement state is reset to UNKNOWN after a previous move and becomes
                // MOVING_TO_NEXT otherwise. For example, pressing prev and then next gives
                // UNKNOWN, and a second next gives MOVING_TO_NEXT.
                if (allFilesListFrame.movement == EasyDigitalPhotoEditor.MAINMOVEMENT.MOVING_TO_PREV)
                    allFilesListFrame.movement = EasyDigitalPhotoEditor.MAINMOVEMENT.UNKNOWN;
                else if (allFilesListFrame.movement == EasyDigitalPhotoEditor.MAINMOVEMENT.MOVING_TO_NEXT)
                    allFilesListFrame.movement = EasyDigitalPhotoEditor.MAINMOVEMENT.MOVING_TO_NEXT;
                else if (allFilesListFrame.movement == EasyDigitalPhotoEditor.MAINMOVEMENT.UNKNOWN)
                    allFilesListFrame.movement = EasyDigitalPhotoEditor.MAINMOVEMENT.MOVING_TO_NEXT;


                WaitingForRefresh = true;
                // When no forward move is possible, only the movement state and WaitingForRefresh
                // change.
                if (allFilesListFrame.IsCanMoveNext())
                {
                    // This image is taken before MoveNext and placed on the control when it is not
                    // null. The image reached by the move is shown afterwards by
                    // SetImageToFormView.
                    Image img = allFilesListFrame.GetCurrentImage_new();
                    boolWaiterStop = false;
                    if (img != null)
                    {
                        Instance.main_photo_privew.myImageControl1.Image = img;
                    }
                    LastCurrentSatatus = EasyDigitalPhotoEditor.ENUM_IMAGE_STATUS.UNKNOWN;
                    allFilesListFrame.MoveNext();

                    currentImageObject                               = allFilesListFrame.localimageobject;
                    if (filtercomplex.currentType == ENUM_LAST_SELECT_TYPE.NEWCURRENTFILE)
                    {
                        // The navigator's next neighbour is queued when its id is zero or less.
                        // Its list slot is intNextIndexOfFile minus one, matching how the folder
                        // loop numbers slots.
                        if (allFilesListFrame.localimageobject_Next.IdVirtualImages <= 0)
                        {
                            EasyDigitalPhotoEditor.VIOWithArrayIdToUpdate localObject = new EasyDigitalPhotoEditor.VIOWithArrayIdToUpdate();
                            localObject.filedata                                      = new EasyDigitalPhotoEditor.FileData(allFilesListFrame.localimageobject_Next.FullName);
                            localObject.intIdFolderNode                               = folderNodeOfOpenedFile.IdFolders;
                            localObject.int_AdOfVIOinMainArray                        = allFilesListFrame.intNextIndexOfFile - 1;
                            localObject.localvio                                      = allFilesListFrame.localimageobject_Next;
                            AddVIOWithIDSWichMustRenderToStack(localObject, true);
                        }
                        if (currentImageObject.IdVirtualImages <= 0)
                        {
                            EasyDigitalPhotoEditor.VIOWithArrayIdToUpdate localObject = new EasyDigitalPhotoEditor.VIOWithArrayIdToUpdate();
                            localObject.filedata = new EasyDigitalPhotoEditor.FileData(currentImageObject.FullName);
                            localObject.intIdFolderNode = folderNodeOfOpenedFile.IdFolders;
                            localObject.int_AdOfVIOinMainArray = allFilesListFrame.intCurrentIndexOfFile-1;
                            localObject.localvio = currentImageObject;
                            AddVIOWithIDSWichMustRenderToStack(localObject, true);
                        }
                    }        
                    // Ratings and colour mark are refreshed from the new current object before the
                    // view is redrawn.
                    CurrentRetingsAndOthersToCorrentView(currentImageObject);
                    SetImageToFormView();
                }

            }
        }

        /// <summary>
        /// Mirrors ListToNextImage in the backward direction, using the previous neighbour and
        /// intPrevIndexOfFile in place of the next ones.
        /// </summary>
        public void ListToToPrevImage()
        {
            if (allFilesListFrame != null)
            {
                // A move to next is reset to UNKNOWN, and any other state becomes MOVING_TO_PREV.
                // For example, next followed by prev gives UNKNOWN.
                if (allFilesListFrame.movement == EasyDigitalPhotoEditor.MAINMOVEMENT.MOVING_TO_PREV)
                    allFilesListFrame.movement = EasyDigitalPhotoEditor.MAINMOVEMENT.MOVING_TO_PREV;
                else if (allFilesListFrame.movement == EasyDigitalPhotoEditor.MAINMOVEMENT.MOVING_TO_NEXT)
                    allFilesListFrame.movement = EasyDigitalPhotoEditor.MAINMOVEMENT.UNKNOWN;
                else if (allFilesListFrame.movement == EasyDigitalPhotoEditor.MAINMOVEMENT.UNKNOWN)
                    allFilesListFrame.movement = EasyDigitalPhotoEditor.MAINMOVEMENT.MOVING_TO_PREV;

                WaitingForRefresh = true;
                if (allFilesListFrame.IsCanMovePrev())
                {
                    Image img = allFilesListFrame.GetCurrentImage_new();
                    boolWaiterStop = false;
                    if (img != null)
                    {
                        Instance.main_photo_privew.myImageControl1.Image = img;
                    }
                    LastCurrentSatatus = EasyDigitalPhotoEditor.ENUM_IMAGE_STATUS.UNKNOWN;
                    allFilesListFrame.MovePrev();

                    currentImageObject = allFilesListFrame.localimageobject;
                    if (filtercomplex.currentType == ENUM_LAST_SELECT_TYPE.NEWCURRENTFILE)
                    {
                        // The previous neighbour is queued when its id is zero or less. Its slot
                        // is intPrevIndexOfFile minus one, and it uses the folder node registered
                        // when the file was opened.
                        if (allFilesListFrame.localimageobject_Prev.IdVirtualImages <= 0)
                        {
                            EasyDigitalPhotoEditor.VIOWithArrayIdToUpdate localObject = new EasyDigitalPhotoEditor.VIOWithArrayIdToUpdate();
                            localObject.filedata = new EasyDigitalPhotoEditor.FileData(allFilesListFrame.localimageobject_Prev.FullName);
                            localObject.intIdFolderNode = folderNodeOfOpenedFile.IdFolders;
                            localObject.int_AdOfVIOinMainArray = allFilesListFrame.intPrevIndexOfFile - 1;
                            localObject.localvio = allFilesListFrame.localimageobject_Prev;
                            AddVIOWithIDSWichMustRenderToStack(localObject, true);
                        }
                        if (currentImageObject.IdVirtualImages <= 0)
                        {
                            EasyDigitalPhotoEditor.VIOWithArrayIdToUpdate localObject = new EasyDigitalPhotoEditor.VIOWithArrayIdToUpdate();
                            localObject.filedata = new EasyDigitalPhotoEditor.FileData(currentImageObject.FullName);
                            localObject.intIdFolderNode = folderNodeOfOpenedFile.IdFolders;
                            localObject.int_AdOfVIOinMainArray = allFilesListFrame.intCurrentIndexOfFile - 1;
                            localObject.localvio = currentImageObject;
                            AddVIOWithIDSWichMustRenderToStack(localObject, true);
                        }
                    }               
                    CurrentRetingsAndOthersToCorrentView(currentImageObject);
                    SetImageToFormView();
                }
            }
        }
    }
}
