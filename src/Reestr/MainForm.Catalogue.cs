using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;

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
	}
}
