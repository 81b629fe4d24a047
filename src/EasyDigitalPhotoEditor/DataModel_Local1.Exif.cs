/*
 * Reads the EXIF name/value rows stored for one original file in the local SQLite database, either
 * as a list of "Name = Value" strings or as one compact summary line. Both methods hold
 * MainForm.local1dbLocker for their whole run, so their use of connection_Local is serialized with
 * any other code that takes the same lock. Each releases the lock in a finally block. The summary
 * method runs six single-value lookups, falls back from shutter speed to exposure time and from
 * aperture to F-number, and joins the non-empty values with " ~ ".
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using Finisar.SQLite;
using Reestr;

namespace EasyDigitalPhotoEditor
{
    public partial class DataModel_Local1
    {
        /// <summary>
        /// Builds one display string per ExifMetadata row of the given file, in the order the
        /// reader returns them. An id with no rows gives an empty list, not null, and every call
        /// returns a new list.
        /// </summary>
        public ArrayList GetArrayListWithExifForProperties(int IdOriginalFiles)
        {
            // Entered before the try, so the finally only ever exits a lock that was actually
            // taken.
            Monitor.Enter(MainForm.local1dbLocker);

            ArrayList ar1_another1 = new ArrayList();
            ar1_another1.Clear();

            // Set to null outside the try so the finally can tell which objects were created
            // before a failure.
            SQLiteCommand cmd1 = null;
            SQLiteDataReader sqlDr1 = null;
            try
            {
                string SQLi;
                SQLi = "SELECT Name, Value FROM ExifMetadata " +
                       "WHERE IdOriginalFiles = @IdOriginalFiles";

                cmd1 = new SQLiteCommand(SQLi, connection_Local);

                // The id is bound as a parameter rather than joined into the SQL text.
                cmd1.Parameters.Add("@IdOriginalFiles", IdOriginalFiles);

                sqlDr1 = cmd1.ExecuteReader();

                string s1_another1 = "";

                while (sqlDr1.Read())
                {
                    // Both casts need text columns, so a NULL or non-string cell throws
                    // InvalidCastException. The finally still cleans up, and the exception reaches
                    // the caller. Example: Name "ISO Speed" with Value "100" becomes "ISO Speed =
                    // 100".
                    s1_another1 = ((string)sqlDr1["Name"]) + " = " + ((string)sqlDr1["Value"]);
                    ar1_another1.Add(s1_another1);
                }
            }
            finally
            {
                // The reader is closed before its command is disposed, and both happen before the
                // lock is released.
                if (sqlDr1 != null)
                {
                    sqlDr1.Close();
                    sqlDr1.Dispose();
                }
                if (cmd1 != null) cmd1.Dispose();

                Monitor.Exit(MainForm.local1dbLocker);
            }

            return ar1_another1;
        }

        /// <summary>
        /// Returns aperture, ISO, focal length and shutter in that fixed order, skipping missing
        /// values. When none are found, the result is "".
        /// </summary>
        public string GetStringWithMetadataByIdOriginalFiles(int IdOriginalFiles)
        {
            Monitor.Enter(MainForm.local1dbLocker);

            string s1 = "";

            try
            {
                string SQLi_Aperture;
                SQLi_Aperture = "SELECT Value FROM ExifMetadata " +
                                "WHERE IdOriginalFiles = @IdOriginalFiles AND Name = 'Aperture';";

                string SQLi_ISO_Speed;
                SQLi_ISO_Speed = "SELECT Value FROM ExifMetadata " +
                                 "WHERE IdOriginalFiles = @IdOriginalFiles AND Name = 'ISO Speed';";

                string SQLi_FocalLength;
                SQLi_FocalLength = "SELECT Value FROM ExifMetadata " +
                                   "WHERE IdOriginalFiles = @IdOriginalFiles AND Name = 'FocalLength';";

                string SQLi_ShutterSpeed;
                SQLi_ShutterSpeed = "SELECT Value FROM ExifMetadata " +
                                    "WHERE IdOriginalFiles = @IdOriginalFiles AND Name = 'Shutter Speed';";

                string SQLi_ExposureTime;
                SQLi_ExposureTime = "SELECT Value FROM ExifMetadata " +
                                    "WHERE IdOriginalFiles = @IdOriginalFiles AND Name = 'Exposure Time';";

                string SQLi_FNumber;
                SQLi_FNumber = "SELECT Value FROM ExifMetadata " +
                                    "WHERE IdOriginalFiles = @IdOriginalFiles AND Name = 'F-Number';";

                // All six commands share connection_Local, and each binds the same
                // @IdOriginalFiles parameter.
                SQLiteCommand cmd1;
                cmd1 = new SQLiteCommand(SQLi_Aperture, connection_Local);

                SQLiteCommand cmd2;
                cmd2 = new SQLiteCommand(SQLi_ISO_Speed, connection_Local);

                SQLiteCommand cmd3;
                cmd3 = new SQLiteCommand(SQLi_FocalLength, connection_Local);

                SQLiteCommand cmd4;
                cmd4 = new SQLiteCommand(SQLi_ShutterSpeed, connection_Local);

                SQLiteCommand cmd5;
                cmd5 = new SQLiteCommand(SQLi_ExposureTime, connection_Local);

                SQLiteCommand cmd6;
                cmd6 = new SQLiteCommand(SQLi_FNumber, connection_Local);

                cmd1.Parameters.Add("@IdOriginalFiles", IdOriginalFiles);
                cmd2.Parameters.Add("@IdOriginalFiles", IdOriginalFiles);
                cmd3.Parameters.Add("@IdOriginalFiles", IdOriginalFiles);
                cmd4.Parameters.Add("@IdOriginalFiles", IdOriginalFiles);
                cmd5.Parameters.Add("@IdOriginalFiles", IdOriginalFiles);
                cmd6.Parameters.Add("@IdOriginalFiles", IdOriginalFiles);

                string ar1_Aperture;
                string ar2_ISO_Speed;
                string ar3_FocalLength;
                string ar4_ShutterSpeed;
                string ar4_ExposureTime;
                string ar4_FNumber;

                ar1_Aperture = "";
                ar2_ISO_Speed = "";
                ar3_FocalLength = "";

                ar4_ShutterSpeed = "";

                ar4_ExposureTime = "";
                ar4_FNumber = "";

                Object o1_Aperture;
                // ExecuteScalar gives the first column of the first matching row, or null when no
                // row matches. If several rows share a name, only the first one counts. A database
                // NULL would fail the string cast.
                o1_Aperture = cmd1.ExecuteScalar();

                if (o1_Aperture != null)
                {
                    ar1_Aperture = (string)o1_Aperture;
                }

                Object o2_ISO_Speed;
                o2_ISO_Speed = cmd2.ExecuteScalar();

                if (o2_ISO_Speed != null)
                {
                    ar2_ISO_Speed = (string)o2_ISO_Speed;
                }

                Object o3_FocalLength;
                o3_FocalLength = cmd3.ExecuteScalar();

                if (o3_FocalLength != null)
                {
                    ar3_FocalLength = (string)o3_FocalLength;
                }

                Object o4_ShutterSpeed;
                o4_ShutterSpeed = cmd4.ExecuteScalar();

                if (o4_ShutterSpeed != null)
                {
                    ar4_ShutterSpeed = (string)o4_ShutterSpeed;
                }

                Object o5_ExposureTime;
                o5_ExposureTime = cmd5.ExecuteScalar();

                if (o5_ExposureTime != null)
                {
                    ar4_ExposureTime = (string)o5_ExposureTime;
                }

                Object o6_FNumber;
                o6_FNumber = cmd6.ExecuteScalar();

                if (o6_FNumber != null)
                {
                    ar4_FNumber = (string)o6_FNumber;
                }

                // Fallbacks apply only when the primary value is empty. Example: with no 'Shutter
                // Speed' row and Exposure Time "1/125", the shutter slot shows "1/125". If both
                // are missing, the slot stays "" and is skipped below.
                if (ar4_ShutterSpeed == "") ar4_ShutterSpeed = ar4_ExposureTime;
                if (ar1_Aperture == "") ar1_Aperture = ar4_FNumber;

                cmd1.Dispose();
                cmd2.Dispose();
                cmd3.Dispose();
                cmd4.Dispose();
                cmd5.Dispose();
                cmd6.Dispose();

                // A separator is added only when s1 already holds text, so no " ~ " ever leads or
                // doubles. Example: aperture "F2.8", ISO "", focal length "50mm" and shutter
                // "1/125" give "F2.8 ~ 50mm ~ 1/125".
                if (ar1_Aperture.Length > 0)
                {
                    s1 = s1 + ar1_Aperture;
                }

                if (ar2_ISO_Speed.Length > 0)
                {
                    if (s1.Length > 0)
                    {
                        s1 = s1 + " ~ " + ar2_ISO_Speed;
                    }
                    else
                    {
                        s1 = s1 + ar2_ISO_Speed;
                    }
                }

                if (ar3_FocalLength.Length > 0)
                {
                    if (s1.Length > 0)
                    {
                        s1 = s1 + " ~ " + ar3_FocalLength;
                    }
                    else
                    {
                        s1 = s1 + ar3_FocalLength;
                    }
                }

                if (ar4_ShutterSpeed.Length > 0)
                {
                    if (s1.Length > 0)
                    {
                        s1 = s1 + " ~ " + ar4_ShutterSpeed;
                    }
                    else
                    {
                        s1 = s1 + ar4_ShutterSpeed;
                    }
                }
            }
            finally
            {
                // Released on every path, also when a query or a cast above throws.
                Monitor.Exit(MainForm.local1dbLocker);
            }

            // Reached only when no exception was thrown, after the lock has been released.
            return s1;
        }
    }
}
