/*
 * Stores and reads thumbnail blobs in a SQLite file, catalog1_thumbnails.db, kept under the
 * Catalog1 subfolder of the current pictures folder. The blobs live in table tn, with columns
 * idtn, idtn_Global, data, width and height. Every method that runs SQL holds the monitor on
 * MainForm.tndbLocker while its command runs, so threads take turns on the one connection_TN. The
 * constructor opens the connection and prepares the schema before any query, and AddThumbNail
 * replaces that connection on each call.
 */
using System;
using System.Drawing;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.XPath;

using System.Collections;

using System.Threading;
using Finisar.SQLite;
using Reestr;
using System.Data.OleDb;

namespace EasyDigitalPhotoEditor
{
	public class DataModel_TN1
	{
        /// <summary>
        /// AddThumbNail disposes and replaces this instance, so outside code must not keep its own
        /// reference to it.
        /// </summary>
        public SQLiteConnection connection_TN;

		public void VACUUM()
		{
			Monitor.Enter(MainForm.tndbLocker);
			SQLiteCommand command = new SQLiteCommand("VACUUM", this.connection_TN);

			command.ExecuteNonQuery();
			command.Dispose();
			Monitor.Exit(MainForm.tndbLocker);
		}

		public int ReadCountOfAllRows(string strTable)
		{
			Monitor.Enter(MainForm.tndbLocker);
			int result = -1;
			// The name is double-quoted with inner quotes doubled, so a"b becomes "a""b". The
			// result stays -1 only if no row is read.
			SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS result  FROM \"" + strTable.Replace("\"", "\"\"") + "\"", this.connection_TN);

			SQLiteDataReader reader = command.ExecuteReader();

			while (reader.Read())
			{
				result = reader.GetInt32(reader.GetOrdinal("result"));
			}

			reader.Close();
			reader.Dispose();
			command.Dispose();
			Monitor.Exit(MainForm.tndbLocker);
			return result;
		}

        public string connectionString_TN { get; set; }

		string strrrr = "";
		public DataModel_TN1()
		{
			connectionString_TN  = String.Format("Data Source={0}; Version=3", MainForm.Instance.GetCurrentMyPicturesFolder() + @"\Catalog1\catalog1_thumbnails.db");
			connection_TN = new SQLiteConnection(this.connectionString_TN);
			open();
			DataModel_Local1.CreateSchemaIfNew(connection_TN, "thumbnails");
		}

		public void open()
		{
			if (ConnectionState.Open != this.connection_TN.State)
			{
				this.connection_TN.Open();
			}
		}

		public void close()
		{
			this.connection_TN.Close();
			this.connection_TN.Dispose();
		}



        public void UpdateThumbNailDataById(ThumbNail tn1)
        {
            Monitor.Enter(MainForm.tndbLocker);

			String query = "UPDATE tn SET\r\n"+
  "data = @data\r\n" +

			"WHERE idtn = @idtn";

			SQLiteCommand command = new SQLiteCommand(query, this.connection_TN);
			command.Parameters.Add("@idtn", tn1.idtn);
			// Declared as DbType.Binary before the value is set, so the byte array binds as a
			// blob.
			command.Parameters.Add(new SQLiteParameter("@data", DbType.Binary));
			command.Parameters["@data"].Value = tn1.data;
			command.ExecuteNonQuery();
			command.Dispose();

			Monitor.Exit(MainForm.tndbLocker);
        }


