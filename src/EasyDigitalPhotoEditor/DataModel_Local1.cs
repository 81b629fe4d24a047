/*
 * Reads and edits album and keyword hierarchies kept in a local SQLite database through
 * connection_Local, and turns albums into WinForms tree nodes. ReadRootAlbumNodes can first build
 * a date-filter branch (year, month, day, each labelled with an image count from helper queries),
 * then reads albums whose IdUpperAlbums is -1 and hands them to ReadRAlbumNodesByIds, which
 * recursively fills in children. Keyword inserts generate a new Guid, store it in
 * IdKeywords_Global, and then look up the integer IdKeywords the database assigned by querying for
 * that Guid. Parent chains are walked upward until a lookup yields -1, and attach, detach and
 * delete operations work over the resulting id lists. Most methods lock
 * Reestr.MainForm.local1dbLocker around their queries, and nested calls re-enter that lock on the
 * same thread, which a C# lock allows.
 */
using System;
using System.Text;
using Finisar.SQLite;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Collections;

namespace EasyDigitalPhotoEditor
{
    public partial class DataModel_Local1
    {
        /// <summary>
        /// Shared connection that every method here builds its commands on; it must already be
        /// open, since ExecuteReader and ExecuteNonQuery run on it directly, and access to it is
        /// serialized through Reestr.MainForm.local1dbLocker.
        /// </summary>
        public SQLiteConnection connection_Local;

