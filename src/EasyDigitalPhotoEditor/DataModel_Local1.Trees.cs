using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using Finisar.SQLite;
using Reestr;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// The trees of the folders and albums window: the folders and the keywords with the number of
    /// their photos.
    /// </summary>
    public partial class DataModel_Local1
    {
        /// <summary>
        /// Adds the folder tree to the TreeView: the root folder node (IdUpperFolders -1) with the
        /// folders under it, each labelled with the number of its photos (those the folder list
        /// reader returns for it), sorted by name.
        /// </summary>
        public void ReadRootFolderNodes(ref TreeView tree)
        {
            Monitor.Enter(MainForm.local1dbLocker);
            ArrayList nodes = new ArrayList();
            Hashtable byId = new Hashtable();
            SQLiteCommand command = new SQLiteCommand("SELECT IdFolders, IdFolders_Global, IdUpperFolders, FullPath, VirtualName, RealName, npp, opened,\r\n" +
                "(SELECT COUNT(*) FROM VirtualImages WHERE MD5_OfRootImage IN (SELECT MD5 FROM OriginalFiles WHERE FullPath = f.FullPath)) AS NumberOfImages\r\n" +
                "FROM Folders f ORDER BY VirtualName COLLATE NOCASE", connection_Local);
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                FolderNode fn = new FolderNode((string)reader["FullPath"], (string)reader["VirtualName"], FolderNodeTypes.FOLDERNODE);
                fn.IdFolders = (int)(Int64)reader["IdFolders"];
                fn.guidID = new Guid((string)reader["IdFolders_Global"]);
                fn.IdUpperFolders = (int)(Int64)reader["IdUpperFolders"];
                fn.RealName = (string)reader["RealName"];
                fn.npp = (int)(Int64)reader["npp"];
                fn.opened = (int)(Int64)reader["opened"];
                fn.NumberOfImages = (int)(Int64)reader["NumberOfImages"];
                if (fn.IdUpperFolders < 0)
                {
                    fn.NodeType = FolderNodeTypes.ROOTGROUPFOLDERNODE;
                    fn.InitColorAndFonts();
                }
                else
                {
                    fn.Text = fn.VirtualName + " (" + fn.NumberOfImages.ToString() + ")";
                }
                nodes.Add(fn);
                byId[fn.IdFolders] = fn;
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            Monitor.Exit(MainForm.local1dbLocker);

            foreach (FolderNode fn in nodes)
            {
                FolderNode parent = (FolderNode)byId[fn.IdUpperFolders];
                if (parent == null || parent == fn)
                {
                    tree.Nodes.Add(fn);
                }
                else
                {
                    parent.Nodes.Add(fn);
                }
            }
        }

        /// <summary>
        /// Adds the keyword tree to the TreeView: a root node (IdKeywords -1) with the keywords under
        /// it as IdUpperKeywords links them (-1 is the root), each labelled with the number of photos
        /// attached to it, sorted by name.
        /// </summary>
        public void ReadRootKeywordNodes(ref TreeView tree)
        {
            KeywordNode root = new KeywordNode(KeywordNodeTypes.ROOTGROUPKEYWORNODE);
            root.RealName = "Keywords";
            root.Text = root.RealName;

            Monitor.Enter(MainForm.local1dbLocker);
            ArrayList nodes = new ArrayList();
            Hashtable byId = new Hashtable();
            SQLiteCommand command = new SQLiteCommand("SELECT IdKeywords, IdKeywords_Global, IdUpperKeywords, RealName, npp, opened,\r\n" +
                "(SELECT COUNT(*) FROM VirtualImagesKeywords WHERE IdKeywords = k.IdKeywords) AS NumberOfImages\r\n" +
                "FROM Keywords k ORDER BY RealName COLLATE NOCASE", connection_Local);
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                KeywordNode kn = new KeywordNode((reader["RealName"] as string) ?? "", KeywordNodeTypes.KEYWORDNODE);
                kn.IdKeywords = (int)(Int64)reader["IdKeywords"];
                kn.guidID = new Guid((string)reader["IdKeywords_Global"]);
                kn.IdUpperKeywords = (int)(Int64)reader["IdUpperKeywords"];
                kn.npp = (reader["npp"] is DBNull) ? 0 : (int)(Int64)reader["npp"];
                kn.opened = (reader["opened"] is DBNull) ? 0 : (int)(Int64)reader["opened"];
                kn.NumberOfImages = (int)(Int64)reader["NumberOfImages"];
                kn.Text = kn.RealName + " (" + kn.NumberOfImages.ToString() + ")";
                nodes.Add(kn);
                byId[kn.IdKeywords] = kn;
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            Monitor.Exit(MainForm.local1dbLocker);

            foreach (KeywordNode kn in nodes)
            {
                KeywordNode parent = (KeywordNode)byId[kn.IdUpperKeywords];
                if (parent == null || parent == kn)
                {
                    root.Nodes.Add(kn);
                }
                else
                {
                    parent.Nodes.Add(kn);
                }
            }
            tree.Nodes.Add(root);
        }

        /// <summary>
        /// The numbers the trees of the folders and albums window show, as one string: photos,
        /// their links to keywords and albums, folders, keywords and the photos' dates. It changes
        /// whenever one of the trees would.
        /// </summary>
        public string GetSignatureOfTheTrees()
        {
            Monitor.Enter(MainForm.local1dbLocker);
            SQLiteCommand command = new SQLiteCommand("SELECT (SELECT COUNT(*) FROM VirtualImages) || '/' || (SELECT COUNT(*) FROM VirtualImagesKeywords) || '/' ||\r\n" +
                "(SELECT COUNT(*) FROM VirtualImagesAlbums) || '/' || (SELECT COUNT(*) FROM Folders) || '/' || (SELECT COUNT(*) FROM Keywords) || '/' ||\r\n" +
                "(SELECT IFNULL(SUM(strftime('%s', CaptureTime)), 0) FROM VirtualImages)", connection_Local);
            string signature = Convert.ToString(command.ExecuteScalar());
            command.Dispose();
            Monitor.Exit(MainForm.local1dbLocker);
            return signature;
        }
    }
}
