using System;
using System.IO;
using EasyDigitalPhotoEditor;
using Reestr;
using Xunit;

namespace PhotoEditor.Tests
{
    [Collection("Catalogue")]
    public class CatalogueTests
    {
        static readonly Guid RootFolder = new Guid("00000000-0000-0000-0000-000000000001");

        [Fact]
        public void NewDatabasesGetTheSchemaWithTheRootFolderAndAreReusedOnTheNextOpen()
        {
            MainForm form = TestCatalogue.Open();
            string catalog1 = Path.Combine(TestCatalogue.Pictures, "Catalog1");
            Assert.True(File.Exists(Path.Combine(catalog1, "catalog1.db")));
            Assert.True(File.Exists(Path.Combine(catalog1, "catalog1_thumbnails.db")));
            int root = form.dm_local.GetFolderNodeIdByGuid(RootFolder);
            Assert.True(root > 0);
            int idtn = form.dm_tn.AddThumbNail(new ThumbNail { data = new byte[] { 1, 2, 3 }, width = 3, height = 1 });

            form.dm_local = new DataModel_Local1();
            form.dm_tn = new DataModel_TN1();

            Assert.Equal(root, form.dm_local.GetFolderNodeIdByGuid(RootFolder));
            Assert.Equal(new byte[] { 1, 2, 3 }, form.dm_tn.GetThumbNailById(idtn));
        }
    }
}
