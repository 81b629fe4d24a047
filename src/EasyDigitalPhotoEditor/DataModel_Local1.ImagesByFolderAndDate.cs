/*
 * Reads virtual image records from the local SQLite database and turns each row into a
 * VirtualImagesObject, selected either by the folder of their root original file or by the year,
 * month or day of CaptureTime. All four methods follow one pattern. They take
 * Reestr.MainForm.local1dbLocker, build an optional rating and color-mark clause from the shared
 * filtercomplex state, and run a SELECT of the same column list inside a transaction on
 * connection_Local. Each row is copied field by field and GetCurrentOriginalFilesObject is called
 * on it. Cleanup in the finally closes the reader, disposes the command, commits the transaction
 * and releases the lock before the ArrayList, ordered by Name, is returned.
 */
using System;
using Finisar.SQLite;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Threading;
using System.Collections;

namespace EasyDigitalPhotoEditor
{
    public partial class DataModel_Local1
    {
        /// <summary>
        /// Returns the virtual images whose MD5_OfRootImage equals the MD5 of an OriginalFiles row
        /// whose FullPath is exactly strFolderName. A path with no matching original file yields an
        /// empty list, not null.
        /// </summary>
        public ArrayList GetArrayListOfVirtualImagesByFolderName(string strFolderName)
        {

            // The lock is taken before any filter state or connection is touched. Monitor.Exit
            // in the finally further down is the only release, so every path out of this method
            // reaches it and other users of local1dbLocker are not left blocked.
            Monitor.Enter(Reestr.MainForm.local1dbLocker);

            // This list is the method's only output. If anything in the try throws, the exception
            // leaves after the finally has run, and the rows read so far are not returned.
            ArrayList aList = new ArrayList();
            aList.Clear();

            // These start as null outside the try so the finally can tell which objects were
            // actually created. If BeginTransaction throws, all three are still null and only the
            // lock is released.
            SQLiteTransaction tr = null;
            SQLiteCommand command = null;
            SQLiteDataReader reader = null;
            try
            {
                // Each filter fragment begins with "AND " so it can be appended straight after the
                // fixed WHERE condition. While filters are off the string stays empty and the
                // query is unfiltered.
                string strConditionFilter = "";

                //Фильтр по рейтингу
                if (Reestr.MainForm.Instance.filtercomplex.isFiltersSetted)
                {
                    // The rating clause is added only when ratingFilter is 0 or more. For example,
                    // compareParam 2 with ratingFilter 3 appends "AND Rating >= 3 ".
                    if (Reestr.MainForm.Instance.filtercomplex.ratingFilter >= 0)
                    {
                        string op = "";

                        // compareParam 1, 2 and 3 choose the operators <=, >= and = in turn, and
                        // the three checks are independent ifs on one value.
                        if (Reestr.MainForm.Instance.filtercomplex.compareParam == 1)
                            op = "<=";

                        if (Reestr.MainForm.Instance.filtercomplex.compareParam == 2)
                            op = ">=";

                        if (Reestr.MainForm.Instance.filtercomplex.compareParam == 3)
                            op = "=";

                        // The rating is written into the SQL text as the int's decimal string, not
                        // bound as a parameter.
                        strConditionFilter += "AND Rating " + op + " " + Reestr.MainForm.Instance.filtercomplex.ratingFilter.ToString() + " ";
                    }

                    //Фильтр по цветной метке
                    string arrColor = "";

                    // Each of the five colorFilter flags that equals 1 appends its own mark number
                    // followed by a comma, in the order 1 to 5.
                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter1 == 1)
                        arrColor += "1,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter2 == 1)
                        arrColor += "2,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter3 == 1)
                        arrColor += "3,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter4 == 1)
                        arrColor += "4,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter5 == 1)
                        arrColor += "5,";

                    // Substring drops the trailing comma. With flags 1 and 3 set, arrColor is
                    // "1,3," and the clause becomes "AND ColorMark IN (1,3 ) ". With no flag set,
                    // no color clause is added.
                    if (arrColor.Length > 0)
                        strConditionFilter += "AND ColorMark IN (" + arrColor.Substring(0, arrColor.Length - 1) + " ) ";

                }

                // The reader below looks columns up by name, so every name read in the loop must
                // appear in this list. The subquery turns the folder path into the set of MD5
                // values of original files stored there.
                string commandText =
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
FROM VirtualImages WHERE MD5_OfRootImage IN (SELECT MD5 FROM OriginalFiles WHERE FullPath = @FullPath) " + strConditionFilter + " ORDER BY Name\r\n;";

                // The transaction is opened before the command is built and is committed in the
                // finally whether or not the read succeeds.
                tr = connection_Local.BeginTransaction();

                command = new SQLiteCommand(commandText, connection_Local); ;
                // The folder path is bound as a parameter, so its text is compared as a value and
                // never becomes part of the SQL.
                command.Parameters.Add("@FullPath", strFolderName);

                // Rows arrive in the order set by ORDER BY Name. Read returns false at once when
                // nothing matched, leaving the list empty.
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    VirtualImagesObject vImageObj = new VirtualImagesObject();

                    // SQLite integers come back boxed as Int64. They must be unboxed as Int64
                    // before narrowing to int, because unboxing straight to int would throw. A
                    // NULL in any of these columns makes its cast throw, and the method then
                    // leaves through the finally.
                    vImageObj.IdVirtualImages = (int)((Int64)reader["IdVirtualImages"]);
                    // The global id is stored as text and parsed back into a Guid. Text that is
                    // not a valid Guid makes the constructor throw.
                    vImageObj.IdVirtualImages_Global = new Guid((string)reader["IdVirtualImages_Global"]);
                    vImageObj.IdFolders = (int)((Int64)reader["IdFolders"]);
                    vImageObj.FullName = (string)reader["FullName"];
                    vImageObj.FullPath = (string)reader["FullPath"];
                    vImageObj.Name = (string)reader["Name"];
                    vImageObj.Ext = (string)reader["Ext"];
                    vImageObj.Folder = (string)reader["Folder"];
                    vImageObj.TypeOfImage = (string)reader["TypeOfImage"];
                    vImageObj.IsRawFormat = (int)((Int64)reader["IsRawFormat"]);
                    vImageObj.tnParam = (int)((Int64)reader["tnParam"]);
                    vImageObj.InitParam = (int)((Int64)reader["InitParam"]);
                    vImageObj.Width = (int)((Int64)reader["Width"]);
                    vImageObj.Height = (int)((Int64)reader["Height"]);
                    // The cast succeeds only when the provider hands this column back as a
                    // DateTime. The same holds for ImportTime, DateOfCreationVirtualCopy and
                    // Time1.
                    vImageObj.CaptureTime = (DateTime)reader["CaptureTime"];
                    vImageObj.Parked = (int)((Int64)reader["Parked"]);
                    vImageObj.Flag = (int)((Int64)reader["Flag"]);
                    vImageObj.Rating = (int)((Int64)reader["Rating"]);
                    vImageObj.ColorMark = (int)((Int64)reader["ColorMark"]);
                    vImageObj.Note = (string)reader["Note"];
                    vImageObj.Hidden = (string)reader["Hidden"];
                    vImageObj.ImportTime = (DateTime)reader["ImportTime"];
                    vImageObj.IdMetadata = (int)((Int64)reader["IdMetadata"]);
                    vImageObj.Orientation = (string)reader["Orientation"];
                    vImageObj.IsHasVirtualCopy = (int)((Int64)reader["IsHasVirtualCopy"]);
                    vImageObj.HigherId = (int)((Int64)reader["HigherId"]);
                    vImageObj.NameOfVirtualCopy = (string)reader["NameOfVirtualCopy"];
                    vImageObj.DateOfCreationVirtualCopy = (DateTime)reader["DateOfCreationVirtualCopy"];
                    vImageObj.Idtn = (int)((Int64)reader["Idtn"]);
                    vImageObj.Ideh = (int)((Int64)reader["Ideh"]);
                    vImageObj.Idoi = (int)((Int64)reader["Idoi"]);
                    vImageObj.CashMissing = (int)((Int64)reader["CashMissing"]);
                    vImageObj.MD5_OfRootImage = (string)reader["MD5_OfRootImage"];
                    vImageObj.FolderName_OfRootImage = (string)reader["FolderName_OfRootImage"];
                    vImageObj.Idtn_OfRootImage = (int)((Int64)reader["Idtn_OfRootImage"]);
                    vImageObj.Time1 = (DateTime)reader["Time1"];
                    vImageObj.Count1 = (int)((Int64)reader["Count1"]);
                    vImageObj.GroupPosition = (int)((Int64)reader["GroupPosition"]);
                    vImageObj.GroupParentId = (int)((Int64)reader["GroupParentId"]);
                    vImageObj.GroupUngrouped = (int)((Int64)reader["GroupUngrouped"]);
                    vImageObj.SidePosition = (string)reader["SidePosition"];
                    vImageObj.Reserved1 = (int)((Int64)reader["Reserved1"]);
                    vImageObj.Reserved2 = (int)((Int64)reader["Reserved2"]);
                    vImageObj.Reserved3 = (int)((Int64)reader["Reserved3"]);

                    // This runs after every field is filled, while the reader is still open and
                    // the lock is still held, so anything it does on this connection happens
                    // inside the same lock.
                    vImageObj.GetCurrentOriginalFilesObject();
                    // Objects are added in reader order, so the list keeps the Name ordering of
                    // the query.
                    aList.Add(vImageObj);
                }
            }
            finally
            {
                // The cleanup order is reader, then command, then transaction commit, then lock
                // release, on every path out of the read. The lock stays held until everything
                // using the connection has finished.
                if (reader != null)
                {
                    // The reader is closed before the command is disposed and the transaction
                    // committed, because the connection is still busy with the reader while it is
                    // open.
                    reader.Close();
                    reader.Dispose();
                }
                if (command != null) command.Dispose();
                if (tr != null)
                {
                    // Because this sits in the finally, the commit also runs when the read loop
                    // has thrown.
                    tr.Commit();
                    tr.Dispose();
                }

                // This Exit pairs with the Enter at the top.
                Monitor.Exit(Reestr.MainForm.local1dbLocker);
            }

