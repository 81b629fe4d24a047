using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using EasyDigitalPhotoEditor;
using Reestr;
using Xunit;

// The program's workers and windows run on threads of their own; the test classes run one after another so that
// none of them runs beside another class's program threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhotoEditor.Tests
{
    /// <summary>Tests that share MainForm.Instance or the catalogue databases run one at a time in this collection.</summary>
    [CollectionDefinition("Catalogue")]
    public class CatalogueCollection { }

    /// <summary>
    /// Shared set-up: Open() gives MainForm.Instance (a bare, never shown form when none exists yet) with
    /// fresh catalogue and thumbnail databases in a private temporary Pictures folder, and the queues
    /// the catalogue workers use.
    /// </summary>
    public static class TestCatalogue
    {
        public static string Pictures;

        public static MainForm Open()
        {
            string previous = Pictures;
            Pictures = Path.Combine(Path.Combine(Path.GetTempPath(), "pe-test-" + Guid.NewGuid().ToString("N")), "Pictures");
            Directory.CreateDirectory(Pictures);
            // GetFolderPath(MyPictures) reads this under Mono, so HOME itself need not change.
            Environment.SetEnvironmentVariable("XDG_PICTURES_DIR", Pictures);

            MainForm form = MainForm.Instance;
            if (form == null)
            {
                form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
                GC.SuppressFinalize(form);
                MainForm.Instance = form;
            }
            if (form.dm_local != null) form.dm_local.connection_Local.Close();
            if (form.dm_tn != null) form.dm_tn.connection_TN.Close();
            if (previous != null)
            {
                try { Directory.Delete(Path.GetDirectoryName(previous), true); } catch (IOException) { }
            }
            form.localLockerForArrayList = new object();
            form.filtercomplex = new FilterComplex();
            form.arrayCurrentListOfVirtualImages = new ArrayList();
            form.stackForThumbNails = new Stack();
            form.queueForShownThumbNails = new Queue();
            form.stackForNewAddedFiles = new Stack();
            form.stackForVIOWithIDSWichMustRender = new Stack();
            form.dm_local = new DataModel_Local1();
            form.dm_tn = new DataModel_TN1();
            return form;
        }

        /// <summary>A new empty folder beside the Pictures folder.</summary>
        public static string NewFolder(string name)
        {
            string folder = Path.Combine(Path.GetDirectoryName(Pictures), name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Writes a small image of one colour; the format follows the extension (jpg, png, bmp, gif).</summary>
        public static string WriteImage(string folder, string name, int width, int height, Color color)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(color);
                string ext = Path.GetExtension(name).ToLowerInvariant();
                bmp.Save(path, ext == ".png" ? ImageFormat.Png : ext == ".bmp" ? ImageFormat.Bmp : ext == ".gif" ? ImageFormat.Gif : ImageFormat.Jpeg);
            }
            return path;
        }

        /// <summary>
        /// Writes a small JPEG carrying EXIF data: F-Number 280/100, Exposure Time 10/2000 and the
        /// date taken, given as "yyyy:MM:dd HH:mm:ss", in the byte order asked (System.Drawing
        /// cannot write EXIF, so the segment is built here).
        /// </summary>
        public static string WriteJpegWithExif(string folder, string name, string dateTaken, bool bigEndian = false)
        {
            byte[] jpeg = File.ReadAllBytes(WriteImage(folder, name, 40, 30, Color.SteelBlue));
            byte[] date = Encoding.ASCII.GetBytes(dateTaken + "\0");
            MemoryStream tiff = new MemoryStream();
            Action<uint, int> put = (value, size) =>
            {
                byte[] b = BitConverter.GetBytes(value);
                if (bigEndian) Array.Reverse(b, 0, size);
                tiff.Write(b, 0, size);
            };
            // Header, IFD0 at 8 with one entry (the Exif IFD at 26), the Exif IFD with three entries, then their values at 68.
            tiff.Write(bigEndian ? new byte[] { 0x4D, 0x4D } : new byte[] { 0x49, 0x49 }, 0, 2); put(0x2A, 2); put(8, 4);
            put(1, 2); put(0x8769, 2); put(4, 2); put(1, 4); put(26, 4); put(0, 4);
            put(3, 2);
            put(0x829A, 2); put(5, 2); put(1, 4); put(68, 4);
            put(0x829D, 2); put(5, 2); put(1, 4); put(76, 4);
            put(0x9003, 2); put(2, 2); put((uint)date.Length, 4); put(84, 4);
            put(0, 4);
            put(10, 4); put(2000, 4); put(280, 4); put(100, 4); tiff.Write(date, 0, date.Length);
            byte[] exif = tiff.ToArray();
            int length = 2 + 6 + exif.Length;
            MemoryStream file = new MemoryStream();
            file.Write(jpeg, 0, 2);
            file.Write(new byte[] { 0xFF, 0xE1, (byte)(length >> 8), (byte)length }, 0, 4);
            file.Write(Encoding.ASCII.GetBytes("Exif\0\0"), 0, 6);
            file.Write(exif, 0, exif.Length);
            file.Write(jpeg, 2, jpeg.Length - 2);
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, file.ToArray());
            return path;
        }
    }
}
