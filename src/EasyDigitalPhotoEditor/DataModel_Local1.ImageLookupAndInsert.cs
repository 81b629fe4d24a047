/*
 * Maps rows of the local SQLite catalog's VirtualImages and OriginalFiles tables to
 * VirtualImagesObject and OriginalFilesObject, and inserts new VirtualImages rows built from
 * original files. All the methods except AddVirtualImageObjectForTransaction hold Monitor on
 * MainForm.local1dbLocker while they use connection_Local. AddVirtualImageObjectForTransaction
 * takes no lock and relies on its caller holding it, as AddOriginalFilesToVirtualImagesByFolder
 * does. The lookups return a default object with id 0 when nothing matches, and the last row read
 * when several match. The folder method inserts a row for every file whose MD5 has none, all in
 * one transaction, then queues the recorded global ids for thumbnails after releasing the lock.
 */
using System.Data;
using System;
using System.Windows.Forms;
using System.Collections;
using System.IO.Compression;

using Finisar.SQLite;
using System.Runtime.CompilerServices;
using System.Drawing;

using System.Threading;
using EasyDigitalPhotoEditor;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Reestr;



namespace EasyDigitalPhotoEditor
{
    public partial class DataModel_Local1 : object
    {
        #region Methods

        /// <summary>
        /// Looks up the VirtualImages row whose IdVirtualImages_Global equals the given GUID and
        /// returns it as a VirtualImagesObject. It never returns null. When no row matches, the
        /// object created before the loop comes back with IdVirtualImages 0, so callers test for 0.
        /// A fresh object is built for each row, so if duplicate global ids exist, the last row the
        /// reader yields is the one returned. The finally block disposes the reader and command
        /// before the lock is released.
        /// </summary>
        public VirtualImagesObject GetVirtualImageByGUID(Guid guidVirtualImages)
        {
            // The lock is taken before the try block, so the finally block only calls Monitor.Exit
            // once this thread actually owns the lock.
            Monitor.Enter(MainForm.local1dbLocker);
            // Both start as null so the finally block can tell which of them were created before a
            // failure.
            SQLiteCommand localreadCommand = null;
            SQLiteDataReader localReader = null;
            try
            {
                // Columns are read in the loop by name, not by position, so their order here does
                // not matter. Every name the loop reads must appear in this list, or that read
                // fails.
                string sql = "SELECT\r\n"
                    + "IdVirtualImages,\r\n"
                    + "IdVirtualImages_Global,\r\n"
                    + "IdFolders,\r\n"
                    + "FullName,\r\n"
                    + "FullPath,\r\n"
                    + "Name,\r\n"
                    + "Ext  ,\r\n"
                    + "Folder,\r\n"
                    + "TypeOfImage,\r\n"
                    + "IsRawFormat,\r\n"
                    + "tnParam ,\r\n"
                    + "InitParam,\r\n"
                    + "Width,\r\n"
                    + "Height ,\r\n"
                    + "CaptureTime,\r\n"
                    + "Parked ,\r\n"
                    + "Flag ,\r\n"
                    + "Rating,\r\n"
                    + "ColorMark  ,\r\n"
                    + "Note ,\r\n"
                    + "Hidden,\r\n"
                    + "ImportTime,\r\n"
                    + "IdMetadata,\r\n"
                    + "Orientation ,\r\n"
                    + "IsHasVirtualCopy,\r\n"
                    + "HigherId ,\r\n"
                    + "NameOfVirtualCopy,\r\n"
                    + "DateOfCreationVirtualCopy,\r\n"
                    + "Idtn,\r\n"
                    + "Ideh,\r\n"
                    + "Idoi,\r\n"
                    + "CashMissing,\r\n"
                    + "MD5_OfRootImage,\r\n"
                    + "FolderName_OfRootImage,\r\n"
                    + "Idtn_OfRootImage,\r\n"
                    + "Time1 ,\r\n"
                    + "Count1 ,\r\n"
                    + "GroupPosition,\r\n"
                    + "GroupParentId,\r\n"
                    + "GroupUngrouped,\r\n"
                    + "SidePosition,\r\n"
                    + "Reserved1,\r\n"
                    + "Reserved2,\r\n"
                    + "Reserved3 \r\n"
                    + "FROM VirtualImages WHERE   \r\n"
                    + "IdVirtualImages_Global = @IdVirtualImages_Global\r\n"
                    + " ;";

                int I = 1;
                ConnectionState state = connection_Local.State;
                localreadCommand = new SQLiteCommand(sql, connection_Local);
                // The loop reads this column back as text and parses it into a Guid. Matching
                // therefore relies on the provider binding this Guid in the same text form the
                // column holds.
                localreadCommand.Parameters.Add("@IdVirtualImages_Global", guidVirtualImages);

                localReader = localreadCommand.ExecuteReader();
                VirtualImagesObject virio = new VirtualImagesObject();
                // An IdVirtualImages of 0 is the not-found marker. It survives only when Read
                // returns false on the first call.
                virio.IdVirtualImages = 0;

                while (localReader.Read())
                {
                    virio = new VirtualImagesObject();
                    // The provider hands SQLite integers back boxed as Int64, and unboxing must
                    // name the exact boxed type. Casting straight to int would throw
                    // InvalidCastException, so the value is unboxed to Int64 first and then
                    // narrowed to int. For example, a stored 5 becomes 5L and then 5. In an
                    // unchecked context, a value above int.MaxValue would wrap instead of failing.
                    virio.IdVirtualImages = (int)(Int64)localReader["IdVirtualImages"];
                    // The global id is stored as text and parsed here. Text that is not a GUID
                    // makes the Guid constructor throw FormatException, and a NULL column fails
                    // the string cast first.
                    virio.IdVirtualImages_Global = new System.Guid((string)localReader["IdVirtualImages_Global"]);
                    virio.IdFolders = (int)(Int64)localReader["IdFolders"];
                    virio.FullName = (string)localReader["FullName"];
                    virio.FullPath = (string)localReader["FullPath"];
                    virio.Name = (string)localReader["Name"];
                    virio.Ext = (string)localReader["Ext"];
                    virio.Folder = (string)localReader["Folder"];
                    virio.TypeOfImage = (string)localReader["TypeOfImage"];
                    virio.IsRawFormat = (int)(Int64)localReader["IsRawFormat"];
                    virio.tnParam = (int)(Int64)localReader["tnParam"];
                    virio.InitParam = (int)(Int64)localReader["InitParam"];
                    virio.Width = (int)(Int64)localReader["Width"];
                    virio.Height = (int)(Int64)localReader["Height"];
                    // These columns are written with DbType.DateTime parameters by the insert
                    // methods below, and the provider must return them as DateTime objects for
                    // this cast to succeed.
                    virio.CaptureTime = (DateTime)localReader["CaptureTime"];
                    virio.Parked = (int)(Int64)localReader["Parked"];
                    virio.Flag = (int)(Int64)localReader["Flag"];
                    virio.Rating = (int)(Int64)localReader["Rating"];
                    virio.ColorMark = (int)(Int64)localReader["ColorMark"];
                    virio.Note = (string)localReader["Note"];
                    // Hidden, Orientation, Note and SidePosition are text columns. A NULL in any
                    // column read in this loop comes back as DBNull.Value, which no cast here
                    // accepts, so such a row throws InvalidCastException.
                    virio.Hidden = (string)localReader["Hidden"];
                    virio.ImportTime = (DateTime)localReader["ImportTime"];
                    virio.IdMetadata = (int)(Int64)localReader["IdMetadata"];
                    virio.Orientation = (string)localReader["Orientation"];
                    virio.IsHasVirtualCopy = (int)(Int64)localReader["IsHasVirtualCopy"];
                    virio.HigherId = (int)(Int64)localReader["HigherId"];
                    virio.NameOfVirtualCopy = (string)localReader["NameOfVirtualCopy"];
                    virio.DateOfCreationVirtualCopy = (DateTime)localReader["DateOfCreationVirtualCopy"];
                    virio.Idtn = (int)(Int64)localReader["Idtn"];
                    virio.Ideh = (int)(Int64)localReader["Ideh"];
                    virio.Idoi = (int)(Int64)localReader["Idoi"];
                    virio.CashMissing = (int)(Int64)localReader["CashMissing"];
                    virio.MD5_OfRootImage = (string)localReader["MD5_OfRootImage"];
                    virio.FolderName_OfRootImage = (string)localReader["FolderName_OfRootImage"];
                    virio.Idtn_OfRootImage = (int)(Int64)localReader["Idtn_OfRootImage"];

                    virio.Time1 = (DateTime)localReader["Time1"];
                    virio.Count1 = (int)(Int64)localReader["Count1"];
                    virio.GroupPosition = (int)(Int64)localReader["GroupPosition"];
                    virio.GroupParentId = (int)(Int64)localReader["GroupParentId"];
                    virio.GroupUngrouped = (int)(Int64)localReader["GroupUngrouped"];
                    virio.SidePosition = (string)localReader["SidePosition"];
                    virio.Reserved1 = (int)(Int64)localReader["Reserved1"];
                    virio.Reserved2 = (int)(Int64)localReader["Reserved2"];
                    virio.Reserved3 = (int)(Int64)localReader["Reserved3"];
                }
                // Returning from inside the try block still runs the finally block first. The
                // object is fully built before the reader is closed and the lock is released.
                return virio;
            }
            finally
            {
                // The reader and command are closed and the lock is released on every path, so an
                // exception from the query or any cast does not leave MainForm.local1dbLocker held
                // for the other catalog methods.
                if (localReader != null)
                {
                    localReader.Close();
                    localReader.Dispose();
                }
                if (localreadCommand != null) localreadCommand.Dispose();
                Monitor.Exit(MainForm.local1dbLocker);
            }
        }

