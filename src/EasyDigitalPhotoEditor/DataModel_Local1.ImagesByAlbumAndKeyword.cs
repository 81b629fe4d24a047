/*
 * Loads rows of the VirtualImages table from the local SQLite connection into VirtualImagesObject
 * instances: every image, the images linked to one album or one keyword, or a single image by its
 * id. The list methods share one pattern. Each takes MainForm.local1dbLocker, builds an optional
 * WHERE suffix from MainForm.Instance.filtercomplex, opens a transaction on connection_Local and
 * reads each row column by column. Each object then loads its original-file data, and the reader,
 * command and transaction are released before the lock is left. The same 44 columns are selected
 * and mapped in every method, so a column change has to be made in each query and each mapping
 * block alike; results are ordered by Name, and the by-id lookup returns an object whose
 * IdVirtualImages is 0 when no row matches.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using Finisar.SQLite;
using EasyDigitalPhotoEditor;
using Reestr;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace EasyDigitalPhotoEditor
{
    public partial class DataModel_Local1
	{

		#region  Database Connections and Utilities

        // GetArrayListOfVirtualImagesByALL
        public ArrayList GetArrayListOfVirtualImagesByALL()
        {
            // Holds the shared local1dbLocker monitor from here until just before the return.
            // Other code that locks the same object cannot use connection_Local while this query,
            // its transaction and the per-row loads are running. Monitor is reentrant, so a call
            // made on this thread that enters the same lock again does not block.
            Monitor.Enter(MainForm.local1dbLocker);
            ArrayList tempArrayListOfVirtualImages = new ArrayList();
            tempArrayListOfVirtualImages.Clear();

            // Stays empty when no filters are set, which leaves the query limited only by its own
            // WHERE condition. Every fragment added below starts with AND and ends with a space,
            // so it can be appended directly after an existing condition.
            string strWhereAddon = "";
            if (MainForm.Instance.filtercomplex.isFiltersSetted == true)
            {
                // The rating filter applies only when ratingFilter is -1 or higher, so lower
                // values turn it off. compareParam picks the operator: 1 gives <=, 2 gives >= and
                // 3 gives =. For example, ratingFilter 3 with compareParam 2 yields "AND Rating >=
                // 3 ".
                if (MainForm.Instance.filtercomplex.ratingFilter >= -1)
                {
                    string strCurrentCompare = "";
                    if (MainForm.Instance.filtercomplex.compareParam == 1) strCurrentCompare = "<=";
                    if (MainForm.Instance.filtercomplex.compareParam == 2) strCurrentCompare = ">=";
                    if (MainForm.Instance.filtercomplex.compareParam == 3) strCurrentCompare = "=";
                    strWhereAddon = strWhereAddon + "AND Rating " + strCurrentCompare + " " + MainForm.Instance.filtercomplex.ratingFilter.ToString() + " ";
                }

                // Each colorFilterN equal to 1 adds the mark number N and a comma, and the checks
                // run in order 1 to 5. With colour filters 2 and 5 set, the string becomes "2,5,".
                string strCurrentColorIn = "";
                if (MainForm.Instance.filtercomplex.colorFilter1 == 1) strCurrentColorIn += "1,";
                if (MainForm.Instance.filtercomplex.colorFilter2 == 1) strCurrentColorIn += "2,";
                if (MainForm.Instance.filtercomplex.colorFilter3 == 1) strCurrentColorIn += "3,";
                if (MainForm.Instance.filtercomplex.colorFilter4 == 1) strCurrentColorIn += "4,";
                if (MainForm.Instance.filtercomplex.colorFilter5 == 1) strCurrentColorIn += "5,";

                // Substring drops the trailing comma, so "2,5," becomes the fragment "AND
                // ColorMark IN (2,5 ) ". With no colour selected nothing is added, rather than an
                // empty IN list that SQLite would reject.
                if (strCurrentColorIn.Length > 0)
                {
                    strWhereAddon = strWhereAddon + "AND ColorMark IN (" + strCurrentColorIn.Substring(0, strCurrentColorIn.Length - 1) + " ) ";
                }
            }

            // The fixed condition IdVirtualImages >0 gives the AND fragments something to attach
            // to and leaves out rows with an id of zero or below. ORDER BY Name sets the order of
            // the returned list. The column names listed here must match the names read in the
            // loop below, or the reader lookups fail.
            string strCmd =
@"SELECT
IdVirtualImages,
IdVirtualImages_Global,
IdFolders,
FullName,
FullPath,
Name,
Ext  ,
Folder,
TypeOfImage,
IsRawFormat,
tnParam ,
InitParam,
Width,
Height ,
CaptureTime,
Parked ,
Flag ,
Rating,
ColorMark  ,
Note ,
Hidden,
ImportTime,
IdMetadata,
Orientation ,
IsHasVirtualCopy,
HigherId ,
NameOfVirtualCopy,
DateOfCreationVirtualCopy,
Idtn,
Ideh,
Idoi,
CashMissing,
MD5_OfRootImage,
FolderName_OfRootImage,
Idtn_OfRootImage,
Time1 ,
Count1 ,
GroupPosition,
GroupParentId,
GroupUngrouped,
SidePosition,
Reserved1,
Reserved2,
Reserved3 
FROM VirtualImages 
WHERE IdVirtualImages >0 " + strWhereAddon + " ORDER BY Name;";
            SQLiteTransaction transaction;
            // The read runs inside a transaction on connection_Local, and that transaction is
            // committed only after the reader has been closed.
            transaction = connection_Local.BeginTransaction();
            SQLiteCommand myCommand = new SQLiteCommand(strCmd, connection_Local);
            // ExecuteReader runs the assembled SQL. Read then pulls one row at a time and returns
            // false once the result is used up, so a query with no matches leaves the list empty.
            SQLiteDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                // A new object is created for every row, so the list entries do not share state.
                VirtualImagesObject tempVirtualImagesObject = new VirtualImagesObject();
                // SQLite integer columns come back boxed as Int64. Each one is unboxed to Int64
                // first and then narrowed to int, because unboxing straight to int would throw
                // InvalidCastException. Values outside the int range wrap around in the default
                // unchecked context.
                tempVirtualImagesObject.IdVirtualImages = (int)((Int64)myReader["IdVirtualImages"]);
                // The global id is stored as text and parsed by the Guid constructor, which throws
                // FormatException if the text is not a valid GUID.
                tempVirtualImagesObject.IdVirtualImages_Global = new Guid((string)myReader["IdVirtualImages_Global"]);
                tempVirtualImagesObject.IdFolders = (int)((Int64)myReader["IdFolders"]);
                // The string casts need actual text. A NULL column arrives as DBNull and fails the
                // cast, so every selected column must be non-NULL for the row to load.
                tempVirtualImagesObject.FullName = (string)myReader["FullName"];
                tempVirtualImagesObject.FullPath = (string)myReader["FullPath"];
                tempVirtualImagesObject.Name = (string)myReader["Name"];
                tempVirtualImagesObject.Ext = (string)myReader["Ext"];
                tempVirtualImagesObject.Folder = (string)myReader["Folder"];
                tempVirtualImagesObject.TypeOfImage = (string)myReader["TypeOfImage"];
                tempVirtualImagesObject.IsRawFormat = (int)((Int64)myReader["IsRawFormat"]);
                tempVirtualImagesObject.tnParam = (int)((Int64)myReader["tnParam"]);
                tempVirtualImagesObject.InitParam = (int)((Int64)myReader["InitParam"]);
                tempVirtualImagesObject.Width = (int)((Int64)myReader["Width"]);
                tempVirtualImagesObject.Height = (int)((Int64)myReader["Height"]);
                // The reader must return a DateTime for each date column for this cast to succeed.
                tempVirtualImagesObject.CaptureTime = (DateTime)myReader["CaptureTime"];
                tempVirtualImagesObject.Parked = (int)((Int64)myReader["Parked"]);
                tempVirtualImagesObject.Flag = (int)((Int64)myReader["Flag"]);
                tempVirtualImagesObject.Rating = (int)((Int64)myReader["Rating"]);
                tempVirtualImagesObject.ColorMark = (int)((Int64)myReader["ColorMark"]);
                tempVirtualImagesObject.Note = (string)myReader["Note"];
                tempVirtualImagesObject.Hidden = (string)myReader["Hidden"];
                tempVirtualImagesObject.ImportTime = (DateTime)myReader["ImportTime"];
                tempVirtualImagesObject.IdMetadata = (int)((Int64)myReader["IdMetadata"]);
                tempVirtualImagesObject.Orientation = (string)myReader["Orientation"];
                tempVirtualImagesObject.IsHasVirtualCopy = (int)((Int64)myReader["IsHasVirtualCopy"]);
                tempVirtualImagesObject.HigherId = (int)((Int64)myReader["HigherId"]);
                tempVirtualImagesObject.NameOfVirtualCopy = (string)myReader["NameOfVirtualCopy"];
                tempVirtualImagesObject.DateOfCreationVirtualCopy = (DateTime)myReader["DateOfCreationVirtualCopy"];
                tempVirtualImagesObject.Idtn = (int)((Int64)myReader["Idtn"]);
                tempVirtualImagesObject.Ideh = (int)((Int64)myReader["Ideh"]);
                tempVirtualImagesObject.Idoi = (int)((Int64)myReader["Idoi"]);
                tempVirtualImagesObject.CashMissing = (int)((Int64)myReader["CashMissing"]);
                tempVirtualImagesObject.MD5_OfRootImage = (string)myReader["MD5_OfRootImage"];
                tempVirtualImagesObject.FolderName_OfRootImage = (string)myReader["FolderName_OfRootImage"];
                tempVirtualImagesObject.Idtn_OfRootImage = (int)((Int64)myReader["Idtn_OfRootImage"]);
                tempVirtualImagesObject.Time1 = (DateTime)myReader["Time1"];
                tempVirtualImagesObject.Count1 = (int)((Int64)myReader["Count1"]);
                tempVirtualImagesObject.GroupPosition = (int)((Int64)myReader["GroupPosition"]);
                tempVirtualImagesObject.GroupParentId = (int)((Int64)myReader["GroupParentId"]);
                tempVirtualImagesObject.GroupUngrouped = (int)((Int64)myReader["GroupUngrouped"]);
                tempVirtualImagesObject.SidePosition = (string)myReader["SidePosition"];
                tempVirtualImagesObject.Reserved1 = (int)((Int64)myReader["Reserved1"]);
                tempVirtualImagesObject.Reserved2 = (int)((Int64)myReader["Reserved2"]);
                tempVirtualImagesObject.Reserved3 = (int)((Int64)myReader["Reserved3"]);
                // Read the current OriginalFiles
                tempVirtualImagesObject.GetCurrentOriginalFilesObject();
                // The object is added only after its columns and original-file data are filled.
                // That call runs while this method still holds the lock and the reader is still
                // open.
                tempArrayListOfVirtualImages.Add(tempVirtualImagesObject);
            }
            // The reader is closed first, then the command and the transaction are released.
            // Commit runs after the SELECT has finished.
            myReader.Close();
            myReader.Dispose();
            myCommand.Dispose();
            // This method issues only a SELECT inside the transaction, so committing does not
            // change any rows of its own.
            transaction.Commit();
            transaction.Dispose();
            // Releases the lock taken on entry, paired once with the Enter at the top of the
            // method.
            Monitor.Exit(MainForm.local1dbLocker);
            // Returns an untyped ArrayList in which every item is a VirtualImagesObject, in Name
            // order.
            return tempArrayListOfVirtualImages;
        }





        // GetArrayListOfVirtualImagesByAlbum_notused
        public ArrayList GetArrayListOfVirtualImagesByAlbum_notused(AlbumNode albumNode)
        {
            // Loads the images linked to the given album node. It does not read filtercomplex, so
            // the rating and colour filters are ignored here, unlike in
            // GetArrayListOfVirtualImagesByAlbum.
            Monitor.Enter(MainForm.local1dbLocker);

            ArrayList tempArrayListOfVirtualImages = new ArrayList();
            tempArrayListOfVirtualImages.Clear();

            // The IN subquery finds images through the VirtualImagesAlbums link table. An image
            // linked to the album more than once still appears only once, because IN tests
            // membership rather than joining rows.
            string strCmd =
@"SELECT
IdVirtualImages,
IdVirtualImages_Global,
IdFolders,
FullName,
FullPath,
Name,
Ext  ,
Folder,
TypeOfImage,
IsRawFormat,
tnParam ,
InitParam,
Width,
Height ,
CaptureTime,
Parked ,
Flag ,
Rating,
ColorMark  ,
Note ,
Hidden,
ImportTime,
IdMetadata,
Orientation ,
IsHasVirtualCopy,
HigherId ,
NameOfVirtualCopy,
DateOfCreationVirtualCopy,
Idtn,
Ideh,
Idoi,
CashMissing,
MD5_OfRootImage,
FolderName_OfRootImage,
Idtn_OfRootImage,
Time1 ,
Count1 ,
GroupPosition,
GroupParentId,
GroupUngrouped,
SidePosition,
Reserved1,
Reserved2,
Reserved3 
FROM VirtualImages WHERE IdVirtualImages IN (SELECT IdVirtualImages FROM VirtualImagesAlbums WHERE IdAlbums = @IdAlbums) ORDER BY Name
;";
            SQLiteTransaction transaction;
            // As in the other list methods, the reads run inside a transaction that is committed
            // after the reader closes.
            transaction = connection_Local.BeginTransaction();
            SQLiteCommand myCommand = new SQLiteCommand(strCmd, connection_Local);
            // The album id is read from albumNode.IdAlbums and bound as the named parameter
            // @IdAlbums instead of being put into the SQL text. albumNode must therefore not be
            // null.
            myCommand.Parameters.Add("@IdAlbums", albumNode.IdAlbums);
            SQLiteDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                VirtualImagesObject tempVirtualImagesObject = new VirtualImagesObject();
                // Uses the same column mapping and casting rules as
                // GetArrayListOfVirtualImagesByALL: Int64 unboxed then narrowed, Guid parsed from
                // text, and no NULL values allowed.
                tempVirtualImagesObject.IdVirtualImages = (int)((Int64)myReader["IdVirtualImages"]);
                tempVirtualImagesObject.IdVirtualImages_Global = new Guid((string)myReader["IdVirtualImages_Global"]);
                tempVirtualImagesObject.IdFolders = (int)((Int64)myReader["IdFolders"]);
                tempVirtualImagesObject.FullName = (string)myReader["FullName"];
                tempVirtualImagesObject.FullPath = (string)myReader["FullPath"];
                tempVirtualImagesObject.Name = (string)myReader["Name"];
                tempVirtualImagesObject.Ext = (string)myReader["Ext"];
                tempVirtualImagesObject.Folder = (string)myReader["Folder"];
                tempVirtualImagesObject.TypeOfImage = (string)myReader["TypeOfImage"];
                tempVirtualImagesObject.IsRawFormat = (int)((Int64)myReader["IsRawFormat"]);
                tempVirtualImagesObject.tnParam = (int)((Int64)myReader["tnParam"]);
                tempVirtualImagesObject.InitParam = (int)((Int64)myReader["InitParam"]);
                tempVirtualImagesObject.Width = (int)((Int64)myReader["Width"]);
                tempVirtualImagesObject.Height = (int)((Int64)myReader["Height"]);
                tempVirtualImagesObject.CaptureTime = (DateTime)myReader["CaptureTime"];
                tempVirtualImagesObject.Parked = (int)((Int64)myReader["Parked"]);
                tempVirtualImagesObject.Flag = (int)((Int64)myReader["Flag"]);
                tempVirtualImagesObject.Rating = (int)((Int64)myReader["Rating"]);
                tempVirtualImagesObject.ColorMark = (int)((Int64)myReader["ColorMark"]);
                tempVirtualImagesObject.Note = (string)myReader["Note"];
                tempVirtualImagesObject.Hidden = (string)myReader["Hidden"];
                tempVirtualImagesObject.ImportTime = (DateTime)myReader["ImportTime"];
                tempVirtualImagesObject.IdMetadata = (int)((Int64)myReader["IdMetadata"]);
                tempVirtualImagesObject.Orientation = (string)myReader["Orientation"];
                tempVirtualImagesObject.IsHasVirtualCopy = (int)((Int64)myReader["IsHasVirtualCopy"]);
                tempVirtualImagesObject.HigherId = (int)((Int64)myReader["HigherId"]);
                tempVirtualImagesObject.NameOfVirtualCopy = (string)myReader["NameOfVirtualCopy"];
                tempVirtualImagesObject.DateOfCreationVirtualCopy = (DateTime)myReader["DateOfCreationVirtualCopy"];
                tempVirtualImagesObject.Idtn = (int)((Int64)myReader["Idtn"]);
                tempVirtualImagesObject.Ideh = (int)((Int64)myReader["Ideh"]);
                tempVirtualImagesObject.Idoi = (int)((Int64)myReader["Idoi"]);
                tempVirtualImagesObject.CashMissing = (int)((Int64)myReader["CashMissing"]);
                tempVirtualImagesObject.MD5_OfRootImage = (string)myReader["MD5_OfRootImage"];
                tempVirtualImagesObject.FolderName_OfRootImage = (string)myReader["FolderName_OfRootImage"];
                tempVirtualImagesObject.Idtn_OfRootImage = (int)((Int64)myReader["Idtn_OfRootImage"]);
                tempVirtualImagesObject.Time1 = (DateTime)myReader["Time1"];
                tempVirtualImagesObject.Count1 = (int)((Int64)myReader["Count1"]);
                tempVirtualImagesObject.GroupPosition = (int)((Int64)myReader["GroupPosition"]);
                tempVirtualImagesObject.GroupParentId = (int)((Int64)myReader["GroupParentId"]);
                tempVirtualImagesObject.GroupUngrouped = (int)((Int64)myReader["GroupUngrouped"]);
                tempVirtualImagesObject.SidePosition = (string)myReader["SidePosition"];
                tempVirtualImagesObject.Reserved1 = (int)((Int64)myReader["Reserved1"]);
                tempVirtualImagesObject.Reserved2 = (int)((Int64)myReader["Reserved2"]);
                tempVirtualImagesObject.Reserved3 = (int)((Int64)myReader["Reserved3"]);
                // Read the current OriginalFiles
                tempVirtualImagesObject.GetCurrentOriginalFilesObject();
                // Read the current ArrayOfEditingHistory
                tempVirtualImagesObject.GetCurrentArrayOfEditingHistory();
                // Besides its original files, each object here also loads its editing history
                // before it is added. That makes this variant do more work per row than the other
                // list methods.
                tempArrayListOfVirtualImages.Add(tempVirtualImagesObject);



            }
            // Resources are released in the same order as in the other list methods, with the
            // reader first and Commit after it.
            myReader.Close();
            myReader.Dispose();
            myCommand.Dispose();
            transaction.Commit();
            transaction.Dispose();

            // Leaves the lock only after the transaction has been disposed, so no other locking
            // code can touch the connection while the transaction is open.
            Monitor.Exit(MainForm.local1dbLocker);
            return tempArrayListOfVirtualImages;
        }







        // GetArrayListOfVirtualImagesByKeyWord
        public ArrayList GetArrayListOfVirtualImagesByKeyWord(int KeywordNodeId)
        {
            // Uses the same lock, filter construction and row mapping as
            // GetArrayListOfVirtualImagesByALL, but returns only the images linked to one keyword
            // id.
            Monitor.Enter(MainForm.local1dbLocker);
            ArrayList tempArrayListOfVirtualImages = new ArrayList();
            tempArrayListOfVirtualImages.Clear();

            // The fragment is built from filtercomplex exactly as in
            // GetArrayListOfVirtualImagesByALL, with the same operator choice from compareParam
            // and the same colour list trimming.
            string strWhereAddon = "";
            if (MainForm.Instance.filtercomplex.isFiltersSetted == true)
            {
                // The rating filter is skipped when ratingFilter is below -1, just as in the
                // unfiltered-list method.
                if (MainForm.Instance.filtercomplex.ratingFilter >= -1)
                {
                    string strCurrentCompare = "";
                    if (MainForm.Instance.filtercomplex.compareParam == 1) strCurrentCompare = "<=";
                    if (MainForm.Instance.filtercomplex.compareParam == 2) strCurrentCompare = ">=";
                    if (MainForm.Instance.filtercomplex.compareParam == 3) strCurrentCompare = "=";
                    strWhereAddon = strWhereAddon + "AND Rating " + strCurrentCompare + " " + MainForm.Instance.filtercomplex.ratingFilter.ToString() + " ";
                }

                // The colour marks 1 to 5 are collected in order, and the trailing comma is
                // removed below before the IN list is used.
                string strCurrentColorIn = "";
                if (MainForm.Instance.filtercomplex.colorFilter1 == 1) strCurrentColorIn += "1,";
                if (MainForm.Instance.filtercomplex.colorFilter2 == 1) strCurrentColorIn += "2,";
                if (MainForm.Instance.filtercomplex.colorFilter3 == 1) strCurrentColorIn += "3,";
                if (MainForm.Instance.filtercomplex.colorFilter4 == 1) strCurrentColorIn += "4,";
                if (MainForm.Instance.filtercomplex.colorFilter5 == 1) strCurrentColorIn += "5,";

                if (strCurrentColorIn.Length > 0)
                {
                    strWhereAddon = strWhereAddon + "AND ColorMark IN (" + strCurrentColorIn.Substring(0, strCurrentColorIn.Length - 1) + " ) ";
                }
            }

            // The filter fragment follows the subquery condition, so its leading AND joins onto
            // it. With both filters set, the tail reads "WHERE IdVirtualImages IN (...) AND Rating
            // >= 3 AND ColorMark IN (2,5 )  ORDER BY Name".
            string strCmd =
@"SELECT
IdVirtualImages,
IdVirtualImages_Global,
IdFolders,
FullName,
FullPath,
Name,
Ext  ,
Folder,
TypeOfImage,
IsRawFormat,
tnParam ,
InitParam,
Width,
Height ,
CaptureTime,
Parked ,
Flag ,
Rating,
ColorMark  ,
Note ,
Hidden,
ImportTime,
IdMetadata,
Orientation ,
IsHasVirtualCopy,
HigherId ,
NameOfVirtualCopy,
DateOfCreationVirtualCopy,
Idtn,
Ideh,
Idoi,
CashMissing,
MD5_OfRootImage,
FolderName_OfRootImage,
Idtn_OfRootImage,
Time1 ,
Count1 ,
GroupPosition,
GroupParentId,
GroupUngrouped,
SidePosition,
Reserved1,
Reserved2,
Reserved3 
FROM VirtualImages WHERE IdVirtualImages IN (SELECT IdVirtualImages FROM VirtualImagesKeywords WHERE IdKeywords = @IdKeywords) " + strWhereAddon + " ORDER BY Name\r\n;";
            SQLiteTransaction transaction;
            // The transaction wraps only this read and is committed after the reader is closed.
            transaction = connection_Local.BeginTransaction();
            SQLiteCommand myCommand = new SQLiteCommand(strCmd, connection_Local);
            // KeywordNodeId is bound as @IdKeywords. An id with no rows in VirtualImagesKeywords,
            // or one that does not exist, simply yields an empty list.
            myCommand.Parameters.Add("@IdKeywords", KeywordNodeId);
            SQLiteDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                VirtualImagesObject tempVirtualImagesObject = new VirtualImagesObject();
                // Uses the same 44-column mapping as the other methods, so every column must be
                // non-NULL and every integer column must come back as Int64.
                tempVirtualImagesObject.IdVirtualImages = (int)((Int64)myReader["IdVirtualImages"]);
                tempVirtualImagesObject.IdVirtualImages_Global = new Guid((string)myReader["IdVirtualImages_Global"]);
                tempVirtualImagesObject.IdFolders = (int)((Int64)myReader["IdFolders"]);
                tempVirtualImagesObject.FullName = (string)myReader["FullName"];
                tempVirtualImagesObject.FullPath = (string)myReader["FullPath"];
                tempVirtualImagesObject.Name = (string)myReader["Name"];
                tempVirtualImagesObject.Ext = (string)myReader["Ext"];
                tempVirtualImagesObject.Folder = (string)myReader["Folder"];
                tempVirtualImagesObject.TypeOfImage = (string)myReader["TypeOfImage"];
                tempVirtualImagesObject.IsRawFormat = (int)((Int64)myReader["IsRawFormat"]);
                tempVirtualImagesObject.tnParam = (int)((Int64)myReader["tnParam"]);
                tempVirtualImagesObject.InitParam = (int)((Int64)myReader["InitParam"]);
                tempVirtualImagesObject.Width = (int)((Int64)myReader["Width"]);
                tempVirtualImagesObject.Height = (int)((Int64)myReader["Height"]);
                tempVirtualImagesObject.CaptureTime = (DateTime)myReader["CaptureTime"];
                tempVirtualImagesObject.Parked = (int)((Int64)myReader["Parked"]);
                tempVirtualImagesObject.Flag = (int)((Int64)myReader["Flag"]);
                tempVirtualImagesObject.Rating = (int)((Int64)myReader["Rating"]);
                tempVirtualImagesObject.ColorMark = (int)((Int64)myReader["ColorMark"]);
                tempVirtualImagesObject.Note = (string)myReader["Note"];
                tempVirtualImagesObject.Hidden = (string)myReader["Hidden"];
                tempVirtualImagesObject.ImportTime = (DateTime)myReader["ImportTime"];
                tempVirtualImagesObject.IdMetadata = (int)((Int64)myReader["IdMetadata"]);
                tempVirtualImagesObject.Orientation = (string)myReader["Orientation"];
                tempVirtualImagesObject.IsHasVirtualCopy = (int)((Int64)myReader["IsHasVirtualCopy"]);
                tempVirtualImagesObject.HigherId = (int)((Int64)myReader["HigherId"]);
                tempVirtualImagesObject.NameOfVirtualCopy = (string)myReader["NameOfVirtualCopy"];
                tempVirtualImagesObject.DateOfCreationVirtualCopy = (DateTime)myReader["DateOfCreationVirtualCopy"];
                tempVirtualImagesObject.Idtn = (int)((Int64)myReader["Idtn"]);
                tempVirtualImagesObject.Ideh = (int)((Int64)myReader["Ideh"]);
                tempVirtualImagesObject.Idoi = (int)((Int64)myReader["Idoi"]);
                tempVirtualImagesObject.CashMissing = (int)((Int64)myReader["CashMissing"]);
                tempVirtualImagesObject.MD5_OfRootImage = (string)myReader["MD5_OfRootImage"];
                tempVirtualImagesObject.FolderName_OfRootImage = (string)myReader["FolderName_OfRootImage"];
                tempVirtualImagesObject.Idtn_OfRootImage = (int)((Int64)myReader["Idtn_OfRootImage"]);
                tempVirtualImagesObject.Time1 = (DateTime)myReader["Time1"];
                tempVirtualImagesObject.Count1 = (int)((Int64)myReader["Count1"]);
                tempVirtualImagesObject.GroupPosition = (int)((Int64)myReader["GroupPosition"]);
                tempVirtualImagesObject.GroupParentId = (int)((Int64)myReader["GroupParentId"]);
                tempVirtualImagesObject.GroupUngrouped = (int)((Int64)myReader["GroupUngrouped"]);
                tempVirtualImagesObject.SidePosition = (string)myReader["SidePosition"];
                tempVirtualImagesObject.Reserved1 = (int)((Int64)myReader["Reserved1"]);
                tempVirtualImagesObject.Reserved2 = (int)((Int64)myReader["Reserved2"]);
                tempVirtualImagesObject.Reserved3 = (int)((Int64)myReader["Reserved3"]);
                // Read the current OriginalFiles
                tempVirtualImagesObject.GetCurrentOriginalFilesObject();
                // Only the original files are loaded before the object is added here; editing
                // history is not.
                tempArrayListOfVirtualImages.Add(tempVirtualImagesObject);
            }
            // The reader is closed before Commit, in the same order as the other list methods.
            myReader.Close();
            myReader.Dispose();
            myCommand.Dispose();
            transaction.Commit();
            transaction.Dispose();
            // Releases the lock taken at the start of the method, after all resources are
            // disposed.
            Monitor.Exit(MainForm.local1dbLocker);
            return tempArrayListOfVirtualImages;
        }






        // GetArrayListOfVirtualImagesByAlbum
        public ArrayList GetArrayListOfVirtualImagesByAlbum(int albumNodeId)
        {
            // Returns the images linked to one album id, with the current rating and colour
            // filters applied. It follows the same steps as GetArrayListOfVirtualImagesByKeyWord,
            // but uses the VirtualImagesAlbums link table.
            Monitor.Enter(MainForm.local1dbLocker);

            ArrayList tempArrayListOfVirtualImages = new ArrayList();
            tempArrayListOfVirtualImages.Clear();

            // Builds the same AND fragments from filtercomplex as the other filtered methods; it
            // stays empty when isFiltersSetted is false.
            string strWhereAddon = "";
            if (MainForm.Instance.filtercomplex.isFiltersSetted == true)
            {
                // Rating values of -1 and above turn this condition on, and compareParam 1, 2 or 3
                // picks <=, >= or = respectively.
                if (MainForm.Instance.filtercomplex.ratingFilter >= -1)
                {
                    string strCurrentCompare = "";
                    if (MainForm.Instance.filtercomplex.compareParam == 1) strCurrentCompare = "<=";
                    if (MainForm.Instance.filtercomplex.compareParam == 2) strCurrentCompare = ">=";
                    if (MainForm.Instance.filtercomplex.compareParam == 3) strCurrentCompare = "=";
                    strWhereAddon = strWhereAddon + "AND Rating " + strCurrentCompare + " " + MainForm.Instance.filtercomplex.ratingFilter.ToString() + " ";
                }

                // Each colour flag equal to 1 adds its mark number, so flags 1 and 4 produce
                // "1,4," before trimming.
                string strCurrentColorIn = "";
                if (MainForm.Instance.filtercomplex.colorFilter1 == 1) strCurrentColorIn += "1,";
                if (MainForm.Instance.filtercomplex.colorFilter2 == 1) strCurrentColorIn += "2,";
                if (MainForm.Instance.filtercomplex.colorFilter3 == 1) strCurrentColorIn += "3,";
                if (MainForm.Instance.filtercomplex.colorFilter4 == 1) strCurrentColorIn += "4,";
                if (MainForm.Instance.filtercomplex.colorFilter5 == 1) strCurrentColorIn += "5,";

                // Only a non-empty list produces the ColorMark IN condition; "1,4," becomes "AND
                // ColorMark IN (1,4 ) ".
                if (strCurrentColorIn.Length > 0)
                {
                    strWhereAddon = strWhereAddon + "AND ColorMark IN (" + strCurrentColorIn.Substring(0, strCurrentColorIn.Length - 1) + " ) ";
                }
            }

            // The album subquery comes first and the filter fragment is appended after it, so an
            // image must both belong to the album and pass every active filter.
            string strCmd =
@"SELECT
IdVirtualImages,
IdVirtualImages_Global,
IdFolders,
FullName,
FullPath,
Name,
Ext  ,
Folder,
TypeOfImage,
IsRawFormat,
tnParam ,
InitParam,
Width,
Height ,
CaptureTime,
Parked ,
Flag ,
Rating,
ColorMark  ,
Note ,
Hidden,
ImportTime,
IdMetadata,
Orientation ,
IsHasVirtualCopy,
HigherId ,
NameOfVirtualCopy,
DateOfCreationVirtualCopy,
Idtn,
Ideh,
Idoi,
CashMissing,
MD5_OfRootImage,
FolderName_OfRootImage,
Idtn_OfRootImage,
Time1 ,
Count1 ,
GroupPosition,
GroupParentId,
GroupUngrouped,
SidePosition,
Reserved1,
Reserved2,
Reserved3 
FROM VirtualImages WHERE IdVirtualImages IN (SELECT IdVirtualImages FROM VirtualImagesAlbums WHERE IdAlbums = @IdAlbums) " + strWhereAddon + " ORDER BY Name\r\n;";
            SQLiteTransaction transaction;
            // The read runs inside its own transaction on the shared connection, as in the other
            // list methods.
            transaction = connection_Local.BeginTransaction();
            SQLiteCommand myCommand = new SQLiteCommand(strCmd, connection_Local);
            // albumNodeId is bound as @IdAlbums. An album with no linked images, or an id that
            // does not exist, gives an empty list.
            myCommand.Parameters.Add("@IdAlbums", albumNodeId);
            SQLiteDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                VirtualImagesObject tempVirtualImagesObject = new VirtualImagesObject();
                // Uses the same column mapping as the other methods; a change to the VirtualImages
                // columns has to be repeated here.
                tempVirtualImagesObject.IdVirtualImages = (int)((Int64)myReader["IdVirtualImages"]);
                tempVirtualImagesObject.IdVirtualImages_Global = new Guid((string)myReader["IdVirtualImages_Global"]);
                tempVirtualImagesObject.IdFolders = (int)((Int64)myReader["IdFolders"]);
                tempVirtualImagesObject.FullName = (string)myReader["FullName"];
                tempVirtualImagesObject.FullPath = (string)myReader["FullPath"];
                tempVirtualImagesObject.Name = (string)myReader["Name"];
                tempVirtualImagesObject.Ext = (string)myReader["Ext"];
                tempVirtualImagesObject.Folder = (string)myReader["Folder"];
                tempVirtualImagesObject.TypeOfImage = (string)myReader["TypeOfImage"];
                tempVirtualImagesObject.IsRawFormat = (int)((Int64)myReader["IsRawFormat"]);
                tempVirtualImagesObject.tnParam = (int)((Int64)myReader["tnParam"]);
                tempVirtualImagesObject.InitParam = (int)((Int64)myReader["InitParam"]);
                tempVirtualImagesObject.Width = (int)((Int64)myReader["Width"]);
                tempVirtualImagesObject.Height = (int)((Int64)myReader["Height"]);
                tempVirtualImagesObject.CaptureTime = (DateTime)myReader["CaptureTime"];
                tempVirtualImagesObject.Parked = (int)((Int64)myReader["Parked"]);
                tempVirtualImagesObject.Flag = (int)((Int64)myReader["Flag"]);
                tempVirtualImagesObject.Rating = (int)((Int64)myReader["Rating"]);
                tempVirtualImagesObject.ColorMark = (int)((Int64)myReader["ColorMark"]);
                tempVirtualImagesObject.Note = (string)myReader["Note"];
                tempVirtualImagesObject.Hidden = (string)myReader["Hidden"];
                tempVirtualImagesObject.ImportTime = (DateTime)myReader["ImportTime"];
                tempVirtualImagesObject.IdMetadata = (int)((Int64)myReader["IdMetadata"]);
                tempVirtualImagesObject.Orientation = (string)myReader["Orientation"];
                tempVirtualImagesObject.IsHasVirtualCopy = (int)((Int64)myReader["IsHasVirtualCopy"]);
                tempVirtualImagesObject.HigherId = (int)((Int64)myReader["HigherId"]);
                tempVirtualImagesObject.NameOfVirtualCopy = (string)myReader["NameOfVirtualCopy"];
                tempVirtualImagesObject.DateOfCreationVirtualCopy = (DateTime)myReader["DateOfCreationVirtualCopy"];
                tempVirtualImagesObject.Idtn = (int)((Int64)myReader["Idtn"]);
                tempVirtualImagesObject.Ideh = (int)((Int64)myReader["Ideh"]);
                tempVirtualImagesObject.Idoi = (int)((Int64)myReader["Idoi"]);
                tempVirtualImagesObject.CashMissing = (int)((Int64)myReader["CashMissing"]);
                tempVirtualImagesObject.MD5_OfRootImage = (string)myReader["MD5_OfRootImage"];
                tempVirtualImagesObject.FolderName_OfRootImage = (string)myReader["FolderName_OfRootImage"];
                tempVirtualImagesObject.Idtn_OfRootImage = (int)((Int64)myReader["Idtn_OfRootImage"]);
                tempVirtualImagesObject.Time1 = (DateTime)myReader["Time1"];
                tempVirtualImagesObject.Count1 = (int)((Int64)myReader["Count1"]);
                tempVirtualImagesObject.GroupPosition = (int)((Int64)myReader["GroupPosition"]);
                tempVirtualImagesObject.GroupParentId = (int)((Int64)myReader["GroupParentId"]);
                tempVirtualImagesObject.GroupUngrouped = (int)((Int64)myReader["GroupUngrouped"]);
                tempVirtualImagesObject.SidePosition = (string)myReader["SidePosition"];
                tempVirtualImagesObject.Reserved1 = (int)((Int64)myReader["Reserved1"]);
                tempVirtualImagesObject.Reserved2 = (int)((Int64)myReader["Reserved2"]);
                tempVirtualImagesObject.Reserved3 = (int)((Int64)myReader["Reserved3"]);
                // Read the current OriginalFiles
                tempVirtualImagesObject.GetCurrentOriginalFilesObject();


                // Each object is added after its original files are loaded. Editing history is not
                // read in this variant.
                tempArrayListOfVirtualImages.Add(tempVirtualImagesObject);
            }
            // The reader is released first, then the command, then the transaction is committed
            // and disposed.
            myReader.Close();
            myReader.Dispose();
            myCommand.Dispose();
            transaction.Commit();
            transaction.Dispose();

            // Leaves the lock taken on entry; the list is complete at this point and is returned
            // in Name order.
            Monitor.Exit(MainForm.local1dbLocker);
            return tempArrayListOfVirtualImages;
        }





        // GetVirtualImageById
        public VirtualImagesObject GetVirtualImageById(int intIdVirtualImages)
        {
            // Looks up a single row under the same lock. It opens no transaction, applies no
            // filters, and loads neither original files nor editing history.
            Monitor.Enter(MainForm.local1dbLocker);
            // Selects the same 44 columns as the list queries, limited to one id through the
            // @IdVirtualImages parameter.
            string strCmd =
@"SELECT
IdVirtualImages,
IdVirtualImages_Global,
IdFolders,
FullName,
FullPath,
Name,
Ext  ,
Folder,
TypeOfImage,
IsRawFormat,
tnParam ,
InitParam,
Width,
Height ,
CaptureTime,
Parked ,
Flag ,
Rating,
ColorMark  ,
Note ,
Hidden,
ImportTime,
IdMetadata,
Orientation ,
IsHasVirtualCopy,
HigherId ,
NameOfVirtualCopy,
DateOfCreationVirtualCopy,
Idtn,
Ideh,
Idoi,
CashMissing,
MD5_OfRootImage,
FolderName_OfRootImage,
Idtn_OfRootImage,
Time1 ,
Count1 ,
GroupPosition,
GroupParentId,
GroupUngrouped,
SidePosition,
Reserved1,
Reserved2,
Reserved3 
FROM VirtualImages WHERE   
IdVirtualImages = @IdVirtualImages
 ;";
            SQLiteCommand myCommand = new SQLiteCommand(strCmd, connection_Local);
            // The id is bound as a named parameter, so the value never becomes part of the SQL
            // text.
            myCommand.Parameters.Add("@IdVirtualImages", intIdVirtualImages);


            // This placeholder is returned when no row matches. Only IdVirtualImages is set, to 0,
            // and every other field keeps its default, so a zero id means the lookup found
            // nothing.
            VirtualImagesObject tempVirtualImagesObject = new VirtualImagesObject();
            tempVirtualImagesObject.IdVirtualImages = 0;


            SQLiteDataReader myReader = myCommand.ExecuteReader();
            // Each row read replaces the object with a new one, so if several rows ever matched,
            // the last one read would be returned.
            while (myReader.Read())
            {
                tempVirtualImagesObject = new VirtualImagesObject();
                // Uses the same casting rules as the list methods: Int64 unboxed then narrowed to
                // int, the Guid parsed from text, and no NULL values allowed in any selected
                // column.
                tempVirtualImagesObject.IdVirtualImages = (int)((Int64)myReader["IdVirtualImages"]);
                tempVirtualImagesObject.IdVirtualImages_Global = new Guid((string)myReader["IdVirtualImages_Global"]);
                tempVirtualImagesObject.IdFolders = (int)((Int64)myReader["IdFolders"]);
                tempVirtualImagesObject.FullName = (string)myReader["FullName"];
                tempVirtualImagesObject.FullPath = (string)myReader["FullPath"];
                tempVirtualImagesObject.Name = (string)myReader["Name"];
                tempVirtualImagesObject.Ext = (string)myReader["Ext"];
                tempVirtualImagesObject.Folder = (string)myReader["Folder"];
                tempVirtualImagesObject.TypeOfImage = (string)myReader["TypeOfImage"];
                tempVirtualImagesObject.IsRawFormat = (int)((Int64)myReader["IsRawFormat"]);
                tempVirtualImagesObject.tnParam = (int)((Int64)myReader["tnParam"]);
                tempVirtualImagesObject.InitParam = (int)((Int64)myReader["InitParam"]);
                tempVirtualImagesObject.Width = (int)((Int64)myReader["Width"]);
                tempVirtualImagesObject.Height = (int)((Int64)myReader["Height"]);
                tempVirtualImagesObject.CaptureTime = (DateTime)myReader["CaptureTime"];
                tempVirtualImagesObject.Parked = (int)((Int64)myReader["Parked"]);
                tempVirtualImagesObject.Flag = (int)((Int64)myReader["Flag"]);
                tempVirtualImagesObject.Rating = (int)((Int64)myReader["Rating"]);
                tempVirtualImagesObject.ColorMark = (int)((Int64)myReader["ColorMark"]);
                tempVirtualImagesObject.Note = (string)myReader["Note"];
                tempVirtualImagesObject.Hidden = (string)myReader["Hidden"];
                tempVirtualImagesObject.ImportTime = (DateTime)myReader["ImportTime"];
                tempVirtualImagesObject.IdMetadata = (int)((Int64)myReader["IdMetadata"]);
                tempVirtualImagesObject.Orientation = (string)myReader["Orientation"];
                tempVirtualImagesObject.IsHasVirtualCopy = (int)((Int64)myReader["IsHasVirtualCopy"]);
                tempVirtualImagesObject.HigherId = (int)((Int64)myReader["HigherId"]);
                tempVirtualImagesObject.NameOfVirtualCopy = (string)myReader["NameOfVirtualCopy"];
                tempVirtualImagesObject.DateOfCreationVirtualCopy = (DateTime)myReader["DateOfCreationVirtualCopy"];
                tempVirtualImagesObject.Idtn = (int)((Int64)myReader["Idtn"]);
                tempVirtualImagesObject.Ideh = (int)((Int64)myReader["Ideh"]);
                tempVirtualImagesObject.Idoi = (int)((Int64)myReader["Idoi"]);
                tempVirtualImagesObject.CashMissing = (int)((Int64)myReader["CashMissing"]);
                tempVirtualImagesObject.MD5_OfRootImage = (string)myReader["MD5_OfRootImage"];
                tempVirtualImagesObject.FolderName_OfRootImage = (string)myReader["FolderName_OfRootImage"];
                tempVirtualImagesObject.Idtn_OfRootImage = (int)((Int64)myReader["Idtn_OfRootImage"]);
                tempVirtualImagesObject.Time1 = (DateTime)myReader["Time1"];
                tempVirtualImagesObject.Count1 = (int)((Int64)myReader["Count1"]);
                tempVirtualImagesObject.GroupPosition = (int)((Int64)myReader["GroupPosition"]);
                tempVirtualImagesObject.GroupParentId = (int)((Int64)myReader["GroupParentId"]);
                tempVirtualImagesObject.GroupUngrouped = (int)((Int64)myReader["GroupUngrouped"]);
                tempVirtualImagesObject.SidePosition = (string)myReader["SidePosition"];
                tempVirtualImagesObject.Reserved1 = (int)((Int64)myReader["Reserved1"]);
                tempVirtualImagesObject.Reserved2 = (int)((Int64)myReader["Reserved2"]);
                tempVirtualImagesObject.Reserved3 = (int)((Int64)myReader["Reserved3"]);
            }
            // The reader and command are released before the lock is left; there is no transaction
            // to commit here.
            myReader.Close();
            myReader.Dispose();
            myCommand.Dispose();

            // Exits the monitor entered at the top of the method.
            Monitor.Exit(MainForm.local1dbLocker);
            // Returns either the filled object or the placeholder with id 0, and never null.
            return tempVirtualImagesObject;
        }
				
		#endregion

    }
}
