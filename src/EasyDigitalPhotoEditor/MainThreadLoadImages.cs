using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Threading;
using Finisar.SQLite;
using System.Security.Cryptography;
using System.IO;

namespace EasyDigitalPhotoEditor
{
    #region Частный Класс MainThreadLoadImages -- к хеширожванию с потоками
    internal class MainThreadLoadImages
    {
        public bool local_boolIsAllHashesReadReady;
        public ArrayList temp;
        private int numberoffiles;
        public int iIdFolderNode = -1;


        public MainThreadLoadImages(ArrayList temp_in)
        {
            temp = temp_in;
            local_boolIsAllHashesReadReady = false;
        }

        /// <summary>
        /// Both stages run on lowest-priority background threads but are joined in turn, so this
        /// call blocks until all rows are added and all hashes read; hashing never starts before
        /// the inserts are committed.
        /// </summary>
        public void DoMainWork(object obj)
        {
            //Сначала добавляем в базу информацию о новых файлах и папках
            ParameterizedThreadStart pst0 = new ParameterizedThreadStart(AddFilesToCatalogue);
            System.Threading.Thread t0 = new Thread(pst0);
            t0.IsBackground = true;
            t0.Priority = ThreadPriority.Lowest;
            t0.Start(obj);
            t0.IsBackground = true;
            t0.Join();

            ParameterizedThreadStart pst1 = new ParameterizedThreadStart(HashFilesAndAddVirtualImages);
            System.Threading.Thread t1 = new Thread(pst1);
            t1.IsBackground = true;
            t1.Priority = ThreadPriority.Lowest;
            t1.Start(1);
            t1.IsBackground = true;
            t1.Join();

            System.Threading.Thread.Sleep(1000);
        }

        public void AddFilesToCatalogue(object obj)
        {
            // Replaces the list given to the constructor with the argument, so the argument is
            // what gets indexed.
            temp = (ArrayList)obj;
            SQLiteTransaction mytransaction = Reestr.MainForm.Instance.dm_local.connection_Local.BeginTransaction();
            int localpartcommit = 0;
            try
            {
                for (int i = 0; i < temp.Count; i++)
                {
                    localpartcommit++;
                    FileData fd = (FileData)(temp[i]);
                    OriginalFilesObject ofo = new OriginalFilesObject();

                    // Rows are marked with InitParam 1, size and placeholder -1 dimensions;
                    // HashFilesAndAddVirtualImages later picks rows with InitParam 1 and raises them to 10 once hashed.
                    ofo.CashMissing = 1;
                    ofo.Name = Path.GetFileNameWithoutExtension(fd.Name);
                    ofo.Ext = Path.GetExtension(fd.Name);
                    ofo.Folder = new DirectoryInfo(fd.Folder).Name;
                    ofo.FullName = fd.FullName;
                    ofo.FullPath = fd.Folder;
                    ofo.Height = -1;
                    ofo.Width = -1;


                    ofo.IdFolders = iIdFolderNode;
                    ofo.IsRawFormat = -1;
                    ofo.MD5 = "";
                    ofo.MissingFileFlag = 0;

                    ofo.Orientation = "";
                    ofo.Size = fd.Length;
                    ofo.InitParam = 1;
                    ofo.TypeOfOriginalImage = Path.GetExtension(fd.Name); //Может быть не совпадает с Ext

                    FileInfo fi = new FileInfo(fd.FullName);
                    ofo.DateOfModification = fi.LastWriteTime;

                    // A file already in the table by FullName is updated rather than inserted, so
                    // rerunning on the same folder does not duplicate rows.
                    int c1 = Reestr.MainForm.Instance.dm_local.ReadCountOfRowsForTransaction("OriginalFiles", "FullName", System.Data.DbType.String, ofo.FullName);

                    if (c1 <= 0)
                    {
                        //добавляем картиночку
                        Reestr.MainForm.Instance.dm_local.AddImageObjectForTransaction(ofo);
                    }
                    else
                    {
                        //обновляем картиночку
                        Reestr.MainForm.Instance.dm_local.UpdateImageObjectForTransactionSetInitToOneByFullName(ofo);
                    }

                    fd = null;

                    // Commits every 5001 rows and at the last item, starting a new transaction only if
                    // items remain. With an empty list the loop never runs and the finally below
                    // disposes the unused first transaction.
                    if ((localpartcommit > 5000) || (i == temp.Count - 1))
                    {
                        localpartcommit = 0;
                        mytransaction.Commit();
                        mytransaction.Dispose();
                        if (i != (temp.Count - 1))
                        {
                            mytransaction = Reestr.MainForm.Instance.dm_local.connection_Local.BeginTransaction();
                        }
                    }
                }
            }
            finally
            {
                // A transaction left open (none added, or an insert threw) is rolled back, so the
                // shared connection does not stay inside it; a committed one is already disposed.
                mytransaction.Dispose();
            }
        }

