using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Threading;
using Finisar.SQLite;
using Reestr;

namespace EasyDigitalPhotoEditor
{
    public partial class DataModel_Local1
    {
        public string connectionString_Local;

        /// <summary>
        /// Opens the catalogue database Catalog1\catalog1.db under the current My Pictures folder,
        /// beside the thumbnail database, and creates its tables when the file is new.
        /// </summary>
        public DataModel_Local1()
        {
            connectionString_Local = String.Format("Data Source={0}; Version=3", MainForm.Instance.GetCurrentMyPicturesFolder() + @"\Catalog1\catalog1.db");
            connection_Local = new SQLiteConnection(this.connectionString_Local);
            connection_Local.Open();
            CreateSchemaIfNew(connection_Local, "catalogue");
        }

        /// <summary>
        /// Runs the part of the shipped schema (Catalog1.sql) named by database ("catalogue" or
        /// "thumbnails") on a database that has no tables yet; a database with tables is left as it is.
        /// </summary>
        public static void CreateSchemaIfNew(SQLiteConnection connection, string database)
        {
            SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'", connection);
            long tables = (long)command.ExecuteScalar();
            command.Dispose();
            if (tables > 0)
            {
                return;
            }

            string sql;
            using (Stream stream = typeof(DataModel_Local1).Assembly.GetManifestResourceStream("Catalog1.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                sql = reader.ReadToEnd();
            }
            int start = sql.IndexOf("-- database: " + database);
            int end = sql.IndexOf("-- database: ", start + 1);
            if (end < 0)
            {
                end = sql.Length;
            }

            SQLiteTransaction transaction = connection.BeginTransaction();
            command = new SQLiteCommand(sql.Substring(start, end - start), connection);
            command.ExecuteNonQuery();
            command.Dispose();
            transaction.Commit();
            transaction.Dispose();
        }

        /// <summary>
        /// Returns the IdFolders of the folder node with the given global Guid, or -2 when there is
        /// none (as GetKeywordNodeIdByGuid does for keywords).
        /// </summary>
        public int GetFolderNodeIdByGuid(Guid in_guid)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            int res = -2;
            SQLiteCommand command = new SQLiteCommand("SELECT IdFolders FROM Folders WHERE IdFolders_Global = @IdFolders_Global", connection_Local);
            command.Parameters.Add("@IdFolders_Global", in_guid);
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                res = reader.GetInt32(reader.GetOrdinal("IdFolders"));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            Monitor.Exit(MainForm.local1dbLocker);
            return res;
        }

        /// <summary>
        /// Number of rows of the table whose column equals the value; no lock of its own, for callers
        /// that hold MainForm.local1dbLocker or run inside their own transaction.
        /// </summary>
        public int ReadCountOfRowsForTransaction(string strTable, string strColumn, DbType type, object value)
        {
            int result = -1;
            // Table and column names are quoted as identifiers; the value is a parameter.
            SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS result FROM \"" + strTable.Replace("\"", "\"\"") +
                "\" WHERE \"" + strColumn.Replace("\"", "\"\"") + "\" = @value", connection_Local);
            command.Parameters.Add("@value", type);
            command.Parameters["@value"].Value = value;
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                result = reader.GetInt32(reader.GetOrdinal("result"));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            return result;
        }