        public int AddThumbNail(ThumbNail tn1)
        {
			Monitor.Enter(MainForm.tndbLocker);

			try
			{
				// The connection is swapped while the lock is held, so no other locked method
				// meets it half-replaced.
				connection_TN.Close();
				connection_TN.Dispose();
				connection_TN = new SQLiteConnection(this.connectionString_TN);
				connection_TN.Open();
			 
				ThumbNail tn =new ThumbNail();
				tn.data = tn1.data;
				tn.height = tn1.height;
				tn.idtn = tn1.idtn;
				tn.idtn_Global = tn1.idtn_Global;
				tn.width = tn1.width;

				// idtn is not inserted, so the key comes from the database and the copied tn.idtn
				// is not used.
				string query_proc = "INSERT INTO tn ( idtn_Global,  data,  width,  height)" +
"VALUES ( @idtn_Global,  @data,  @width,  @height)";

				SQLiteCommand command_proc = new SQLiteCommand(query_proc, this.connection_TN);

				command_proc.Parameters.Add("@idtn_Global", tn.idtn_Global);
				command_proc.Parameters.Add(new SQLiteParameter("@data", DbType.Binary));
				command_proc.Parameters["@data"].Value =  tn.data;
				command_proc.Parameters.Add("@width", tn.width);
				command_proc.Parameters.Add("@height", tn.height);
				command_proc.ExecuteNonQuery();


				int NEW_RETURNED_ID = -2;

				// The new key is fetched by idtn_Global, and ExecuteScalar gives the first column
				// of the first matching row.
				command_proc = new SQLiteCommand("SELECT idtn  FROM tn WHERE idtn_Global =@idtn_Global", this.connection_TN);
				command_proc.Parameters.Add("@idtn_Global", tn.idtn_Global);
				Object RETURNEDID = null;

				// The query repeats until it returns a non-null value. The boxed SQLite integer is
				// unboxed as long, then narrowed to int.
				while (RETURNEDID == null)
				{
					RETURNEDID = command_proc.ExecuteScalar();
					if (RETURNEDID != null)
					{
						long shval = (long)RETURNEDID;
						NEW_RETURNED_ID = (int)shval;
					}
				}

				command_proc.Dispose();

				return NEW_RETURNED_ID;
			}
			finally
			{
				// Released also when opening the connection or the insert throws.
				Monitor.Exit(MainForm.tndbLocker);
			}
        }

       
		public void DeleteAllth()
        {
			Monitor.Enter(MainForm.tndbLocker);

			SQLiteCommand command = new SQLiteCommand("DELETE FROM tn", this.connection_TN);

			command.ExecuteNonQuery();
			command.Dispose();
			Monitor.Exit(MainForm.tndbLocker);

        }

		public void DeletethByArrayList(ArrayList localids)
		{
			if (localids.Count > 0)
			{
				string idsforquery = "";
				int i = 0;

				// The loop stops one short, so i ends on the last index, which is added without a
				// separator: [3, 7, 9] gives "3, 7, 9". Elements must be boxed ints. An empty list
				// runs no query.
				for (i = 0; i < (localids.Count - 1); i++)
				{
					idsforquery = idsforquery + ((int)localids[i]).ToString() + ", ";
				}
				idsforquery = idsforquery + ((int)localids[i]).ToString();

				Monitor.Enter(MainForm.tndbLocker);

				SQLiteCommand command = new SQLiteCommand("DELETE FROM tn WHERE idtn IN ( " + idsforquery + " )", this.connection_TN);
				command.ExecuteNonQuery();
				command.Dispose();
				Monitor.Exit(MainForm.tndbLocker);

			}
		}

		public void DeletethByStringWithIds(string substring)
		{
			if (substring.Length > 0)
			{
				foreach (char ch in substring)
				{
					// Any character other than a digit, comma, space, parenthesis or minus sign
					// makes the method return without deleting. The text follows IN directly, so
					// it needs its own parentheses, as in "(4, 5)".
					if (!(ch >= '0' && ch <= '9') && ch != ',' && ch != ' ' && ch != '(' && ch != ')' && ch != '-')
						return;
				}

				Monitor.Enter(MainForm.tndbLocker);
				

				SQLiteCommand command = new SQLiteCommand("DELETE FROM tn WHERE idtn IN " + substring + " ", this.connection_TN);
				command.ExecuteNonQuery();
				command.Dispose();
				Monitor.Exit(MainForm.tndbLocker);

			}
		}



        /// <summary>
        /// Returns one image per id, in the same order. Negative ids get the Resource.shablom_50x50
        /// placeholder, and the others come from MainForm.Instance.GetImageThumbNailByTNId. No lock
        /// is taken here.
        /// </summary>
        public ArrayList getListOfImagesByIds(ArrayList IdsOfImages)
        {
            ArrayList resultImages = new ArrayList();

            for (int j = 0; j < IdsOfImages.Count; j++)
            {
                Image ImageTmp = Resource.shablom_50x50;
                int ResultIdOfImage = (int)IdsOfImages[j];
                if (ResultIdOfImage >= 0)
                {
                    ImageTmp = MainForm.Instance.GetImageThumbNailByTNId(ResultIdOfImage);
                }
                resultImages.Add(ImageTmp);
            }

            return resultImages;

        }
		public byte[] GetThumbNailById(object id)
		{
			Monitor.Enter(MainForm.tndbLocker);

			byte[] OUTPUT = null;

			SQLiteCommand command_proc = new SQLiteCommand("SELECT data FROM tn Where idtn = @tempId", this.connection_TN);

			command_proc.Parameters.Add("@tempId", id);
			// When no row matches, ExecuteScalar yields null and that null is returned. Otherwise
			// the data column is cast to byte[].
			OUTPUT = (byte[])command_proc.ExecuteScalar();
			command_proc.Dispose();
			Monitor.Exit(MainForm.tndbLocker);
			return OUTPUT;
		}
	}
}
