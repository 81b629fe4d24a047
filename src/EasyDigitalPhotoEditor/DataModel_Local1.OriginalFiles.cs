/*
 * Reads and writes a local SQLite store of photo files: OriginalFiles rows, found by MD5, global
 * id, InitParam or folder path, and VirtualImages rows, linked to an original by MD5_OfRootImage.
 * Each method enters the shared Monitor lock Reestr.MainForm.local1dbLocker before using
 * connection_Local and exits it at the end, so callers on different threads reach the connection
 * one at a time. The update methods first write OriginalFiles and then copy the same location and
 * type values onto every VirtualImages row whose MD5_OfRootImage equals the object's MD5, so both
 * tables show the same path. The read methods turn each reader row into an OriginalFilesObject or
 * VirtualImagesObject and return them in an ArrayList, which is empty when nothing matches.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Design;

using System.Security.Cryptography;
using Finisar.SQLite;

using System.Threading;


namespace EasyDigitalPhotoEditor {
	public partial class DataModel_Local1 {

        /// <summary>
        /// Matches OriginalFiles by MD5, so every row holding that hash is rewritten, for example
        /// two copies of one photo in different folders. Name, Size, Width, Height, Orientation,
        /// IsRawFormat and MissingFileFlag are left as they were. The try/finally releases the lock
        /// even when either statement throws.
        /// </summary>
        public void UpdateOriginalFilesByHash(OriginalFilesObject oiriginalfilesobject ) {
            Monitor.Enter(Reestr.MainForm.local1dbLocker);
            try
            {
                // The blank "\r\n" pieces add only whitespace to the SQL text. The column list and
                // the parameters added below must use the same @names, because values are bound by
                // name and not by position.
                string strCommand = "UPDATE OriginalFiles SET \r\n" +
                "\r\n" +
                "IdFolders= @IdFolders,\r\n" +
                "FullName= @FullName,\r\n" +
                "FullPath= @FullPath,\r\n" +
                "\r\n" +
                "Ext= @Ext,\r\n" +
                "Folder= @Folder,\r\n" +
                "\r\n" +
                "\r\n" +
                "TypeOfOriginalImage= @TypeOfOriginalImage,\r\n" +
                "\r\n"+
                "\r\n" +
                "\r\n" +
                "DateOfModification= @DateOfModification,\r\n" +
                "\r\n" +
                "InitParam= @InitParam,\r\n" +
                "CashMissing= @CashMissing \r\n" +
                "WHERE MD5 = @MD5";

                // Parameters are added in a different order from the SQL text (@MD5 comes before
                // @TypeOfOriginalImage). Only the names have to match.
                SQLiteCommand commandInsert1 = new SQLiteCommand(strCommand, connection_Local);
                commandInsert1.Parameters.Add("@IdFolders", oiriginalfilesobject.IdFolders);
                commandInsert1.Parameters.Add("@FullName", oiriginalfilesobject.FullName);
                commandInsert1.Parameters.Add("@FullPath", oiriginalfilesobject.FullPath);
                commandInsert1.Parameters.Add("@Ext", oiriginalfilesobject.Ext);
                commandInsert1.Parameters.Add("@Folder", oiriginalfilesobject.Folder);
                commandInsert1.Parameters.Add("@MD5", oiriginalfilesobject.MD5);
                commandInsert1.Parameters.Add("@TypeOfOriginalImage", oiriginalfilesobject.TypeOfOriginalImage);
                commandInsert1.Parameters.Add("@InitParam", oiriginalfilesobject.InitParam);
                commandInsert1.Parameters.Add("@CashMissing", oiriginalfilesobject.CashMissing);
                // This parameter is created with DbType.DateTime and its value is set afterwards,
                // so it is bound as a date-time and its type is not inferred from the boxed value.
                commandInsert1.Parameters.Add("@DateOfModification", System.Data.DbType.DateTime);
                commandInsert1.Parameters["@DateOfModification"].Value = oiriginalfilesobject.DateOfModification;
                commandInsert1.ExecuteNonQuery();
                commandInsert1.Dispose();


                // Mirrors the new location onto the virtual images made from this original.
                // FolderName_OfRootImage reuses @FullPath, so one parameter fills two columns. If
                // no VirtualImages row has this MD5_OfRootImage, the statement changes nothing and
                // does not fail.
                string strCommand1 = "UPDATE VirtualImages SET            \r\n" +
                "FullName= @FullName,\r\n" +
                "FullPath= @FullPath,\r\n" +
                "Ext= @Ext,\r\n" +
                "Folder= @Folder,\r\n" +
                "TypeOfImage = @TypeOfImage,\r\n" +
                "\r\n" +
                "FolderName_OfRootImage =@FullPath\r\n" +
                "    WHERE MD5_OfRootImage = @MD5";

                SQLiteCommand commandInsert11 = new SQLiteCommand(strCommand1, connection_Local);

                commandInsert11.Parameters.Add("@FullName", oiriginalfilesobject.FullName);
                commandInsert11.Parameters.Add("@FullPath", oiriginalfilesobject.FullPath);
                commandInsert11.Parameters.Add("@Ext", oiriginalfilesobject.Ext);
                commandInsert11.Parameters.Add("@Folder", oiriginalfilesobject.Folder);
                commandInsert11.Parameters.Add("@MD5", oiriginalfilesobject.MD5);
                // The original's TypeOfOriginalImage is written to the virtual images' TypeOfImage
                // column, so the two columns stay equal.
                commandInsert11.Parameters.Add("@TypeOfImage", oiriginalfilesobject.TypeOfOriginalImage);
                commandInsert11.ExecuteNonQuery();
                commandInsert11.Dispose();
            }
            finally
            {
                // Reached on success and on any exception thrown above, so the shared lock is
                // never left held by this method.
                Monitor.Exit(Reestr.MainForm.local1dbLocker);
            }
        }




        /// <summary>
        /// Moves only location data: FullName, FullPath, Name, Ext and Folder are rewritten by MD5,
        /// and type, dates, flags and InitParam keep their stored values. Unlike
        /// UpdateOriginalFilesByHash, this method does update Name, and it does not touch
        /// TypeOfImage on VirtualImages.
        /// </summary>
        public void UpdateOriginalFilesByHash_ForChangeLocationONLY(OriginalFilesObject oiriginalfilesobject) {
            Monitor.Enter(Reestr.MainForm.local1dbLocker);
            string strCommand = "UPDATE OriginalFiles SET \r\n" +
            "FullName= @FullName,\r\n" +
            "FullPath= @FullPath,\r\n" +
            "Name= @Name,\r\n" +
            "Ext= @Ext,\r\n" +
            "Folder= @Folder\r\n" +
            "WHERE MD5 = @MD5";

            SQLiteCommand commandInsert1 = new SQLiteCommand(strCommand, connection_Local);

            commandInsert1.Parameters.Add("@FullName", oiriginalfilesobject.FullName);
            commandInsert1.Parameters.Add("@FullPath", oiriginalfilesobject.FullPath);
            commandInsert1.Parameters.Add("@Name", oiriginalfilesobject.Name);
            commandInsert1.Parameters.Add("@Ext", oiriginalfilesobject.Ext);
            commandInsert1.Parameters.Add("@Folder", oiriginalfilesobject.Folder);

            commandInsert1.Parameters.Add("@MD5", oiriginalfilesobject.MD5);
            commandInsert1.ExecuteNonQuery();
            commandInsert1.Dispose();


            // Uses the same column set as the OriginalFiles update, plus FolderName_OfRootImage
            // taken from @FullPath, so a moved original and its virtual images report the same
            // folder.
            string strCommand1 = "UPDATE VirtualImages SET            \r\n" +
            "FullName= @FullName,\r\n" +
            "FullPath= @FullPath,\r\n" +
            "Name= @Name,\r\n" +
            "Ext= @Ext,\r\n" +
            "Folder= @Folder,\r\n" +
            "\r\n" +
            "FolderName_OfRootImage =@FullPath\r\n" +
            "    WHERE MD5_OfRootImage = @MD5";

            SQLiteCommand commandInsert11 = new SQLiteCommand(strCommand1, connection_Local);

            commandInsert11.Parameters.Add("@FullName", oiriginalfilesobject.FullName);
            commandInsert11.Parameters.Add("@FullPath", oiriginalfilesobject.FullPath);
            commandInsert11.Parameters.Add("@Name", oiriginalfilesobject.Name);
            commandInsert11.Parameters.Add("@Ext", oiriginalfilesobject.Ext);
            commandInsert11.Parameters.Add("@Folder", oiriginalfilesobject.Folder);

            commandInsert11.Parameters.Add("@MD5", oiriginalfilesobject.MD5);


            commandInsert11.ExecuteNonQuery();
            commandInsert11.Dispose();

            Monitor.Exit(Reestr.MainForm.local1dbLocker);
        }


        /// <summary>
        /// Finds the OriginalFiles row by IdOriginalFiles_Global rather than by hash and rewrites
        /// every listed column, MD5 included. The VirtualImages update below then matches on that
        /// newly written MD5 value, not on any hash the row held earlier.
        /// </summary>
        public void UpdateOriginalFilesForTransaction(OriginalFilesObject oiriginalfilesobject) {
            Monitor.Enter(Reestr.MainForm.local1dbLocker);
            string strCommand = "UPDATE OriginalFiles SET \r\n" +
            "IdFolders= @IdFolders,\r\n" +
            "FullName= @FullName,\r\n" +
            "FullPath= @FullPath,\r\n" +
            "Name= @Name,\r\n" +
            "Ext= @Ext,\r\n" +
            "Folder= @Folder,\r\n" +
            "MD5= @MD5,\r\n" +
            "Size= @Size,\r\n" +
            "Orientation= @Orientation,\r\n" +
            "TypeOfOriginalImage= @TypeOfOriginalImage,\r\n" +
            "IsRawFormat= @IsRawFormat,\r\n" +    
            "Width= @Width,\r\n" +
            "Height= @Height,\r\n" +
            "DateOfModification= @DateOfModification,\r\n" +
            "MissingFileFlag= @MissingFileFlag,\r\n" +
            "InitParam= @InitParam,\r\n" +
            "CashMissing= @CashMissing \r\n" +
            "WHERE IdOriginalFiles_Global = @IdOriginalFiles_Global";

            SQLiteCommand commandInsert1 = new SQLiteCommand(strCommand, connection_Local);
            // The key is the object's global Guid. The read methods rebuild it with new
            // Guid(string), so the column holds the Guid as text.
            commandInsert1.Parameters.Add("@IdOriginalFiles_Global", oiriginalfilesobject.IdOriginalFiles_Global);
            commandInsert1.Parameters.Add("@IdFolders", oiriginalfilesobject.IdFolders);
            commandInsert1.Parameters.Add("@FullName", oiriginalfilesobject.FullName);
            commandInsert1.Parameters.Add("@FullPath", oiriginalfilesobject.FullPath);
            commandInsert1.Parameters.Add("@Name", oiriginalfilesobject.Name);
            commandInsert1.Parameters.Add("@Ext", oiriginalfilesobject.Ext);
            commandInsert1.Parameters.Add("@Folder", oiriginalfilesobject.Folder);
            commandInsert1.Parameters.Add("@MD5", oiriginalfilesobject.MD5);
            commandInsert1.Parameters.Add("@Size", oiriginalfilesobject.Size);
            commandInsert1.Parameters.Add("@Orientation", oiriginalfilesobject.Orientation);
            commandInsert1.Parameters.Add("@TypeOfOriginalImage", oiriginalfilesobject.TypeOfOriginalImage);
            commandInsert1.Parameters.Add("@IsRawFormat", oiriginalfilesobject.IsRawFormat);
            commandInsert1.Parameters.Add("@Width", oiriginalfilesobject.Width);
            commandInsert1.Parameters.Add("@Height", oiriginalfilesobject.Height);
            commandInsert1.Parameters.Add("@MissingFileFlag", oiriginalfilesobject.MissingFileFlag);
            commandInsert1.Parameters.Add("@InitParam", oiriginalfilesobject.InitParam);
            commandInsert1.Parameters.Add("@CashMissing", oiriginalfilesobject.CashMissing);
            commandInsert1.Parameters.Add("@DateOfModification", System.Data.DbType.DateTime);
            commandInsert1.Parameters["@DateOfModification"].Value = oiriginalfilesobject.DateOfModification;
            commandInsert1.ExecuteNonQuery();
            commandInsert1.Dispose();



            // Besides the location fields, this update also relinks each virtual image: IdFolders
            // is set to the original's folder, and Idoi is set to the original's local row id.
            string strCommand1 = "UPDATE VirtualImages SET            \r\n" +
            "FullName= @FullName,\r\n" +
            "FullPath= @FullPath,\r\n" +
            "Name= @Name,\r\n" +
            "Ext= @Ext,\r\n" +
            "Folder= @Folder,\r\n" +
            "\r\n" +
            "TypeOfImage = @TypeOfImage,\r\n" +
            "IdFolders = @IdFolders,\r\n"+
            "\r\n" +
            "Idoi = @Idoi,\r\n" +
            "FolderName_OfRootImage =@FullPath\r\n" +
            "    WHERE MD5_OfRootImage = @MD5";

            SQLiteCommand commandInsert11 = new SQLiteCommand(strCommand1, connection_Local);

            // @Idoi is filled from IdOriginalFiles, the local integer id, not from
            // IdOriginalFiles_Global.
            commandInsert11.Parameters.Add("@Idoi", oiriginalfilesobject.IdOriginalFiles);
            commandInsert11.Parameters.Add("@FullName", oiriginalfilesobject.FullName);
            commandInsert11.Parameters.Add("@FullPath", oiriginalfilesobject.FullPath);
            commandInsert11.Parameters.Add("@Name", oiriginalfilesobject.Name);
            commandInsert11.Parameters.Add("@Ext", oiriginalfilesobject.Ext);
            commandInsert11.Parameters.Add("@Folder", oiriginalfilesobject.Folder);
            commandInsert11.Parameters.Add("@IdFolders", oiriginalfilesobject.IdFolders);
            commandInsert11.Parameters.Add("@MD5", oiriginalfilesobject.MD5);
            commandInsert11.Parameters.Add("@TypeOfImage", oiriginalfilesobject.TypeOfOriginalImage);
            commandInsert11.ExecuteNonQuery();
            commandInsert11.Dispose();

            Monitor.Exit(Reestr.MainForm.local1dbLocker);
        }



        public void UpdateSome() {
        
        
        
        }

        /// <summary>
        /// Deletes only Images rows whose InitParam equals the argument. OriginalFiles,
        /// VirtualImages and the other tables are not touched. If no row matches, nothing is
        /// deleted and no error is raised.
        /// </summary>
        public void CleanImagesFromDB(int iInitParam) {
            Monitor.Enter(Reestr.MainForm.local1dbLocker);

            SQLiteCommand commandSelect1 = new SQLiteCommand("DELETE FROM Images WHERE InitParam = @iInitParam", connection_Local);
            commandSelect1.Parameters.Add("@iInitParam", iInitParam);
            commandSelect1.ExecuteNonQuery();
            commandSelect1.Dispose();
            Monitor.Exit(Reestr.MainForm.local1dbLocker);
        }

        /// <summary>
        /// One command text holds five DELETE statements separated by semicolons. They empty
        /// Images, ExifMetadata, OriginalFiles, VirtualImages and EditingHistory but leave the
        /// tables in place.
        /// </summary>
        public void CleanAllImagesFromDB() {
            Monitor.Enter(Reestr.MainForm.local1dbLocker);
            SQLiteCommand commandSelect1 = new SQLiteCommand("DELETE FROM Images; " +
                                                    "DELETE FROM ExifMetadata; " +
                                                    "DELETE FROM OriginalFiles; " +
                                                    "DELETE FROM VirtualImages; " +
                                                    "DELETE FROM EditingHistory", connection_Local);

            commandSelect1.ExecuteNonQuery();
            commandSelect1.Dispose();
            Monitor.Exit(Reestr.MainForm.local1dbLocker);
        }



        /// <summary>
        /// Reads OriginalFiles rows, not Images rows, whose InitParam equals the argument, and
        /// returns one OriginalFilesObject per row. The command and reader are declared before the
        /// try, so the finally block can close whatever was actually created.
        /// </summary>
        public ArrayList GetImagesByInitParamFromOriginalFiles(int iInitParam)
        {
            Monitor.Enter(Reestr.MainForm.local1dbLocker);
            ArrayList locArrayList = new ArrayList();
            locArrayList.Clear();

            SQLiteCommand commandSelect1 = null;
            SQLiteDataReader sqliteDataReader = null;
            try
            {
                // The columns are named explicitly because each one is then read by name from the
                // reader. A column renamed in the schema makes the indexer below throw.
                string commandLocal = "SELECT\r\n" +
                "IdOriginalFiles,\r\n" +
                "IdOriginalFiles_Global,\r\n" +
                "IdFolders,\r\n" +
                "FullName,\r\n" +
                "FullPath,\r\n" +
                "Name,\r\n" +
                "Ext,\r\n" +
                "Folder,\r\n" +
                "MD5,\r\n" +
                "Size,\r\n" +
                "Orientation,\r\n" +
                "TypeOfOriginalImage,\r\n" +
                "IsRawFormat,\r\n" +
                "Width,\r\n" +
                "Height,\r\n" +
                "DateOfModification,\r\n" +
                "MissingFileFlag,\r\n" +
                "InitParam,\r\n"+
                "CashMissing"+
                "\r\n" +
                "FROM OriginalFiles WHERE   InitParam = @iInitParam\r\n "+
                ";";

                commandSelect1 = new SQLiteCommand(commandLocal, connection_Local);
                commandSelect1.Parameters.Add("@iInitParam", iInitParam);
                sqliteDataReader = commandSelect1.ExecuteReader();
                while (sqliteDataReader.Read())
                {
                    OriginalFilesObject oo = new OriginalFilesObject();
                    // SQLite integers come back boxed as Int64, so they are unboxed to Int64 first
                    // and then narrowed. Casting the boxed value straight to int would throw
                    // InvalidCastException. In the default unchecked context a value above
                    // int.MaxValue wraps around, for example 4294967297 becomes 1.
                    oo.IdOriginalFiles = (int)(Int64)(sqliteDataReader["IdOriginalFiles"]);
                    // The Guid is stored as text. A NULL comes back as DBNull and fails the string
                    // cast, and text that is not in a Guid format makes the constructor throw
                    // FormatException.
                    oo.IdOriginalFiles_Global = new Guid((string)(sqliteDataReader["IdOriginalFiles_Global"]));
                    oo.IdFolders = (int)(Int64)(sqliteDataReader["IdFolders"]);
                    oo.FullName = (string)(sqliteDataReader["FullName"]);
                    oo.FullPath = (string)(sqliteDataReader["FullPath"]);
                    oo.Name = (string)(sqliteDataReader["Name"]);
                    oo.Ext = (string)(sqliteDataReader["Ext"]);
                    oo.Folder = (string)(sqliteDataReader["Folder"]);
                    oo.MD5 = (string)(sqliteDataReader["MD5"]);
                    // Size is read as a string and parsed, so it is stored as text. For example,
                    // "1048576" gives 1048576L, while empty or non-numeric text throws
                    // FormatException and aborts the whole read.
                    oo.Size = Int64.Parse((string)(sqliteDataReader["Size"]));
                    oo.Orientation = (string)(sqliteDataReader["Orientation"]);
                    oo.TypeOfOriginalImage = (string)(sqliteDataReader["TypeOfOriginalImage"]);
                    oo.IsRawFormat = (int)(Int64)(sqliteDataReader["IsRawFormat"]); 
                    oo.Width = (int)(Int64)(sqliteDataReader["Width"]);
                    oo.Height = (int)(Int64)(sqliteDataReader["Height"]);
                    // The cast requires the provider to return a DateTime for this column. Any
                    // other stored form throws InvalidCastException.
                    oo.DateOfModification = (DateTime)(sqliteDataReader["DateOfModification"]);
                    oo.MissingFileFlag = (int)(Int64)(sqliteDataReader["MissingFileFlag"]);
                    oo.InitParam = (int)(Int64)(sqliteDataReader["InitParam"]);
                    oo.CashMissing = (int)(Int64)(sqliteDataReader["CashMissing"]);
                    locArrayList.Add(oo);
                }
            }
            finally
            {
                // The reader is closed before the command is disposed and the lock is released, so no
                // open reader outlives the lock, also when a row fails to read.
                if (sqliteDataReader != null)
                {
                    sqliteDataReader.Close();
                    sqliteDataReader.Dispose();
                }
                if (commandSelect1 != null) commandSelect1.Dispose();
                Monitor.Exit(Reestr.MainForm.local1dbLocker);
            }
            // The list is returned only after the finally block has closed the reader and released
            // the lock. An exception in the loop propagates, and the caller gets no partial list.
            return locArrayList;
        }








        /// <summary>
        /// Returns the IdVirtualImages of each VirtualImages row whose Reserved1 is 1, as boxed
        /// ints in an ArrayList, in whatever order SQLite yields them, since there is no ORDER BY.
        /// </summary>
        public ArrayList SelectArrayOdVIOSWhereReserved1()
        {
            Monitor.Enter(Reestr.MainForm.local1dbLocker);
            ArrayList locArrayList = new ArrayList();
            locArrayList.Clear();
            
            const string strComm1A = "SELECT\r\n" +
            "IdVirtualImages\r\n" +
            "FROM VirtualImages \r\n" +
            "WHERE Reserved1  = 1";

            // The read runs inside a transaction that begins before the command is created and is
            // committed only after the reader is closed. This way no statement is still stepping
            // when the transaction ends.
            SQLiteTransaction trans1 = this.connection_Local.BeginTransaction();

            SQLiteCommand commandSelect1 = new SQLiteCommand(strComm1A, connection_Local);
            SQLiteDataReader sqliteDataReader = commandSelect1.ExecuteReader();
            while (sqliteDataReader.Read())
            {
                // Only the id column is selected, and each value is unboxed as Int64 and narrowed
                // to int before it is stored.
                locArrayList.Add((int)(Int64)(sqliteDataReader["IdVirtualImages"]));
            }
            sqliteDataReader.Close();
            sqliteDataReader.Dispose();
            commandSelect1.Dispose();
            trans1.Commit();
            trans1.Dispose();
            Monitor.Exit(Reestr.MainForm.local1dbLocker);
            return locArrayList;
        }



        /// <summary>
        /// Finds virtual images through three steps: the Folders row with this IdFolders gives a
        /// FullPath, the OriginalFiles rows with that FullPath give their MD5 values, and the
        /// VirtualImages rows whose MD5_OfRootImage is one of those hashes are returned, sorted by
        /// Name. If no folder has the id, the inner SELECT yields NULL, FullPath = NULL is never
        /// true, and the result is an empty list.
        /// </summary>
        public ArrayList GetVirtualImagesByIdFolderNode(int idFolderNode )
        {
            Monitor.Enter(Reestr.MainForm.local1dbLocker);
            ArrayList locArrayList = new ArrayList();
            locArrayList.Clear();

            SQLiteTransaction trans1 = null;
            SQLiteCommand commandSelect1 = null;
            SQLiteDataReader sqliteDataReader = null;
            try
            {
                string strComm1A = "SELECT\r\n"+
                "IdVirtualImages,\r\n"+
                "IdVirtualImages_Global,\r\n"+
                "IdFolders,\r\n"+
                "FullName,\r\n"+
                "FullPath,\r\n"+
                "Name,\r\n"+
                "Ext  ,\r\n"+
                "Folder,\r\n"+
                "TypeOfImage,\r\n"+
                "IsRawFormat,\r\n"+
                "tnParam ,\r\n"+
                "InitParam,\r\n"+
                "Width,\r\n"+
                "Height ,\r\n"+
                "CaptureTime,\r\n"+
                "Parked ,\r\n"+
                "Flag ,\r\n"+
                "Rating,\r\n"+
                "ColorMark  ,\r\n"+
                "Note ,\r\n"+
                "Hidden,\r\n"+
                "ImportTime,\r\n" + 
                "IdMetadata,\r\n"+
                "Orientation ,\r\n"+
                "IsHasVirtualCopy,\r\n"+
                "HigherId ,\r\n"+
                "NameOfVirtualCopy,\r\n"+
                "DateOfCreationVirtualCopy,\r\n"+
                "Idtn,\r\n"+
                "Ideh,\r\n"+
                "Idoi,\r\n"+

                "CashMissing,\r\n"+
                "MD5_OfRootImage,\r\n" +
                "FolderName_OfRootImage,\r\n" +
                "Idtn_OfRootImage,\r\n" +
                "Time1 ,\r\n" +
                "Count1 ,\r\n" +
                "GroupPosition,\r\n" +
                "GroupParentId,\r\n" +
                "GroupUngrouped,\r\n" +
                "SidePosition,\r\n" +
                "Reserved1,\r\n" +
                "Reserved2,\r\n" +
                "Reserved3\r\n" +
                "FROM VirtualImages \r\n" +
                "WHERE MD5_OfRootImage IN (SELECT MD5 FROM OriginalFiles WHERE FullPath = (SELECT FullPath FROM Folders WHERE IdFolders = @IdFolders)) "+
                "ORDER BY Name";

                // The transaction is begun inside the try, so the finally block commits it only if
                // it was actually opened.
                trans1 = this.connection_Local.BeginTransaction();

                commandSelect1 = new SQLiteCommand(strComm1A, connection_Local);
                commandSelect1.Parameters.Add("@IdFolders", idFolderNode);
                sqliteDataReader = commandSelect1.ExecuteReader();
                // This first object is replaced on the first Read. When there are no rows it is
                // simply never added to the list.
                VirtualImagesObject vio = new VirtualImagesObject();
                while (sqliteDataReader.Read())
                {
                    // A fresh object is created for each row because the list holds references.
                    // Reusing one instance would make every entry show the last row's values.
                    vio = new VirtualImagesObject();
                    vio.IdVirtualImages = (int)(Int64)(sqliteDataReader["IdVirtualImages"]);
                    vio.IdVirtualImages_Global = new Guid((string)(sqliteDataReader["IdVirtualImages_Global"]));
                    vio.IdFolders = (int)(Int64)(sqliteDataReader["IdFolders"]);
                    vio.FullName = (string)(sqliteDataReader["FullName"]);
                    vio.FullPath = (string)(sqliteDataReader["FullPath"]);
                    vio.Name = (string)(sqliteDataReader["Name"]);
                    vio.Ext = (string)(sqliteDataReader["Ext"]);
                    vio.Folder = (string)(sqliteDataReader["Folder"]);
                    vio.TypeOfImage = (string)(sqliteDataReader["TypeOfImage"]);
                    vio.IsRawFormat = (int)(Int64)(sqliteDataReader["IsRawFormat"]);
                    // tnParam, InitParam and the other integer columns follow the same
                    // Int64-then-int unboxing. A NULL in any of them throws and ends the read.
                    vio.tnParam = (int)(Int64)(sqliteDataReader["tnParam"]);
                    vio.InitParam = (int)(Int64)(sqliteDataReader["InitParam"]);
                    vio.Width = (int)(Int64)(sqliteDataReader["Width"]);
                    vio.Height = (int)(Int64)(sqliteDataReader["Height"]);
                    vio.CaptureTime = (DateTime)(sqliteDataReader["CaptureTime"]);
                    vio.Parked = (int)(Int64)(sqliteDataReader["Parked"]);
                    vio.Flag = (int)(Int64)(sqliteDataReader["Flag"]);     
                    vio.Rating = (int)(Int64)(sqliteDataReader["Rating"]);
                    vio.ColorMark = (int)(Int64)(sqliteDataReader["ColorMark"]);
                    vio.Note = (string)(sqliteDataReader["Note"]);
                    // Hidden and SidePosition are read as strings, unlike the other flag-like
                    // columns, which are integers. Changing their column type changes which cast
                    // works here.
                    vio.Hidden = (string)(sqliteDataReader["Hidden"]);
                    vio.ImportTime = (DateTime)(sqliteDataReader["ImportTime"]);
                    vio.IdMetadata = (int)(Int64)(sqliteDataReader["IdMetadata"]);
                    vio.Orientation = (string)(sqliteDataReader["Orientation"]);
                    vio.IsHasVirtualCopy = (int)(Int64)(sqliteDataReader["IsHasVirtualCopy"]);
                    vio.HigherId = (int)(Int64)(sqliteDataReader["HigherId"]);
                    vio.NameOfVirtualCopy = (string)(sqliteDataReader["NameOfVirtualCopy"]);
                    // DateOfCreationVirtualCopy, like CaptureTime, ImportTime and Time1, must come
                    // back as a DateTime for the direct cast to succeed.
                    vio.DateOfCreationVirtualCopy = (DateTime)(sqliteDataReader["DateOfCreationVirtualCopy"]);
                    vio.Idtn = (int)(Int64)(sqliteDataReader["Idtn"]);

                    vio.Ideh = (int)(Int64)(sqliteDataReader["Ideh"]);
                    vio.Idoi = (int)(Int64)(sqliteDataReader["Idoi"]);
                    vio.CashMissing = (int)(Int64)(sqliteDataReader["CashMissing"]);
                    vio.MD5_OfRootImage = (string)(sqliteDataReader["MD5_OfRootImage"]);
                    vio.FolderName_OfRootImage = (string)(sqliteDataReader["FolderName_OfRootImage"]);
                    vio.Idtn_OfRootImage = (int)(Int64)(sqliteDataReader["Idtn_OfRootImage"]);
                    vio.Time1 = (DateTime)(sqliteDataReader["Time1"]);
                    vio.Count1 = (int)(Int64)(sqliteDataReader["Count1"]);
                    vio.GroupPosition = (int)(Int64)(sqliteDataReader["GroupPosition"]);
                    vio.GroupParentId = (int)(Int64)(sqliteDataReader["GroupParentId"]);
                    vio.GroupUngrouped = (int)(Int64)(sqliteDataReader["GroupUngrouped"]);
                    vio.SidePosition = (string)(sqliteDataReader["SidePosition"]);
                    vio.Reserved1 = (int)(Int64)(sqliteDataReader["Reserved1"]);
                    vio.Reserved2 = (int)(Int64)(sqliteDataReader["Reserved2"]);
                    vio.Reserved3 = (int)(Int64)(sqliteDataReader["Reserved3"]);
                    locArrayList.Add(vio);
                }
            }
            finally
            {
                // Cleanup runs in this order: reader, command, commit, lock. The transaction is
                // committed even when a row fails to read, and the lock is released last.
                if (sqliteDataReader != null)
                {
                    sqliteDataReader.Close();
                    sqliteDataReader.Dispose();
                }
                if (commandSelect1 != null) commandSelect1.Dispose();
                if (trans1 != null)
                {
                    trans1.Commit();
                    trans1.Dispose();
                }
                Monitor.Exit(Reestr.MainForm.local1dbLocker);
            }
            return locArrayList;
        }









        /// <summary>
        /// Returns the OriginalFiles rows whose FullPath equals the given string exactly. SQLite
        /// compares text with its default binary collation unless the column declares another one,
        /// so "Photos" and "photos" differ, as do paths that differ only by a trailing separator.
        /// </summary>
        public ArrayList GetArrayListOfOriginalFilesByFolderName(string strFolderName)
        {
            Monitor.Enter(Reestr.MainForm.local1dbLocker);
            ArrayList locArrayList = new ArrayList();
            locArrayList.Clear();

            string commandLocal = "SELECT\r\n" +
            "\r\n" +
            "IdOriginalFiles,\r\n" +
            "IdOriginalFiles_Global,\r\n" +
            "IdFolders,\r\n" +
            "FullName,\r\n" +
            "FullPath,\r\n" +
            "Name,\r\n" +
            "Ext,\r\n" +
            "Folder,\r\n" +
            "MD5,\r\n" +
            "Size,\r\n" +
            "Orientation,\r\n" +
            "TypeOfOriginalImage,\r\n" +
            "IsRawFormat,\r\n" +
            "Width,\r\n" +
            "Height,\r\n" +
            "DateOfModification,\r\n" +
            "MissingFileFlag,\r\n" +
            "InitParam,\r\n" +
            "CashMissing\r\n" +
            "FROM OriginalFiles WHERE   FullPath = @FullPath\r\n "+
            ";";
            
            SQLiteCommand commandSelect1 = new SQLiteCommand(commandLocal, connection_Local);
            commandSelect1.Parameters.Add("@FullPath", strFolderName);
            // Unlike the other readers, this one opens no transaction. The reader is consumed
            // fully before it is closed.
            SQLiteDataReader sqliteDataReader = commandSelect1.ExecuteReader();
            while (sqliteDataReader.Read())
            {
                OriginalFilesObject oo = new OriginalFilesObject();
                oo.IdOriginalFiles = (int)(Int64)(sqliteDataReader["IdOriginalFiles"]);
                oo.IdOriginalFiles_Global = new Guid((string)(sqliteDataReader["IdOriginalFiles_Global"]));
                oo.IdFolders = (int)(Int64)(sqliteDataReader["IdFolders"]);
                oo.FullName = (string)(sqliteDataReader["FullName"]);
                oo.FullPath = (string)(sqliteDataReader["FullPath"]);
                oo.Name = (string)(sqliteDataReader["Name"]);
                oo.Ext = (string)(sqliteDataReader["Ext"]);
                oo.Folder = (string)(sqliteDataReader["Folder"]);
                oo.MD5 = (string)(sqliteDataReader["MD5"]);
                // The same parsing rules as in GetImagesByInitParamFromOriginalFiles apply: Size
                // is text parsed to Int64, and integer columns are unboxed as Int64 and then
                // narrowed.
                oo.Size = Int64.Parse((string)(sqliteDataReader["Size"]));
                oo.Orientation = (string)(sqliteDataReader["Orientation"]);
                oo.TypeOfOriginalImage = (string)(sqliteDataReader["TypeOfOriginalImage"]);
                oo.IsRawFormat = (int)(Int64)(sqliteDataReader["IsRawFormat"]); 
                oo.Width = (int)(Int64)(sqliteDataReader["Width"]);
                oo.Height = (int)(Int64)(sqliteDataReader["Height"]);
                oo.DateOfModification = (DateTime)(sqliteDataReader["DateOfModification"]);
                oo.MissingFileFlag = (int)(Int64)(sqliteDataReader["MissingFileFlag"]);
                oo.InitParam = (int)(Int64)(sqliteDataReader["InitParam"]);
                oo.CashMissing = (int)(Int64)(sqliteDataReader["CashMissing"]);
                locArrayList.Add(oo);
            }
            // The reader is closed and the command disposed before the lock is released, so no
            // open reader outlives the lock on the normal path.
            sqliteDataReader.Close();
            sqliteDataReader.Dispose();
            commandSelect1.Dispose();
            Monitor.Exit(Reestr.MainForm.local1dbLocker);
            return locArrayList;
        }





        /// <summary>
        /// Uses the same column list and row mapping as GetVirtualImagesByIdFolderNode, but matches
        /// the originals directly by FullPath and skips the Folders lookup. For each row it also
        /// asks the new object to load its original file and its editing history before adding it
        /// to the list.
        /// </summary>
        public ArrayList GetArrayListOfVirtualImagesByFolderName_notUsed(string strFolderName)
        {
            Monitor.Enter(Reestr.MainForm.local1dbLocker);
            ArrayList locArrayList = new ArrayList();
            locArrayList.Clear();

            string strComm1A = "SELECT\r\n"+
            "IdVirtualImages,\r\n"+
            "IdVirtualImages_Global,\r\n"+
            "IdFolders,\r\n"+
            "FullName,\r\n"+
            "FullPath,\r\n"+
            "Name,\r\n"+
            "Ext  ,\r\n"+
            "Folder,\r\n"+
            "TypeOfImage,\r\n"+
            "IsRawFormat,\r\n"+
            "tnParam ,\r\n"+
            "InitParam,\r\n"+
            "Width,\r\n"+
            "Height ,\r\n"+
            "CaptureTime,\r\n"+
            "Parked ,\r\n"+
            "Flag ,\r\n"+
            "Rating,\r\n"+
            "ColorMark  ,\r\n"+
            "Note ,\r\n"+
            "Hidden,\r\n"+
            "ImportTime,\r\n" + 
            "IdMetadata,\r\n"+
            "Orientation ,\r\n"+
            "IsHasVirtualCopy,\r\n"+
            "HigherId ,\r\n"+
            "NameOfVirtualCopy,\r\n"+
            "DateOfCreationVirtualCopy,\r\n"+
            "Idtn,\r\n"+
            "Ideh,\r\n"+
            "Idoi,\r\n"+

            "CashMissing,\r\n"+
            "MD5_OfRootImage,\r\n" +
            "FolderName_OfRootImage,\r\n" +
            "Idtn_OfRootImage,\r\n" +
            "Time1 ,\r\n" +
            "Count1 ,\r\n" +
            "GroupPosition,\r\n" +
            "GroupParentId,\r\n" +
            "GroupUngrouped,\r\n" +
            "SidePosition,\r\n" +
            "Reserved1,\r\n" +
            "Reserved2,\r\n" +
            "Reserved3 \r\n" +
            "FROM VirtualImages WHERE MD5_OfRootImage IN (SELECT MD5 FROM OriginalFiles WHERE FullPath = @FullPath) ORDER BY Name\r\n"+
            ";";

            // The transaction starts before the command and is committed after the reader closes,
            // so every row and the per-row loads below run inside it.
            SQLiteTransaction trans1 = this.connection_Local.BeginTransaction();
            SQLiteCommand commandSelect1 = new SQLiteCommand(strComm1A, connection_Local);
            commandSelect1.Parameters.Add("@FullPath", strFolderName);
            SQLiteDataReader sqliteDataReader = commandSelect1.ExecuteReader();
            while (sqliteDataReader.Read())
            {
                VirtualImagesObject vio = new VirtualImagesObject();
                vio.IdVirtualImages = (int)(Int64)(sqliteDataReader["IdVirtualImages"]);
                vio.IdVirtualImages_Global = new Guid((string)(sqliteDataReader["IdVirtualImages_Global"]));
                vio.IdFolders = (int)(Int64)(sqliteDataReader["IdFolders"]);
                vio.FullName = (string)(sqliteDataReader["FullName"]);
                vio.FullPath = (string)(sqliteDataReader["FullPath"]);
                vio.Name = (string)(sqliteDataReader["Name"]);
                vio.Ext = (string)(sqliteDataReader["Ext"]);
                vio.Folder = (string)(sqliteDataReader["Folder"]);
                vio.TypeOfImage = (string)(sqliteDataReader["TypeOfImage"]);
                vio.IsRawFormat = (int)(Int64)(sqliteDataReader["IsRawFormat"]);
                vio.tnParam = (int)(Int64)(sqliteDataReader["tnParam"]);
                vio.InitParam = (int)(Int64)(sqliteDataReader["InitParam"]);
                vio.Width = (int)(Int64)(sqliteDataReader["Width"]);
                vio.Height = (int)(Int64)(sqliteDataReader["Height"]);
                vio.CaptureTime = (DateTime)(sqliteDataReader["CaptureTime"]);
                vio.Parked = (int)(Int64)(sqliteDataReader["Parked"]);
                vio.Flag = (int)(Int64)(sqliteDataReader["Flag"]);
                vio.Rating = (int)(Int64)(sqliteDataReader["Rating"]);
                vio.ColorMark = (int)(Int64)(sqliteDataReader["ColorMark"]);
                vio.Note = (string)(sqliteDataReader["Note"]);
                vio.Hidden = (string)(sqliteDataReader["Hidden"]);
                vio.ImportTime = (DateTime)(sqliteDataReader["ImportTime"]);
                vio.IdMetadata = (int)(Int64)(sqliteDataReader["IdMetadata"]);
                vio.Orientation = (string)(sqliteDataReader["Orientation"]);
                vio.IsHasVirtualCopy = (int)(Int64)(sqliteDataReader["IsHasVirtualCopy"]);
                vio.HigherId = (int)(Int64)(sqliteDataReader["HigherId"]);
                vio.NameOfVirtualCopy = (string)(sqliteDataReader["NameOfVirtualCopy"]);
                vio.DateOfCreationVirtualCopy = (DateTime)(sqliteDataReader["DateOfCreationVirtualCopy"]);
                vio.Idtn = (int)(Int64)(sqliteDataReader["Idtn"]);
                vio.Ideh = (int)(Int64)(sqliteDataReader["Ideh"]);
                vio.Idoi = (int)(Int64)(sqliteDataReader["Idoi"]);
                vio.CashMissing = (int)(Int64)(sqliteDataReader["CashMissing"]);
                vio.MD5_OfRootImage = (string)(sqliteDataReader["MD5_OfRootImage"]);
                vio.FolderName_OfRootImage = (string)(sqliteDataReader["FolderName_OfRootImage"]);
                vio.Idtn_OfRootImage = (int)(Int64)(sqliteDataReader["Idtn_OfRootImage"]);
                vio.Time1 = (DateTime)(sqliteDataReader["Time1"]);
                vio.Count1 = (int)(Int64)(sqliteDataReader["Count1"]);
                vio.GroupPosition = (int)(Int64)(sqliteDataReader["GroupPosition"]);
                vio.GroupParentId = (int)(Int64)(sqliteDataReader["GroupParentId"]);
                vio.GroupUngrouped = (int)(Int64)(sqliteDataReader["GroupUngrouped"]);
                vio.SidePosition = (string)(sqliteDataReader["SidePosition"]);
                vio.Reserved1 = (int)(Int64)(sqliteDataReader["Reserved1"]);
                vio.Reserved2 = (int)(Int64)(sqliteDataReader["Reserved2"]);
                vio.Reserved3 = (int)(Int64)(sqliteDataReader["Reserved3"]);
                // Both loads run while this method still holds the lock, the open transaction and
                // the open reader. Monitor is reentrant, so a nested attempt on this same thread
                // to enter local1dbLocker does not block.
                vio.GetCurrentOriginalFilesObject();
                vio.GetCurrentArrayOfEditingHistory();
                locArrayList.Add(vio);
            }
            sqliteDataReader.Close();
            sqliteDataReader.Dispose();
            commandSelect1.Dispose();
            // The commit comes after the reader is closed and the command disposed, and the lock
            // is released only after the commit.
            trans1.Commit();
            trans1.Dispose();
            Monitor.Exit(Reestr.MainForm.local1dbLocker);
            return locArrayList;
        }




    }
}