        /// <summary>
        /// Method provides reading of "Albums" table data
        /// </summary>
        public void ReadRootAlbumNodes(ref TreeView tree, int exluseId, bool isItSimpleGetting)
        {
            // When isItSimpleGetting is true, the whole date-filter branch is skipped and only the
            // Albums hierarchy is read.
            if (!isItSimpleGetting)
            {
                // root of the date filter albums
                AlbumNode rootAlbumNode = new AlbumNode(AlbumNodeTypes.DATEFILTERALBUM);
                // Date-filter nodes use -1 for both ids because no Albums row backs them; the
                // year, month and day values they filter on are carried in intYear, intMonth and
                // intDay instead.
                rootAlbumNode.IdAlbums = -1;
                rootAlbumNode.IdUpperAlbums = -1;
                rootAlbumNode.RealName = Reestr.MainForm.Instance.GS("other_DateAlbum");
                rootAlbumNode.Description = Reestr.MainForm.Instance.GS("other_DateAlbum");
                // The root label shows the total count in the form "Name (N)"; the same "RealName
                // (count)" pattern is used for every node built in this file.
                rootAlbumNode.NumberOfImages = this.GetCOUNTOfALLImages();
                string msg = rootAlbumNode.NumberOfImages.ToString();
                rootAlbumNode.Text = rootAlbumNode.RealName + " (" + msg + ")";
                rootAlbumNode.ImageKey = "ALL";
                rootAlbumNode.SelectedImageKey = "ALL";

                // years
                ArrayList yearsAL = this.GetYearsIfImages();

                // One year node is built for each value GetYearsIfImages returns; an empty list
                // leaves the date root with no children, but the root is still added to the tree.
                for (int i = 0; i < yearsAL.Count; i++)
                {
                    AlbumNode years = new AlbumNode(AlbumNodeTypes.DATEFILTERALBUM_YEAR);
                    years.IdAlbums = -1;
                    years.IdUpperAlbums = -1;

                    // Any year below 1800 is labelled "UNKNOWN"; for example, year 0 with 4 images
                    // ends up as "UNKNOWN (4)" once Text is rebuilt with the count.
                    if ((int)yearsAL[i] < 1800)
                    {
                        years.RealName = "UNKNOWN";
                        years.Text = "UNKNOWN";
                    }
                    else
                    {
                        years.RealName = ((int)yearsAL[i]).ToString();
                        years.Text = ((int)yearsAL[i]).ToString();
                    }


                    // intYear keeps the raw value even for an UNKNOWN node, so the node still
                    // carries the year it was built from.
                    years.intYear = (int)yearsAL[i];
                    years.NumberOfImages = this.GetCOUNTYearsIfImages((int)yearsAL[i]);
                    string msg_years = years.NumberOfImages.ToString();
                    years.Text = years.RealName + " (" + msg_years + ")";
                    years.ImageKey = "YEAR";
                    years.SelectedImageKey = "YEAR";

                    // Month and day children are built only for real years, so an UNKNOWN year
                    // node stays a leaf.
                    if (years.intYear >= 1800) // only if real year
                    {
                        // Each level issues its own list query and one count query per node, so
                        // building the branch costs roughly one count per distinct year, month and
                        // day.
                        ArrayList monthsOfTheYear = this.GetMonthsOfTheYearOfImages((int)yearsAL[i]);

                        for (int j = 0; j < monthsOfTheYear.Count; j++)
                        {
                            AlbumNode months = new AlbumNode(AlbumNodeTypes.DATEFILTERALBUM_MONTH);
                            months.IdAlbums = -1;
                            months.IdUpperAlbums = -1;


                            // The month's display name comes from GetMonths, while intMonth keeps
                            // the number used for filtering.
                            months.RealName = this.GetMonths((int)monthsOfTheYear[j]);
                            months.intYear = (int)yearsAL[i];
                            months.intMonth = (int)monthsOfTheYear[j];

                            months.NumberOfImages = this.GetCOUNTMonthsIfImages((int)yearsAL[i], (int)monthsOfTheYear[j]);
                            string msg_months = months.NumberOfImages.ToString();
                            months.Text = months.RealName + " (" + msg_months + ")";
                            months.ImageKey = "MONTH";
                            months.SelectedImageKey = "MONTH";


                            // days
                            ArrayList daysOfMonthsOfTheYear = this.GetDaysOfMonthsOfTheYearOfImages((int)yearsAL[i], (int)monthsOfTheYear[j]);

                            for (int k = 0; k < daysOfMonthsOfTheYear.Count; k++)
                            {
                                // A day node carries all three date parts; for example, day 3 of
                                // month 5 of 2010 gets intYear 2010, intMonth 5, intDay 3 and a
                                // label "3 (n)".
                                AlbumNode days = new AlbumNode(AlbumNodeTypes.DATEFILTERALBUM_DAY);
                                days.IdAlbums = -1;
                                days.IdUpperAlbums = -1;

                                days.RealName = ((int)daysOfMonthsOfTheYear[k]).ToString();
                                days.intYear = (int)yearsAL[i];
                                days.intMonth = (int)monthsOfTheYear[j];
                                days.intDay = (int)daysOfMonthsOfTheYear[k];

                                days.NumberOfImages = this.GetCOUNTDaysIfImages((int)yearsAL[i], (int)monthsOfTheYear[j], (int)daysOfMonthsOfTheYear[k]);
                                string msg_days = days.NumberOfImages.ToString();
                                days.Text = days.RealName + " (" + msg_days + ")";
                                days.ImageKey = "DAY";
                                days.SelectedImageKey = "DAY";

                                // Children are attached bottom-up: days to their month, the month
                                // to its year, the year to the date root.
                                months.Nodes.Add(days);
                            }


                            years.Nodes.Add(months);

                        }

                    }

                    rootAlbumNode.Nodes.Add(years);
                }




                // The date root is added to the tree before any album row is read, so it becomes
                // the first top-level node.
                tree.Nodes.Add(rootAlbumNode);
            }
            // end of date filter nodes



            // other from albums

            lock (Reestr.MainForm.local1dbLocker)
            {
                // Collects only the root albums actually added to the tree; this list drives the
                // next level of the recursive read.
                ArrayList currentAL = new ArrayList();
                // The correlated subquery counts rows in VirtualImagesAlbums for each album; it
                // has no alias in the outer select list, which is why its value is read by
                // position 6 below.
                string CommandText = @"SELECT 

            IdAlbums,
IdAlbums_Global,
IdUpperAlbums,
RealName,
Description,
CreatedDate,
(SELECT COUNT(*) AS NumberOfImages FROM VirtualImagesAlbums WHERE IdAlbums = a.IdAlbums),
Reserved1,
Reserved2,
Reserved3,npp, opened 


FROM Albums a WHERE  IdUpperAlbums =-1";

                // The command is built on the shared connection inside the lock, so no other
                // locked caller can interleave queries on it.
                SQLiteCommand command = new SQLiteCommand(CommandText, connection_Local);

                int state = (int)connection_Local.State;

                SQLiteDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Root albums get the ROOTGROUPALBUMNODE type and the "BAG" icon, while
                    // children read later use the parameterless AlbumNode and the CLOSE/OPEN
                    // icons.
                    AlbumNode alb = new AlbumNode(AlbumNodeTypes.ROOTGROUPALBUMNODE);
                    alb.IdAlbums = reader.GetInt32(reader.GetOrdinal("IdAlbums"));
                    alb.guidID = reader.GetGuid(reader.GetOrdinal("IdAlbums_Global"));
                    alb.IdUpperAlbums = reader.GetInt32(reader.GetOrdinal("IdUpperAlbums"));
                    alb.RealName = reader.GetString(reader.GetOrdinal("RealName"));
                    alb.Description = reader.GetString(reader.GetOrdinal("Description"));
                    alb.CreatedDate = reader.GetDateTime(reader.GetOrdinal("CreatedDate"));
                    // Position 6 is the unnamed COUNT subquery, the seventh column in the select
                    // list.
                    alb.NumberOfImages = reader.GetInt32(6);
                    alb.Reserved1 = reader.GetString(reader.GetOrdinal("Reserved1"));
                    alb.Reserved2 = reader.GetString(reader.GetOrdinal("Reserved2"));
                    alb.Reserved3 = reader.GetString(reader.GetOrdinal("Reserved3"));
                    alb.npp = reader.GetInt32(reader.GetOrdinal("npp"));
                    // opened is copied from the row so the tree's open state can be applied after
                    // the whole tree is built.
                    alb.opened = reader.GetInt32(reader.GetOrdinal("opened"));

                    string msg = alb.NumberOfImages.ToString();
                    alb.Text = alb.RealName + " (" + msg + ")";
                    alb.ImageKey = "BAG";
                    alb.SelectedImageKey = "BAG";
                    // The album whose id equals exluseId is kept out of both the tree and
                    // currentAL, so its entire subtree is skipped as well, because children are
                    // read only for listed nodes; an id that matches no album keeps every album.
                    if (alb.IdAlbums != exluseId)
                    {
                        tree.Nodes.Add(alb);
                        currentAL.Add(alb);
                    }
                }
                // The reader is closed and the command disposed before the recursive call, so the
                // next level's queries start only after this result set is finished.
                reader.Close();
                reader.Dispose();
                command.Dispose();
                // Recursion runs while the lock is still held; ReadRAlbumNodesByIds locks the same
                // object again, which succeeds because the lock is re-entrant on the same thread.
                this.ReadRAlbumNodesByIds(ref tree, ref currentAL, exluseId);
            }



// Runs after the lock is released, once both the date branch and the whole album tree exist, and
// passes the finished tree to the main form.
Reestr.MainForm.Instance.SetOpenedTreeNodeCallRecursive_Albums(tree);
        }