        /// <summary>
        /// Looks up the OriginalFiles row whose IdOriginalFiles_Global equals the given GUID.
        /// IdOriginalFiles stays 0 when no row matches. One object is reused for every row, and
        /// each row assigns every field, so with several matches the result equals the last row
        /// read. The reader and command are disposed before the lock is released.
        /// </summary>
        public OriginalFilesObject GetOriginalImageByGUID(Guid guidOriginalImages)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            System.Collections.ArrayList filesInDir = new ArrayList();
            filesInDir.Clear();
            string sql = "SELECT\r\n\r\n"
                + "IdOriginalFiles,\r\n"
                + "IdOriginalFiles_Global,\r\n"
                + "IdFolders,\r\n"
                + "FullName,\r\n"
                + "FullPath,\r\n"
                + "Name,\r\n"
                + "Ext,\r\n"
                + "Folder,\r\n"
                + "MD5,\r\n"
                + "Size,\r\n"
                + "Orientation,\r\n"
                + "TypeOfOriginalImage,\r\n"
                + "IsRawFormat,\r\n"
                + "Width,\r\n"
                + "Height,\r\n"
                + "DateOfModification,\r\n"
                + "MissingFileFlag,\r\n"
                + "InitParam,\r\n"
                + "CashMissing\r\n"
                + "FROM OriginalFiles\r\n"
                + "WHERE IdOriginalFiles_Global = @IdOriginalFiles_Global\r\n"
                + " ;";

