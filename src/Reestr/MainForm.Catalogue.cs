using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using Finisar.SQLite;

namespace Reestr
{
	/// <summary>
	/// The catalogue: where its databases live, adding folders, hashes, EXIF, thumbnails and the
	/// cached previews.
	/// </summary>
	public partial class MainForm
	{
		/// <summary>
		/// The user's Pictures folder ($HOME/Pictures when the system names none). Both databases
		/// live in its Catalog1 folder, which is created here when missing.
		/// </summary>
		public string GetCurrentMyPicturesFolder()
		{
			string pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			if (String.IsNullOrEmpty(pictures))
			{
				pictures = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "", "Pictures");
			}
			Directory.CreateDirectory(Path.Combine(pictures, "Catalog1"));
			return pictures;
		}

		/// <summary>
		/// The extensions the program decodes (System.Drawing formats); GetAllFilesFromFolder lists
		/// only files with these.
		/// </summary>
		public static readonly string[] allSuportedExtensions = { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tiff" };

		/// <summary>
		/// Fed by methodNewAddedFilesFactory for the WaiterAddNewFolder window: the file being
		/// imported and the name of its folder node.
		/// </summary>
		public string strForWaiterCurrentFileNameToAdd = "";
		public string strForWaiterCurrentFolderNameToAdd = "";

		/// <summary>
		/// The folder node last added to the catalogue; folderNodeOfOpenedFile is the folder of a
		/// photo opened on its own, whose siblings are catalogued as they are browsed.
		/// </summary>
		public FolderNode local_fn;
		public FolderNode folderNodeOfOpenedFile;

		/// <summary>
		/// The MD5 of the stream's content from its current position, as 32 lower-case hex digits.
		/// </summary>
		public string GetMD5FromStream(Stream stream)
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(stream);
				StringBuilder sb = new StringBuilder(32);
				foreach (byte b in hash)
				{
					sb.Append(b.ToString("x2"));
				}
				return sb.ToString();
			}
		}

		public string GetMD5FromFileName(string strFullFileName)
		{
			using (FileStream fs = new FileStream(strFullFileName, FileMode.Open, FileAccess.Read))
			{
				return GetMD5FromStream(fs);
			}
		}

		/// <summary>
		/// The files of the folder (and of its subfolders when recursive) whose extension is one of
		/// extensions, in any letter case, as FileData sorted by full name.
		/// </summary>
		public ArrayList GetAllFilesFromFolder(string strFolder, string[] extensions, bool recursive)
		{
			string[] names = Directory.GetFiles(strFolder, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
			Array.Sort(names, StringComparer.OrdinalIgnoreCase);
			ArrayList files = new ArrayList();
			foreach (string name in names)
			{
				if (Array.IndexOf(extensions, Path.GetExtension(name).ToLowerInvariant()) >= 0)
				{
					files.Add(new FileData(name));
				}
			}
			return files;
		}

		/// <summary>
		/// Adds the folder to the catalogue: its node under the root folder node, then its photos
		/// onto stackForNewAddedFiles, which timer1_1_Tick_1 hands one by one to
		/// methodNewAddedFilesFactory.
		/// </summary>
		public void AddDirectoryToDb_New(string strFullFolder)
		{
			string strFolder = new DirectoryInfo(strFullFolder).FullName;
			if (strFolder.Length > 1)
			{
				strFolder = strFolder.TrimEnd(Path.DirectorySeparatorChar);
			}
			FolderNode fn = new FolderNode(strFolder, new DirectoryInfo(strFolder).Name, FolderNodeTypes.FOLDERNODE);
			dm_local.AddNewGroupFolderNode(ref fn, dm_local.GetFolderNodeIdByGuid(new Guid("00000000-0000-0000-0000-000000000001")));
			local_fn = fn;
			PutFolderToStack(strFolder, fn.IdFolders);
		}

		/// <summary>
		/// File > Add folder and the ADDFOLDER button: the user picks a folder, it is added to the
		/// catalogue and WaiterAddNewFolder shows the import until it ends.
		/// </summary>
		public void Add_Folder_Main()
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.ShowNewFolderButton = false;
			if ((dialog.ShowDialog(this) == DialogResult.OK) && Directory.Exists(dialog.SelectedPath))
			{
				AddDirectoryToDb_New(dialog.SelectedPath);
				SetToolStripEnable(toolStripButton_Organize, true);
				SetToolStripEnable(toolStripButton_Export, true);
				SetToolStripEnable(toolStripButton_SlideShow, true);
				SetToolStripEnable(toolStripButton_Edit, true);
				waiter1 = new WaiterAddNewFolder();
				waiter1.Show(this);
			}
			dialog.Dispose();
		}

		#region EXIF, thumbnails and the cached previews

		/// <summary>
		/// Readable names of the EXIF tags that are kept. 'Aperture', 'ISO Speed', 'FocalLength',
		/// 'Shutter Speed', 'Exposure Time' and 'F-Number' are the names
		/// GetStringWithMetadataByIdOriginalFiles looks up.
		/// </summary>
		static readonly int[] exifTags = { 0x010F, 0x0110, 0x0112, 0x0131, 0x0132, 0x013B, 0x8298, 0x829A, 0x829D, 0x8822, 0x8827,
			0x9003, 0x9004, 0x9201, 0x9202, 0x9204, 0x9207, 0x9209, 0x920A, 0xA002, 0xA003, 0xA402, 0xA403, 0xA405, 0xA434 };
		static readonly string[] exifNames = { "Make", "Model", "Orientation", "Software", "Date Time", "Artist", "Copyright", "Exposure Time", "F-Number", "Exposure Program", "ISO Speed",
			"Date Taken", "Date Digitized", "Shutter Speed", "Aperture", "Exposure Bias", "Metering Mode", "Flash", "FocalLength", "Image Width", "Image Height", "Exposure Mode", "White Balance", "Focal Length In 35mm", "Lens Model" };

		/// <summary>
		/// Stores the photo's EXIF data as ExifMetadata rows (name, readable value) of its original
		/// (Idoi), replacing earlier rows, and sets its CaptureTime to the EXIF date it was taken, or
		/// to the file's time when it has none, so the date tree can place it.
		/// </summary>
		public void CreateAndSaveExifFromImageToDB(VirtualImagesObject vio)
		{
			ArrayList names = new ArrayList();
			ArrayList values = new ArrayList();
			DateTime captureTime = File.GetLastWriteTime(vio.FullName);
			try
			{
				// Loaded from the file itself: libgdiplus reads EXIF only when it opens the file.
				bool bigEndian = IsExifBigEndian(vio.FullName);
				using (Image img = Image.FromFile(vio.FullName))
				{
					foreach (PropertyItem item in img.PropertyItems)
					{
						int i = Array.IndexOf(exifTags, item.Id);
						string value = (i >= 0) ? GetExifValueString(item, bigEndian) : "";
						if (value.Length > 0)
						{
							names.Add(exifNames[i]);
							values.Add(value);
						}
						DateTime taken;
						if ((item.Id == 0x9003) && DateTime.TryParseExact(value, "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out taken))
						{
							captureTime = taken;
						}
					}
				}
			}
			catch (Exception)
			{
				// A file System.Drawing cannot read has no EXIF rows; it keeps the file's time.
			}

			Monitor.Enter(MainForm.local1dbLocker);
			SQLiteTransaction transaction = dm_local.connection_Local.BeginTransaction();
			SQLiteCommand command = new SQLiteCommand("DELETE FROM ExifMetadata WHERE IdOriginalFiles = @IdOriginalFiles", dm_local.connection_Local);
			command.Parameters.Add("@IdOriginalFiles", vio.Idoi);
			command.ExecuteNonQuery();
			command.Dispose();
			for (int i = 0; i < names.Count; i++)
			{
				command = new SQLiteCommand("INSERT INTO ExifMetadata (IdOriginalFiles, Name, Value) VALUES (@IdOriginalFiles, @Name, @Value)", dm_local.connection_Local);
				command.Parameters.Add("@IdOriginalFiles", vio.Idoi);
				command.Parameters.Add("@Name", names[i]);
				command.Parameters.Add("@Value", values[i]);
				command.ExecuteNonQuery();
				command.Dispose();
			}
			transaction.Commit();
			transaction.Dispose();
			Monitor.Exit(MainForm.local1dbLocker);

			vio.CaptureTime = captureTime;
			dm_local.UpdateVirtualImageObjectOnlyCaptureTime(vio);
		}

		/// <summary>
		/// The EXIF value as text: strings trimmed, numbers and fractions written out, and the
		/// photographic values in their usual form (1/200 s, f/2.8, ISO 100, 50 mm, +0.3 EV).
		/// Values of other kinds (bytes, undefined) give "".
		/// </summary>
		static string GetExifValueString(PropertyItem item, bool bigEndian)
		{
			byte[] v = item.Value;
			if ((v == null) || (v.Length == 0))
			{
				return "";
			}
			// libgdiplus hands the numbers over in the file's byte order; they are read below as
			// little-endian, so each number of a big-endian (MM) file is turned round first.
			int size = (item.Type == 3 || item.Type == 8) ? 2 : (item.Type == 4 || item.Type == 9 || item.Type == 5 || item.Type == 10) ? 4 : 1;
			if (bigEndian && (size > 1))
			{
				v = (byte[])v.Clone();
				for (int k = 0; k + size <= v.Length; k += size)
				{
					Array.Reverse(v, k, size);
				}
			}
			switch (item.Id)
			{
				case 0x829A: // exposure time, seconds
				case 0x9201: // shutter speed, APEX: t = 2^-v
				{
					double t = Rational(v, item.Type == 10);
					if (item.Id == 0x9201) t = Math.Pow(2, -t);
					return ((t > 0) && (t < 1)) ? "1/" + Math.Round(1 / t).ToString(CultureInfo.InvariantCulture) + " s" : Math.Round(t, 1).ToString(CultureInfo.InvariantCulture) + " s";
				}
				case 0x829D: // f-number
				case 0x9202: // aperture, APEX: f = 2^(v/2)
				{
					double f = Rational(v, false);
					if (item.Id == 0x9202) f = Math.Pow(2, f / 2);
					return "f/" + Math.Round(f, 1).ToString(CultureInfo.InvariantCulture);
				}
				case 0x8827:
					return "ISO " + BitConverter.ToUInt16(v, 0).ToString(CultureInfo.InvariantCulture);
				case 0x920A:
					return Math.Round(Rational(v, false), 1).ToString(CultureInfo.InvariantCulture) + " mm";
				case 0xA405:
					return BitConverter.ToUInt16(v, 0).ToString(CultureInfo.InvariantCulture) + " mm";
				case 0x9204:
					return Math.Round(Rational(v, true), 1).ToString("+0.#;-0.#;0", CultureInfo.InvariantCulture) + " EV";
				case 0x9209:
					return ((BitConverter.ToUInt16(v, 0) & 1) == 1) ? "Fired" : "Did not fire";
			}
			switch (item.Type)
			{
				case 2:
					return Encoding.ASCII.GetString(v).TrimEnd('\0', ' ');
				case 3:
					return BitConverter.ToUInt16(v, 0).ToString(CultureInfo.InvariantCulture);
				case 4:
					return BitConverter.ToUInt32(v, 0).ToString(CultureInfo.InvariantCulture);
				case 5:
				case 10:
					return Math.Round(Rational(v, item.Type == 10), 2).ToString(CultureInfo.InvariantCulture);
			}
			return "";
		}

		/// <summary>
		/// True when the photo's EXIF block is written big-endian ("MM" after the "Exif" header).
		/// </summary>
		static bool IsExifBigEndian(string fileName)
		{
			byte[] head = new byte[65536];
			int n;
			using (FileStream fs = File.OpenRead(fileName))
			{
				n = fs.Read(head, 0, head.Length);
			}
			for (int k = 0; k + 8 <= n; k++)
			{
				if ((head[k] == 'E') && (head[k + 1] == 'x') && (head[k + 2] == 'i') && (head[k + 3] == 'f') && (head[k + 4] == 0) && (head[k + 5] == 0))
				{
					return (head[k + 6] == 'M') && (head[k + 7] == 'M');
				}
			}
			return false;
		}

		/// <summary>
		/// The first (unsigned or signed) rational of an EXIF value; 0 when its denominator is 0.
		/// </summary>
		static double Rational(byte[] v, bool signed)
		{
			if (v.Length < 8)
			{
				return 0;
			}
			double n = signed ? (double)BitConverter.ToInt32(v, 0) : BitConverter.ToUInt32(v, 0);
			double d = signed ? (double)BitConverter.ToInt32(v, 4) : BitConverter.ToUInt32(v, 4);
			return (d == 0) ? 0 : n / d;
		}

		/// <summary>
		/// Decodes the photo, stores its thumbnail (at most 200 pixels a side, JPEG) in the thumbnail
		/// database and its Idtn and size on the photo, and writes the cached preview (at most 1280
		/// pixels a side) named by its MD5. A photo that does not decode is left without them.
		/// </summary>
		public void CreateAndSaveThumbNailANDCashFromImageToDB(VirtualImagesObject vio)
		{
			Image img = GetImageFromFileName(vio.FullName, vio.Ext);
			if (img == null)
			{
				return;
			}

			ThumbNail tn = new ThumbNail();
			using (Image small = GetResizedCopy(img, 200))
			using (MemoryStream ms = new MemoryStream())
			{
				small.Save(ms, ImageFormat.Jpeg);
				tn.data = ms.ToArray();
				tn.width = small.Width;
				tn.height = small.Height;
			}

			if ((vio.MD5_OfRootImage.Length > 2) && !IsCashOfCurrentImageExist(vio))
			{
				using (Image preview = GetResizedCopy(img, 1280))
				{
					preview.Save(GetCashFileName(vio), ImageFormat.Jpeg);
				}
			}

			vio.Width = img.Width;
			vio.Height = img.Height;
			img.Dispose();

			vio.Idtn = dm_tn.AddThumbNail(tn);
			dm_local.UpdateVirtualImageObjectOnlyThumbnail(vio);
		}

		/// <summary>
		/// A copy of the image scaled down (never up) to at most maxSide pixels a side.
		/// </summary>
		static Image GetResizedCopy(Image img, int maxSide)
		{
			double k = Math.Min(1.0, (double)maxSide / Math.Max(img.Width, img.Height));
			int w = Math.Max(1, (int)Math.Round(img.Width * k));
			int h = Math.Max(1, (int)Math.Round(img.Height * k));
			Bitmap bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.Clear(Color.White);
				g.DrawImage(img, 0, 0, w, h);
			}
			return bmp;
		}

		/// <summary>
		/// The cached preview's file: Catalog1\Cache\&lt;MD5&gt;.jpg beside the databases.
		/// </summary>
		string GetCashFileName(VirtualImagesObject vio)
		{
			string folder = Path.Combine(Path.Combine(GetCurrentMyPicturesFolder(), "Catalog1"), "Cache");
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, vio.MD5_OfRootImage + ".jpg");
		}

		public bool IsCashOfCurrentImageExist(VirtualImagesObject vio)
		{
			return (vio.MD5_OfRootImage.Length > 2) && File.Exists(GetCashFileName(vio));
		}

		/// <summary>
		/// The cached preview of the photo, or null when there is none. The file is read into
		/// memory, so it stays free.
		/// </summary>
		public Image GetCashFromTempFolder(VirtualImagesObject vio)
		{
			if (!IsCashOfCurrentImageExist(vio))
			{
				return null;
			}
			return GetImageFromBytes(File.ReadAllBytes(GetCashFileName(vio)));
		}

		/// <summary>
		/// The thumbnail stored under idtn, or null when there is none.
		/// </summary>
		public Image GetImageThumbNailByTNId(int idtn)
		{
			return GetImageFromBytes(dm_tn.GetThumbNailById(idtn));
		}

		static Image GetImageFromBytes(byte[] data)
		{
			if (data == null)
			{
				return null;
			}
			using (MemoryStream ms = new MemoryStream(data))
			using (Image img = Image.FromStream(ms))
			{
				return new Bitmap(img);
			}
		}

		/// <summary>
		/// The photo's stored thumbnail, shown while the photo itself loads; null when it has none yet.
		/// </summary>
		public Image GetCurrentRezizedImageThumbNailById(VirtualImagesObject vio)
		{
			if ((vio == null) || (vio.Idtn <= 0))
			{
				return null;
			}
			return GetImageThumbNailByTNId(vio.Idtn);
		}

		/// <summary>
		/// After the photo got its thumbnail: the copies of it in the current list (and the current
		/// photo) take the new Idtn, size and capture time, and its tile in the strip is redrawn.
		/// </summary>
		public void RefreshThumbnailsById_new(VirtualImagesObject vio)
		{
			Monitor.Enter(localLockerForArrayList);
			if (arrayCurrentListOfVirtualImages != null)
			{
				foreach (VirtualImagesObject item in arrayCurrentListOfVirtualImages)
				{
					CopyThumbnailFields(vio, item);
				}
			}
			Monitor.Exit(localLockerForArrayList);
			CopyThumbnailFields(vio, currentImageObject);
			// Until now the navigator had no thumbnail of the current photo to show.
			if ((navigatortool_form != null) && (currentImageObject != null) && (currentImageObject.IdVirtualImages_Global == vio.IdVirtualImages_Global))
			{
				navigatortool_form.navigatorBoard1.bool_Mustredraw = true;
			}

			if ((form_ImagesList != null) && form_ImagesList.IsHandleCreated)
			{
				form_ImagesList.BeginInvoke((MethodInvoker)delegate
				{
					RefreshThumbnailTiles(form_ImagesList, vio);
				});
			}
		}

		static void CopyThumbnailFields(VirtualImagesObject from, VirtualImagesObject to)
		{
			if ((to != null) && (to != from) && (to.IdVirtualImages_Global == from.IdVirtualImages_Global))
			{
				to.Idtn = from.Idtn;
				to.Width = from.Width;
				to.Height = from.Height;
				to.CaptureTime = from.CaptureTime;
			}
		}

		static void RefreshThumbnailTiles(Control parent, VirtualImagesObject vio)
		{
			foreach (Control c in parent.Controls)
			{
				ThumbnailImageViewer tile = c as ThumbnailImageViewer;
				if ((tile != null) && (tile.virtualimageObject != null) && (tile.virtualimageObject.IdVirtualImages_Global == vio.IdVirtualImages_Global))
				{
					CopyThumbnailFields(vio, tile.virtualimageObject);
					tile.boolIsImageChanged = true;
					tile.Invalidate(true);
				}
				else
				{
					RefreshThumbnailTiles(c, vio);
				}
			}
		}

		#endregion
	}
}
