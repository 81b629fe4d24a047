/*
 * Exercises the photo catalogue end to end through MainForm and its two data models: dm_local
 * holds the folder, file, image and EXIF rows, and dm_tn stores thumbnail bytes, both on databases
 * opened by TestCatalogue. Most tests write a folder of generated images and catalogue it either
 * by the start path or by the add-folder path. They then drain the form's work stacks by hand on
 * the test thread, so each step runs in a known order. Asserts count rows with ReadCountOfRows or
 * read objects back by MD5. One test reaches an internal indexer by reflection, and the last
 * starts the whole program and polls until its background work has stored the thumbnails.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using EasyDigitalPhotoEditor;
using Reestr;
using Xunit;

namespace PhotoEditor.Tests
{
    /// <summary>
    /// xUnit does not run tests of one collection in parallel, so every test here can reopen the
    /// shared catalogue and replace form.dm_local without another test touching the same databases
    /// at the same time.
    /// </summary>
    [Collection("Catalogue")]
    public class CatalogueTests
    {
        /// <summary>
        /// The Guid that GetFolderNodeIdByGuid resolves to the root folder node. Its id is the
        /// parent passed when a folder is saved from the start, and the first test also checks that
        /// it survives a reopen.
        /// </summary>
        static readonly Guid RootFolder = new Guid("00000000-0000-0000-0000-000000000001");

        [Fact]
        public void NewDatabasesGetTheSchemaWithTheRootFolderAndAreReusedOnTheNextOpen()
        {
            MainForm form = TestCatalogue.Open();
            string catalog1 = Path.Combine(TestCatalogue.Pictures, "Catalog1");
            Assert.True(File.Exists(Path.Combine(catalog1, "catalog1.db")));
            Assert.True(File.Exists(Path.Combine(catalog1, "catalog1_thumbnails.db")));
            // A positive id shows that the root folder row was written when the database was
            // created.
            int root = form.dm_local.GetFolderNodeIdByGuid(RootFolder);
            Assert.True(root > 0);
            int idtn = form.dm_tn.AddThumbNail(new ThumbNail { data = new byte[] { 1, 2, 3 }, width = 3, height = 1 });

            // Fresh model objects reopen the same files. If this second open recreated the
            // databases, the root would get a new id and thumbnail idtn would be missing, so both
            // asserts below would fail.
            form.dm_local = new DataModel_Local1();
            form.dm_tn = new DataModel_TN1();

            Assert.Equal(root, form.dm_local.GetFolderNodeIdByGuid(RootFolder));
            Assert.Equal(new byte[] { 1, 2, 3 }, form.dm_tn.GetThumbNailById(idtn));
        }

        /// <summary>Catalogues the folder as the program does: from the start (a photo given) or by File > Add folder.</summary>
        static void Catalogue(MainForm form, string folder, bool fromStart)
        {
            // The start path needs strCurrentDirectory set first, and it takes the MD5 of a.jpg as
            // the photo the program was started with, plus the root node id as the parent.
            if (fromStart)
            {
                form.strCurrentDirectory = folder;
                form.SaveDirectoryWithImagesToDB(form.GetMD5FromFileName(Path.Combine(folder, "a.jpg")), folder, form.dm_local.GetFolderNodeIdByGuid(RootFolder), false);
            }
            else
            {
                // AddDirectoryToDb_New only queues the files. The loop pops one entry at a time
                // and runs the factory on the test thread until the stack is empty, so the rows
                // exist when Catalogue returns.
                form.AddDirectoryToDb_New(folder);
                while (form.stackForNewAddedFiles.Count > 0)
                {
                    form.methodNewAddedFilesFactory(form.stackForNewAddedFiles.Pop());
                }
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AddingAFolderCataloguesEachImageOnceAndSkipsOtherFiles(bool fromStart)
        {
            MainForm form = TestCatalogue.Open();
            string folder = TestCatalogue.NewFolder("photos");
            TestCatalogue.WriteImage(folder, "a.jpg", 40, 30, Color.Red);
            TestCatalogue.WriteImage(folder, "b.PNG", 30, 40, Color.Green);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a photo");

            Catalogue(form, folder, fromStart);
            // The second run over the same folder must add nothing. Each count below would double
            // if an image were catalogued again.
            Catalogue(form, folder, fromStart);

            Assert.Equal(2, form.dm_local.ReadCountOfRows("OriginalFiles", "FullPath", DbType.String, folder));
            Assert.Equal(2, form.dm_local.ReadCountOfRows("VirtualImages", "FullPath", DbType.String, folder));
            // notes.txt is not a supported extension, so it gets no OriginalFiles row, while b.PNG
            // is accepted despite its upper-case extension.
            Assert.Equal(0, form.dm_local.ReadCountOfRows("OriginalFiles", "FullName", DbType.String, Path.Combine(folder, "notes.txt")));
            Assert.Equal(1, form.dm_local.ReadCountOfRows("Folders", "FullPath", DbType.String, folder));
            VirtualImagesObject vio = form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(Path.Combine(folder, "b.PNG")));
            // The virtual image name is the file name without its extension, so "b.PNG" gives "b".
            Assert.Equal("b", vio.Name);
            Assert.True(vio.Idoi > 0);
            // The thumbnail stack may hold repeated entries after two runs. Only the count of
            // distinct entries is checked, and it must equal the two images.
            Assert.Equal(2, new System.Collections.Generic.HashSet<object>(form.stackForThumbNails.ToArray()).Count);
            // Only the add-folder path sets this, and it holds the last segment of the folder path
            // ("photos"), not the full path.
            if (!fromStart) Assert.Equal("photos", form.strForWaiterCurrentFolderNameToAdd);
        }

        [Fact]
        public void APhotoDeletedAfterItWasQueuedIsSkippedAndTheImportGoesOn()
        {
            MainForm form = TestCatalogue.Open();
            string folder = TestCatalogue.NewFolder("gone");
            string a = TestCatalogue.WriteImage(folder, "a.jpg", 20, 20, Color.Red);
            TestCatalogue.WriteImage(folder, "b.jpg", 20, 20, Color.Blue);
            form.AddDirectoryToDb_New(folder);
            // a.jpg is removed after it was queued but before the factory runs, so the factory
            // must skip the missing file and go on to b.jpg.
            File.Delete(a);

            while (form.stackForNewAddedFiles.Count > 0)
            {
                form.methodNewAddedFilesFactory(form.stackForNewAddedFiles.Pop());
            }

            Assert.Equal(1, form.dm_local.ReadCountOfRows("OriginalFiles", "FullPath", DbType.String, folder));
            // The status counter must be back at zero once the stack is drained, even though one
            // of the two queued files failed.
            Assert.Equal(0, form.int_forstatus_N_stackForNewAddedFiles);
        }

        [Fact]
        public void StartingOnAFolderWithoutPhotosLeavesTheLaterChangesSaved()
        {
            MainForm form = TestCatalogue.Open();
            string empty = TestCatalogue.NewFolder("nophotos");
            form.strCurrentDirectory = empty;
            // The folder has no photo, so the MD5 argument is left empty. The call must still
            // leave the database in a state where the later add-folder changes get committed.
            form.SaveDirectoryWithImagesToDB("", empty, form.dm_local.GetFolderNodeIdByGuid(RootFolder), false);
            string folder = TestCatalogue.NewFolder("photos");
            TestCatalogue.WriteImage(folder, "a.jpg", 20, 20, Color.Red);
            Catalogue(form, folder, false);

            // A second connection sees only what was committed.
            form.dm_local = new DataModel_Local1();
            // With a fresh DataModel_Local1, a row that was written but not committed would not be
            // counted here.
            Assert.Equal(1, form.dm_local.ReadCountOfRows("VirtualImages", "FullPath", DbType.String, folder));
        }

        [Fact]
        public void APhotoDeletedBeforeItIsHashedIsSkippedAndLeavesTheThumbnailStoreFreeForOtherThreads()
        {
            MainForm form = TestCatalogue.Open();
            string folder = TestCatalogue.NewFolder("vanishing");
            string a = TestCatalogue.WriteImage(folder, "a.jpg", 20, 20, Color.Red);
            TestCatalogue.WriteImage(folder, "b.jpg", 20, 20, Color.Blue);
            // The file list is gathered before the delete, so the indexer gets a.jpg as an entry
            // even though a.jpg is gone when hashing starts.
            ArrayList files = form.GetAllFilesFromFolder(folder, MainForm.allSuportedExtensions, false);
            // The start's indexer (MainThreadLoadImages) is internal: its two steps are run here one after the other.
            Type indexer = typeof(MainForm).Assembly.GetType("EasyDigitalPhotoEditor.MainThreadLoadImages");
            object loader = Activator.CreateInstance(indexer, files);
            // Both indexer steps run on the test thread. AddFilesToCatalogue must finish before
            // the delete, and HashFilesAndAddVirtualImages runs after it, so the missing file is
            // met only while hashing.
            indexer.GetMethod("AddFilesToCatalogue").Invoke(loader, new object[] { files });
            File.Delete(a);
            indexer.GetMethod("HashFilesAndAddVirtualImages").Invoke(loader, new object[] { 1 });
            // After hashing, one file still reads at InitParam 1 and one is counted at InitParam
            // 10. The failed file stays behind instead of stopping the run.
            Assert.Equal(1, form.dm_local.GetImagesByInitParamFromOriginalFiles(1).Count);
            Assert.Equal(1, form.dm_local.ReadCountOfRows("OriginalFiles", "InitParam", DbType.Int32, 10));

            // A second thread writes a thumbnail. If the failed hash left the thumbnail store
            // locked, this write would block. IsBackground keeps a hung thread from holding the
            // test process open, and the 10-second Join turns a hang into a failed assert.
            Thread later = new Thread(() => form.dm_tn.AddThumbNail(new ThumbNail { data = new byte[] { 1 }, width = 1, height = 1 }));
            later.IsBackground = true;
            later.Start();
            Assert.True(later.Join(10000), "the thumbnail store stayed locked");
        }

        [Fact]
        public void DeletingAPhotoFromTheCatalogueRemovesItsRowsAndKeepsTheOthers()
        {
            MainForm form = TestCatalogue.Open();
            string folder = TestCatalogue.NewFolder("two");
            string a = TestCatalogue.WriteJpegWithExif(folder, "a.jpg", "2019:05:17 10:20:30");
            TestCatalogue.WriteImage(folder, "b.jpg", 20, 20, Color.Blue);
            Catalogue(form, folder, false);
            VirtualImagesObject vio = form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(a));
            // EXIF rows are saved for a.jpg first, so the delete has ExifMetadata rows to remove
            // and the zero count below tests something.
            form.CreateAndSaveExifFromImageToDB(vio);

            // Only a's rows go. b keeps one VirtualImages and one OriginalFiles row for the
            // folder, and the file a.jpg stays on disk.
            form.dm_local.DeleteAllPhotosFromDataBase(new ArrayList { vio });

            Assert.Equal(1, form.dm_local.ReadCountOfRows("VirtualImages", "FullPath", DbType.String, folder));
            Assert.Equal(1, form.dm_local.ReadCountOfRows("OriginalFiles", "FullPath", DbType.String, folder));
            Assert.Equal(0, form.dm_local.ReadCountOfRows("ExifMetadata", "IdOriginalFiles", DbType.Int32, vio.Idoi));
            Assert.True(File.Exists(a));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ThumbnailWorkerStoresExifRowsAndCaptureTimeThatTheDateTreeCounts(bool bigEndian)
        {
            MainForm form = TestCatalogue.Open();
            string folder = TestCatalogue.NewFolder("dated");
            TestCatalogue.WriteJpegWithExif(folder, "a.jpg", "2019:05:17 10:20:30", bigEndian);
            // b.png gets no EXIF block, and the date-tree asserts count it under 2015-03-04, the
            // last-write time set here.
            File.SetLastWriteTime(TestCatalogue.WriteImage(folder, "b.png", 20, 20, Color.Blue), new DateTime(2015, 3, 4, 12, 0, 0));
            Catalogue(form, folder, false);

            // Each popped entry runs the thumbnail worker, which stores the EXIF rows and the
            // capture time that the date queries below read.
            while (form.stackForThumbNails.Count > 0)
            {
                form.methodThumbnailFactory(form.stackForThumbNails.Pop());
            }

            VirtualImagesObject a = form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(Path.Combine(folder, "a.jpg")));
            Assert.Equal(new DateTime(2019, 5, 17, 10, 20, 30), a.CaptureTime);
            Assert.Equal("f/2.8 ~ 1/200 s", form.dm_local.GetStringWithMetadataByIdOriginalFiles(a.Idoi));
            // Years come from both images: 2015 from b's file time and 2019 from a's EXIF. For
            // 2019 only month 5 is listed, for March 2015 only day 4, and 2019-05-18 counts no
            // image.
            Assert.Equal(new ArrayList { 2015, 2019 }, form.dm_local.GetYearsIfImages());
            Assert.Equal(2, form.dm_local.GetCOUNTOfALLImages());
            Assert.Equal(1, form.dm_local.GetCOUNTYearsIfImages(2019));
            Assert.Equal(new ArrayList { 5 }, form.dm_local.GetMonthsOfTheYearOfImages(2019));
            Assert.Equal("May", form.dm_local.GetMonths(5));
            Assert.Equal(1, form.dm_local.GetCOUNTMonthsIfImages(2015, 3));
            Assert.Equal(new ArrayList { 4 }, form.dm_local.GetDaysOfMonthsOfTheYearOfImages(2015, 3));
            Assert.Equal(1, form.dm_local.GetCOUNTDaysIfImages(2019, 5, 17));
            Assert.Equal(0, form.dm_local.GetCOUNTDaysIfImages(2019, 5, 18));
        }

        [Fact]
        public void ThumbnailWorkerStoresTheThumbnailAndTheCachedPreviewOfThePhoto()
        {
            MainForm form = TestCatalogue.Open();
            string folder = TestCatalogue.NewFolder("big");
            string path = TestCatalogue.WriteImage(folder, "wide.jpg", 400, 300, Color.Orange);
            Catalogue(form, folder, false);
            VirtualImagesObject listed = form.dm_local.GetVirtualImageByMD5(form.GetMD5FromFileName(path));
            // The listed object is put in the form's current list so the test can check that the
            // worker updates it in place, not only the stored row.
            form.arrayCurrentListOfVirtualImages.Add(listed);

            // The folder holds one image, so a single popped entry is run.
            form.methodThumbnailFactory(form.stackForThumbNails.Pop());

            VirtualImagesObject vio = form.dm_local.GetVirtualImageByMD5(listed.MD5_OfRootImage);
            Assert.True(vio.Idtn > 0);
            // The worker gives the listed copy the same thumbnail id as the stored row.
            Assert.Equal(vio.Idtn, listed.Idtn);
            Assert.Equal(new Size(400, 300), new Size(vio.Width, vio.Height));
            using (Image thumbnail = form.GetCurrentRezizedImageThumbNailById(vio))
                Assert.Equal(new Size(200, 150), thumbnail.Size);
            Assert.True(form.IsCashOfCurrentImageExist(vio));
            using (Image preview = form.GetCashFromTempFolder(vio))
                Assert.Equal(new Size(400, 300), preview.Size);

            // A rating set while the worker holds an older copy of the photo stays.
            listed.Rating = 4;
            form.dm_local.UpdateVirtualImageObjectOnlyRating(listed);
            // vio was read back before the rating was set, so its Rating is still the old value.
            // Saving EXIF and the thumbnail from it must not write that stale rating over 4.
            form.CreateAndSaveExifFromImageToDB(vio);
            form.CreateAndSaveThumbNailANDCashFromImageToDB(vio);
            Assert.Equal(4, form.dm_local.GetVirtualImageByMD5(listed.MD5_OfRootImage).Rating);
        }

        [Fact]
        public void StartingTheProgramWithAFolderCataloguesItsPhotosWithThumbnailsInTheBackground()
        {
            // A folder of its own under the temp path, made unique by a new Guid, because the
            // program is started on it directly rather than through TestCatalogue.
            string folder = Path.Combine(Path.Combine(Path.GetTempPath(), "pe-test-" + Guid.NewGuid().ToString("N")), "start");
            Directory.CreateDirectory(folder);
            string a = TestCatalogue.WriteImage(folder, "a.jpg", 300, 200, Color.Red);
            string b = TestCatalogue.WriteImage(folder, "b.gif", 20, 30, Color.Green);
            File.WriteAllText(Path.Combine(folder, "c.txt"), "not a photo");

            using (ProgramWindow program = ProgramWindow.Start(folder))
            {
                MainForm form = program.Form;
                string md5a = form.GetMD5FromFileName(a), md5b = form.GetMD5FromFileName(b);
                // Thumbnails are made in the background here, so the test polls until both images
                // have an Idtn. c.txt is skipped and b.gif counts as a photo, which the two-row
                // asserts confirm.
                program.WaitFor(() => form.dm_local.GetVirtualImageByMD5(md5a).Idtn > 0 && form.dm_local.GetVirtualImageByMD5(md5b).Idtn > 0);

                Assert.Equal(2, form.dm_local.ReadCountOfRows("OriginalFiles", "FullPath", DbType.String, folder));
                Assert.Equal(2, form.dm_local.GetCOUNTOfALLImages());
                Assert.NotNull(form.dm_tn.GetThumbNailById(form.dm_local.GetVirtualImageByMD5(md5a).Idtn));
            }
            // The whole pe-test folder is removed only after the using block has disposed the
            // program window.
            Directory.Delete(Path.GetDirectoryName(folder), true);
        }
    }
}
