/*
 * Defines node kinds for the folder, album and keyword trees, directions of movement between
 * images, and image load states.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.XPath;

namespace EasyDigitalPhotoEditor
{
	public enum FolderNodeTypes
	{
		ROOTGROUPFOLDERNODE = 0,
		FOLDERNODE = 1,
		GROUPNODE = 2
	}


	public enum AlbumNodeTypes
	{
		ROOTGROUPALBUMNODE = 0,

		DATEFILTERALBUM = 1,
		DATEFILTERALBUM_YEAR = 2,
		DATEFILTERALBUM_MONTH = 3,
		DATEFILTERALBUM_DAY = 4,

		ALLALBUM = 5,
		ALBUMNODE = 6,
		GROUPNODE = 7
	}


	public enum KeywordNodeTypes
	{
		ROOTGROUPKEYWORNODE = 0,
		ALLKEYWORD = 1,
		KEYWORDNODE = 2,
		GROUPNODE = 3,
	}


	public enum MAINMOVEMENT
	{
		MOVING_TO_NEXT = 1,
		MOVING_TO_PREV = 2,
		UNKNOWN = 0,
		BOTH = 3,
		JUST_CURRENT_GOTO = 4,
	}


	public enum ENUM_IMAGE_STATUS
	{
		/// <summary>
		/// The explicit values leave gaps, with ERROR at -1 and ORIGINAL at 5, so the members
		/// cannot be treated as a dense range starting at 0.
		/// </summary>
		UNKNOWN = 0, ERROR = -1, THUNBNAIL = 2 , FROMCASH = 3, ORIGINAL = 5
	} //Графика либо загружается, либо отображается, либо имеет ошибку
}