        public void HashFilesAndAddVirtualImages(object itmp)
        {
            ArrayList localtemp = Reestr.MainForm.Instance.dm_local.GetImagesByInitParamFromOriginalFiles(1);

            if (localtemp.Count > 0)
            {
                // Holds tndbLocker for the whole hashing loop, so other users of that lock wait
                // until every file is hashed; the finally below releases it also when a file
                // cannot be opened or read.
                System.Threading.Monitor.Enter(Reestr.MainForm.tndbLocker);

                SQLiteTransaction mytransaction = null;
                FileStream fs = null;
                try
                {
                    mytransaction = Reestr.MainForm.Instance.dm_local.connection_Local.BeginTransaction();
                    int localpartcommit = 0;
                    if ((Reestr.MainForm.Instance.indexingImagesDialogWaiter != null) && (Reestr.MainForm.Instance.indexingImagesDialogWaiter.int_currentvalue > 0))
                    {
                        Reestr.MainForm.Instance.indexingImagesDialogWaiter.int_maxValue = localtemp.Count;
                        Reestr.MainForm.Instance.indexingImagesDialogWaiter.init();
                    }
                    for (int i = 0; i < localtemp.Count; i++)
                    {
                        if ((Reestr.MainForm.Instance.indexingImagesDialogWaiter != null) && (Reestr.MainForm.Instance.indexingImagesDialogWaiter.int_currentvalue > 0))
                        {
                            Reestr.MainForm.Instance.indexingImagesDialogWaiter.int_currentvalue = i;
                        }

                        localpartcommit++;
                        OriginalFilesObject ofo = (OriginalFilesObject)localtemp[i];
                        // A file removed, renamed or locked since AddFilesToCatalogue recorded it is not
                        // hashed: its row keeps InitParam 1 and the other files go on.
                        fs = null;
                        try
                        {
                            fs = new FileStream(ofo.FullName, FileMode.Open, FileAccess.Read);
                        }
                        catch (IOException)
                        {
                        }
                        if (fs != null)
                        {
                            ofo.IdFolders = iIdFolderNode;

                            ofo.InitParam = 10;
                            ofo.MD5 = Reestr.MainForm.Instance.GetMD5FromStream(fs);
                            Reestr.MainForm.Instance.dm_local.UpdateOriginalFilesForTransaction(ofo);
                        }

                        // Commits every 101 rows and at the end, so a failure midway loses at most the
                        // uncommitted batch while earlier hashes stay saved.
                        if ((localpartcommit > 100) || (i == localtemp.Count - 1))
                        {
                            localpartcommit = 0;
                            mytransaction.Commit();
                            mytransaction.Dispose();
                            if (i != (localtemp.Count - 1))
                            {
                                mytransaction = Reestr.MainForm.Instance.dm_local.connection_Local.BeginTransaction();
                            }
                        }
                        if (fs != null)
                        {
                            fs.Close();
                            fs.Dispose();
                        }
                    }
                }
                finally
                {
                    // The stream and the uncommitted batch are released too when a file throws.
                    if (fs != null) fs.Dispose();
                    if (mytransaction != null) mytransaction.Dispose();
                    System.Threading.Monitor.Exit(Reestr.MainForm.tndbLocker);
                }
            }

            string pth = Reestr.MainForm.Instance.strCurrentDirectory;
            // Runs even when nothing needed hashing, so virtual images are always created for the
            // current directory before the ready flags are set.
            Reestr.MainForm.Instance.dm_local.AddOriginalFilesToVirtualImagesByFolder(pth);
            Reestr.MainForm.Instance.boolIsAllHashesReadReady = true;
            local_boolIsAllHashesReadReady = true;
        }

        public void Part2(object obj)
        {

        }
    }
    #endregion

    #region Class MainImageObject -- частный класс для работы с основным объектом
    //класс представляет собой две основные переменные для многопоточности
    internal class MainImageObject
    {
        public VirtualImagesObject f;

        public MainImageObject()
        {
        }

    }
    #endregion

    #region class ImageStatus -- класс, определяет статус для каждой картинки (т.е. попала ли она на экран или нет)
    internal class ImageStatus
    {
        public ImageStatus()
        {
        }
    }
    #endregion

}