            int i = 1;
            ConnectionState state = connection_Local.State;
            SQLiteCommand command = new SQLiteCommand(sql, connection_Local);
            command.Parameters.Add("@IdOriginalFiles_Global", guidOriginalImages);
            // The query runs while local1dbLocker is held, so no other method of this class that
            // takes the lock uses connection_Local at the same time.
            SQLiteDataReader reader = command.ExecuteReader();
            OriginalFilesObject orio = new OriginalFilesObject();
            orio.IdOriginalFiles = 0;

            while (reader.Read())
            {
                // The same Int64 unboxing and int narrowing applies here as in the virtual-image
                // lookups.
                orio.IdOriginalFiles = (int)(Int64)reader["IdOriginalFiles"];
                orio.IdOriginalFiles_Global = new System.Guid((string)reader["IdOriginalFiles_Global"]);
                orio.IdFolders = (int)(Int64)reader["IdFolders"];
                orio.FullName = (string)reader["FullName"];
                orio.FullPath = (string)reader["FullPath"];
                orio.Name = (string)reader["Name"];
                orio.Ext = (string)reader["Ext"];
                orio.Folder = (string)reader["Folder"];
                orio.MD5 = (string)reader["MD5"];
                // Size is stored as text and parsed here. For example, "1048576" becomes 1048576L.
                // Non-numeric text throws FormatException, and a NULL column fails the string
                // cast.
                orio.Size = Int64.Parse((string)reader["Size"]);

                orio.Orientation = (string)reader["Orientation"];
                orio.TypeOfOriginalImage = (string)reader["TypeOfOriginalImage"];
                orio.IsRawFormat = (int)(Int64)reader["IsRawFormat"];
                orio.Width = (int)(Int64)reader["Width"];
                orio.Height = (int)(Int64)reader["Height"];
                orio.DateOfModification = (DateTime)reader["DateOfModification"];
                orio.MissingFileFlag = (int)(Int64)reader["MissingFileFlag"];
                orio.InitParam = (int)(Int64)reader["InitParam"];
                orio.CashMissing = (int)(Int64)reader["CashMissing"];
            }
            // The reader is closed and the command disposed while the lock is still held, so the
            // next thread to take the lock finds no reader left open on connection_Local.
            reader.Close();
            reader.Dispose();
            command.Dispose();



            Monitor.Exit(MainForm.local1dbLocker);
            return orio;

        }

