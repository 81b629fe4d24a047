/*
 * Reads and writes rows of the VirtualImages and EditingHistory tables through the shared SQLite
 * connection connection_Local of the partial DataModel_Local1 class, and joins three Exif values
 * into a short text. Most methods take the static MainForm.local1dbLocker before using the
 * connection, so calls from different threads run one at a time.
 * DeleteEditingHistoryByVirtualImageId does not take the lock and relies on its caller holding it.
 * The loaders copy each column of a VirtualImages row onto a VirtualImagesObject, and every update
 * method writes the whole object or single fields back, matching the row by
 * IdVirtualImages_Global. Editing history is read as a list sorted by its Order column and saved
 * by deleting an image's steps and reinserting the whole list inside one transaction.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Finisar.SQLite;

using Reestr;


namespace EasyDigitalPhotoEditor
{
    /// <summary>
    ///  Data base work
    ///  Data connection
    /// </summary>
    public partial class DataModel_Local1
    {
        #region VirtualImages
        /// <summary>
        /// Loads the VirtualImages row whose IdVirtualImages_Global equals guid into a new
        /// VirtualImagesObject. If no row matches, the object is returned as its constructor left
        /// it, with no column copied in. If several rows match, the loop overwrites the fields once
        /// per row, so the last row read wins.
        /// </summary>
        public VirtualImagesObject  UpdateVirtualImageObjectFromDb_new(Guid guid)
        {
            // Every method that takes this lock waits here until the reader below is closed, so no
            // two of them run commands on connection_Local at the same time.
            lock (MainForm.local1dbLocker)
            {
              
                VirtualImagesObject image = new VirtualImagesObject();
                String sql = @"SELECT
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
IdVirtualImages_Global = @IdVirtualImages_Global
 ;";

                // The command is bound to the shared connection field as it stands now; the reload
                // method further down replaces that field with a new connection object.
                Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand(sql, connection_Local);

                // The global id is passed as a named parameter, so its value is bound to the
                // statement rather than pasted into the SQL text.
                cmd.Parameters.Add("@IdVirtualImages_Global", guid);


                image = new VirtualImagesObject();
                Finisar.SQLite.SQLiteDataReader cmdr = cmd.ExecuteReader();
                while (cmdr.Read())
                {
                    // The reader boxes integer columns as Int64, so each value is first unboxed as
                    // Int64 and then narrowed to int. Casting the boxed object straight to int
                    // would throw InvalidCastException. In the default unchecked context the
                    // narrowing keeps only the low 32 bits of larger values.
                    image.IdVirtualImages = (int)(Int64)cmdr["IdVirtualImages"];
                    // The global id is stored as text and parsed with new Guid(string), which
                    // throws FormatException when the text is not in a Guid format.
                    image.IdVirtualImages_Global = new Guid((string)cmdr["IdVirtualImages_Global"]);
                    image.IdFolders = (int)(Int64)cmdr["IdFolders"];
                    // A NULL column arrives as DBNull.Value, and casting that to string throws
                    // InvalidCastException. Each text column read here must therefore be non-NULL
                    // for the load to finish.
                    image.FullName = (string)cmdr["FullName"];                           // string       TypeName=nvarchar OK
                    image.FullPath = (string)cmdr["FullPath"];                           // string       TypeName=nvarchar OK
                    image.Name = (string)cmdr["Name"];                                   // string       TypeName=nvarchar
                    image.Ext = (string)cmdr["Ext"];                                     // string       TypeName=nvarchar OK
                    image.Folder = (string)cmdr["Folder"];                               // string       TypeName=nvarchar OK
                    image.TypeOfImage = (string)cmdr["TypeOfImage"];                     // string       TypeName=OK
                    image.IsRawFormat = (int)(Int64)cmdr["IsRawFormat"];                          // int          TypeName=int  OK
                    image.tnParam = (int)(Int64)cmdr["tnParam"];                                  // int          TypeName=int  OK
                    image.InitParam = (int)(Int64)cmdr["InitParam"];                              // int          TypeName=int  OK

                    image.Width = (int)(Int64)cmdr["Width"];                                      // int          TypeName=int  OK
                    image.Height = (int)(Int64)cmdr["Height"];                                    // int          TypeName=int  OK
                    // DateTime columns are unboxed directly, so the reader must already supply a
                    // DateTime. A NULL or differently typed value throws at this point.
                    image.CaptureTime = (DateTime)cmdr["CaptureTime"];                   // DateTime     TypeName=datetime  OK
                    image.Parked = (int)(Int64)cmdr["Parked"];                                    // int          TypeName=int  OK
                    image.Flag = (int)(Int64)cmdr["Flag"];                                        // int          TypeName=int     0=normal, 1= pick,2= to delete
                    image.Rating = (int)(Int64)cmdr["Rating"];                                    // int          TypeName=int     0,1,2,3,4,5 OR (-1) = Rejected
                    image.ColorMark = (int)(Int64)cmdr["ColorMark"];                              // int          TypeName=int     0=nothing,1=red,2=yellow,3=green
                    image.Note = (string)cmdr["Note"];                                   // string       TypeName=nvarchar
                    image.Hidden = (string)cmdr["Hidden"];                               // ""=not hidden, GroupId=Image Hidden in Group
                    image.ImportTime = (DateTime)cmdr["ImportTime"];                     // DateTime     TypeName=datetime
                    image.IdMetadata = (int)(Int64)cmdr["IdMetadata"];                            // int          TypeName=int
                    image.Orientation = (string)cmdr["Orientation"];                     // string       TypeName=nchar(3)

                    image.IsHasVirtualCopy = (int)(Int64)cmdr["IsHasVirtualCopy"];                // 1-0
                    image.HigherId = (int)(Int64)cmdr["HigherId"];                                // IdVirtualImages Id
                    image.NameOfVirtualCopy = (string)cmdr["NameOfVirtualCopy"];         // Name        
                    image.DateOfCreationVirtualCopy = (DateTime)cmdr["DateOfCreationVirtualCopy"]; // DateOfCreationVirtualCopy

                    image.Idtn = (int)(Int64)cmdr["Idtn"];
                    image.Ideh = (int)(Int64)cmdr["Ideh"];
                    image.Idoi = (int)(Int64)cmdr["Idoi"];
                    image.CashMissing = (int)(Int64)cmdr["CashMissing"];
                    image.MD5_OfRootImage = (string)cmdr["MD5_OfRootImage"];
                    image.FolderName_OfRootImage = (string)cmdr["FolderName_OfRootImage"];
                    image.Idtn_OfRootImage = (int)(Int64)cmdr["Idtn_OfRootImage"];
                    image.Time1 = (DateTime)cmdr["Time1"];
                    image.Count1 = (int)(Int64)cmdr["Count1"];
                    image.GroupPosition = (int)(Int64)cmdr["GroupPosition"];
                    image.GroupParentId = (int)(Int64)cmdr["GroupParentId"];
                    image.GroupUngrouped = (int)(Int64)cmdr["GroupUngrouped"];
                    image.SidePosition = (string)cmdr["SidePosition"];
                    image.Reserved1 = (int)(Int64)cmdr["Reserved1"];
                    image.Reserved2 = (int)(Int64)cmdr["Reserved2"];
                    image.Reserved3 = (int)(Int64)cmdr["Reserved3"];
                 }
                // The reader is closed while the lock is still held, which frees the shared
                // connection before the next method that locks can use it.
                cmdr.Close(); cmdr.Dispose();
                cmd.Dispose();

                return image;
            }
        }

        /// <summary>
        /// Returns only the local integer key IdVirtualImages for a global id, or -1 when no row
        /// matches. Callers can test for -1 to tell whether the image is present in this database.
        /// With several matches, the key of the last row read is returned.
        /// </summary>
        public int UpdateVirtualImageObjectFrom_GetIdVirtualByGuid(Guid guid)
        {
            lock (MainForm.local1dbLocker)
            {
                // -1 is the "not found" result and is only replaced when the reader yields a row.
                int zero = -1;

                VirtualImagesObject image = new VirtualImagesObject();
                String sql = @"SELECT IdVirtualImages FROM VirtualImages WHERE   
IdVirtualImages_Global = @IdVirtualImages_Global
 ;";

                Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand(sql, connection_Local);

                cmd.Parameters.Add("@IdVirtualImages_Global", guid);


                Finisar.SQLite.SQLiteDataReader cmdr = cmd.ExecuteReader();
                while (cmdr.Read())
                {
                    zero = (int)(Int64)cmdr["IdVirtualImages"];
                }
                cmdr.Close(); cmdr.Dispose();
                cmd.Dispose();

                return zero;
            }
        }

        /// <summary>
        /// Refreshes an existing object from its row, looked up by the object's own
        /// IdVirtualImages_Global. Because image is passed by ref, the field assignments below
        /// reach the caller's variable whether VirtualImagesObject is a class or a struct. If no
        /// row matches, every field keeps the value it had on entry. Unlike
        /// UpdateVirtualImageObjectFromDb_new, this method replaces the shared connection before it
        /// reads.
        /// </summary>
        public void UpdateVirtualImageObjectFromDb1_oolldd(ref VirtualImagesObject image)
        {

            lock (MainForm.local1dbLocker)
            {
                String sql = @"SELECT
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
IdVirtualImages_Global = @IdVirtualImages_Global
 ;";

                // This runs under local1dbLocker, so no other method here that takes the lock is
                // in the middle of a command on the old connection when it is closed and disposed.
                connection_Local.Close();
                connection_Local.Dispose();
                    // Open the connection.
                connection_Local = new SQLiteConnection(connectionString_Local);

                // This assigns a new, opened connection to the shared connection_Local field while
                // holding local1dbLocker. Every other method in this class then runs on this
                // connection, and the one it replaces is closed just above.
                connection_Local.Open();

                    // The command is created only after the replacement, so it runs on the newly
                    // opened connection.
                    Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand(sql, connection_Local);

                    // The key is read from the object before the loop; the row's own
                    // IdVirtualImages_Global is then written back into the same field.
                    cmd.Parameters.Add("@IdVirtualImages_Global", image.IdVirtualImages_Global);


              
                    Finisar.SQLite.SQLiteDataReader cmdr = cmd.ExecuteReader();
                    while (cmdr.Read())
                    {
                        image.IdVirtualImages = (int)(Int64)cmdr["IdVirtualImages"];
                        image.IdVirtualImages_Global = new Guid((string)cmdr["IdVirtualImages_Global"]);
                        image.IdFolders = (int)(Int64)cmdr["IdFolders"];
                        image.FullName = (string)cmdr["FullName"];                           // string       TypeName=nvarchar OK
                        image.FullPath = (string)cmdr["FullPath"];                           // string       TypeName=nvarchar OK
                        image.Name = (string)cmdr["Name"];                                   // string       TypeName=nvarchar
                        image.Ext = (string)cmdr["Ext"];                                     // string       TypeName=nvarchar OK
                        image.Folder = (string)cmdr["Folder"];                               // string       TypeName=nvarchar OK
                        image.TypeOfImage = (string)cmdr["TypeOfImage"];                     // string       TypeName=OK
                        image.IsRawFormat = (int)(Int64)cmdr["IsRawFormat"];                          // int          TypeName=int  OK
                        image.tnParam = (int)(Int64)cmdr["tnParam"];                                  // int          TypeName=int  OK
                        image.InitParam = (int)(Int64)cmdr["InitParam"];                              // int          TypeName=int  OK

                        image.Width = (int)(Int64)cmdr["Width"];                                      // int          TypeName=int  OK
                        image.Height = (int)(Int64)cmdr["Height"];                                    // int          TypeName=int  OK
                        image.CaptureTime = (DateTime)cmdr["CaptureTime"];                   // DateTime     TypeName=datetime  OK
                        image.Parked = (int)(Int64)cmdr["Parked"];                                    // int          TypeName=int  OK
                        image.Flag = (int)(Int64)cmdr["Flag"];                                        // int          TypeName=int     0=normal, 1= pick,2= to delete
                        image.Rating = (int)(Int64)cmdr["Rating"];                                    // int          TypeName=int     0,1,2,3,4,5 OR (-1) = Rejected
                        image.ColorMark = (int)(Int64)cmdr["ColorMark"];                              // int          TypeName=int     0=nothing,1=red,2=yellow,3=green
                        image.Note = (string)cmdr["Note"];                                   // string       TypeName=nvarchar
                        image.Hidden = (string)cmdr["Hidden"];                               // ""=not hidden, GroupId=Image Hidden in Group
                        image.ImportTime = (DateTime)cmdr["ImportTime"];                     // DateTime     TypeName=datetime
                        image.IdMetadata = (int)(Int64)cmdr["IdMetadata"];                            // int          TypeName=int
                        image.Orientation = (string)cmdr["Orientation"];                     // string       TypeName=nchar(3)

                        image.IsHasVirtualCopy = (int)(Int64)cmdr["IsHasVirtualCopy"];                // 1-0
                        image.HigherId = (int)(Int64)cmdr["HigherId"];                                // IdVirtualImages Id
                        image.NameOfVirtualCopy = (string)cmdr["NameOfVirtualCopy"];         // Name        
                        image.DateOfCreationVirtualCopy = (DateTime)cmdr["DateOfCreationVirtualCopy"]; // DateOfCreationVirtualCopy

                        image.Idtn = (int)(Int64)cmdr["Idtn"];
                        image.Ideh = (int)(Int64)cmdr["Ideh"];
                        image.Idoi = (int)(Int64)cmdr["Idoi"];
                        image.CashMissing = (int)(Int64)cmdr["CashMissing"];
                        image.MD5_OfRootImage = (string)cmdr["MD5_OfRootImage"];
                        image.FolderName_OfRootImage = (string)cmdr["FolderName_OfRootImage"];
                        image.Idtn_OfRootImage = (int)(Int64)cmdr["Idtn_OfRootImage"];
                        image.Time1 = (DateTime)cmdr["Time1"];
                        image.Count1 = (int)(Int64)cmdr["Count1"];
                        image.GroupPosition = (int)(Int64)cmdr["GroupPosition"];
                        image.GroupParentId = (int)(Int64)cmdr["GroupParentId"];
                        image.GroupUngrouped = (int)(Int64)cmdr["GroupUngrouped"];
                        image.SidePosition = (string)cmdr["SidePosition"];
                        image.Reserved1 = (int)(Int64)cmdr["Reserved1"];
                        image.Reserved2 = (int)(Int64)cmdr["Reserved2"];
                        image.Reserved3 = (int)(Int64)cmdr["Reserved3"];

                    }
                    cmdr.Close(); cmdr.Dispose();
                    cmd.Dispose();

            }
        }
        
        /// <summary>
        /// Writes only the Rating column of the row that matches the object's global id, and
        /// ignores the object's other fields. When no row matches, ExecuteNonQuery changes nothing
        /// and the method returns without error, because the affected-row count is discarded.
        /// </summary>
        public void UpdateVirtualImageObjectOnlyRating(VirtualImagesObject image)
        {
            lock (MainForm.local1dbLocker)
            {
                string sql = "UPDATE VirtualImages SET Rating =   @Rating WHERE  IdVirtualImages_Global =    @IdVirtualImages_Global";



                Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand(sql, connection_Local);

                cmd.Parameters.Add("@IdVirtualImages_Global", image.IdVirtualImages_Global);
                // The parameter order does not follow the placeholder order in the SQL; each value
                // is added under the name its placeholder uses.
                cmd.Parameters.Add("@Rating", image.Rating);
                cmd.ExecuteNonQuery();

                cmd.Dispose();
            }
        }

        /// <summary>
        /// Writes only the ColorMark column of the matching row. As with the Rating update, a
        /// global id with no row has no effect and raises no error.
        /// </summary>
        public void UpdateVirtualImageObjectOnlyColorMark(VirtualImagesObject image)
        {
            lock (MainForm.local1dbLocker)
            {
                string sql = "UPDATE VirtualImages SET ColorMark   = @ColorMark WHERE  IdVirtualImages_Global =    @IdVirtualImages_Global";



                Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand(sql, connection_Local);

                cmd.Parameters.Add("@IdVirtualImages_Global", image.IdVirtualImages_Global);
                cmd.Parameters.Add("@ColorMark", image.ColorMark);
                cmd.ExecuteNonQuery();

                cmd.Dispose();
             }
        }
        
        /// <summary>
        /// Writes only the Note column of the matching row. A Note that is an empty string is
        /// stored as given.
        /// </summary>
        public void UpdateVirtualImageObjectOnlyNote(VirtualImagesObject image)
        {
            lock (MainForm.local1dbLocker)
            {
                string sql = "UPDATE VirtualImages SET Note  =     @Note WHERE  IdVirtualImages_Global =    @IdVirtualImages_Global";



                Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand(sql, connection_Local);

                cmd.Parameters.Add("@IdVirtualImages_Global", image.IdVirtualImages_Global);
                cmd.Parameters.Add("@Note", image.Note);
                cmd.ExecuteNonQuery();

                cmd.Dispose();
            }
        }

        
	    /// <summary>
	    /// Writes every column of VirtualImages except IdVirtualImages from the object.
	    /// IdVirtualImages_Global is set to the same value it is matched on, so the key never
	    /// changes. Any field the caller left at its default is written as that default, so the
	    /// object should first be loaded from the row.
	    /// </summary>
	    public void UpdateVirtualImageObject(VirtualImagesObject image)
        {
                lock (MainForm.local1dbLocker)
               {

          // Each @name in this text has a matching Parameters.Add below. Adding or removing a
          // column means changing both places.
          string sql = "UPDATE VirtualImages SET" + "\r\n" +
"IdVirtualImages_Global =    @IdVirtualImages_Global  ," + "\r\n" 
+ "IdFolders =    @IdFolders," + "\r\n"  + "FullName = @FullName," + "\r\n"
+ "FullPath =  @FullPath," + "\r\n" + "Name =    @Name," + "\r\n" + "Ext   = @Ext ," + "\r\n"
 + "Folder = @Folder," + "\r\n"  + "TypeOfImage = @TypeOfImage," + "\r\n" 
 + "IsRawFormat = @IsRawFormat," + "\r\n" + "tnParam  = @tnParam," + "\r\n"  
 + "InitParam = @InitParam," + "\r\n" + "Width =  @Width," + "\r\n" 
 + "Height  =    @Height ," + "\r\n" + "CaptureTime = @CaptureTime," + "\r\n"
 + "Parked  = @Parked," + "\r\n" + "Flag  =     @Flag," + "\r\n" + "Rating =   @Rating," + "\r\n"
 + "ColorMark   = @ColorMark," + "\r\n" + "Note  =     @Note," + "\r\n" + "Hidden = @Hidden," + "\r\n"
 + "ImportTime =  @ImportTime," + "\r\n" + "IdMetadata = @IdMetadata," + "\r\n"
 + "Orientation  = @Orientation ," + "\r\n" + "IsHasVirtualCopy = @IsHasVirtualCopy," + "\r\n"
+ "HigherId  =  @HigherId," + "\r\n" + "NameOfVirtualCopy =  @NameOfVirtualCopy," + "\r\n" 
+ "DateOfCreationVirtualCopy = @DateOfCreationVirtualCopy,"  + "\r\n"+"Idtn =   @Idtn ," + "\r\n" + "Ideh = @Ideh," + "\r\n"
+ "Idoi =  @Idoi ," + "\r\n" + "CashMissing =  @CashMissing," + "\r\n"
+ "MD5_OfRootImage = @MD5_OfRootImage," + "\r\n" + "FolderName_OfRootImage = @FolderName_OfRootImage," + "\r\n" 
+ "Idtn_OfRootImage =   @Idtn_OfRootImage," + "\r\n" + "Time1  =   @Time1," + "\r\n" + "Count1  = @Count1," + "\r\n" 
+ "GroupPosition =   @GroupPosition," + "\r\n" + "GroupParentId = @GroupParentId  ," + "\r\n"
+ "GroupUngrouped = @GroupUngrouped," + "\r\n" + "SidePosition = @SidePosition," + "\r\n" + "Reserved1 = @Reserved1," + "\r\n"
+ "Reserved2 =  @Reserved2," + "\r\n" + "Reserved3   = @Reserved3 WHERE  IdVirtualImages_Global =    @IdVirtualImages_Global";



            

            // One command with all parameters, executed once. It writes every column of one row in
            // a single statement.
            Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand(sql, connection_Local);



            cmd.Parameters.Add("@IdVirtualImages_Global", image.IdVirtualImages_Global);
            cmd.Parameters.Add("@IdFolders", image.IdFolders);
            cmd.Parameters.Add("@FullName", image.FullName);
            cmd.Parameters.Add("@FullPath", image.FullPath);
            cmd.Parameters.Add("@Name", image.Name);
            cmd.Parameters.Add("@Ext", image.Ext);
            cmd.Parameters.Add("@Folder", image.Folder);
            cmd.Parameters.Add("@TypeOfImage", image.TypeOfImage);
           
            cmd.Parameters.Add("@IsRawFormat", image.IsRawFormat);
            cmd.Parameters.Add("@tnParam", image.tnParam);
            cmd.Parameters.Add("@InitParam", image.InitParam);
            cmd.Parameters.Add("@Width", image.Width);
            cmd.Parameters.Add("@Height", image.Height);
            // The four DateTime values (CaptureTime, ImportTime, DateOfCreationVirtualCopy, Time1)
            // are each added with an explicit DbType.DateTime and then given their value. The
            // other fields are added by value alone.
            cmd.Parameters.Add("@CaptureTime", DbType.DateTime);
            cmd.Parameters["@CaptureTime"].Value =image.CaptureTime;
            cmd.Parameters.Add("@Parked", image.Parked);

            cmd.Parameters.Add("@Flag", image.Flag);
            cmd.Parameters.Add("@Rating", image.Rating);
            cmd.Parameters.Add("@ColorMark", image.ColorMark);
            cmd.Parameters.Add("@Note", image.Note);
            cmd.Parameters.Add("@Hidden", image.Hidden);
            cmd.Parameters.Add("@ImportTime", DbType.DateTime);
            cmd.Parameters["@ImportTime"].Value =image.ImportTime;
            cmd.Parameters.Add("@IdMetadata", image.IdMetadata);
            cmd.Parameters.Add("@Orientation", image.Orientation);
         
            cmd.Parameters.Add("@IsHasVirtualCopy", image.IsHasVirtualCopy);

            cmd.Parameters.Add("@HigherId", image.HigherId);
            cmd.Parameters.Add("@NameOfVirtualCopy", image.NameOfVirtualCopy);
            cmd.Parameters.Add("@DateOfCreationVirtualCopy", DbType.DateTime);
            cmd.Parameters["@DateOfCreationVirtualCopy"].Value = image.DateOfCreationVirtualCopy;
            cmd.Parameters.Add("@Idtn", image.Idtn);
            cmd.Parameters.Add("@Ideh", image.Ideh);
            cmd.Parameters.Add("@Idoi", image.Idoi);
            cmd.Parameters.Add("@CashMissing", image.CashMissing);
            cmd.Parameters.Add("@MD5_OfRootImage", image.MD5_OfRootImage);
            cmd.Parameters.Add("@FolderName_OfRootImage", image.FolderName_OfRootImage);
            cmd.Parameters.Add("@Idtn_OfRootImage", image.Idtn_OfRootImage);
            cmd.Parameters.Add("@Time1", DbType.DateTime);
            cmd.Parameters["@Time1"].Value = image.Time1;
            cmd.Parameters.Add("@Count1", image.Count1);

            cmd.Parameters.Add("@GroupPosition", image.GroupPosition);
            cmd.Parameters.Add("@GroupParentId", image.GroupParentId);
            cmd.Parameters.Add("@GroupUngrouped", image.GroupUngrouped);
            cmd.Parameters.Add("@SidePosition", image.SidePosition);

            cmd.Parameters.Add("@Reserved1", image.Reserved1);
            cmd.Parameters.Add("@Reserved2", image.Reserved2);
            cmd.Parameters.Add("@Reserved3", image.Reserved3);
            

            // The affected-row count is discarded, so an unknown global id passes silently.
            cmd.ExecuteNonQuery();

            cmd.Dispose();

        }
        }

         /// <summary>
         /// Writes only Reserved1 for the matching row. The key assignment in the SET list sets
         /// IdVirtualImages_Global to its own value, so it changes nothing.
         /// </summary>
         public void UpdateVirtualImageObjectReserved1(VirtualImagesObject image)
        {
                  lock (MainForm.local1dbLocker)
               {

          string sql = "UPDATE VirtualImages SET" + "\r\n" +
"IdVirtualImages_Global =    @IdVirtualImages_Global  ," + "\r\n" 
+ "Reserved1 = @Reserved1 " + "\r\n" + " WHERE  IdVirtualImages_Global =    @IdVirtualImages_Global";



            

            Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand(sql, connection_Local);



            cmd.Parameters.Add("@IdVirtualImages_Global", image.IdVirtualImages_Global);
            // Only the key and Reserved1 are bound. The statement has no other placeholders, so no
            // other column is touched.
            cmd.Parameters.Add("@Reserved1", image.Reserved1);

            cmd.ExecuteNonQuery();

            cmd.Dispose();

        }
        }

    

         /// <summary>
         /// Writes Width and Height from the newwidth and newheight arguments and Reserved1 from
         /// the object. image.Width and image.Height are not read, so the object in memory still
         /// holds the old sizes after the call until it is reloaded.
         /// </summary>
         public void UpdateVirtualImageObjectReserved2_withsizes(VirtualImagesObject image, int newwidth, int newheight)
         {
             lock (MainForm.local1dbLocker)
             {
                 string sql = "UPDATE VirtualImages SET" + "\r\n" +
     "IdVirtualImages_Global =    @IdVirtualImages_Global  ," + "\r\n"
     + "Width = @Width," + "\r\n" + "Height = @Height ," + "\r\n" +
     "Reserved1 = @Reserved1" + "\r\n" + " WHERE  IdVirtualImages_Global =    @IdVirtualImages_Global";





                 Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand(sql, connection_Local);



                 cmd.Parameters.Add("@IdVirtualImages_Global", image.IdVirtualImages_Global);
                 cmd.Parameters.Add("@Height", newheight);
                 cmd.Parameters.Add("@Width", newwidth);
                 cmd.Parameters.Add("@Reserved1", image.Reserved1);


                 cmd.ExecuteNonQuery();

                 cmd.Dispose();

             }
         }


#endregion VirtualImages
        
        #region EditingHistory
        /// <summary>
        /// Deletes every EditingHistory row of one virtual image. It does not take local1dbLocker,
        /// so the caller must already hold it, as AddEditingHistoryFromArrayList does inside its
        /// open transaction.
        /// </summary>
        public void DeleteEditingHistoryByVirtualImageId(int viId)
        {
           
            // очистить историю редактирования
            Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand("DELETE  FROM  EditingHistory WHERE IdVirtualPhoto = @IdVirtualPhoto", connection_Local);
            // viId is the local integer key IdVirtualImages, not the global Guid.
            cmd.Parameters.Add("@IdVirtualPhoto", viId);


            cmd.ExecuteNonQuery();

            cmd.Dispose();
        }

        /// <summary>
        /// Same delete as DeleteEditingHistoryByVirtualImageId, but it takes the lock itself so it
        /// can be called on its own. A C# lock can be re-entered by the thread that holds it, so
        /// calling this from inside another locked method does not block.
        /// </summary>
        public void DeleteEditingHistoryByVirtualImageId_NotForTransaction(int viId)
        {
                    lock (MainForm.local1dbLocker)
                {
            Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand("DELETE  FROM  EditingHistory WHERE IdVirtualPhoto = @IdVirtualPhoto", connection_Local);

            cmd.Parameters.Add("@IdVirtualPhoto", viId);

            cmd.ExecuteNonQuery();

            cmd.Dispose();
                }
        }
        
        /// <summary>
        /// Deletes one editing step by its local key IdEditingHistory. An id with no row deletes
        /// nothing and raises no error.
        /// </summary>
        public void DeleteEditingHistory_OneStep_ById_NotForTransaction(int IdEditingHistory)
        {
            lock (MainForm.local1dbLocker)
        {
            Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand("DELETE  FROM  EditingHistory WHERE IdEditingHistory = @IdEditingHistory", connection_Local);

            cmd.Parameters.Add("@IdEditingHistory", IdEditingHistory);

            cmd.ExecuteNonQuery();

            cmd.Dispose();
           }
        }

        /// <summary>
        /// Returns all steps of one virtual image, sorted by [Order] ascending. A negative id
        /// returns an empty list without locking or querying. The result is never null.
        /// </summary>
        public ArrayList GetArrayEditingHistoryByVirtualId(int intIdVirtualId)
        {

            // array for insert
            ArrayList arrayEditingHistory = new ArrayList();
            arrayEditingHistory.Clear();
            if (intIdVirtualId >= 0)
            {
                lock (MainForm.local1dbLocker)
                    {
            // Order, Active, Name, Type, Ver and EditDate are quoted in brackets. ORDER is a
            // reserved SQL word and must be quoted to be used as a column name.
            string sql = @"SELECT
IdEditingHistory, 
IdEditingHistory_Global  ,
IdVirtualPhoto ,
[EditDate],
[Order],
ReselectParams ,
[Active] ,
[Name],
[Type],
[Ver] ,
EditingParamsSet,
LastRenderTime ,
FullSizeRender,
CashMissing, 
InitParam 
FROM EditingHistory
WHERE IdVirtualPhoto = @IdVirtualPhoto  ORDER BY [Order]";

            Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand(sql, connection_Local);

            // The filter uses the local integer key, matching what
            // DeleteEditingHistoryByVirtualImageId removes.
            cmd.Parameters.Add("@IdVirtualPhoto", intIdVirtualId);


            Finisar.SQLite.SQLiteDataReader cmdr = cmd.ExecuteReader();

            EditingHistoryObject editingHistoryObject = new EditingHistoryObject();

            while (cmdr.Read())
            {
                // A new object is built for each row and appended in reader order, so list indexes
                // follow the [Order] sort.
                editingHistoryObject = new EditingHistoryObject();
                editingHistoryObject.IdEditingHistory = (int)(Int64)cmdr["IdEditingHistory"];
                editingHistoryObject.IdEditingHistory_Global = new Guid((string)cmdr["IdEditingHistory_Global"]);
                editingHistoryObject.IdVirtualPhoto = (int)(Int64)cmdr["IdVirtualPhoto"];

                editingHistoryObject.EditDate = (DateTime)cmdr["EditDate"];
                editingHistoryObject.Order = (int)(Int64)cmdr["Order"];
                editingHistoryObject.ReselectParams = (int)(Int64)cmdr["ReselectParams"];
                editingHistoryObject.Active = (int)(Int64)cmdr["Active"];
                editingHistoryObject.Name = (string)cmdr["Name"];
                editingHistoryObject.Type = (string)cmdr["Type"];
                editingHistoryObject.Ver = (string)cmdr["Ver"];


                // EditingParamsSet is copied as text exactly as stored; nothing here parses it.
                editingHistoryObject.EditingParamsSet = (string)cmdr["EditingParamsSet"];
                editingHistoryObject.LastRenderTime = (DateTime)cmdr["LastRenderTime"];
                editingHistoryObject.FullSizeRender = (int)(Int64)cmdr["FullSizeRender"];
                editingHistoryObject.CashMissing = (int)(Int64)cmdr["CashMissing"];
                editingHistoryObject.InitParam = (int)(Int64)cmdr["InitParam"];

                arrayEditingHistory.Add(editingHistoryObject);
            }
            cmdr.Close(); cmdr.Dispose();
            cmd.Dispose();

                    }

            }
            // With no matching rows, or a negative id, the list is returned empty.
            return arrayEditingHistory;

        }

        /// <summary>
        /// Replaces the stored history of one virtual image with the given list. At most one step
        /// whose Order is zero or negative is renumbered, all rows for the first item's
        /// IdVirtualPhoto are deleted, and every item is inserted in list order inside one
        /// transaction. An empty list does nothing. Only the first item's image is cleared, so
        /// items with a different IdVirtualPhoto are added beside that image's existing rows.
        /// </summary>
        public void AddEditingHistoryFromArrayList(ArrayList arrayEditingHistory)
        {
                lock (MainForm.local1dbLocker)
               {
  
        if (arrayEditingHistory.Count > 0)
        {
            // если 0 заменить на +1 к последнему
            int LastOrder = -1;

            // After the loop this holds the index of the last item whose Order is zero or
            // negative, or 0 if no such item exists.
            int countWithZero = 0;
            int i;
            for (i = 0; i < arrayEditingHistory.Count; i++)
            {
                EditingHistoryObject eho = (EditingHistoryObject)arrayEditingHistory[i];
                if (eho.Order <= 0)
                {
                    countWithZero = i;
                }

                // LastOrder becomes the largest Order in the list. It starts at -1, so a list
                // whose orders are all below -1 still yields -1.
                if (eho.Order > LastOrder)
                {
                    LastOrder = eho.Order;
                }
            }

            // Order=0
            if (countWithZero > 0)
            {
                EditingHistoryObject eho0 = (EditingHistoryObject)arrayEditingHistory[countWithZero];
                eho0.Order = LastOrder + 1;
            } 

            // Открыть транзакцию записи
            Finisar.SQLite.SQLiteTransaction transaction = connection_Local.BeginTransaction();
            // The first item decides which image's rows are cleared.
            int intIdVirtualPhoto = ((EditingHistoryObject)arrayEditingHistory[0]).IdVirtualPhoto;
            // первый сор на id для очистки записей в этот id
            DeleteEditingHistoryByVirtualImageId(intIdVirtualPhoto);
            // Items are inserted in list order, one command per item.
            for (int m = 0; m < arrayEditingHistory.Count; m++)
            {
                // for insert
                EditingHistoryObject editingHistoryObject = (EditingHistoryObject)arrayEditingHistory[m];

                // IdEditingHistory is not in the column list, so each stored row gets whatever key
                // the database assigns rather than the IdEditingHistory held by the object.
                // IdEditingHistory_Global is written as given.
                string sql  = @"INSERT INTO EditingHistory
  (

IdEditingHistory_Global  ,
IdVirtualPhoto ,
[EditDate],
[Order],
ReselectParams ,
[Active] ,
[Name],
[Type],
[Ver] ,
EditingParamsSet,
LastRenderTime ,
FullSizeRender,
CashMissing, 
InitParam 
)
VALUES 
(
@IdEditingHistory_Global  ,
@IdVirtualPhoto ,
@EditDate ,
@Order,
@ReselectParams, 
@Active ,
@Name ,
@Type ,
@Ver ,
@EditingParamsSet ,
@LastRenderTime ,
@FullSizeRender ,
@CashMissing ,
@InitParam
);";

                Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand(sql, connection_Local);
               
	
                // The step keeps its global Guid across the delete and reinsert, so the global id
                // remains the stable handle for a step.
                cmd.Parameters.Add("@IdEditingHistory_Global", editingHistoryObject.IdEditingHistory_Global);
                cmd.Parameters.Add("@IdVirtualPhoto", editingHistoryObject.IdVirtualPhoto);

                cmd.Parameters.Add("@EditDate", DbType.DateTime);
                cmd.Parameters["@EditDate"].Value = editingHistoryObject.EditDate;
                cmd.Parameters.Add("@EditDate", editingHistoryObject.EditDate);

                cmd.Parameters.Add("@Order", editingHistoryObject.Order);
                cmd.Parameters.Add("@ReselectParams", editingHistoryObject.ReselectParams);
                cmd.Parameters.Add("@Active", editingHistoryObject.Active);
                cmd.Parameters.Add("@Name", editingHistoryObject.Name);
                cmd.Parameters.Add("@Type", editingHistoryObject.Type);
                cmd.Parameters.Add("@Ver", editingHistoryObject.Ver);


                cmd.Parameters.Add("@EditingParamsSet", editingHistoryObject.EditingParamsSet);

                // LastRenderTime is added with an explicit DbType.DateTime and then given its
                // value, like the DateTime fields of the image update.
                cmd.Parameters.Add("@LastRenderTime", DbType.DateTime);
                cmd.Parameters["@LastRenderTime"].Value = editingHistoryObject.LastRenderTime;
                cmd.Parameters.Add("@FullSizeRender", editingHistoryObject.FullSizeRender);
                cmd.Parameters.Add("@CashMissing", editingHistoryObject.CashMissing);
                cmd.Parameters.Add("@InitParam", editingHistoryObject.InitParam);

                // Execute the INSERT INTO statement.
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            } // for

            // Commit is reached only when every insert has run. The empty-list path never opens a
            // transaction.
            transaction.Commit();
            transaction.Dispose();

        } // arrayEditingHistory.Count > 0

      }
        }
        #endregion EditingHistory

        #region === Exif Metadata
      
/// <summary>
/// Builds a short text from the Aperture, ISO Speed and FocalLength entries of one original file,
/// with " ~ " between the parts that are not empty.
/// </summary>
public string GetStringWithMetadataByIdOriginalFiles_old(int IdOriginalFiles)
{
lock (MainForm.local1dbLocker)
               {

               
	string  s = "";

	// Each scalar subquery picks the Value for one Name. The outer FROM repeats that same triple
	// once for each Exif row of the file, and DISTINCT collapses the copies to one row. A file
	// with no Exif rows yields no row.
	String sql = @"
     SELECT DISTINCT
( SELECT Value
FROM ExifMetadata
WHERE IdOriginalFiles = @IdOriginalFiles
AND Name = 'Aperture'),
( SELECT Value
FROM ExifMetadata
WHERE IdOriginalFiles = @IdOriginalFiles
AND Name = 'ISO Speed'),
(SELECT Value
FROM ExifMetadata
WHERE IdOriginalFiles = @IdOriginalFiles
AND Name = 'FocalLength')
FROM ExifMetadata
WHERE IdOriginalFiles = @IdOriginalFiles
 ;";

    Finisar.SQLite.SQLiteCommand cmd = new Finisar.SQLite.SQLiteCommand(sql, connection_Local);

    // One parameter serves all four occurrences of @IdOriginalFiles in the statement.
    cmd.Parameters.Add("@IdOriginalFiles", IdOriginalFiles);
    
    
    

    Finisar.SQLite.SQLiteDataReader cmdr = cmd.ExecuteReader();
    string Aperture="";
    string ISO="";
    string FocalLenth="";
    cmdr.Close(); cmdr.Dispose();
    cmd.Dispose();
	                        // The separator goes only between non-empty parts. For example,
	                        // Aperture "f/4", ISO "" and FocalLength "35 mm" give "f/4 ~ 35 mm",
	                        // and three empty parts give "".
	                        if (Aperture.Length > 0)
                        {
                            s = s + Aperture;
                          
                        }
                        if (ISO.Length > 0)
                        {
                            if (s.Length > 0)
                            {
                                s = s + " ~ " + ISO;
                            }
                            else
                            {
                                s = s + ISO;
                            }
                            
                          
                        }
                        if (FocalLenth.Length > 0)
                        {
                            if (s.Length > 0)
                            {
                                s = s + " ~ " + FocalLenth;
                            }
                            else
                            {
                                s = s + FocalLenth;
                            }
                           
                          
                        }
                        // The result can be empty but is never null, since s starts as "" and only
                        // has text appended.
                        return s;
               }
}        	
#endregion === Exif Metadata
    }
}
