using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using EasyDigitalPhotoEditor;
using Reestr;
using Xunit;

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
            form.localLockerForArrayList = new object();
            form.filtercomplex = new FilterComplex();
            form.arrayCurrentListOfVirtualImages = new ArrayList();
            form.stackForThumbNails = new Stack();
            form.stackForThumbNails2 = new Queue();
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
    }
}