        /// <summary>
        /// Returns the VirtualImages row whose MD5_OfRootImage equals strMD5, with id 0 when none
        /// matches. If several rows share the MD5, each one is built and gets
        /// GetCurrentOriginalFilesObject called on it, but only the last row read is returned. The
        /// finally block releases the reader, the command and the lock on every path.
        /// </summary>
        public VirtualImagesObject GetVirtualImageByMD5(string strMD5)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            SQLiteCommand localreadCommand = null;
            SQLiteDataReader localReader = null;
            try
            {
                // This column list matches the one in GetVirtualImageByGUID. Only the WHERE clause
                // differs, so a schema change must be made in both.
                string sql = "SELECT\r\n"
                    + "IdVirtualImages,\r\n"
                    + "IdVirtualImages_Global,\r\n"
                    + "IdFolders,\r\n"
                    + "FullName,\r\n"
                    + "FullPath,\r\n"
                    + "Name,\r\n"
                    + "Ext  ,\r\n"
                    + "Folder,\r\n"
                    + "TypeOfImage,\r\n"
                    + "IsRawFormat,\r\n"
                    + "tnParam ,\r\n"
                    + "InitParam,\r\n"
                    + "Width,\r\n"
                    + "Height ,\r\n"
                    + "CaptureTime,\r\n"
                    + "Parked ,\r\n"
                    + "Flag ,\r\n"
                    + "Rating,\r\n"
                    + "ColorMark  ,\r\n"
                    + "Note ,\r\n"
                    + "Hidden,\r\n"
                    + "ImportTime,\r\n"
                    + "IdMetadata,\r\n"
                    + "Orientation ,\r\n"
                    + "IsHasVirtualCopy,\r\n"
                    + "HigherId ,\r\n"
                    + "NameOfVirtualCopy,\r\n"
                    + "DateOfCreationVirtualCopy,\r\n"
                    + "Idtn,\r\n"
                    + "Ideh,\r\n"
                    + "Idoi,\r\n"
                    + "CashMissing,\r\n"
                    + "MD5_OfRootImage,\r\n"
                    + "FolderName_OfRootImage,\r\n"
                    + "Idtn_OfRootImage,\r\n"
                    + "Time1 ,\r\n"
                    + "Count1 ,\r\n"
                    + "GroupPosition,\r\n"
                    + "GroupParentId,\r\n"
                    + "GroupUngrouped,\r\n"
                    + "SidePosition,\r\n"
                    + "Reserved1,\r\n"
                    + "Reserved2,\r\n"
                    + "Reserved3 \r\n"
                    + "FROM VirtualImages WHERE   \r\n"
                    + "MD5_OfRootImage = @strMD5\r\n"
                    + " ;";

                int I = 1;
                ConnectionState state = connection_Local.State;
                localreadCommand = new SQLiteCommand(sql, connection_Local);
                // The comparison uses =, so under SQLite's default BINARY collation it is an
                // exact, case-sensitive text match, unless the column declares another collation.
                // An MD5 given in upper case does not match one stored in lower case.
                localreadCommand.Parameters.Add("@strMD5", strMD5);

                localReader = localreadCommand.ExecuteReader();
                VirtualImagesObject virio = new VirtualImagesObject();
                // The not-found marker, as in GetVirtualImageByGUID.
                virio.IdVirtualImages = 0;

                while (localReader.Read())
                {
                    virio = new VirtualImagesObject();
                    virio.IdVirtualImages = (int)(Int64)localReader["IdVirtualImages"];
                    virio.IdVirtualImages_Global = new System.Guid((string)localReader["IdVirtualImages_Global"]);
                    virio.IdFolders = (int)(Int64)localReader["IdFolders"];
                    virio.FullName = (string)localReader["FullName"];
                    virio.FullPath = (string)localReader["FullPath"];
                    virio.Name = (string)localReader["Name"];
                    virio.Ext = (string)localReader["Ext"];
                    virio.Folder = (string)localReader["Folder"];
                    virio.TypeOfImage = (string)localReader["TypeOfImage"];
                    virio.IsRawFormat = (int)(Int64)localReader["IsRawFormat"];
                    virio.tnParam = (int)(Int64)localReader["tnParam"];
                    virio.InitParam = (int)(Int64)localReader["InitParam"];
                    virio.Width = (int)(Int64)localReader["Width"];
                    virio.Height = (int)(Int64)localReader["Height"];
                    virio.CaptureTime = (DateTime)localReader["CaptureTime"];
                    virio.Parked = (int)(Int64)localReader["Parked"];
                    virio.Flag = (int)(Int64)localReader["Flag"];
                    virio.Rating = (int)(Int64)localReader["Rating"];
                    virio.ColorMark = (int)(Int64)localReader["ColorMark"];
                    virio.Note = (string)localReader["Note"];
                    virio.Hidden = (string)localReader["Hidden"];
                    virio.ImportTime = (DateTime)localReader["ImportTime"];
                    virio.IdMetadata = (int)(Int64)localReader["IdMetadata"];
                    virio.Orientation = (string)localReader["Orientation"];
                    virio.IsHasVirtualCopy = (int)(Int64)localReader["IsHasVirtualCopy"];
                    virio.HigherId = (int)(Int64)localReader["HigherId"];
                    virio.NameOfVirtualCopy = (string)localReader["NameOfVirtualCopy"];
                    virio.DateOfCreationVirtualCopy = (DateTime)localReader["DateOfCreationVirtualCopy"];
                    virio.Idtn = (int)(Int64)localReader["Idtn"];
                    virio.Ideh = (int)(Int64)localReader["Ideh"];
                    virio.Idoi = (int)(Int64)localReader["Idoi"];
                    virio.CashMissing = (int)(Int64)localReader["CashMissing"];
                    virio.MD5_OfRootImage = (string)localReader["MD5_OfRootImage"];
                    virio.FolderName_OfRootImage = (string)localReader["FolderName_OfRootImage"];
                    virio.Idtn_OfRootImage = (int)(Int64)localReader["Idtn_OfRootImage"];

                    virio.Time1 = (DateTime)localReader["Time1"];
                    virio.Count1 = (int)(Int64)localReader["Count1"];
                    virio.GroupPosition = (int)(Int64)localReader["GroupPosition"];
                    virio.GroupParentId = (int)(Int64)localReader["GroupParentId"];
                    virio.GroupUngrouped = (int)(Int64)localReader["GroupUngrouped"];
                    virio.SidePosition = (string)localReader["SidePosition"];
                    virio.Reserved1 = (int)(Int64)localReader["Reserved1"];
                    virio.Reserved2 = (int)(Int64)localReader["Reserved2"];
                    virio.Reserved3 = (int)(Int64)localReader["Reserved3"];

                    // This runs for every matching row while this thread still holds
                    // local1dbLocker and the reader is open. Monitor is re-entrant, so if this
                    // call locks the same object on the same thread, it does not block.
                    virio.GetCurrentOriginalFilesObject();
                }
                // The finally block closes the reader and releases the lock before the caller
                // receives the object.
                return virio;
            }
            finally
            {
                if (localReader != null)
                {
                    localReader.Close();
                    localReader.Dispose();
                }
                if (localreadCommand != null) localreadCommand.Dispose();
                Monitor.Exit(MainForm.local1dbLocker);
            }
        }

       

         /// <summary>
         /// Inserts one VirtualImages row from virio without taking local1dbLocker. The caller must
         /// already hold the lock and have begun its transaction on connection_Local, as
         /// AddOriginalFilesToVirtualImagesByFolder does. IdVirtualImages is not in the column
         /// list, so the database assigns it. This method does not read that value back, so
         /// virio.IdVirtualImages keeps whatever it had.
         /// </summary>
         public void AddVirtualImageObjectForTransaction(VirtualImagesObject virio)
            {
            // Column names and VALUES placeholders must stay in the same order and count. The
            // lookups above read these columns by name, so any column added here also needs a read
            // there to round-trip.
            string sql = "INSERT INTO VirtualImages\r\n  (\r\n"
                + "IdVirtualImages_Global,\r\n"
                + "IdFolders,\r\n"
                + "FullName,\r\n"
                + "FullPath,\r\n"
                + "Name,\r\n"
                + "Ext  ,\r\n"
                + "Folder,\r\n"
                + "TypeOfImage,\r\n"
                + "IsRawFormat,\r\n"
                + "tnParam ,\r\n"
                + "InitParam,\r\n"
                + "Width,\r\n"
                + "Height ,\r\n"
                + "CaptureTime,\r\n"
                + "Parked ,\r\n"
                + "Flag ,\r\n"
                + "Rating,\r\n"
                + "ColorMark  ,\r\n"
                + "Note ,\r\n"
                + "Hidden,\r\n"
                + "ImportTime,\r\n"
                + "IdMetadata,\r\n"
                + "Orientation ,\r\n"
                + "IsHasVirtualCopy,\r\n"
                + "HigherId ,\r\n"
                + "NameOfVirtualCopy,\r\n"
                + "DateOfCreationVirtualCopy,\r\n"
                + "Idtn,\r\n"
                + "Ideh,\r\n"
                + "Idoi,\r\n"
                + "CashMissing,\r\n"
                + "MD5_OfRootImage,\r\n"
                + "FolderName_OfRootImage,\r\n"
                + "Idtn_OfRootImage,\r\n"
                + "Time1 ,\r\n"
                + "Count1 ,\r\n"
                + "GroupPosition,\r\n"
                + "GroupParentId,\r\n"
                + "GroupUngrouped,\r\n"
                + "SidePosition,\r\n"
                + "Reserved1,\r\n"
                + "Reserved2,\r\n"
                + "Reserved3\r\n"
                + ")\r\n"
                + "VALUES \r\n"
                + "(\r\n"
                + "@IdVirtualImages_Global,\r\n"
                + "@IdFolders,\r\n"
                + "@FullName,\r\n"
                + "@FullPath,\r\n"
                + "@Name,\r\n"
                + "@Ext  ,\r\n"
                + "@Folder,\r\n"
                + "@TypeOfImage,\r\n"
                + "@IsRawFormat,\r\n"
                + "@tnParam ,\r\n"
                + "@InitParam,\r\n"
                + "@Width,\r\n"
                + "@Height ,\r\n"
                + "@CaptureTime,\r\n"
                + "@Parked ,\r\n"
                + "@Flag ,\r\n"
                + "@Rating,\r\n"
                + "@ColorMark  ,\r\n"
                + "@Note ,\r\n"
                + "@Hidden,\r\n"
                + "@ImportTime,\r\n"
                + "@IdMetadata,\r\n"
                + "@Orientation ,\r\n"
                + "@IsHasVirtualCopy,\r\n"
                + "@HigherId ,\r\n"
                + "@NameOfVirtualCopy,\r\n"
                + "@DateOfCreationVirtualCopy,\r\n"
                + "@Idtn,\r\n"
                + "@Ideh,\r\n"
                + "@Idoi,\r\n"
                + "@CashMissing,\r\n"
                + "@MD5_OfRootImage,\r\n"
                + "@FolderName_OfRootImage,\r\n"
                + "@Idtn_OfRootImage,\r\n"
                + "@Time1 ,\r\n"
                + "@Count1 ,\r\n"
                + "@GroupPosition,\r\n"
                + "@GroupParentId,\r\n"
                + "@GroupUngrouped,\r\n"
                + "@SidePosition,\r\n"
                + "@Reserved1,\r\n"
                + "@Reserved2,\r\n"
                + "@Reserved3\r\n"
                + ");";

            // The command runs on connection_Local, the same connection the caller's transaction
            // was begun on.
            SQLiteCommand command = new SQLiteCommand(sql, connection_Local);
            // Each @name in VALUES is bound by a parameter here. The blank space after some
            // placeholders in the SQL text is not part of the name, so "@Ext  ," binds to "@Ext".
            command.Parameters.Add("@IdVirtualImages_Global", virio.IdVirtualImages_Global);
            command.Parameters.Add("@IdFolders", virio.IdFolders);
            command.Parameters.Add("@FullName", virio.FullName);
            command.Parameters.Add("@FullPath", virio.FullPath);


            command.Parameters.Add("@Name", virio.Name);
            command.Parameters.Add("@Ext", virio.Ext);
            command.Parameters.Add("@Folder", virio.Folder);
            command.Parameters.Add("@TypeOfImage", virio.TypeOfImage);
            command.Parameters.Add("@IsRawFormat", virio.IsRawFormat);
            command.Parameters.Add("@tnParam", virio.tnParam);
            command.Parameters.Add("@InitParam", virio.InitParam);
            command.Parameters.Add("@Width", virio.Width);
            command.Parameters.Add("@Height", virio.Height);
            // Date columns are added with an explicit DbType.DateTime and then assigned. This
            // keeps the stored values readable by the (DateTime) casts in the lookups.
            command.Parameters.Add("@CaptureTime", DbType.DateTime);
            command.Parameters["@CaptureTime"].Value = virio.CaptureTime;
            command.Parameters.Add("@Parked", virio.Parked);
            command.Parameters.Add("@Flag", virio.Flag);
            command.Parameters.Add("@Rating", virio.Rating);

            command.Parameters.Add("@ColorMark", virio.ColorMark);
            command.Parameters.Add("@Note", virio.Note);
            command.Parameters.Add("@Hidden", virio.Hidden);
            command.Parameters.Add("@ImportTime", DbType.DateTime);
            command.Parameters["@ImportTime"].Value = virio.ImportTime;
            command.Parameters.Add("@IdMetadata", virio.IdMetadata);
            command.Parameters.Add("@Orientation", virio.Orientation);
            command.Parameters.Add("@IsHasVirtualCopy", virio.IsHasVirtualCopy);
            command.Parameters.Add("@HigherId", virio.HigherId);

            command.Parameters.Add("@NameOfVirtualCopy", virio.NameOfVirtualCopy);
            command.Parameters.Add("@DateOfCreationVirtualCopy", DbType.DateTime);
            command.Parameters["@DateOfCreationVirtualCopy"].Value = virio.DateOfCreationVirtualCopy;
            command.Parameters.Add("@Idtn", virio.Idtn);
            command.Parameters.Add("@Ideh", virio.Ideh);
            command.Parameters.Add("@Idoi", virio.Idoi);
            command.Parameters.Add("@CashMissing", virio.CashMissing);
            command.Parameters.Add("@MD5_OfRootImage", virio.MD5_OfRootImage);
            command.Parameters.Add("@FolderName_OfRootImage", virio.FolderName_OfRootImage);
            command.Parameters.Add("@Idtn_OfRootImage", virio.Idtn_OfRootImage);


            command.Parameters.Add("@Time1", DbType.DateTime);
            command.Parameters["@Time1"].Value = virio.Time1;
            command.Parameters.Add("@Count1", virio.Count1);
            command.Parameters.Add("@GroupPosition", virio.GroupPosition);
            command.Parameters.Add("@GroupParentId", virio.GroupParentId);
            command.Parameters.Add("@GroupUngrouped", virio.GroupUngrouped);
            command.Parameters.Add("@SidePosition", virio.SidePosition);
            command.Parameters.Add("@Reserved1", virio.Reserved1);
            command.Parameters.Add("@Reserved2", virio.Reserved2);
            command.Parameters.Add("@Reserved3", virio.Reserved3);
            
            // If execution throws, the exception goes to the caller, whose transaction handling
            // decides whether rows already inserted in the batch are kept.
            command.ExecuteNonQuery();
            command.Dispose();
        }

        /// <summary>
        /// Inserts the same row shape as AddVirtualImageObjectForTransaction, but takes
        /// local1dbLocker itself. It runs as a single statement outside any explicit transaction,
        /// so SQLite commits it on its own. Because Monitor is re-entrant, a thread that already
        /// holds the lock can call this without blocking itself.
        /// </summary>
        public void AddVirtualImageObject(VirtualImagesObject virio)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            // This text must stay identical in columns and placeholders to the one in
            // AddVirtualImageObjectForTransaction, so that both insert paths write the same shape
            // of row.
            string sql = "INSERT INTO VirtualImages\r\n  (\r\n"
                + "IdVirtualImages_Global,\r\n"
                + "IdFolders,\r\n"
                + "FullName,\r\n"
                + "FullPath,\r\n"
                + "Name,\r\n"
                + "Ext  ,\r\n"
                + "Folder,\r\n"
                + "TypeOfImage,\r\n"
                + "IsRawFormat,\r\n"
                + "tnParam ,\r\n"
                + "InitParam,\r\n"
                + "Width,\r\n"
                + "Height ,\r\n"
                + "CaptureTime,\r\n"
                + "Parked ,\r\n"
                + "Flag ,\r\n"
                + "Rating,\r\n"
                + "ColorMark  ,\r\n"
                + "Note ,\r\n"
                + "Hidden,\r\n"
                + "ImportTime,\r\n"
                + "IdMetadata,\r\n"
                + "Orientation ,\r\n"
                + "IsHasVirtualCopy,\r\n"
                + "HigherId ,\r\n"
                + "NameOfVirtualCopy,\r\n"
                + "DateOfCreationVirtualCopy,\r\n"
                + "Idtn,\r\n"
                + "Ideh,\r\n"
                + "Idoi,\r\n"
                + "CashMissing,\r\n"
                + "MD5_OfRootImage,\r\n"
                + "FolderName_OfRootImage,\r\n"
                + "Idtn_OfRootImage,\r\n"
                + "Time1 ,\r\n"
                + "Count1 ,\r\n"
                + "GroupPosition,\r\n"
                + "GroupParentId,\r\n"
                + "GroupUngrouped,\r\n"
                + "SidePosition,\r\n"
                + "Reserved1,\r\n"
                + "Reserved2,\r\n"
                + "Reserved3\r\n"
                + ")\r\n"
                + "VALUES \r\n"
                + "(\r\n"
                + "@IdVirtualImages_Global,\r\n"
                + "@IdFolders,\r\n"
                + "@FullName,\r\n"
                + "@FullPath,\r\n"
                + "@Name,\r\n"
                + "@Ext  ,\r\n"
                + "@Folder,\r\n"
                + "@TypeOfImage,\r\n"
                + "@IsRawFormat,\r\n"
                + "@tnParam ,\r\n"
                + "@InitParam,\r\n"
                + "@Width,\r\n"
                + "@Height ,\r\n"
                + "@CaptureTime,\r\n"
                + "@Parked ,\r\n"
                + "@Flag ,\r\n"
                + "@Rating,\r\n"
                + "@ColorMark  ,\r\n"
                + "@Note ,\r\n"
                + "@Hidden,\r\n"
                + "@ImportTime,\r\n"
                + "@IdMetadata,\r\n"
                + "@Orientation ,\r\n"
                + "@IsHasVirtualCopy,\r\n"
                + "@HigherId ,\r\n"
                + "@NameOfVirtualCopy,\r\n"
                + "@DateOfCreationVirtualCopy,\r\n"
                + "@Idtn,\r\n"
                + "@Ideh,\r\n"
                + "@Idoi,\r\n"
                + "@CashMissing,\r\n"
                + "@MD5_OfRootImage,\r\n"
                + "@FolderName_OfRootImage,\r\n"
                + "@Idtn_OfRootImage,\r\n"
                + "@Time1 ,\r\n"
                + "@Count1 ,\r\n"
                + "@GroupPosition,\r\n"
                + "@GroupParentId,\r\n"
                + "@GroupUngrouped,\r\n"
                + "@SidePosition,\r\n"
                + "@Reserved1,\r\n"
                + "@Reserved2,\r\n"
                + "@Reserved3\r\n"
                + ");";

            // The parameter binding mirrors the transactional variant line for line. A new column
            // needs a matching change in both methods and in both VirtualImages lookups.
            SQLiteCommand command = new SQLiteCommand(sql, connection_Local);
            command.Parameters.Add("@IdVirtualImages_Global", virio.IdVirtualImages_Global);
            command.Parameters.Add("@IdFolders", virio.IdFolders);
            command.Parameters.Add("@FullName", virio.FullName);
            command.Parameters.Add("@FullPath", virio.FullPath);


            command.Parameters.Add("@Name", virio.Name);
            command.Parameters.Add("@Ext", virio.Ext);
            command.Parameters.Add("@Folder", virio.Folder);
            command.Parameters.Add("@TypeOfImage", virio.TypeOfImage);
            command.Parameters.Add("@IsRawFormat", virio.IsRawFormat);
            command.Parameters.Add("@tnParam", virio.tnParam);
            command.Parameters.Add("@InitParam", virio.InitParam);
            command.Parameters.Add("@Width", virio.Width);
            command.Parameters.Add("@Height", virio.Height);
            command.Parameters.Add("@CaptureTime", DbType.DateTime);
            command.Parameters["@CaptureTime"].Value = virio.CaptureTime;
            command.Parameters.Add("@Parked", virio.Parked);
            command.Parameters.Add("@Flag", virio.Flag);
            command.Parameters.Add("@Rating", virio.Rating);

            command.Parameters.Add("@ColorMark", virio.ColorMark);
            command.Parameters.Add("@Note", virio.Note);
            command.Parameters.Add("@Hidden", virio.Hidden);
            command.Parameters.Add("@ImportTime", DbType.DateTime);
            command.Parameters["@ImportTime"].Value = virio.ImportTime;
            command.Parameters.Add("@IdMetadata", virio.IdMetadata);
            command.Parameters.Add("@Orientation", virio.Orientation);
            command.Parameters.Add("@IsHasVirtualCopy", virio.IsHasVirtualCopy);
            command.Parameters.Add("@HigherId", virio.HigherId);

            command.Parameters.Add("@NameOfVirtualCopy", virio.NameOfVirtualCopy);
            command.Parameters.Add("@DateOfCreationVirtualCopy", DbType.DateTime);
            command.Parameters["@DateOfCreationVirtualCopy"].Value = virio.DateOfCreationVirtualCopy;
            command.Parameters.Add("@Idtn", virio.Idtn);
            command.Parameters.Add("@Ideh", virio.Ideh);
            command.Parameters.Add("@Idoi", virio.Idoi);
            command.Parameters.Add("@CashMissing", virio.CashMissing);
            command.Parameters.Add("@MD5_OfRootImage", virio.MD5_OfRootImage);
            command.Parameters.Add("@FolderName_OfRootImage", virio.FolderName_OfRootImage);
            command.Parameters.Add("@Idtn_OfRootImage", virio.Idtn_OfRootImage);


            command.Parameters.Add("@Time1", DbType.DateTime);
            command.Parameters["@Time1"].Value = virio.Time1;
            command.Parameters.Add("@Count1", virio.Count1);
            command.Parameters.Add("@GroupPosition", virio.GroupPosition);
            command.Parameters.Add("@GroupParentId", virio.GroupParentId);
            command.Parameters.Add("@GroupUngrouped", virio.GroupUngrouped);
            command.Parameters.Add("@SidePosition", virio.SidePosition);
            command.Parameters.Add("@Reserved1", virio.Reserved1);
            command.Parameters.Add("@Reserved2", virio.Reserved2);
            command.Parameters.Add("@Reserved3", virio.Reserved3);

            // The command is disposed before the lock is released, so no command object from this
            // insert is still live when another thread takes the lock.
            command.ExecuteNonQuery();
            command.Dispose();
            Monitor.Exit(MainForm.local1dbLocker);
        }
        
        /// <summary>
        /// Creates a VirtualImages row for each original file in the given folder that has no
        /// VirtualImages row with the same MD5. All inserts share one transaction under
        /// local1dbLocker. The global id of each inserted object is recorded in ar. Only after the
        /// lock is released are those ids pushed onto MainForm.Instance.stackForThumbNails, and the
        /// stack's count is stored.
        /// </summary>
        public void AddOriginalFilesToVirtualImagesByFolder(string foldername)
        {
            // Collects the IdVirtualImages_Global of each inserted object, so thumbnails can be
            // queued after the lock is released.
            System.Collections.ArrayList ar = new ArrayList();

            Monitor.Enter(MainForm.local1dbLocker);
            SQLiteTransaction newTransaction = null;
            try
            {
                // The file list is read while the lock is already held, so it matches what the
                // transaction then sees.
                System.Collections.ArrayList arrayList = GetArrayListOfOriginalFilesByFolderName(foldername);

                newTransaction = connection_Local.BeginTransaction();  // Start a local transaction
         
                // Files are handled in the order GetArrayListOfOriginalFilesByFolderName returns
                // them, and ar keeps that same order.
                for (int i = 0; i < arrayList.Count; i++)
                {
                    OriginalFilesObject orio = (OriginalFilesObject)arrayList[i];

                    // The duplicate check is against the whole VirtualImages table, not just this
                    // folder. A file whose MD5 already has a row, including one created from
                    // another folder, gets no new row.
                    int count = MainForm.Instance.dm_local.ReadCountOfRowsForTransaction("VirtualImages", "MD5_OfRootImage",
                             System.Data.DbType.String, orio.MD5);

                    // Only a count of 0 or less leads to an insert, so any existing row with this
                    // MD5 suppresses it.
                    if (count <= 0)
                    {
                        VirtualImagesObject virio = new VirtualImagesObject();
                        // IdFolders and Idtn_OfRootImage are written as -1. Fields not assigned
                        // here, such as Width, Height and Rating, go in with whatever
                        // VirtualImagesObject holds by default.
                        virio.IdFolders = -1;
                        virio.FullName = orio.FullName;
                        virio.FullPath = orio.FullPath;
                        virio.Name = orio.Name;
                        virio.Ext = orio.Ext;
                        virio.Folder = orio.Folder;
                        virio.TypeOfImage = orio.TypeOfOriginalImage;
                        virio.IsRawFormat = orio.IsRawFormat;
                        // new DateTime(1) is one tick after DateTime.MinValue. The same value is
                        // written to CaptureTime, DateOfCreationVirtualCopy and Time1.
                        virio.CaptureTime = new DateTime(1);
                        virio.ImportTime = DateTime.Now;
                        virio.Orientation = "";
                        // The new row is named "original" and points at its source through Idoi,
                        // which holds the OriginalFiles row id. MD5_OfRootImage carries the file's
                        // MD5, which is what the duplicate count above and GetVirtualImageByMD5
                        // match on.
                        virio.NameOfVirtualCopy = "original";
                        virio.DateOfCreationVirtualCopy = new DateTime(1);
                        virio.Idoi = orio.IdOriginalFiles;
                        virio.MD5_OfRootImage = orio.MD5;
                        virio.FolderName_OfRootImage = orio.Folder;
                        virio.Idtn_OfRootImage = -1;
                        virio.Time1 = new DateTime(1);
                        // Called with local1dbLocker already held by this method, which the
                        // transactional insert requires because it takes no lock of its own.
                        AddVirtualImageObjectForTransaction(virio);
                        // The id is recorded only after the insert returns. A failed insert throws
                        // past this line, so its id is never recorded.
                        ar.Add(virio.IdVirtualImages_Global);
                    }
                 
                 }
            
                // Commit makes the whole batch visible at once. No row from this folder is kept
                // unless every count and insert in the loop succeeded.
                newTransaction.Commit(); 
            }
            finally
            {
                // When a count or an insert throws, disposing the uncommitted transaction rolls the
                // batch back, and the lock is released on that path too.
                if (newTransaction != null) newTransaction.Dispose();
                Monitor.Exit(MainForm.local1dbLocker);
            }

            // This loop runs only after a successful commit. An exception in the try block
            // propagates past it, so no id from a rolled-back batch is queued, and the stack is
            // filled without holding the database lock.
            for (int n = 0; n < ar.Count; n++)
            {
                MainForm.Instance.stackForThumbNails.Push((Guid)ar[n]);
            }
            // The stored value is the stack's total count after the pushes. It includes any ids
            // that were already waiting, not just the ones added here.
            MainForm.Instance.intCountOfStackForStackForThumbNails = MainForm.Instance.stackForThumbNails.Count;
        }
        
        #endregion
    }
}