            // Reached only after the finally has released the lock, so the caller receives the
            // list with no lock held.
            return aList;
        }

        //Структура таблицы по годам
        //Мы ищем картинки с определённым годом
        public ArrayList GetArrayListOfVirtualImagesByYEAR(int intYEAR)
        {
            // The lock is entered before the try, so a failure in Enter itself does not reach a
            // Monitor.Exit in the finally for a lock that was never taken.
            Monitor.Enter(Reestr.MainForm.local1dbLocker);

            ArrayList aList = new ArrayList();
            aList.Clear();

            SQLiteTransaction tr = null;
            SQLiteCommand command = null;
            SQLiteDataReader reader = null;
            try
            {
                // The filter string is rebuilt on every call from the current filtercomplex
                // values, so a filter change takes effect on the next query without any reset.
                string strConditionFilter = "";

                //Фильтр по рейтингу
                if (Reestr.MainForm.Instance.filtercomplex.isFiltersSetted)
                {
                    // Here the rating clause is added for any ratingFilter of -1 or more. For
                    // example, compareParam 3 with ratingFilter -1 appends "AND Rating = -1 ".
                    if (Reestr.MainForm.Instance.filtercomplex.ratingFilter >= -1)
                    {
                        string op = "";

                        if (Reestr.MainForm.Instance.filtercomplex.compareParam == 1)
                            op = "<=";

                        if (Reestr.MainForm.Instance.filtercomplex.compareParam == 2)
                            op = ">=";

                        if (Reestr.MainForm.Instance.filtercomplex.compareParam == 3)
                            op = "=";

                        // The fragment ends with a space so the next fragment or the ORDER BY is
                        // kept apart from the number.
                        strConditionFilter += "AND Rating " + op + " " + Reestr.MainForm.Instance.filtercomplex.ratingFilter.ToString() + " ";
                    }

                    //Фильтр по цветной метке
                    string arrColor = "";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter1 == 1)
                        arrColor += "1,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter2 == 1)
                        arrColor += "2,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter3 == 1)
                        arrColor += "3,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter4 == 1)
                        arrColor += "4,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter5 == 1)
                        arrColor += "5,";

                    // Same trimming as the other methods: flags 2, 4 and 5 give "2,4,5," and then
                    // "AND ColorMark IN (2,4,5 ) ".
                    if (arrColor.Length > 0)
                        strConditionFilter += "AND ColorMark IN (" + arrColor.Substring(0, arrColor.Length - 1) + " ) ";

                }

                // strftime('%Y') yields a four-digit year string and the comparison is textual, so
                // the year is formatted with D4. 2009 becomes '2009' and 987 becomes '0987'. Rows
                // whose CaptureTime SQLite cannot read as a date give NULL from strftime and are
                // not matched.
                string commandText =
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
WHERE  (strftime('%Y', CaptureTime) = '" + string.Format("{0:D4}", intYEAR) + "') " + strConditionFilter + " ORDER BY Name;";

                // The transaction is opened before the reader and is committed in the finally.
                tr = connection_Local.BeginTransaction();

                // No parameters are added because the year is already written into the command
                // text.
                command = new SQLiteCommand(commandText, connection_Local); ;


                // ExecuteReader runs the year query. An empty year gives a reader with no rows and
                // therefore an empty list.
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    VirtualImagesObject vImageObj = new VirtualImagesObject();

                    vImageObj.IdVirtualImages = (int)((Int64)reader["IdVirtualImages"]);
                    // The global id column must hold a Guid string for this parse to succeed.
                    vImageObj.IdVirtualImages_Global = new Guid((string)reader["IdVirtualImages_Global"]);
                    vImageObj.IdFolders = (int)((Int64)reader["IdFolders"]);
                    vImageObj.FullName = (string)reader["FullName"];
                    vImageObj.FullPath = (string)reader["FullPath"];
                    vImageObj.Name = (string)reader["Name"];
                    vImageObj.Ext = (string)reader["Ext"];
                    vImageObj.Folder = (string)reader["Folder"];
                    vImageObj.TypeOfImage = (string)reader["TypeOfImage"];
                    vImageObj.IsRawFormat = (int)((Int64)reader["IsRawFormat"]);
                    vImageObj.tnParam = (int)((Int64)reader["tnParam"]);
                    vImageObj.InitParam = (int)((Int64)reader["InitParam"]);
                    vImageObj.Width = (int)((Int64)reader["Width"]);
                    vImageObj.Height = (int)((Int64)reader["Height"]);
                    vImageObj.CaptureTime = (DateTime)reader["CaptureTime"];
                    vImageObj.Parked = (int)((Int64)reader["Parked"]);
                    vImageObj.Flag = (int)((Int64)reader["Flag"]);
                    vImageObj.Rating = (int)((Int64)reader["Rating"]);
                    vImageObj.ColorMark = (int)((Int64)reader["ColorMark"]);
                    vImageObj.Note = (string)reader["Note"];
                    vImageObj.Hidden = (string)reader["Hidden"];
                    vImageObj.ImportTime = (DateTime)reader["ImportTime"];
                    vImageObj.IdMetadata = (int)((Int64)reader["IdMetadata"]);
                    vImageObj.Orientation = (string)reader["Orientation"];
                    vImageObj.IsHasVirtualCopy = (int)((Int64)reader["IsHasVirtualCopy"]);
                    vImageObj.HigherId = (int)((Int64)reader["HigherId"]);
                    vImageObj.NameOfVirtualCopy = (string)reader["NameOfVirtualCopy"];
                    vImageObj.DateOfCreationVirtualCopy = (DateTime)reader["DateOfCreationVirtualCopy"];
                    vImageObj.Idtn = (int)((Int64)reader["Idtn"]);
                    vImageObj.Ideh = (int)((Int64)reader["Ideh"]);
                    vImageObj.Idoi = (int)((Int64)reader["Idoi"]);
                    vImageObj.CashMissing = (int)((Int64)reader["CashMissing"]);
                    vImageObj.MD5_OfRootImage = (string)reader["MD5_OfRootImage"];
                    vImageObj.FolderName_OfRootImage = (string)reader["FolderName_OfRootImage"];
                    vImageObj.Idtn_OfRootImage = (int)((Int64)reader["Idtn_OfRootImage"]);
                    vImageObj.Time1 = (DateTime)reader["Time1"];
                    vImageObj.Count1 = (int)((Int64)reader["Count1"]);
                    vImageObj.GroupPosition = (int)((Int64)reader["GroupPosition"]);
                    vImageObj.GroupParentId = (int)((Int64)reader["GroupParentId"]);
                    vImageObj.GroupUngrouped = (int)((Int64)reader["GroupUngrouped"]);
                    vImageObj.SidePosition = (string)reader["SidePosition"];
                    vImageObj.Reserved1 = (int)((Int64)reader["Reserved1"]);
                    vImageObj.Reserved2 = (int)((Int64)reader["Reserved2"]);
                    vImageObj.Reserved3 = (int)((Int64)reader["Reserved3"]);

                    // Called for each object before it is added, with the reader still open and
                    // the lock held.
                    vImageObj.GetCurrentOriginalFilesObject();
                    aList.Add(vImageObj);
                }
            }
            finally
            {
                if (reader != null)
                {
                    // Close runs before Dispose, and both run before the commit, so the connection
                    // is free of the reader when the transaction ends.
                    reader.Close();
                    reader.Dispose();
                }
                if (command != null) command.Dispose();
                // tr is null only when BeginTransaction was never reached or threw. In that case
                // there is nothing to commit.
                if (tr != null)
                {
                    tr.Commit();
                    tr.Dispose();
                }

                // Released last, after the reader, command and transaction are finished with the
                // shared connection.
                Monitor.Exit(Reestr.MainForm.local1dbLocker);
            }

            // The list is returned after the lock is released. It holds one object per matching
            // row in Name order.
            return aList;
        }

        //Структура таблицы по годам
        //Мы ищем картинки с определённым годом и месяцем
        public ArrayList GetArrayListOfVirtualImagesByMONTH(int intYEAR, int intMONTH)
        {
            // As in the other methods, Enter comes before the try so that Exit in the finally is
            // always paired with a lock actually held.
            Monitor.Enter(Reestr.MainForm.local1dbLocker);

            ArrayList aList = new ArrayList();
            aList.Clear();

            SQLiteTransaction tr = null;
            SQLiteCommand command = null;
            SQLiteDataReader reader = null;
            try
            {
                string strConditionFilter = "";

                //Фильтр по рейтингу
                if (Reestr.MainForm.Instance.filtercomplex.isFiltersSetted)
                {
                    // The rating clause applies from ratingFilter -1 upward. For example,
                    // compareParam 1 with ratingFilter 2 appends "AND Rating <= 2 ".
                    if (Reestr.MainForm.Instance.filtercomplex.ratingFilter >= -1)
                    {
                        string op = "";

                        if (Reestr.MainForm.Instance.filtercomplex.compareParam == 1)
                            op = "<=";

                        if (Reestr.MainForm.Instance.filtercomplex.compareParam == 2)
                            op = ">=";

                        if (Reestr.MainForm.Instance.filtercomplex.compareParam == 3)
                            op = "=";

                        strConditionFilter += "AND Rating " + op + " " + Reestr.MainForm.Instance.filtercomplex.ratingFilter.ToString() + " ";
                    }

                    //Фильтр по цветной метке
                    string arrColor = "";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter1 == 1)
                        arrColor += "1,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter2 == 1)
                        arrColor += "2,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter3 == 1)
                        arrColor += "3,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter4 == 1)
                        arrColor += "4,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter5 == 1)
                        arrColor += "5,";

                    // An empty arrColor means no color flag was set, so no ColorMark clause is
                    // added and every mark passes.
                    if (arrColor.Length > 0)
                        strConditionFilter += "AND ColorMark IN (" + arrColor.Substring(0, arrColor.Length - 1) + " ) ";

                }

                // Year and month must both match. strftime('%m') gives a two-digit month, so the
                // month is formatted with D2, and 3 becomes '03' to match March. Month 3 of 2009
                // compares '2009' and '03'.
                string commandText =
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
WHERE  (strftime('%Y', CaptureTime) = '" + string.Format("{0:D4}", intYEAR) +
@"') AND (strftime('%m', CaptureTime) = '" + string.Format("{0:D2}", intMONTH) + "') " + strConditionFilter + " ORDER BY Name;";

                // The transaction is opened on connection_Local before the command, and the
                // finally commits it.
                tr = connection_Local.BeginTransaction();

                command = new SQLiteCommand(commandText, connection_Local); ;


                // The query text already carries the year and month, so the command runs without
                // parameters.
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    VirtualImagesObject vImageObj = new VirtualImagesObject();

                    vImageObj.IdVirtualImages = (int)((Int64)reader["IdVirtualImages"]);
                    // The global id is parsed from its stored text, and a malformed value throws
                    // here.
                    vImageObj.IdVirtualImages_Global = new Guid((string)reader["IdVirtualImages_Global"]);
                    vImageObj.IdFolders = (int)((Int64)reader["IdFolders"]);
                    vImageObj.FullName = (string)reader["FullName"];
                    vImageObj.FullPath = (string)reader["FullPath"];
                    vImageObj.Name = (string)reader["Name"];
                    vImageObj.Ext = (string)reader["Ext"];
                    vImageObj.Folder = (string)reader["Folder"];
                    vImageObj.TypeOfImage = (string)reader["TypeOfImage"];
                    vImageObj.IsRawFormat = (int)((Int64)reader["IsRawFormat"]);
                    vImageObj.tnParam = (int)((Int64)reader["tnParam"]);
                    vImageObj.InitParam = (int)((Int64)reader["InitParam"]);
                    vImageObj.Width = (int)((Int64)reader["Width"]);
                    vImageObj.Height = (int)((Int64)reader["Height"]);
                    vImageObj.CaptureTime = (DateTime)reader["CaptureTime"];
                    vImageObj.Parked = (int)((Int64)reader["Parked"]);
                    vImageObj.Flag = (int)((Int64)reader["Flag"]);
                    vImageObj.Rating = (int)((Int64)reader["Rating"]);
                    vImageObj.ColorMark = (int)((Int64)reader["ColorMark"]);
                    vImageObj.Note = (string)reader["Note"];
                    vImageObj.Hidden = (string)reader["Hidden"];
                    vImageObj.ImportTime = (DateTime)reader["ImportTime"];
                    vImageObj.IdMetadata = (int)((Int64)reader["IdMetadata"]);
                    vImageObj.Orientation = (string)reader["Orientation"];
                    vImageObj.IsHasVirtualCopy = (int)((Int64)reader["IsHasVirtualCopy"]);
                    vImageObj.HigherId = (int)((Int64)reader["HigherId"]);
                    vImageObj.NameOfVirtualCopy = (string)reader["NameOfVirtualCopy"];
                    vImageObj.DateOfCreationVirtualCopy = (DateTime)reader["DateOfCreationVirtualCopy"];
                    vImageObj.Idtn = (int)((Int64)reader["Idtn"]);
                    vImageObj.Ideh = (int)((Int64)reader["Ideh"]);
                    vImageObj.Idoi = (int)((Int64)reader["Idoi"]);
                    vImageObj.CashMissing = (int)((Int64)reader["CashMissing"]);
                    vImageObj.MD5_OfRootImage = (string)reader["MD5_OfRootImage"];
                    vImageObj.FolderName_OfRootImage = (string)reader["FolderName_OfRootImage"];
                    vImageObj.Idtn_OfRootImage = (int)((Int64)reader["Idtn_OfRootImage"]);
                    vImageObj.Time1 = (DateTime)reader["Time1"];
                    vImageObj.Count1 = (int)((Int64)reader["Count1"]);
                    vImageObj.GroupPosition = (int)((Int64)reader["GroupPosition"]);
                    vImageObj.GroupParentId = (int)((Int64)reader["GroupParentId"]);
                    vImageObj.GroupUngrouped = (int)((Int64)reader["GroupUngrouped"]);
                    vImageObj.SidePosition = (string)reader["SidePosition"];
                    vImageObj.Reserved1 = (int)((Int64)reader["Reserved1"]);
                    vImageObj.Reserved2 = (int)((Int64)reader["Reserved2"]);
                    vImageObj.Reserved3 = (int)((Int64)reader["Reserved3"]);

                    // Loads per-object data after the row's fields are set, still inside the lock.
                    vImageObj.GetCurrentOriginalFilesObject();
                    // Kept in reader order, so the list is sorted by Name.
                    aList.Add(vImageObj);
                }
            }
            finally
            {
                if (reader != null)
                {
                    // Close runs before Dispose, and both run before the commit.
                    reader.Close();
                    reader.Dispose();
                }
                if (command != null) command.Dispose();
                if (tr != null)
                {
                    // Committed in the finally, so it runs on both the normal and the exception
                    // path.
                    tr.Commit();
                    tr.Dispose();
                }

                // Pairs with the Enter at the start of this method.
                Monitor.Exit(Reestr.MainForm.local1dbLocker);
            }

            // Empty when no image has a CaptureTime in that year and month.
            return aList;
        }

        //Структура таблицы по годам
        //Мы ищем картинки с определённым годом, определённым месяцем, определённым днём
        public ArrayList GetArrayListOfVirtualImagesByDAY(int intYEAR, int intMONTH, int intDAY)
        {
            // Entered before the try, so the Exit in the finally always releases a lock this
            // thread holds.
            Monitor.Enter(Reestr.MainForm.local1dbLocker);

            ArrayList aList = new ArrayList();
            aList.Clear();

            SQLiteTransaction tr = null;
            SQLiteCommand command = null;
            SQLiteDataReader reader = null;
            try
            {
                string strConditionFilter = "";

                //Фильтр по рейтингу
                if (Reestr.MainForm.Instance.filtercomplex.isFiltersSetted)
                {
                    // The rating clause applies from ratingFilter -1 upward, the same threshold as
                    // the year and month queries.
                    if (Reestr.MainForm.Instance.filtercomplex.ratingFilter >= -1)
                    {
                        string op = "";

                        if (Reestr.MainForm.Instance.filtercomplex.compareParam == 1)
                            op = "<=";

                        if (Reestr.MainForm.Instance.filtercomplex.compareParam == 2)
                            op = ">=";

                        if (Reestr.MainForm.Instance.filtercomplex.compareParam == 3)
                            op = "=";

                        // For example, compareParam 2 with ratingFilter 4 appends "AND Rating >= 4
                        // " after the date conditions.
                        strConditionFilter += "AND Rating " + op + " " + Reestr.MainForm.Instance.filtercomplex.ratingFilter.ToString() + " ";
                    }

                    //Фильтр по цветной метке
                    string arrColor = "";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter1 == 1)
                        arrColor += "1,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter2 == 1)
                        arrColor += "2,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter3 == 1)
                        arrColor += "3,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter4 == 1)
                        arrColor += "4,";

                    if (Reestr.MainForm.Instance.filtercomplex.colorFilter5 == 1)
                        arrColor += "5,";

                    // Flags 1 and 5 give "1,5," and then "AND ColorMark IN (1,5 ) ".
                    if (arrColor.Length > 0)
                        strConditionFilter += "AND ColorMark IN (" + arrColor.Substring(0, arrColor.Length - 1) + " ) ";

                }

                // All three date parts must match as text: year as D4 and month and day as D2, to
                // match strftime's zero-padded output. For 2009, 3, 7 the query compares '2009',
                // '03' and '07', which selects images whose CaptureTime falls on that calendar
                // date as SQLite reads it.
                string commandText =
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

WHERE  (strftime('%Y', CaptureTime) = '" + string.Format("{0:D4}", intYEAR) +
@"') AND (strftime('%m', CaptureTime) = '" + string.Format("{0:D2}", intMONTH) +
@"') AND (strftime('%d', CaptureTime) = '" + string.Format("{0:D2}", intDAY) + "') " + strConditionFilter + " ORDER BY Name;";

                // The transaction is opened before the command, and the finally commits it on
                // every path.
                tr = connection_Local.BeginTransaction();

                // The day query needs no parameters because all three date parts are already part
                // of the text.
                command = new SQLiteCommand(commandText, connection_Local); ;


                // One row per matching virtual image. A day with no images leaves the list empty.
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    VirtualImagesObject vImageObj = new VirtualImagesObject();

                    vImageObj.IdVirtualImages = (int)((Int64)reader["IdVirtualImages"]);
                    // Stored as text and parsed into a Guid, which throws if the text is not a
                    // valid Guid.
                    vImageObj.IdVirtualImages_Global = new Guid((string)reader["IdVirtualImages_Global"]);
                    vImageObj.IdFolders = (int)((Int64)reader["IdFolders"]);
                    vImageObj.FullName = (string)reader["FullName"];
                    vImageObj.FullPath = (string)reader["FullPath"];
                    vImageObj.Name = (string)reader["Name"];
                    vImageObj.Ext = (string)reader["Ext"];
                    vImageObj.Folder = (string)reader["Folder"];
                    vImageObj.TypeOfImage = (string)reader["TypeOfImage"];
                    vImageObj.IsRawFormat = (int)((Int64)reader["IsRawFormat"]);
                    vImageObj.tnParam = (int)((Int64)reader["tnParam"]);
                    vImageObj.InitParam = (int)((Int64)reader["InitParam"]);
                    vImageObj.Width = (int)((Int64)reader["Width"]);
                    vImageObj.Height = (int)((Int64)reader["Height"]);
                    vImageObj.CaptureTime = (DateTime)reader["CaptureTime"];
                    vImageObj.Parked = (int)((Int64)reader["Parked"]);
                    vImageObj.Flag = (int)((Int64)reader["Flag"]);
                    vImageObj.Rating = (int)((Int64)reader["Rating"]);
                    vImageObj.ColorMark = (int)((Int64)reader["ColorMark"]);
                    vImageObj.Note = (string)reader["Note"];
                    vImageObj.Hidden = (string)reader["Hidden"];
                    vImageObj.ImportTime = (DateTime)reader["ImportTime"];
                    vImageObj.IdMetadata = (int)((Int64)reader["IdMetadata"]);
                    vImageObj.Orientation = (string)reader["Orientation"];
                    vImageObj.IsHasVirtualCopy = (int)((Int64)reader["IsHasVirtualCopy"]);
                    vImageObj.HigherId = (int)((Int64)reader["HigherId"]);
                    vImageObj.NameOfVirtualCopy = (string)reader["NameOfVirtualCopy"];
                    vImageObj.DateOfCreationVirtualCopy = (DateTime)reader["DateOfCreationVirtualCopy"];
                    vImageObj.Idtn = (int)((Int64)reader["Idtn"]);
                    vImageObj.Ideh = (int)((Int64)reader["Ideh"]);
                    vImageObj.Idoi = (int)((Int64)reader["Idoi"]);
                    vImageObj.CashMissing = (int)((Int64)reader["CashMissing"]);
                    vImageObj.MD5_OfRootImage = (string)reader["MD5_OfRootImage"];
                    vImageObj.FolderName_OfRootImage = (string)reader["FolderName_OfRootImage"];
                    vImageObj.Idtn_OfRootImage = (int)((Int64)reader["Idtn_OfRootImage"]);
                    vImageObj.Time1 = (DateTime)reader["Time1"];
                    vImageObj.Count1 = (int)((Int64)reader["Count1"]);
                    vImageObj.GroupPosition = (int)((Int64)reader["GroupPosition"]);
                    vImageObj.GroupParentId = (int)((Int64)reader["GroupParentId"]);
                    vImageObj.GroupUngrouped = (int)((Int64)reader["GroupUngrouped"]);
                    vImageObj.SidePosition = (string)reader["SidePosition"];
                    vImageObj.Reserved1 = (int)((Int64)reader["Reserved1"]);
                    vImageObj.Reserved2 = (int)((Int64)reader["Reserved2"]);
                    vImageObj.Reserved3 = (int)((Int64)reader["Reserved3"]);

                    // Called on each object before it joins the list, while the reader and the
                    // lock are still held.
                    vImageObj.GetCurrentOriginalFilesObject();
                    aList.Add(vImageObj);
                }
            }
            finally
            {
                if (reader != null)
                {
                    // The reader is released first so the connection is free before the
                    // transaction is committed.
                    reader.Close();
                    reader.Dispose();
                }
                if (command != null) command.Dispose();
                if (tr != null)
                {
                    // Runs even when the loop threw, because it sits in the finally.
                    tr.Commit();
                    tr.Dispose();
                }

                // The lock is released only after all work on the shared connection is done.
                Monitor.Exit(Reestr.MainForm.local1dbLocker);
            }

            // The caller receives the objects in Name order for that single day, with no lock
            // held.
            return aList;
        }
    }
}