        /// <summary>
        /// Method provides reading of recursive dependets of "Albums" table data
        /// for method ReadRootAlbumNodes
        /// </summary>
        public void ReadRAlbumNodesByIds(ref TreeView tree, ref ArrayList in_IdAlbums, int exluseId)
        {
            // The lock is re-entered on every recursion level, so the whole subtree read stays
            // serialized with other database calls.
            lock (Reestr.MainForm.local1dbLocker)
            {
                // Works depth-first: for each parent, it reads the direct children, attaches them,
                // and recurses into them before moving on to the next sibling. Recursion stops
                // when a level returns no children, which leaves the list empty and the loop with
                // nothing to do. It relies on IdUpperAlbums links forming a tree, because nothing
                // here tracks ids already visited.
                foreach (object ob in in_IdAlbums)
                {
                    // A fresh list for each parent holds only that parent's added children, so the
                    // next level recurses over exactly those nodes.
                    ArrayList forRecurChildAL = new ArrayList();
                    AlbumNode parentAlbumNode = (AlbumNode)ob;
                    string CommandText = @"SELECT 

            IdAlbums,
IdAlbums_Global,
IdUpperAlbums,
RealName,
Description,
CreatedDate,
(SELECT COUNT(*) AS NumberOfImages FROM VirtualImagesAlbums WHERE IdAlbums = a.IdAlbums),
Reserved1,
Reserved2,
Reserved3  ,npp, opened


FROM Albums a WHERE IdUpperAlbums =@IdUpperAlbums";

                    SQLiteCommand command = new SQLiteCommand(CommandText, connection_Local);
                    int state = (int)connection_Local.State;
                    // Binds the parent's database id, so the query returns only its direct
                    // children.
                    command.Parameters.Add("@IdUpperAlbums", parentAlbumNode.IdAlbums);

                    SQLiteDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        AlbumNode alb = new AlbumNode();
                        alb.IdAlbums = reader.GetInt32(reader.GetOrdinal("IdAlbums"));
                        alb.guidID = reader.GetGuid(reader.GetOrdinal("IdAlbums_Global"));
                        alb.IdUpperAlbums = reader.GetInt32(reader.GetOrdinal("IdUpperAlbums"));
                        alb.RealName = reader.GetString(reader.GetOrdinal("RealName"));
                        alb.Description = reader.GetString(reader.GetOrdinal("Description"));
                        alb.CreatedDate = reader.GetDateTime(reader.GetOrdinal("CreatedDate"));
                        // Position 6 again holds the unnamed image-count subquery.
                        alb.NumberOfImages = reader.GetInt32(6);
                        alb.Reserved1 = reader.GetString(reader.GetOrdinal("Reserved1"));
                        alb.Reserved2 = reader.GetString(reader.GetOrdinal("Reserved2"));
                        alb.Reserved3 = reader.GetString(reader.GetOrdinal("Reserved3"));
                        alb.npp = reader.GetInt32(reader.GetOrdinal("npp"));

                        alb.opened = reader.GetInt32(reader.GetOrdinal("opened"));
                        string msg = alb.NumberOfImages.ToString();
                        alb.Text = alb.RealName + " (" + msg + ")";
                        // Child albums show one icon when unselected and another when selected,
                        // unlike root albums, which use "BAG" for both.
                        alb.ImageKey = "CLOSE";
                        alb.SelectedImageKey = "OPEN";
                        // The excluded id is checked at every depth, so the album is left out,
                        // along with its subtree, wherever it sits in the hierarchy.
                        if (alb.IdAlbums != exluseId)
                        {
                            parentAlbumNode.Nodes.Add(alb);
                            forRecurChildAL.Add(alb);
                        }
                    }
                    reader.Close();
                    reader.Dispose();
                    command.Dispose();
                    // Recursion runs on the children collected for this parent only; an empty list
                    // ends this branch.
                    this.ReadRAlbumNodesByIds(ref tree, ref forRecurChildAL, exluseId);
                }
              
            }
        }


        /// <summary>
        /// Method provides updating data of the count of images in the album in "Albums" table data
        /// </summary>
        public void UpdateNumberOfImages(ref AlbumNode alnode)
        {
            // Recounts the album's linked images and rewrites only the node's Text;
            // alnode.NumberOfImages keeps its old value.
            lock (Reestr.MainForm.local1dbLocker)
            {
                // COUNT(*) always yields exactly one row, so Text is rewritten even when the album
                // has no images; for example, RealName "Trip" with 12 links becomes "Trip (12)",
                // and with none it becomes "Trip (0)".
                string CommandText = @"SELECT COUNT(*) AS NumberOfImages FROM VirtualImagesAlbums WHERE IdAlbums = @IdAlbums";
                SQLiteCommand command = new SQLiteCommand(CommandText, connection_Local);
                int state = (int)connection_Local.State;
                command.Parameters.Add("@IdAlbums", alnode.IdAlbums);

                SQLiteDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    int col = reader.GetInt32(0);   // since the column index is 0 and the type is integer
                    string msg = col.ToString();
                    alnode.Text = alnode.RealName + " (" + msg + ")";
                }
                reader.Close();
                reader.Dispose();
                command.Dispose();
            }
        }


        //KEYWORDS start



        /// <summary>
        /// The method adds a new root keyword in the Keyword table
        /// </summary>
        /// <param name="tree">TreeView</param>
        /// <param name="al">KeywordNode</param>
        public void AddNewGroupKeywordNodeToTheRoot(ref TreeView tree, ref KeywordNode al)
        {
            // Inserts a keyword at the top level; the caller's node receives its new database id,
            // its Guid and its creation time.
            lock (Reestr.MainForm.local1dbLocker)
            {
                #region DB

                string CommandText = @"INSERT INTO Keywords (
IdKeywords_Global,
IdUpperKeywords,
RealName,
CreatedDate,
LastSelected,
NumberOfImages,
SortDirection,
SortType,
Genealogy,
Reserved1,
Reserved2,
Reserved3,npp, opened

) 
VALUES (
@IdKeywords_Global,
@IdUpperKeywords,
@RealName,
@CreatedDate,
@LastSelected,
@NumberOfImages,
@SortDirection,
@SortType,
@Genealogy,
@Reserved1,
@Reserved2,
@Reserved3, @npp, @opened
)";
                SQLiteCommand command = new SQLiteCommand(CommandText, connection_Local);
                int state = (int)connection_Local.State;
                // The new Guid is the only key known before the insert, and it is used afterwards
                // to fetch the integer IdKeywords the database assigned.
                Guid guid = Guid.NewGuid();
                command.Parameters.Add("@IdKeywords_Global", guid);
                command.Parameters.Add("@IdUpperKeywords", -1); // root is root;
                command.Parameters.Add("@RealName", al.RealName);
                // The two date parameters are first added with a DbType and receive their values
                // just before execution.
                command.Parameters.Add("@CreatedDate", DbType.DateTime);
                command.Parameters.Add("@LastSelected", DbType.DateTime);
                command.Parameters.Add("@NumberOfImages", al.NumberOfImages);
                command.Parameters.Add("@SortDirection", al.SortDirection);
                command.Parameters.Add("@SortType", al.SortType);
                command.Parameters.Add("@Genealogy", al.Genealogy);
                command.Parameters.Add("@Reserved1", al.Reserved1);
                command.Parameters.Add("@Reserved2", al.Reserved2);
                command.Parameters.Add("@Reserved3", al.Reserved3);
                command.Parameters.Add("@opened", al.opened);

                command.Parameters.Add("@npp", al.npp);

                // DateTime.Now is read separately for each field and again for the node, so the
                // stored times and al.CreatedDate may differ by a few ticks.
                command.Parameters["@CreatedDate"].Value = DateTime.Now;
                command.Parameters["@LastSelected"].Value = DateTime.Now;
                command.ExecuteNonQuery();
                command.Dispose();
                // Runs while the lock is still held; GetKeywordNodeIdByGuid re-enters it. If no
                // row matches, the node receives -2.
                al.IdKeywords = this.GetKeywordNodeIdByGuid(guid);
                al.guidID = guid;
                al.CreatedDate = DateTime.Now;

                #endregion




            }
        }


        /// <summary>
        /// The method deletes all keywords except the first 17, which are standard everywhere,
        /// and all links between virtual images and keywords
        /// </summary>
        public void DeleteAllKeywordNodes()
        {
            // The command text holds two statements: one removes every keyword except the 17 whose
            // IdKeywords_Global values are bound below, and the other removes all image-to-keyword
            // links, including links to the keywords that are kept.
            lock (Reestr.MainForm.local1dbLocker)
            {
                #region DB
                // no root selection


                string CommandText = @"DELETE  FROM  Keywords WHERE IdKeywords_Global NOT IN ( " +
                    "@IdKeywords_Global, @Id2, @Id3, @Id4, @Id5, @Id6, @Id7, @Id8, @Id9, @Id10, @Id11, @Id12, @Id13, @Id14, @Id15, @Id16, @Id17" +
                    ");\r\n" +
                    @"             DELETE FROM VirtualImagesKeywords";
                SQLiteCommand command = new SQLiteCommand(CommandText, connection_Local);
                int state = (int)connection_Local.State;
                command.Parameters.Add("@IdKeywords_Global", new Guid("00000000-0000-0000-0000-000000000001"));
                command.Parameters.Add("@Id2", new Guid("00000000-0000-0000-0000-000000000002"));
                command.Parameters.Add("@Id3", new Guid("00000000-0000-0000-0000-000000000003"));
                command.Parameters.Add("@Id4", new Guid("00000000-0000-0000-0000-000000000004"));
                command.Parameters.Add("@Id5", new Guid("00000000-0000-0000-0000-000000000005"));
                command.Parameters.Add("@Id6", new Guid("00000000-0000-0000-0000-000000000006"));
                command.Parameters.Add("@Id7", new Guid("00000000-0000-0000-0000-000000000007"));
                command.Parameters.Add("@Id8", new Guid("00000000-0000-0000-0000-000000000008"));
                command.Parameters.Add("@Id9", new Guid("00000000-0000-0000-0000-000000000009"));
                command.Parameters.Add("@Id10", new Guid("00000000-0000-0000-0000-000000000010"));
                command.Parameters.Add("@Id11", new Guid("00000000-0000-0000-0000-000000000011"));
                command.Parameters.Add("@Id12", new Guid("00000000-0000-0000-0000-000000000012"));
                command.Parameters.Add("@Id13", new Guid("00000000-0000-0000-0000-000000000013"));
                command.Parameters.Add("@Id14", new Guid("00000000-0000-0000-0000-000000000014"));
                command.Parameters.Add("@Id15", new Guid("00000000-0000-0000-0000-000000000015"));
                command.Parameters.Add("@Id16", new Guid("00000000-0000-0000-0000-000000000016"));
                command.Parameters.Add("@Id17", new Guid("00000000-0000-0000-0000-000000000017"));
                // For example, a table of 20 keywords in which 17 carry the listed Guids loses 3
                // rows, and VirtualImagesKeywords ends up empty.
                command.ExecuteNonQuery();
                command.Dispose();


                #endregion
            }
        }



        /// <summary>
        /// The method returns Id of a keyword by its global Guid
        /// </summary>
        /// <param name="in_guid">Guid</param>
        /// <returns></returns>
        public int GetKeywordNodeIdByGuid(Guid in_guid)
        {
            lock (Reestr.MainForm.local1dbLocker)
            {
                // -2 means "no keyword with this Guid", which keeps it distinct from -1, the
                // parent id used for top-level keywords.
                int res = -2;
                string CommandText = @"SELECT IdKeywords  FROM Keywords WHERE IdKeywords_Global =@IdKeywords_Global";
                SQLiteCommand command = new SQLiteCommand(CommandText, connection_Local);
                int state = (int)connection_Local.State;
                command.Parameters.Add("@IdKeywords_Global", in_guid);

                SQLiteDataReader reader = command.ExecuteReader();
                // If several rows share the Guid, the last one read wins.
                while (reader.Read())
                {
                    res = reader.GetInt32(reader.GetOrdinal("IdKeywords"));

                }
                reader.Close();
                reader.Dispose();
                command.Dispose();

                return res;
            }

        }


        /// <summary>
        /// The method returns child ids of the parent by id
        /// </summary>
        /// <param name="id_in">int</param>
        /// <returns></returns>
        public ArrayList GetChildIdsById_Keywords(int id_in)
        {
            lock (Reestr.MainForm.local1dbLocker)
            {
                // Returns only direct children as boxed ints, or an empty list when the keyword
                // has none.
                ArrayList res = new ArrayList();
                string CommandText = @"SELECT IdKeywords  FROM Keywords WHERE IdUpperKeywords =@IdKeywords";
                SQLiteCommand command = new SQLiteCommand(CommandText, connection_Local);
                int state = (int)connection_Local.State;
                command.Parameters.Add("@IdKeywords", id_in);

                SQLiteDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    int cur = reader.GetInt32(reader.GetOrdinal("IdKeywords"));
                    res.Add(cur);

                }
                reader.Close();
                reader.Dispose();
                command.Dispose();

                return res;
            }
        }


        /// <summary>
        /// The method returns all parent ids by id
        /// </summary>
        /// <param name="id_in_child">int</param>
        /// <returns></returns>
        public ArrayList GetParentIdsById_Keywords(int id_in_child)
        {
            // Holds the lock for the whole upward walk, because GetParentIdById_Keywords_RECURSION
            // does not lock on its own.
            lock (Reestr.MainForm.local1dbLocker)
            {
                ArrayList res = new ArrayList();

                // Starts with the given id itself and follows IdUpperKeywords until a lookup
                // yields -1; for example, keyword 7 under 3, which sits at the top level, gives
                // [7, 3] with the child first. An input of -1 or lower gives an empty list. The
                // hierarchy must be acyclic, because only -1 ends the loop.
                for (int i = id_in_child; i > -1 /* root*/; i = this.GetParentIdById_Keywords_RECURSION(i))
                {
                    res.Add(i);
                }

              

                return res;
            }
        }


        /// <summary>
        /// The method returns a parent id by a child id
        /// </summary>
        /// <param name="id_in_child">int</param>
        /// <returns></returns>
        public int GetParentIdById_Keywords_RECURSION(int id_in_child)
        {
            // Takes no lock of its own; both callers shown here call it while already holding
            // local1dbLocker.
            string CommandText = @"SELECT IdUpperKeywords  FROM Keywords WHERE IdKeywords =@IdKeywords";
            SQLiteCommand command = new SQLiteCommand(CommandText, connection_Local);
            int state = (int)connection_Local.State;
            command.Parameters.Add("@IdKeywords", id_in_child);

            SQLiteDataReader reader = command.ExecuteReader();
            // Defaults to -1, so an id with no row ends the upward walk just as a top-level
            // keyword does.
            int parentId = -1;
            while (reader.Read())
            {
                 parentId = reader.GetInt32(reader.GetOrdinal("IdUpperKeywords"));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            return parentId;

        }




        /// <summary>
        /// The method removes a keyword by id and all VirtualImagesKeywords with this keyword
        /// </summary>
        /// <param name="in_id">int</param>

        public void DeleteKeywordNodeById(int in_id)
        {

            // The id list comes from ReadRootKeywordNodes_ArrayList on the main form's dm_local
            // and is gathered before this method takes the lock.
            ArrayList allIdForDelete = Reestr.MainForm.Instance.dm_local.ReadRootKeywordNodes_ArrayList( in_id);
            // Builds a literal SQL list from the ints; for example, [5, 8, 9] becomes "(5, 8, 9
            // )", with the comma omitted after the last element.
            string ids = "(";
            for (int i = 0; i < allIdForDelete.Count; i++)
            {
                ids += ((int)allIdForDelete[i]).ToString();
                if (i < allIdForDelete.Count - 1)
                {
                    ids += ", ";
                }
            }

            ids += " )";

            lock (Reestr.MainForm.local1dbLocker)
            {
                #region DB

                // Links in VirtualImagesKeywords are removed first and the keyword rows second,
                // both using the same id list, in one command.
                string CommandText = @"
DELETE FROM VirtualImagesKeywords WHERE IdKeywords IN " + ids + @";  
DELETE FROM Keywords WHERE IdKeywords IN " + ids + ";";


                SQLiteCommand command = new SQLiteCommand(CommandText, connection_Local);
                int state = (int)connection_Local.State;

                command.ExecuteNonQuery();
                command.Dispose();


                #endregion
            }


        }



        /// <summary>
        /// The method adds a new keyword under the given parent keyword
        /// </summary>
        /// <param name="tree">TreeView</param>
        /// <param name="al">KeywordNode</param>
        public DbQueryResult AddNewGroupKeywordNode(ref TreeView tree, ref KeywordNode al, int in_IdUpperKeywords)
        {
            // Inserts a keyword under in_IdUpperKeywords and fills in the node's id, Guid and
            // creation time, but unlike the overload without the tree, it does not set
            // al.IdUpperKeywords.
            lock (Reestr.MainForm.local1dbLocker)
            {
                #region DB

                string CommandText = @"INSERT INTO Keywords (


IdKeywords_Global,
IdUpperKeywords,
RealName,
CreatedDate,
LastSelected,
NumberOfImages,
SortDirection,
SortType,
Genealogy,
Reserved1,
Reserved2,
Reserved3,npp, opened

) 
VALUES (

@IdKeywords_Global,
@IdUpperKeywords,
@RealName,
@CreatedDate,
@LastSelected,
@NumberOfImages,
@SortDirection,
@SortType,
@Genealogy,
@Reserved1,
@Reserved2,
@Reserved3, @npp, @opened
)";
                SQLiteCommand command = new SQLiteCommand(CommandText, connection_Local);
                int state = (int)connection_Local.State;
                // As in the other inserts, the Guid generated here is what the follow-up lookup
                // uses to find the assigned IdKeywords.
                Guid guid = Guid.NewGuid();
                command.Parameters.Add("@IdKeywords_Global", guid);
                command.Parameters.Add("@IdUpperKeywords", in_IdUpperKeywords);// тек.род
                command.Parameters.Add("@RealName", al.RealName);
                command.Parameters.Add("@CreatedDate", DbType.DateTime);
                command.Parameters.Add("@LastSelected", DbType.DateTime);
                command.Parameters.Add("@NumberOfImages", al.NumberOfImages);
                command.Parameters.Add("@SortDirection", al.SortDirection);
                command.Parameters.Add("@SortType", al.SortType);
                command.Parameters.Add("@Genealogy", al.Genealogy);
                command.Parameters.Add("@Reserved1", al.Reserved1);
                command.Parameters.Add("@Reserved2", al.Reserved2);
                command.Parameters.Add("@Reserved3", al.Reserved3);
                command.Parameters.Add("@opened", al.opened);

                command.Parameters.Add("@npp", al.npp);

                    command.Parameters["@CreatedDate"].Value = DateTime.Now;
                    command.Parameters["@LastSelected"].Value = DateTime.Now;

                command.ExecuteNonQuery();
               

                // The lookup runs before the command is disposed and while the lock is held; if
                // the row is not found, the node receives -2.
                al.IdKeywords = this.GetKeywordNodeIdByGuid(guid);
                al.guidID = guid;
                al.CreatedDate = DateTime.Now;
              
                command.Dispose();


                #endregion
            }
            // OK is returned whenever the insert and the lookup do not throw; exceptions pass to
            // the caller.
            return DbQueryResult.OK;
        }


        /// <summary>
        /// The method adds a new keyword to the Keywords table.
        /// It does not attach keywords to virtual objects
        /// </summary>
        /// <param name="al">KeywordNode</param>
        /// <param name="in_IdUpperKeywords">int</param>
        /// <returns></returns>
        public DbQueryResult AddNewGroupKeywordNode(ref KeywordNode al, int in_IdUpperKeywords)
        {
            // Same insert as the tree overload, but this one also records the parent on the node,
            // so the node matches the stored row.
            lock (Reestr.MainForm.local1dbLocker)
            {
                #region DB
                string CommandText = @"INSERT INTO Keywords (
IdKeywords_Global,
IdUpperKeywords,
RealName,
CreatedDate,
LastSelected,
NumberOfImages,
SortDirection,
SortType,
Genealogy,
Reserved1,
Reserved2,
Reserved3,npp, opened
) 
VALUES (
@IdKeywords_Global,
@IdUpperKeywords,
@RealName,
@CreatedDate,
@LastSelected,
@NumberOfImages,
@SortDirection,
@SortType,
@Genealogy,
@Reserved1,
@Reserved2,
@Reserved3,@npp, @opened
)";
                SQLiteCommand command = new SQLiteCommand(CommandText, connection_Local);
                int state = (int)connection_Local.State;
                Guid guid = Guid.NewGuid();
                command.Parameters.Add("@IdKeywords_Global", guid);
                command.Parameters.Add("@IdUpperKeywords", in_IdUpperKeywords);
                command.Parameters.Add("@RealName", al.RealName);
                command.Parameters.Add("@CreatedDate", DbType.DateTime);
                command.Parameters.Add("@LastSelected", DbType.DateTime);
                command.Parameters.Add("@NumberOfImages", al.NumberOfImages);
                command.Parameters.Add("@SortDirection", al.SortDirection);
                command.Parameters.Add("@SortType", al.SortType);
                command.Parameters.Add("@Genealogy", al.Genealogy);
                command.Parameters.Add("@Reserved1", al.Reserved1);
                command.Parameters.Add("@Reserved2", al.Reserved2);
                command.Parameters.Add("@Reserved3", al.Reserved3);
                command.Parameters.Add("@opened", al.opened);

                command.Parameters.Add("@npp", al.npp);
                command.Parameters["@CreatedDate"].Value = DateTime.Now;
                    command.Parameters["@LastSelected"].Value = DateTime.Now;

                command.ExecuteNonQuery();
                command.Dispose();
                // Called while the lock is held, which the re-entrant lock allows.
                al.IdKeywords = GetKeywordNodeIdByGuid(guid);
                al.IdUpperKeywords = in_IdUpperKeywords;
                al.guidID = guid;
                al.CreatedDate = DateTime.Now;

                #endregion
            }
            return DbQueryResult.OK;
        }

        
        /// <summary>
        /// The method removes old links between virtual objects and keywords.
        /// Adds links between virtual objects and keywords
        /// </summary>
        /// <param name="inListWithSelectedVIOs">ArrayList</param>
        /// <param name="IdOfKeyword">int</param>
        public void AttachImageArrayListToKeyword(ArrayList inListWithSelectedVIOs, int IdOfKeyword)
        {
            // The whole batch runs in one transaction that is committed once after the loop.
            lock (Reestr.MainForm.local1dbLocker)
            {
                SQLiteTransaction transaction = this.connection_Local.BeginTransaction();
                int state = (int)connection_Local.State;

                for (int i = 0; i < inListWithSelectedVIOs.Count; i++)
                {
                    #region DB
                    // Every list element must be a VirtualImagesObject; any other type makes the
                    // cast throw an InvalidCastException.
                    int cur = ((VirtualImagesObject)inListWithSelectedVIOs[i]).IdVirtualImages;
                    // Deleting the image-keyword pair before inserting it means repeated attaches
                    // leave one link rather than duplicates; the two subqueries copy the Global
                    // ids of the image and the keyword into the new row.
                    string CommandText = @" DELETE  FROM  VirtualImagesKeywords WHERE IdVirtualImages = @IdVirtualImages1 AND IdKeywords = @IdKeywords1;   
INSERT INTO VirtualImagesKeywords 
(
IdVirtualImages, IdVirtualImages_Global, IdKeywords, IdKeywords_Global
) 
VALUES 
(
@IdVirtualImages2, (SELECT IdVirtualImages_Global FROM VirtualImages  WHERE IdVirtualImages = @IdVirtualImages3), 
@IdKeywords2, (SELECT IdKeywords_Global FROM Keywords WHERE IdKeywords = @IdKeywords3));";

                    SQLiteCommand command = new SQLiteCommand(CommandText, this.connection_Local);
                    // Each occurrence of the image id and keyword id in the text has its own
                    // parameter name, all bound to the same value.
                    command.Parameters.Add("@IdVirtualImages1", cur);
                    command.Parameters.Add("@IdVirtualImages2", cur);
                    command.Parameters.Add("@IdVirtualImages3", cur);
                    command.Parameters.Add("@IdKeywords1", IdOfKeyword);
                    command.Parameters.Add("@IdKeywords2", IdOfKeyword);
                    command.Parameters.Add("@IdKeywords3", IdOfKeyword);
                    command.ExecuteNonQuery();
                    command.Dispose();
                    #endregion
                }

                // For example, three selected images produce three delete-insert commands, all
                // committed together.
                transaction.Commit();
                transaction.Dispose();
            }
        }


        /// <summary>
        /// The method removes old links between virtual objects and keywords.
        /// Adds links between virtual objects and keywords. As well to the parent branches.
        /// </summary>
        /// <param name="inListWithSelectedVIOs">ArrayList</param>
        /// <param name="IdOfKeyword">int</param>
        public void AttachImageArrayListToKeyword_ForRecursive(ArrayList inListWithSelectedVIOs, int IdOfKeyword)
        {
            // The branch starts with the keyword itself, followed by each ancestor, so the images
            // are linked to the keyword and to every keyword above it; this call takes and
            // releases the lock on its own before the lock below is taken.
            var parentBranch = this.GetParentIdsById_Keywords(IdOfKeyword);
            string ids = "(";
            for (int i = 0; i < parentBranch.Count; i++)
            {
                ids += ((int)parentBranch[i]).ToString();
                if (i < parentBranch.Count - 1)
                {
                    ids += ", ";
                }
            }

            lock (Reestr.MainForm.local1dbLocker)
            {
                SQLiteTransaction transaction = this.connection_Local.BeginTransaction();
                int state = (int)connection_Local.State;

                // Runs one delete-insert for every pair of ancestor and image; for example,
                // keyword 7 under 3 with two images gives 2 × 2 = 4 links, on 7 and 3 for both
                // images.
                for (int i = 0; i < parentBranch.Count; i++)
                {
                    for (int j = 0; j < inListWithSelectedVIOs.Count; j++)
                    {
                        #region DB
                        int cur = ((VirtualImagesObject)inListWithSelectedVIOs[j]).IdVirtualImages;
                        string CommandText = @" DELETE  FROM  VirtualImagesKeywords WHERE IdVirtualImages = @IdVirtualImages1 AND IdKeywords = @IdKeywords1;   
INSERT INTO VirtualImagesKeywords 
(
IdVirtualImages, IdVirtualImages_Global, IdKeywords, IdKeywords_Global
) 
VALUES 
(
@IdVirtualImages2, (SELECT IdVirtualImages_Global FROM VirtualImages  WHERE IdVirtualImages = @IdVirtualImages3), 
@IdKeywords2, (SELECT IdKeywords_Global FROM Keywords WHERE IdKeywords = @IdKeywords3));";

                        SQLiteCommand command = new SQLiteCommand(CommandText, this.connection_Local);
                        command.Parameters.Add("@IdVirtualImages1", cur);
                        command.Parameters.Add("@IdVirtualImages2", cur);
                        command.Parameters.Add("@IdVirtualImages3", cur);
                        // The boxed int from the branch list is passed directly as the parameter
                        // value.
                        command.Parameters.Add("@IdKeywords1", parentBranch[i]);
                        command.Parameters.Add("@IdKeywords2", parentBranch[i]);
                        command.Parameters.Add("@IdKeywords3", parentBranch[i]);
                        command.ExecuteNonQuery();
                        command.Dispose();
                        #endregion
                    }
                }

                // All links for every level of the branch are committed in one transaction.
                transaction.Commit();
                transaction.Dispose();
            }
        }

        /// <summary>
        /// Method provides updating data of a new upper id in "Keywords" table data by current id
        /// </summary>
        public void UpdateKeywordNodeUpperIdByCurrentId(int currentId, int newUpperId)
        {
            // Moves a keyword by changing only its own parent id, so its descendants move with it.
            // Passing -1 makes it a top-level keyword. The new parent must not be one of its
            // descendants, because the upward walk in GetParentIdsById_Keywords ends only when it
            // reaches -1.
            lock (Reestr.MainForm.local1dbLocker)
            {
                string CommandText = @"UPDATE Keywords SET IdUpperKeywords = @IdUpperKeywords   WHERE IdKeywords = @IdKeywords";
                SQLiteCommand command = new SQLiteCommand(CommandText, connection_Local);

                command.Parameters.Add("@IdKeywords", currentId);
                command.Parameters.Add("@IdUpperKeywords", newUpperId);
                command.ExecuteNonQuery();
                command.Dispose();


            }
        }
       

        //KEYWORDS end
    }

}
