/*
 * Holds the state of the main window: native imports, menu and toolbar controls, dock windows,
 * worker threads, work stacks and many bool and int flags. The native imports fall into two
 * groups: message helpers in wm.dll that go with the Win32 WM_COPYDATA id, and image functions in
 * CxImageFrame.dll that pass bitmap handles as IntPtr and return results through IntPtr or ref
 * arguments. Work for background threads is kept in non-generic Stack and Queue objects, each
 * paired with int counters and bool "running" flags that no code here updates. A block of delegate
 * types and matching fields gives fixed signatures for updating controls through Invoke. GS and an
 * empty method are the only methods with bodies; the rest is declarations and field initializers.
 */
#region USING DECLARATIONS

using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;
using Reestr.SubSystemForms;
using EasyDigitalPhotoEditor;
using EasyDigitalPhotoEditor.EditWindows;
using System.Security.Cryptography;
using Microsoft.Win32;
#endregion USING DECLARATIONS

namespace Reestr
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Wolf

        /// <summary>
        /// Library name shared by the message imports below. DllImport loads the library and binds
        /// each entry point at its first call, so a missing wm.dll shows up as a
        /// DllNotFoundException at that call, not when the form is created.
        /// </summary>
        private const string WmCpyDta = "wm.dll";
        /// <summary>
        /// The Win32 WM_COPYDATA message id, the message Windows uses to pass a block of data from
        /// one window to another, even across processes; a window procedure compares incoming
        /// message ids with this value.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// Takes no arguments and returns an int from wm.dll; like the next import, it fixes no
        /// buffer itself, so any size it reports has to be applied by the caller.
        /// </summary>
        [DllImport(WmCpyDta, EntryPoint = "WmCpyDta_MaxTagLen")]
        private static extern int WmCpyDta_MaxTagLen();
        [DllImport(WmCpyDta, EntryPoint = "WmCpyDta_MaxDataLen")]
        private static extern int WmCpyDta_MaxDataLen();
        /// <summary>
        /// The two StringBuilder arguments are marshaled as writable native buffers sized to their
        /// current Capacity, and the marshaler doesn't grow them, so each builder must be created
        /// with enough room before the call. The bool result uses the default 4-byte Win32 BOOL
        /// marshaling. The handles and lParam are passed as 32-bit ints.
        /// </summary>
        [DllImport(WmCpyDta, EntryPoint = "WmCpyDta_GetMessage_sTagData")]
        private static extern bool WmCpyDta_GetMessage_sTagData(int hReceiver, int hSender, int lParam,
            System.Text.StringBuilder lpTag, System.Text.StringBuilder lpData);
        /// <summary>
        /// No CharSet is set on this import, so the default Ansi marshaling applies and the char
        /// goes across as a single ANSI byte, not a UTF-16 unit.
        /// </summary>
        [DllImport(WmCpyDta, EntryPoint = "WmCpyDta_SetEncrypt")]
        private static extern void WmCpyDta_SetEncrypt(char c);
        /// <summary>
        /// Returns an int message id from the library; WmCpyDta_SetMessageId below accepts one, so
        /// reading a base id and then setting a derived one is possible with just these two calls.
        /// </summary>
        [DllImport(WmCpyDta, EntryPoint = "WmCpyDta_BaseDefaultMsgId")]
        private static extern int WmCpyDta_BaseDefaultMsgId();
        [DllImport(WmCpyDta, EntryPoint = "WmCpyDta_SetMessageId")]
        private static extern void WmCpyDta_SetMessageId(int iMsgId);
        #endregion

        /// <summary>
        /// Public, so any code holding the form can reach this waiter object; it stays null until
        /// assigned.
        /// </summary>
        public WaiterAddNewFolder waiter1;
        /// <summary>
        /// GS reads ML.dict, so ML must be assigned before the first GS call or that call throws
        /// NullReferenceException.
        /// </summary>
        public MultiLanguage ML;

        #region CxImageStuff 

        #region CxImageFrame.dll functions

        /// <summary>
        /// CharSet.Auto marshals strings as UTF-16 on Windows NT-based systems. The two ref string
        /// outputs are passed in and copied back, so the caller's variables may hold new strings
        /// after the call.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int CheckKeyFunction(string Key1, string Name1, ref string m_out1, ref string m_out2);

        /// <summary>
        /// Returns an int with no arguments; no mapping of the value to a bool is done here, so
        /// callers compare it themselves.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int IsRegisteredFunction();

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int IsValidKeyFunction(string Key);

        /// <summary>
        /// Both strings are ref, so callers must pass assigned variables (C# requires that for ref)
        /// and read the values the native side sets after the call.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int GetRegistrationInformationFunction(ref string m_Key, ref string m_Name);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int CheckKeyAndDecryptFunction(string Key1, string Name1);

        /// <summary>
        /// Total and Left come back through ref ints; the int return value is separate from them
        /// and both have to be read.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int GetTrialDaysFunction(ref int Total, ref int Left);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int GetRegistrationCode();

        /// <summary>
        /// The only import with CharSet.Ansi: the string is turned into the system ANSI code page
        /// on the way in and back into a .NET string on return, so characters outside that code
        /// page don't round-trip.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Ansi)]
        public static extern int GetAnsiStringFromNativeCode(ref string inOutString);
        #endregion CxImageFrame.dll functions

        #region Changed for external strings

        /// <summary>
        /// All fifteen parameters are ref, the file name included: four strings in, five floats,
        /// four ints, one 64-bit long and a final string out. Strings use UTF-16. Each argument
        /// needs an assigned variable at the call site.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern int GetFullExif(ref string fullname,
                                              ref string m_make,
                                              ref string m_model,
                                              ref string m_artist,
                                              ref float m_focal_len,
                                              ref float m_iso_speed,
                                              ref float m_shutter,
                                              ref float m_flash_used,
                                              ref float m_aperture,
                                              ref int m_width,
                                              ref int m_height,
                                              ref int m_tiff_compress,
                                              ref int m_tiff_bps,
                                              ref long m_timestamp,
                                              ref string str
                                            );
        #endregion Changed for external strings

        #region Treatment

        /// <summary>
        /// Each Treatment import takes a source bitmap handle plus filter settings and returns an
        /// IntPtr. The garbage collector doesn't track IntPtr values, so nothing in .NET frees what
        /// these calls return; the handle has to be released explicitly, and DeleteObject below
        /// takes such a handle.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetEdgeImageFromEnother(IntPtr hBmpSource, long size);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetGaussianBlurImageFromEnother(IntPtr hBmpSource, float radius);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetJitterImageFromEnother(IntPtr hBmpSource, int radius);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetNoiseImageFromEnother(IntPtr hBmpSource, int level);

        /// <summary>
        /// Radius and amount are floats, threshold an int; the three are passed as given, with no
        /// range checks on the managed side.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetUnsharpMaskImageFromEnother(IntPtr hBmpSource, float radius, float amount, int threshold);

        /// <summary>
        /// The only Treatment import with a double; method is a plain int, so any enum a caller
        /// uses must be cast.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetHistogramStretchImageFromEnother(IntPtr hBmpSource, int method, double threshold);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetGammaImageFromEnother(IntPtr hBmpSource, float gamma);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetGammaRGBImageFromEnother(IntPtr hBmpSource, float gammaR, float gammaG, float gammaB);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetColorizeImageFromEnother(IntPtr hBmpSource, int hue, int saturation, float blend);

        /// <summary>
        /// bLinkedChannels uses the default 4-byte BOOL marshaling, same as the bool results
        /// elsewhere here.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetSolarizedImageFromEnother(IntPtr hBmpSource, int level, bool bLinkedChannels);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetShiftRGBImageFromEnother(IntPtr hBmpSource, int r1, int g1, int b1);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetSaturateImageFromEnother(IntPtr hBmpSource, int saturate, int type);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetDarkerImageFromEnother(IntPtr hBmpSource, int brightness, int contrast);

        #endregion Treatment

        #region CroppingStuff
        /// <summary>
        /// Besides the source bitmap it takes a device-context handle, and the crop area is given
        /// as four edge coordinates (left, top, right, bottom) rather than a position and size.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetCroppedHbitmapFromEnotherImage(IntPtr hdc, IntPtr inbmp, int left, int top, int right, int bottom);
        #endregion

        #region RotatingStuff

        /// <summary>
        /// boolAutoCrop is an int, not a .NET bool, so the caller passes a number; typeOfResample
        /// is likewise a plain int.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetRotatedHbitmapOfImage(IntPtr hdc, IntPtr inbmp, float angle, int typeOfResample, int boolAutoCrop);

        #endregion

        /// <summary>
        /// Declared against CxImageFrame.dll, so calls go to that library's export with this name.
        /// It takes any IntPtr handle and returns a BOOL marshaled as bool.
        /// </summary>
        [DllImport("CxImageFrame.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        #region Test && QuickLoad
        /// <summary>
        /// GetBitmap2 and GetBitmap share one signature: a device context, a source bitmap handle
        /// and an int, returning an IntPtr handle.
        /// </summary>
        [DllImport("CxImageFrame.dll")]
        public static extern IntPtr GetBitmap2(IntPtr hdc, IntPtr inbmp, int gradus);

        [DllImport("CxImageFrame.dll")]
        public static extern IntPtr GetBitmap(IntPtr hdc, IntPtr inbmp, int gradus);

        /// <summary>
        /// Same shape as GetBitmap with an extra string, marshaled as UTF-16 because of
        /// CharSet.Unicode.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetBitmap7(IntPtr hdc, IntPtr inbmp, int gradus, string str);

        #endregion

        #region ENTRY POINT TO GET HBITMAP DIRECTLY FROM THEFILE
        /// <summary>
        /// Loads straight from a file path; ENUM_CXIMAGE_FORMATS is an enum, so it crosses as its
        /// underlying integer value and must match the numbering the library expects.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetHbitmapOfFile(IntPtr hdc, string filename, ENUM_CXIMAGE_FORMATS format);

        /// <summary>
        /// Like GetHbitmapOfFile but with two int settings instead of a format enum; the result is
        /// again an unmanaged handle.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetHbmpOrientation(IntPtr hdc, string filename, int orrrr, int type);

        /// <summary>
        /// Takes and returns a single int; no handles or strings are involved.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern int Getint(int inint);
        #endregion

        #region TEST ENTRIES OF RESIZING
        /// <summary>
        /// Target size is given in pixels by newWidth and newHeight; typeOfResample is an int
        /// chosen by the caller.
        /// </summary>
        [DllImport("CxImageFrame.dll")]
        public static extern IntPtr GetResizedHbitmapOfImage(IntPtr hdc, IntPtr inbmp, int newWidth, int newHeight, int typeOfResample);

        /// <summary>
        /// Adds two int modes to the resize parameters; as with the others, the returned handle
        /// isn't freed by the garbage collector.
        /// </summary>
        [DllImport("CxImageFrame.dll")]
        public static extern IntPtr GetExportedHbitmapOfImage(IntPtr hdc, IntPtr inbmp, int newWidth, int newHeight, int typeOfResample, int exportmode, int fitmode);
        #endregion

        #region IsFile Decoded
        /// <summary>
        /// Private, unlike most imports here, so only MainForm code can call it; it takes the same
        /// format enum as GetHbitmapOfFile.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        private static extern bool IsFileDecoded(string filename, ENUM_CXIMAGE_FORMATS format);
        #endregion IsFile Decoded

        /// <summary>
        /// Returns nothing directly: the original size and two bitmap handles come back through ref
        /// arguments, so a caller gets two unmanaged handles from one call and has to release each.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern void GetResizedHbitmapOfFileWithInformationAndImage(IntPtr hdc, string filename,
            int newWidth, int newHeight, int typeOfResample,
            ref int originalWidth, ref int originalHeight,
            int orientation, ref IntPtr outputHBitmap, ref IntPtr outputThumbnail, int type);
        #endregion CxImageStuff

        public void regprogforgiveawayoftheday()
        {
        }

        /// <summary>
        /// Both flags start false, as bool fields do by default, until something sets them.
        /// </summary>
        public bool boolIsProgramRegistered;
        public bool boolIsProgramCanRun;

        /// <summary>
        /// Static, so one mutex slot is shared by every MainForm object and lasts for the whole
        /// process.
        /// </summary>
        private static System.Threading.Mutex mainmutex;
        /// <summary>
        /// Private and false by default; nothing here sets it.
        /// </summary>
        private bool clearAllDbBeforeStart;


        #region Parameters Check

        /// <summary>
        /// Public flags, all false until assigned; the bool_ss_ group of four is separate from the
        /// two flags above it.
        /// </summary>
        public bool bool_isFilterActive_old;
        public bool bool_isExportingInProgress;

        public bool bool_ss_showRating;
        public bool bool_ss_showExifDetail;
        public bool bool_ss_showFalename;
        public bool bool_ss_showCaptureTime;

        #endregion Parameters Check


        #region Drag&&Drop
        public bool _Dragging = false; // in the beginning it is false, when drag>>>> it is true so than drag finished 
        // it is false and we perform an operation that we need
        #endregion Drag&&Drop
        public int _DragSource = 0;  // this property is used to determine whose  the dragging process that is nexessary to perform an operation that we need
        /// <summary>
        /// Plain int, zero until assigned; nothing here keeps it in step with any selection
        /// control.
        /// </summary>
        public int int_numberOfSelectedImages;
        public bool isTheProgramRunTheFirstTime; // it teste whether the program is run for the first time
        // it is used also in option forms and others
        public int intTemp_CropProportions_x; // in option we create the values whose are temporary to save 
        public int intTemp_CropProportions_y;

        /// <summary>
        /// Public ImageList, null until assigned; not the same object as imageList_Global or
        /// imageListForTabPages.
        /// </summary>
        public System.Windows.Forms.ImageList ilGlobalImagelist;

        //---- Program Status
        public ENUM_PROGRAM_Active_Panels currentActivePanelType;
        /// <summary>
        /// Kept next to currentActivePanelType; the two are independent enum fields and nothing
        /// here keeps them consistent.
        /// </summary>
        public ENUM_PROGRAM_Active_Windows currentActivePanelWindow;


        /// <summary>
        /// An ordinary bool with no volatile or lock; if threads share it, reads and writes have no
        /// synchronization.
        /// </summary>
        public bool boolWaiterStop;
        /// <summary>
        /// Field initializers run before the constructor body, so both frame objects exist as soon
        /// as a MainForm is constructed.
        /// </summary>
        ThumbnailFrame frame = new ThumbnailFrame();
        ThumbnailFrameLargeSahdow largeframe = new ThumbnailFrameLargeSahdow();


        #region Ini file work
        /// <summary>
        /// Two separate IniFileWorker fields, one for startup parameters and one for options; both
        /// stay null until assigned.
        /// </summary>
        private IniFileWorker iniFileWorker_InitParams;
        private IniFileWorker iniFileWorker_Options;
        #endregion Ini file work


        #region Loadings

        /// <summary>
        /// Public Thread field; holding it allows other code to check or join the thread after it
        /// starts.
        /// </summary>
        public System.Threading.Thread loading_thread;
        /// <summary>
        /// Private and false by default; nothing here sets it.
        /// </summary>
        bool isItAllOk;
        Loading loadingDlg; // it is the picture like the watch... it is jusy icon while the program is working

        #endregion //Loadings

        /// <summary>
        /// Static, so one reference is shared by all MainForm objects; it is null until assigned.
        /// </summary>
        public static MainForm Instance;

        /// <summary>
        /// A DockPanel Suite delegate that maps each persist string to a content window when a
        /// saved dock layout is loaded; it must be set before such a load.
        /// </summary>
        WeifenLuo.WinFormsUI.Docking.DeserializeDockContent m_deserializeDockContent;

        /// <summary>
        /// Dock windows and forms of the main window, each null until created.
        /// </summary>
        public ImagesListForm form_ImagesList;
        public SlideShow form_slideshow;
        public BasicEditWindow editWindow_Basic;
        public ColorAdjustmentsEditWindow editWindow_ColorAdjustments;
        public EffectsEditWindow editWindow_Effects;
        public MainPhotoViewWindow main_photo_privew;
        public NavigatorToolWindow navigatortool_form;
        public FoldersAndAlbumsForm form_foldersandalbums;
        public ExportForm form_export;


        /// <summary>
        /// Three independent flags, false by default.
        /// </summary>
        public bool ini_bool_ExtPanel1;
        public bool ini_bool_ExtPanel2;
        public bool ini_bool_ExtPanel3;

        /// <summary>
        /// The dialog field and the ready flag are separate; nothing here ties the flag to the
        /// dialog's state.
        /// </summary>
        public IndexingImagesDialogWaiter indexingImagesDialogWaiter;
        public bool boolIsAllHashesReadReady;

        /// <summary>
        /// Private Thread field, null until a thread is assigned.
        /// </summary>
        Thread LoadingFirstImage;
        public bool WaitingForRefresh;
        /// <summary>
        /// A non-generic ArrayList, so items are stored as object and reading them needs a cast.
        /// </summary>
        public System.Collections.ArrayList Extensions;
        private bool Recursive;
        /// <summary>
        /// Holds one ENUM_IMAGE_STATUS value; it starts at the enum's zero value.
        /// </summary>
        public ENUM_IMAGE_STATUS LastCurrentSatatus;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuItemHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem MenuItemAbout;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ImageList imageListForTabPages;
        /// <summary>
        /// Designer container: components added to it are disposed together with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public bool boolIsNeedToRefresh;

        /// <summary>
        /// Non-generic ArrayList; items come back as object and need a cast.
        /// </summary>
        public System.Collections.ArrayList arrayCurrentListOfVirtualImages;

        /// <summary>
        /// The thumbnail work list has both a Stack and a Queue. The Stack (imported photos) gives
        /// last-added-first order and the Queue (the photos the images list shows) gives
        /// first-in-first-out order. Neither is synchronized, so the threads below must coordinate
        /// their access.
        /// </summary>
        public System.Collections.Stack stackForThumbNails;
        public System.Collections.Queue queueForShownThumbNails;


        /// <summary>
        /// A separate int next to the stack; nothing here keeps it equal to the stack's Count.
        /// </summary>
        public int int_forstatus_N_stackForThumbNails;

        /// <summary>
        /// Another non-generic Stack: the last object pushed is the first one popped.
        /// </summary>
        public System.Collections.Stack stackForNewAddedFiles;


        /// <summary>
        /// Like int_forstatus_N_stackForThumbNails, this int is not updated by the stack itself.
        /// </summary>
        public int int_forstatus_N_stackForNewAddedFiles;


        /// <summary>
        /// A second counter for the same stack; the two ints are separate fields.
        /// </summary>
        public int intCountOfStackForForNewAddedFiles;

        /// <summary>
        /// Private parameter objects, null until assigned; local_param_retate_type holds an
        /// ENUM_ROTATE beside them.
        /// </summary>
        EPRotate parametesSet_Rotate;
        ENUM_ROTATE local_param_retate_type;
        EPAutoLevels parametesSet_AutoLevels;
        EPAutoContrast parametesSet_AutoContrast;
        EPAutoColorEnhance parametesSet_AutoColorEnhance;




        /// <summary>
        /// Public data model references, null until assigned.
        /// </summary>
        public DataModel_Local1 dm_local;
        public DataModel_TN1 dm_tn;

        /// <summary>
        /// Three groups of six flags follow the same pattern: unprefixed, N and P, each with three
        /// in-process and three loaded flags ending in TN, C and O. All are false by default and
        /// are not synchronized.
        /// </summary>
        public bool ImageINProcessTN;
        public bool ImageINProcesC;
        public bool ImageINProcesO;

        public bool ImageLoadedTN;
        public bool ImageLoadedC;
        public bool ImageLoadedO;

        //N
        public bool NImageINProcessTN;
        /// <summary>
        /// Second group, same layout as the unprefixed flags above.
        /// </summary>
        public bool NImageINProcesC;
        public bool NImageINProcesO;

        public bool NImageLoadedTN;
        public bool NImageLoadedC;
        public bool NImageLoadedO;

        //P
        public bool PImageINProcessTN;
        /// <summary>
        /// Third group, same layout again.
        /// </summary>
        public bool PImageINProcesC;
        public bool PImageINProcesO;

        public bool PImageLoadedTN;
        public bool PImageLoadedC;
        public bool PImageLoadedO;


        /// <summary>
        /// Another separate counter; it has no link to a stack's Count.
        /// </summary>
        public int intCountOfStackForStackForThumbNails;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        public System.Windows.Forms.ToolStripButton toolStripButton_Organize;
        public System.Windows.Forms.ToolStripButton toolStripButton_Edit;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        /// <summary>
        /// Holds one ENUM_PROGRAM_MODES value; it starts at the enum's zero value.
        /// </summary>
        public ENUM_PROGRAM_MODES currentProgramMode;

        private System.Windows.Forms.ToolStripMenuItem navigatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton_SlideShow;
        private System.Windows.Forms.ToolStripButton toolStripButton_Viewer;
        private System.Windows.Forms.ToolStripButton toolStripButton_Export;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_NumberOfImages;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_TypeOfCurrentImage;
        /// <summary>
        /// Public, unlike most status labels here, so other windows can write to it directly.
        /// </summary>
        public ToolStripStatusLabelWithBar StatusBar_FileName;

        /// <summary>
        /// Public Image field; an Image holds GDI+ resources until it is disposed.
        /// </summary>
        public System.Drawing.Image imgPreviousPictureForShowingLoadingImage;
        /// <summary>
        /// The only flag in this group that starts true.
        /// </summary>
        public bool boolIsMustShowLoadingPicture = true;
        public bool boolIsThreadRuning = false;
        /// <summary>
        /// Explicitly null, which is also the default.
        /// </summary>
        public VirtualImagesObject currentImageObject = null;

        public AllFilesListFrame allFilesListFrame;
        /// <summary>
        /// Starts at 0, the first position of a zero-based list.
        /// </summary>
        private int intIndexOfFileOfCurrentDirectory = 0;
        private bool isInsOn = false;

        /// <summary>
        /// A double kept separately from ZoomValuesArray.
        /// </summary>
        private double temp_currentZoomFactor;
        private System.Windows.Forms.ToolTip toolTip2;



        /// <summary>
        /// Explicitly false, which is also the default.
        /// </summary>
        public bool boolIsPreparePreviewThreadRuning = false;

        public System.Collections.ArrayList AllFilesOfCurrentDirArray;
        /// <summary>
        /// Created when the form is constructed, so it is never null unless replaced.
        /// </summary>
        public FolderNode fn = new FolderNode();

        /// <summary>
        /// Private int, zero until set.
        /// </summary>
        private int iNumberOfFiles;

        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_prev;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_next;
        /// <summary>
        /// Windows Forms timers raise Tick on the UI thread, so a handler can touch controls
        /// directly, but a slow handler freezes the window while it runs.
        /// </summary>
        private System.Windows.Forms.Timer timer1_1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton_Prev;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_options;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_mousewheelbehavior;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_holdCtrltoNavigate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_holdCtrltozoom;
        private System.Windows.Forms.Timer timer_MainRefresher;
        #region INVOKING DELEGATES
        /// <summary>
        /// Each delegate type fixes a signature for a UI update, so a method with that signature
        /// can be passed to Control.Invoke or BeginInvoke from a worker thread.
        /// </summary>
        private delegate void SetToolStripEnableDelegate(ToolStrip ProgBar, bool isEnabled);
        private delegate void SetUlFormDelegate(Form form);
        private delegate void SetUlLabelDelegate(Label label);
        private delegate void SetUlFormWindowDelegate(FormWindowState wstate);
        private delegate void SetUlPictureBoxDelegate(PictureBox pbox);
        private delegate void SetUlRichTextBoxDelegate(RichTextBox richbox);
        private delegate void SetUlTIVDelegate(ThreadInvokingValues tiv);
        private delegate void SetUlToolStripStatusLabelDelegate(ToolStripStatusLabel statusLabel, string text, bool boolVisible, System.Drawing.Image image);
        private delegate void SetUlToolStripStatusLabelDelegate2(string text, bool boolVisible);
        private delegate void SetUlToolStripStatusLabelImageDelegate(ToolStripStatusLabel statusLabel, string text, bool boolVisible, System.Drawing.Image image);
        /// <summary>
        /// Carries a label, text, visibility, an image and a double percent in one call.
        /// </summary>
        private delegate void SetUlToolStripStatusLabelWithBarDelegate(ToolStripStatusLabelWithBar statusLabel,
                                                                       string text, bool boolVisible,
                                                                       System.Drawing.Image image, double percent);
        /// <summary>
        /// Takes the percent as a string, unlike the double used by the status-bar delegate above.
        /// </summary>
        private delegate void SetUlLabelWithBarDelegate(LabelWithBar statusLabel, string text, string percent);
        /// <summary>
        /// Pairs a full-screen form with an ImageStatusTransitionTIV in one call.
        /// </summary>
        private delegate void SetUlSSDelegate(EasyDigitalPhotoEditor.Windows.FullScreenForm FSForm, ImageStatusTransitionTIV tIVofTH);

        /// <summary>
        /// One field per delegate type above, each null until a method is assigned to it.
        /// </summary>
        private SetToolStripEnableDelegate ulSetToolStrEnableDelegate;
        private SetUlFormDelegate ulSetFormDelegate;
        private SetUlLabelDelegate ulSetLabelDelegate;
        private SetUlFormWindowDelegate ulSetFormWindowDelegate;
        private SetUlPictureBoxDelegate ulSetPictureBoxDelegate;
        private SetUlRichTextBoxDelegate ulSetRichTextBoxDelegate;
        private SetUlTIVDelegate ulSetTIVDelegate;
        private SetUlToolStripStatusLabelDelegate ulSetToolStripStatusLabelDelegate;
        private SetUlToolStripStatusLabelDelegate2 ulSetToolStripStatusLabelDelegate2;
        private SetUlToolStripStatusLabelImageDelegate ulSetToolStripStatusLabelImageDelegate;
        private SetUlToolStripStatusLabelWithBarDelegate ulSetToolStripStatusLabelWithBarDelegate;
        private SetUlLabelWithBarDelegate ulSetLabelWithBarDelegate;
        private SetUlSSDelegate ulSetSSDelegate;
        #endregion

        private System.Windows.Forms.ImageList imageList_Global;
        private System.Windows.Forms.ToolStripButton toolStripButton_ModeLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        #region MULTIMONITOR - FULLSCREEN
        /// <summary>
        /// Private ints, zero until set.
        /// </summary>
        private int intNumberOfMonitors;
        private int indexOfMainMonitor;

        /// <summary>
        /// Explicitly false, which is also the default.
        /// </summary>
        public bool boolIsShowFullScreenInAllMonitors = false;
        public bool boolIsFullScreenMode;
        /// <summary>
        /// One full-screen form reference, separate from slide1 and slide2 below.
        /// </summary>
        EasyDigitalPhotoEditor.Windows.FullScreenForm fsf;
        #endregion MULTIMONITOR

        #region SHUTTER SPEED STRINGS FOR PROPERTIES

        /// <summary>
        /// Non-generic ArrayList; items are stored as object.
        /// </summary>
        public System.Collections.ArrayList ShutterSpeedStrings;


        #endregion

        #region ZoomValues
        /// <summary>
        /// Two separate lists; nothing here keeps their lengths or indexes matched.
        /// </summary>
        public System.Collections.ArrayList ZoomValueStrings;
        public System.Collections.ArrayList ZoomValuesArray;

        /// <summary>
        /// Holds one ENUM_ZOOM_MODES value; it starts at the enum's zero value.
        /// </summary>
        ENUM_ZOOM_MODES CurrentZoomType;

        #endregion

        #region Ctrl to Zoom
        public bool boolIsCtrlToZoom; // it tells whether the control ctrl is down
        #endregion Ctrl to Zoom

        /// <summary>
        /// Public flags, false by default.
        /// </summary>
        public bool boolIsLoadedThumbNailIsGood;
        public bool boolIsSlideShowMode;
        private System.Windows.Forms.ToolStripMenuItem mainViewWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ShowRatingStars;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_showMetadata;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_selectedphotos;
        /// <summary>
        /// Two full-screen form fields side by side, both null until created.
        /// </summary>
        EasyDigitalPhotoEditor.Windows.FullScreenForm slide1;
        EasyDigitalPhotoEditor.Windows.FullScreenForm slide2;

        /// <summary>
        /// Both are UI-thread Windows Forms timers, like timer1_1.
        /// </summary>
        private System.Windows.Forms.Timer timer_crossing;
        private System.Windows.Forms.Timer timer_slide;
        private bool boolWaitingForGoodPicture = false; //if this is false THERE IS NO PAUSE EXISTS , there can only be rest watiting...
        /// <summary>
        /// Explicitly false, which is also the default.
        /// </summary>
        private bool boolWaitingForCrossingFinish = false;
        /// <summary>
        /// Starts true, unlike the two flags above it.
        /// </summary>
        private bool boolIsSlaidshowWithPause = true;
        /// <summary>
        /// Static, so one image is shared by every MainForm object and holds its GDI+ resources
        /// until disposed.
        /// </summary>
        private static System.Drawing.Image propertyImage;

        /// <summary>
        /// Public dialog field, null until created.
        /// </summary>
        public System.Windows.Forms.OpenFileDialog openFileDialog_RelocateSelection;




        /// <summary>
        /// Starts at 0; plain int with no synchronization.
        /// </summary>
        private int waitingcounter = 0;
        /// <summary>
        /// Another non-generic Stack with its own counter field; the counter is not tied to Count.
        /// </summary>
        public System.Collections.Stack stackForVIOWichRenderedOk;
        public int int_forstatus_N_stackForVIOWichRenderedOk;

        #region THREADS FOR THUMBNAIL

        /// <summary>
        /// Thread fields, each null until a thread is assigned.
        /// </summary>
        Thread thread2;
        Thread thread22; //for background - slide show - that is we need to load 2 thumbnails for a short period of time in order that all to be good...
        /// <summary>
        /// Three more Thread fields, null by default, declared after thread2.
        /// </summary>
        Thread thread3;
        Thread thread4;
        Thread thread5;

        /// <summary>
        /// A single set of object and file fields shared by whatever code uses them, so two users
        /// at once would overwrite each other's values.
        /// </summary>
        OriginalFilesObject oiriginalfilesobject;
        FileData file;
        System.IO.FileInfo fi;
        System.IO.FileStream fs2;//For the Updating thumbnail stream

        public int intForWaiterCurrentFolderIdToAdd; //it is necessarily for the Waiter that the addbmest was added from anothe folder and to update the folderstructure

        ////////////////////////////THREADS//////////////////////////////////////////////
        bool boolThumbNailFactoryRunning; //it is forwaiteer process; it is like indicator... in order that there were no 2 thumbnail processes...
        /// <summary>
        /// Second flag of the same kind, separate from boolThumbNailFactoryRunning.
        /// </summary>
        bool boolThumbNailFactoryRunning2;


        /// <summary>
        /// Existing note covers this flag; the navigator flag below it is separate and false by
        /// default.
        /// </summary>
        bool boolNewAddedFilesFactoryRunning; // it works the same way..only for new added files
        bool boolNavigatorImageRunningRunning;

        /// <summary>
        /// Starts at 0; no code here changes it.
        /// </summary>
        public int intCountOfStack = 0;

        bool boolVIORenderFactoryRunning; // it works the same way..only for new added files


        /// <summary>
        /// Stack of pending render work with its own two int counters; the counters don't follow
        /// Count by themselves.
        /// </summary>
        public System.Collections.Stack stackForVIOWichMustRender;
        public int int_forstatus_N_stackForVIOWichMustRender;
        public int intCountOfStackForVIOWichMustRender;


        /// <summary>
        /// A second render stack with its own counters, separate from stackForVIOWichMustRender.
        /// </summary>
        public System.Collections.Stack stackForVIOWithIDSWichMustRender;
        public int int_forstatus_N_stackForVIOWithIDSWichMustRender;
        public int intCountOfStackForVIOWithIDSWichMustRender;
        /// <summary>
        /// A second set of per-file fields, set to null explicitly, which is also the default.
        /// </summary>
        OriginalFilesObject oiriginalfilesobject5 = null;
        FileData file5 = null;
        System.IO.FileInfo fi5 = null;
        System.IO.FileStream fs5 = null;

        /// <summary>
        /// Separate from boolVIORenderFactoryRunning; false by default.
        /// </summary>
        bool boolVIOWithIDSRenderFactoryRunning;

        /// <summary>
        /// Plain int, zero until set.
        /// </summary>
        public int int_lastCountOfVIOsWichMustExport;

        bool boolVIOExportFactoryRunning; // it works the same way..only for new added files


        /// <summary>
        /// Export stack and its two counters; like the others, non-generic and not synchronized.
        /// </summary>
        public System.Collections.Stack stackForVIOWichMustExport;
        public int int_forstatus_N_stackForVIOWichMustExport;
        public int intCountOfStackForVIOWichMustExport;
        #endregion THREADS FOR THUMBNAIL
        private System.Windows.Forms.ToolStripMenuItem addFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        /// <summary>
        /// Another UI-thread Windows Forms timer.
        /// </summary>
        private System.Windows.Forms.Timer timer_WaiterProcess;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton_Next;
        private System.Windows.Forms.ToolStripButton toolStripButton_AddFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cropToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem straightenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem brighToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem levelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saturationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorizeToolStripMenuItem;
        /// <summary>
        /// The first letter of this identifier is Cyrillic, not Latin, so a search typed with a
        /// Latin "c" won't find it.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem сolorBalanceGammaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorStretchToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem unsharpMaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sepiaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gaussianBlurToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem jitterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNoiseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem softLightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem edgeEffectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem softFocuseToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripButton toolStripButton11;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        public ToolStripStatusLabelWithBar StatusBar_Inprocess;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem viewTheTutorialVideoToolStripMenuItem;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        /// <summary>
        /// The name mixes Latin and Cyrillic letters; it has to be typed exactly as written.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem languageЯзыкToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;

        #region Разные

        /// <summary>
        /// Looks the key up in ML.dict and returns the result as is. It adds no fallback, so a
        /// missing key behaves as that collection's indexer does, and a null ML throws
        /// NullReferenceException.
        /// </summary>
        public string GS(string strDictKey)
        {
            return ML.dict[strDictKey];
        }
        #endregion

        /// <summary>
        /// Public DockPanel that hosts the dockable windows declared above.
        /// </summary>
        public WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.ToolStripMenuItem menuItemClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuItemExit;
        private System.Windows.Forms.ToolStripMenuItem menuItemView_SMETA_STRUCTURE;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// Private toolstrip, separate from toolStrip_OnTheRight below.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStripTabsDoubling;
        private System.Windows.Forms.ToolStripMenuItem evlalinHomePagewwwevlalincomToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip_OnTheRight;

        private System.Windows.Forms.ToolTip toolTip1;

        private System.Windows.Forms.Timer timer_VIORENDER;

        /// <summary>
        /// Static, so one handler reference is shared by all MainForm objects; its type matches the
        /// AppDomain.UnhandledException event.
        /// </summary>
        private static System.UnhandledExceptionEventHandler ah;
    }
}
