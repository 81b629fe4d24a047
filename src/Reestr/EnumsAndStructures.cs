/*
 * Shared value types for the photo program. They include a zoom preset that pairs a factor with a
 * display name, and enums for active windows and panels, export file types and modes, zoom,
 * rotation, fit and resize modes, program modes, subsystems, speed settings and the kind of the
 * last selection. Several enums use explicit, non-contiguous values, so each member is identified
 * by its number, not its position.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.XPath;

namespace Reestr
{
	public struct ZoomValueItem 
	{
		public double value;
		public string name;
	}

    public enum ENUM_PROGRAM_Active_Windows : int
    {
        NONE = 0,
        MAINVIEW = 1,
        EXPORT = 2,
        EFFECTS = 3,
        FILTERS = 4,
        BASIC = 5,
        COLORADJ = 6,
        SLIDESHOW = 7
    }

    /// <summary>
    /// Panels are grouped by number range: basic adjustments at 1, 2 and 6, main views from 97 to
    /// 101, colour adjustments in the 2000s and effect panels in the 3000s.
    /// </summary>
    public enum ENUM_PROGRAM_Active_Panels : int
    {
        NONE = 0,

		Edit_BA_Straighten = 2,
		Edit_BA_Resize = 1,
		Edit_BA_Crop = 6,


        MainView = 99,
        EXPORT = 98,
        FILTERS = 97,
        SLIDESHOW = 100,
        FULLSCREEN = 101,

        EditCABrightnessAndContrast = 2001,
        EditCASaturation = 2002,
        EditCAColorize = 2003,
        EditCAColorBalance = 2004,
        EditCAColorStretch = 2005,
        EditCALevels = 2006,

        Edit_EFUnSharpMask_Panel = 3001,
        Edit_EFNoise_Panel = 3002,
        Edit_EFJitter_Panel = 3003,
        Edit_EFGaussianBlur_Panel = 3004,
        Edit_EFSepia_Panel = 3005,
        Edit_EFEdge_Panel = 3006,
        Edit_EFSoftLight_Panel = 3007,
        Edit_EFEffect1_Panel = 3008,
        Edit_EFSoftFocuse_Panel = 3008

    }

	public enum ENUM_FITMODES : int
	{
		WidthHeight = 0,
		Width = 1,
		Height = 2,
	}

    public enum ENUM_TYPEOFEXPORTFILES : int
    {
        JPEG = 0,
        Bitmap = 1,
        GIF = 2,
        PNG = 3,
        TIFF = 4
    }

    public enum ENUM_ZOOM_MODES : int
    {
        ZOOM_MODES_FIT = 0,
        ZOOM_MODES_FILL = 1,
        ZOOM_MODES_AS_IS = 2,
        ZOOM_MODES_CUSTOM = 3
    }

    /// <summary>
    /// The codes skip 16, going from 15 to 17, so a value cannot be derived by counting members.
    /// </summary>
    public enum ENUM_CXIMAGE_FORMATS : int
    {
        CXIMAGE_FORMAT_UNKNOWN = 0,

        CXIMAGE_FORMAT_BMP = 1,
        CXIMAGE_FORMAT_GIF = 2,
        CXIMAGE_FORMAT_JPG = 3,

        CXIMAGE_FORMAT_PNG = 4,
        CXIMAGE_FORMAT_ICO = 5,
        CXIMAGE_FORMAT_TIF = 6,
        CXIMAGE_FORMAT_TGA = 7,
        CXIMAGE_FORMAT_PCX = 8,
        CXIMAGE_FORMAT_WBMP = 9,
        CXIMAGE_FORMAT_WMF = 10,
        CXIMAGE_FORMAT_JP2 = 11,
        CXIMAGE_FORMAT_JPC = 12,
        CXIMAGE_FORMAT_PGX = 13,
        CXIMAGE_FORMAT_PNM = 14,
        CXIMAGE_FORMAT_RAS = 15,
        CXIMAGE_FORMAT_MNG = 17,
        CXIMAGE_FORMAT_SKA = 18,
        CXIMAGE_FORMAT_RAW = 19
    }

    public enum ENUM_PROGRAM_MODES : int
    {
        VIEW = 0,
        ORGANIZE = 1,
        EDIT = 2,
        SLIDESHOW = 3,
        FULLSCREENVIEW = 10,
        EXPORT = 99
    }

    public enum SubSystems : int
    {
        MAIN = 0,
        TITUL = 1,
        USERS = 2,
        LISTEDU = 3,
        REKVIZITI = 4,
        KURGROUPS = 5,
        ZAJAV = 6,
        EKON_CLASSIFIC = 7,
        FUNC_CLASSIFIC = 8,
        MAINPHOTOVIEW = 9,
        GEOGRAPHY = 10,
        RIGHTS = 11,
        IMAGESLIST = 12,
        FOLDERSANDALBUMS = 13,
        NAVIGATOR = 14,
        LEVELS = 15,
        EDITWINDOW_BASIC = 16,
        EDITWINDOW_COLORADJ = 17,
        EDITWINDOW_EFFECTS = 18,
        EDIT = 19,
        EXPORT = 20,
        /// <summary>
        /// With no explicit value, SLIDESHOW takes the previous value plus one, which is 21.
        /// </summary>
        SLIDESHOW
    }

    public enum ENUM_SPEED_MODES
    {
        FAST = 0,
        NORMAL = 1,
        BESTQUALITYANDSLOW = 2
    }

	/// <summary>
	/// The numbering differs from ENUM_FITMODES: here width only is 0, while ENUM_FITMODES uses 0
	/// for width and height. Values of one therefore cannot be cast to the other.
	/// </summary>
	public enum ENUM_FitMode : int
	{
		Width_only = 0,
		Height_only = 1,
		Width_and_height = 2,
	}

	public enum ENUM_ResizeMode : int
	{
		Enlarge_or_reduce = 0,
		Enlarge_only = 1,
		Reduce_only = 2
	}
	
	public enum ENUM_EXPORTMODES : int
    {
        FIT = 0,
        Stretch = 1,
        Center = 2,
        Crop = 3
    }

	
	public enum ENUM_TYPE_OF_SELECTION_OF_LastEditedImage : int
	{
		FROMORIGINALFILE = 0,
		FROMCASHEDOFORIGINAL = 1,
		FROMLastCashedEditing = 2
	}
	
	/// <summary>
	/// The codes are sparse (1, 2, 5, 100 and 200), so none can be computed from another.
	/// </summary>
	public enum ENUM_ROTATE : int
    {
        LEFT = 1,
        RIGHT = 2,
        ROTATE180 = 5,
        MIRROR_X = 100,
        MIRROR_Y = 200
    }
	
	/// <summary>
	/// Selections split into tree kinds 0 to 2, date-filter levels 10 to 12, the all-dates filter
	/// at 1000 and a new-current-file marker at 2222.
	/// </summary>
	public enum ENUM_LAST_SELECT_TYPE : int
	{
		FOLDER = 0,
		ALBUM = 1,
		KEYWORD = 2,

		FILTERALBUM_YEAR = 10,
		FILTERALBUM_MONTH = 11,
		FILTERALBUM_DAY = 12,
		FILTERALBUM_ALL = 1000,
		
		NEWCURRENTFILE = 2222
	
	
	}
}