        public int ReadCountOfRows(string strTable, string strColumn, DbType type, object value)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            int result = ReadCountOfRowsForTransaction(strTable, strColumn, type, value);
            Monitor.Exit(MainForm.local1dbLocker);
            return result;
        }

        /// <summary>
        /// Inserts the original as a new OriginalFiles row; the database assigns IdOriginalFiles,
        /// which callers read back through IdOriginalFiles_Global. No lock of its own.
        /// </summary>
        public void AddImageObjectForTransaction(OriginalFilesObject ofo)
        {
            string strCommand = "INSERT INTO OriginalFiles (IdOriginalFiles_Global, IdFolders, FullName, FullPath, Name, Ext, Folder, MD5, Size,\r\n" +
            "Orientation, TypeOfOriginalImage, IsRawFormat, Width, Height, DateOfModification, MissingFileFlag, InitParam, CashMissing)\r\n" +
            "VALUES (@IdOriginalFiles_Global, @IdFolders, @FullName, @FullPath, @Name, @Ext, @Folder, @MD5, @Size,\r\n" +
            "@Orientation, @TypeOfOriginalImage, @IsRawFormat, @Width, @Height, @DateOfModification, @MissingFileFlag, @InitParam, @CashMissing)";

            SQLiteCommand command = new SQLiteCommand(strCommand, connection_Local);
            command.Parameters.Add("@IdOriginalFiles_Global", ofo.IdOriginalFiles_Global);
            command.Parameters.Add("@IdFolders", ofo.IdFolders);
            command.Parameters.Add("@FullName", ofo.FullName);
            command.Parameters.Add("@FullPath", ofo.FullPath);
            command.Parameters.Add("@Name", ofo.Name);
            command.Parameters.Add("@Ext", ofo.Ext);
            command.Parameters.Add("@Folder", ofo.Folder);
            command.Parameters.Add("@MD5", ofo.MD5);
            command.Parameters.Add("@Size", ofo.Size);
            command.Parameters.Add("@Orientation", ofo.Orientation);
            command.Parameters.Add("@TypeOfOriginalImage", ofo.TypeOfOriginalImage);
            command.Parameters.Add("@IsRawFormat", ofo.IsRawFormat);
            command.Parameters.Add("@Width", ofo.Width);
            command.Parameters.Add("@Height", ofo.Height);
            command.Parameters.Add("@DateOfModification", DbType.DateTime);
            command.Parameters["@DateOfModification"].Value = ofo.DateOfModification;
            command.Parameters.Add("@MissingFileFlag", ofo.MissingFileFlag);
            command.Parameters.Add("@InitParam", ofo.InitParam);
            command.Parameters.Add("@CashMissing", ofo.CashMissing);
            command.ExecuteNonQuery();
            command.Dispose();
        }

        public void AddImageObject(OriginalFilesObject ofo)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            AddImageObjectForTransaction(ofo);
            Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// Marks the original already stored under this FullName for the next indexing pass: its
        /// InitParam takes the object's value (1 for MainThreadLoadImages, 2 for the older import)
        /// and its place, size and dates are refreshed. MD5, sizes and the ids stay, so its virtual
        /// copies still find it until it is hashed again. No lock of its own.
        /// </summary>
        public void UpdateImageObjectForTransactionSetInitToOneByFullName(OriginalFilesObject ofo)
        {
            string strCommand = "UPDATE OriginalFiles SET IdFolders = @IdFolders, FullPath = @FullPath, Name = @Name, Ext = @Ext, Folder = @Folder,\r\n" +
            "Size = @Size, TypeOfOriginalImage = @TypeOfOriginalImage, DateOfModification = @DateOfModification,\r\n" +
            "MissingFileFlag = @MissingFileFlag, InitParam = @InitParam, CashMissing = @CashMissing\r\n" +
            "WHERE FullName = @FullName";

            SQLiteCommand command = new SQLiteCommand(strCommand, connection_Local);
            command.Parameters.Add("@FullName", ofo.FullName);
            command.Parameters.Add("@IdFolders", ofo.IdFolders);
            command.Parameters.Add("@FullPath", ofo.FullPath);
            command.Parameters.Add("@Name", ofo.Name);
            command.Parameters.Add("@Ext", ofo.Ext);
            command.Parameters.Add("@Folder", ofo.Folder);
            command.Parameters.Add("@Size", ofo.Size);
            command.Parameters.Add("@TypeOfOriginalImage", ofo.TypeOfOriginalImage);
            command.Parameters.Add("@DateOfModification", DbType.DateTime);
            command.Parameters["@DateOfModification"].Value = ofo.DateOfModification;
            command.Parameters.Add("@MissingFileFlag", ofo.MissingFileFlag);
            command.Parameters.Add("@InitParam", ofo.InitParam);
            command.Parameters.Add("@CashMissing", ofo.CashMissing);
            command.ExecuteNonQuery();
            command.Dispose();
        }

        public void UpdateImageObjectSetInitToOneByFullName(OriginalFilesObject ofo)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            UpdateImageObjectForTransactionSetInitToOneByFullName(ofo);
            Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// Adds the folder node under the node id_parent and fills its IdFolders, guidID and
        /// IdUpperFolders. A folder whose FullPath is stored already is not added again: the node
        /// gets the stored ids and ALRADYPRESENT is returned.
        /// </summary>
        public DbQueryResult AddNewGroupFolderNode(ref FolderNode fn, int id_parent)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            DbQueryResult result = DbQueryResult.OK;

            SQLiteCommand command = new SQLiteCommand("SELECT IdFolders, IdFolders_Global, IdUpperFolders FROM Folders WHERE FullPath = @FullPath", connection_Local);
            command.Parameters.Add("@FullPath", fn.FullFolderPath);
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                fn.IdFolders = (int)(Int64)reader["IdFolders"];
                fn.guidID = new Guid((string)reader["IdFolders_Global"]);
                fn.IdUpperFolders = (int)(Int64)reader["IdUpperFolders"];
                result = DbQueryResult.ALRADYPRESENT;
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();

            if (result == DbQueryResult.OK)
            {
                fn.guidID = Guid.NewGuid();
                fn.IdUpperFolders = id_parent;
                command = new SQLiteCommand("INSERT INTO Folders (IdFolders_Global, IdUpperFolders, FullPath, VirtualName, RealName, CreatedDate, npp, opened)\r\n" +
                    "VALUES (@IdFolders_Global, @IdUpperFolders, @FullPath, @VirtualName, @RealName, @CreatedDate, @npp, @opened)", connection_Local);
                command.Parameters.Add("@IdFolders_Global", fn.guidID);
                command.Parameters.Add("@IdUpperFolders", fn.IdUpperFolders);
                command.Parameters.Add("@FullPath", fn.FullFolderPath);
                command.Parameters.Add("@VirtualName", fn.VirtualName);
                command.Parameters.Add("@RealName", fn.RealName);
                command.Parameters.Add("@CreatedDate", DbType.DateTime);
                command.Parameters["@CreatedDate"].Value = fn.CreatedDate;
                command.Parameters.Add("@npp", fn.npp);
                command.Parameters.Add("@opened", fn.opened);
                command.ExecuteNonQuery();
                command.Dispose();
                fn.IdFolders = GetFolderNodeIdByGuid(fn.guidID);
            }

            Monitor.Exit(MainForm.local1dbLocker);
            return result;
        }

        /// <summary>
        /// The folder node stored under idFolders; an unknown id gives an empty node (IdFolders -1).
        /// </summary>
        public FolderNode ReadFolderNode(int idFolders)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            FolderNode fn = new FolderNode();
            SQLiteCommand command = new SQLiteCommand("SELECT IdFolders, IdFolders_Global, IdUpperFolders, FullPath, VirtualName, RealName, CreatedDate, npp, opened\r\n" +
                "FROM Folders WHERE IdFolders = @IdFolders", connection_Local);
            command.Parameters.Add("@IdFolders", idFolders);
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                fn = new FolderNode((string)reader["FullPath"], (string)reader["VirtualName"], FolderNodeTypes.FOLDERNODE);
                fn.IdFolders = (int)(Int64)reader["IdFolders"];
                fn.guidID = new Guid((string)reader["IdFolders_Global"]);
                fn.IdUpperFolders = (int)(Int64)reader["IdUpperFolders"];
                fn.RealName = (string)reader["RealName"];
                fn.CreatedDate = (DateTime)reader["CreatedDate"];
                fn.npp = (int)(Int64)reader["npp"];
                fn.opened = (int)(Int64)reader["opened"];
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            Monitor.Exit(MainForm.local1dbLocker);
            return fn;
        }

        /// <summary>
        /// Removes the photos from the catalogue: each virtual image with its editing history and its
        /// album and keyword links, then the original row and its EXIF rows once no virtual image
        /// points to that original any more, and last their thumbnails. The files stay on disk.
        /// </summary>
        public void DeleteAllPhotosFromDataBase(ArrayList virtualImagesObjects)
        {
            ArrayList idtns = new ArrayList();
            Monitor.Enter(MainForm.local1dbLocker);
            SQLiteTransaction transaction = connection_Local.BeginTransaction();
            foreach (VirtualImagesObject vio in virtualImagesObjects)
            {
                SQLiteCommand command = new SQLiteCommand(
                    "DELETE FROM EditingHistory WHERE IdVirtualPhoto = @IdVirtualImages;\r\n" +
                    "DELETE FROM VirtualImagesAlbums WHERE IdVirtualImages = @IdVirtualImages;\r\n" +
                    "DELETE FROM VirtualImagesKeywords WHERE IdVirtualImages = @IdVirtualImages;\r\n" +
                    "DELETE FROM VirtualImages WHERE IdVirtualImages_Global = @IdVirtualImages_Global;\r\n" +
                    "DELETE FROM ExifMetadata WHERE IdOriginalFiles IN (SELECT IdOriginalFiles FROM OriginalFiles WHERE MD5 = @MD5)\r\n" +
                    "  AND NOT EXISTS (SELECT 1 FROM VirtualImages WHERE MD5_OfRootImage = @MD5);\r\n" +
                    "DELETE FROM OriginalFiles WHERE MD5 = @MD5 AND NOT EXISTS (SELECT 1 FROM VirtualImages WHERE MD5_OfRootImage = @MD5);", connection_Local);
                command.Parameters.Add("@IdVirtualImages", vio.IdVirtualImages);
                command.Parameters.Add("@IdVirtualImages_Global", vio.IdVirtualImages_Global);
                command.Parameters.Add("@MD5", vio.MD5_OfRootImage);
                command.ExecuteNonQuery();
                command.Dispose();
                if (vio.Idtn > 0)
                {
                    idtns.Add(vio.Idtn);
                }
            }
            transaction.Commit();
            transaction.Dispose();
            Monitor.Exit(MainForm.local1dbLocker);

            MainForm.Instance.dm_tn.DeletethByArrayList(idtns);
        }

        /// <summary>
        /// Detaches the photos from the album; the photos and the album stay.
        /// </summary>
        public void RemoveAlbumAttachingFromPhotos(ArrayList virtualImagesObjects, int idAlbum)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            foreach (VirtualImagesObject vio in virtualImagesObjects)
            {
                SQLiteCommand command = new SQLiteCommand("DELETE FROM VirtualImagesAlbums WHERE IdVirtualImages = @IdVirtualImages AND IdAlbums = @IdAlbums", connection_Local);
                command.Parameters.Add("@IdVirtualImages", vio.IdVirtualImages);
                command.Parameters.Add("@IdAlbums", idAlbum);
                command.ExecuteNonQuery();
                command.Dispose();
            }
            Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// Detaches the photos from the keyword; the photos and the keyword stay.
        /// </summary>
        public void RemoveKeywordAttachingFromPhotos(ArrayList virtualImagesObjects, int idKeyword)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            foreach (VirtualImagesObject vio in virtualImagesObjects)
            {
                SQLiteCommand command = new SQLiteCommand("DELETE FROM VirtualImagesKeywords WHERE IdVirtualImages = @IdVirtualImages AND IdKeywords = @IdKeywords", connection_Local);
                command.Parameters.Add("@IdVirtualImages", vio.IdVirtualImages);
                command.Parameters.Add("@IdKeywords", idKeyword);
                command.ExecuteNonQuery();
                command.Dispose();
            }
            Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// The keyword id followed by the ids of all keywords below it (boxed ints), level by level.
        /// </summary>
        public ArrayList ReadRootKeywordNodes_ArrayList(int idKeyword)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            ArrayList res = new ArrayList();
            res.Add(idKeyword);
            for (int i = 0; i < res.Count; i++)
            {
                res.AddRange(GetChildIdsById_Keywords((int)res[i]));
            }
            Monitor.Exit(MainForm.local1dbLocker);
            return res;
        }

        /// <summary>
        /// Writes only CaptureTime, keyed by global id, so that a rating, label or note set while
        /// the photo's EXIF was being read is not written back over.
        /// </summary>
        public void UpdateVirtualImageObjectOnlyCaptureTime(VirtualImagesObject image)
        {
            lock (MainForm.local1dbLocker)
            {
                SQLiteCommand cmd = new SQLiteCommand("UPDATE VirtualImages SET CaptureTime = @CaptureTime WHERE IdVirtualImages_Global = @IdVirtualImages_Global", connection_Local);
                cmd.Parameters.Add("@IdVirtualImages_Global", image.IdVirtualImages_Global);
                cmd.Parameters.Add("@CaptureTime", image.CaptureTime);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Writes only Idtn, Width and Height, keyed by global id; the other columns stay as they are.
        /// </summary>
        public void UpdateVirtualImageObjectOnlyThumbnail(VirtualImagesObject image)
        {
            lock (MainForm.local1dbLocker)
            {
                SQLiteCommand cmd = new SQLiteCommand("UPDATE VirtualImages SET Idtn = @Idtn, Width = @Width, Height = @Height WHERE IdVirtualImages_Global = @IdVirtualImages_Global", connection_Local);
                cmd.Parameters.Add("@IdVirtualImages_Global", image.IdVirtualImages_Global);
                cmd.Parameters.Add("@Idtn", image.Idtn);
                cmd.Parameters.Add("@Width", image.Width);
                cmd.Parameters.Add("@Height", image.Height);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
        }

        #region Date tree (CaptureTime)

        public int GetCOUNTOfALLImages()
        {
            return ReadCountOfDates("SELECT COUNT(*) FROM VirtualImages");
        }

        /// <summary>
        /// The distinct capture years (boxed ints, ascending); photos with no capture date give year 1.
        /// </summary>
        public ArrayList GetYearsIfImages()
        {
            return ReadDateParts("SELECT DISTINCT CAST(strftime('%Y', CaptureTime) AS INTEGER) AS part FROM VirtualImages ORDER BY part");
        }

        public int GetCOUNTYearsIfImages(int year)
        {
            return ReadCountOfDates("SELECT COUNT(*) FROM VirtualImages WHERE strftime('%Y', CaptureTime) = @year", year);
        }

        public ArrayList GetMonthsOfTheYearOfImages(int year)
        {
            return ReadDateParts("SELECT DISTINCT CAST(strftime('%m', CaptureTime) AS INTEGER) AS part FROM VirtualImages\r\n" +
                "WHERE strftime('%Y', CaptureTime) = @year ORDER BY part", year);
        }

        /// <summary>
        /// The month's name (1 = January) shown on the month nodes of the date tree.
        /// </summary>
        public string GetMonths(int month)
        {
            return System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month);
        }

        public int GetCOUNTMonthsIfImages(int year, int month)
        {
            return ReadCountOfDates("SELECT COUNT(*) FROM VirtualImages WHERE strftime('%Y', CaptureTime) = @year AND strftime('%m', CaptureTime) = @month", year, month);
        }

        public ArrayList GetDaysOfMonthsOfTheYearOfImages(int year, int month)
        {
            return ReadDateParts("SELECT DISTINCT CAST(strftime('%d', CaptureTime) AS INTEGER) AS part FROM VirtualImages\r\n" +
                "WHERE strftime('%Y', CaptureTime) = @year AND strftime('%m', CaptureTime) = @month ORDER BY part", year, month);
        }

        public int GetCOUNTDaysIfImages(int year, int month, int day)
        {
            return ReadCountOfDates("SELECT COUNT(*) FROM VirtualImages WHERE strftime('%Y', CaptureTime) = @year AND strftime('%m', CaptureTime) = @month\r\n" +
                "AND strftime('%d', CaptureTime) = @day", year, month, day);
        }

        /// <summary>
        /// Binds year, month and day (in that order, as many as given) as the text strftime
        /// returns: a year as 4 digits, a month or day as 2.
        /// </summary>
        private SQLiteCommand CommandWithDateParts(string sql, int[] parts)
        {
            SQLiteCommand command = new SQLiteCommand(sql, connection_Local);
            string[] names = { "@year", "@month", "@day" };
            for (int i = 0; i < parts.Length; i++)
            {
                command.Parameters.Add(names[i], String.Format(i == 0 ? "{0:D4}" : "{0:D2}", parts[i]));
            }
            return command;
        }

        private int ReadCountOfDates(string sql, params int[] parts)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            SQLiteCommand command = CommandWithDateParts(sql, parts);
            int result = (int)(Int64)command.ExecuteScalar();
            command.Dispose();
            Monitor.Exit(MainForm.local1dbLocker);
            return result;
        }

        private ArrayList ReadDateParts(string sql, params int[] parts)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            ArrayList result = new ArrayList();
            SQLiteCommand command = CommandWithDateParts(sql, parts);
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                result.Add(reader.GetInt32(reader.GetOrdinal("part")));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            Monitor.Exit(MainForm.local1dbLocker);
            return result;
        }

        #endregion
    }
}
