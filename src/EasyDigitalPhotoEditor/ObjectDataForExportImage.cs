/*
 * Holds the settings for exporting one image in public fields with no methods, so callers set and
 * read them directly. The fields cover where to write the file, the output format and quality, how
 * to resize or fit it, the fill color, metadata, interpolation and sharpening parameters.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Web;

namespace EasyDigitalPhotoEditor {
    public class ObjectDataForExportImage {
        public int intIdOfVIO = 0;
        public string str_pathToExport = "";
        public string str_filenameToExport = "";
        public string str_fullPathToExport = "";
        public bool isUseOriginalSize = true;
        public bool isDonotEnlaregeImage = false;
        public int int_quality = -1;
        public int counter = -1;
        public Reestr.ENUM_TYPEOFEXPORTFILES typeofexportfiles = Reestr.ENUM_TYPEOFEXPORTFILES.JPEG;
        public Reestr.ENUM_EXPORTMODES exportmode = Reestr.ENUM_EXPORTMODES.FIT;
        public Reestr.ENUM_FITMODES fitmode = Reestr.ENUM_FITMODES.WidthHeight;
        /// <summary>
        /// Color.FromArgb with three arguments gives opaque black, with alpha 255.
        /// </summary>
        public Color cropcolor = Color.FromArgb(0, 0, 0);
        public int new_width = 128;
        public int new_height = 128;
        public bool isIncludeExifMetadata = true;
        public int interpolationIndex = 1;
        public bool isMakeShurper = false;
        public float float_Shurper_radius1 = 1.0f;
        public float float_Shurper_amount1 = 1.0f;
        public int int_Shurper_Thresold_value1 = 1;
        public string strFilenameMask = "";
        /// <summary>
        /// Captured when the object is constructed, so each new instance starts with its own
        /// creation time.
        /// </summary>
        public DateTime capturedate = DateTime.Now;
    }
}
