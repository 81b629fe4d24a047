namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// What the images list shows (MainForm.filtercomplex): the last selection in the folders and
    /// albums window and the filter bar of the list. The list readers of DataModel_Local1 apply the
    /// filters while isFiltersSetted is on.
    /// </summary>
    public class FilterComplex
    {
        /// <summary>
        /// The kind of the last selection; MainForm.ShowThubnailsOfSelectedAlbumNode reads the
        /// list of it.
        /// </summary>
        public Reestr.ENUM_LAST_SELECT_TYPE currentType = Reestr.ENUM_LAST_SELECT_TYPE.FOLDER;

        /// <summary>
        /// The folder's full path (OriginalFiles.FullPath) for FOLDER and NEWCURRENTFILE.
        /// </summary>
        public string lastSelectedFolder = "";

        public int lastSelectedAlbumId = -1;
        public int lastSelectedKeywordId = -1;

        /// <summary>
        /// The album node last selected: an album for ALBUM, a year, month or day node for the
        /// date filters (its intYear, intMonth, intDay), the date root for FILTERALBUM_ALL.
        /// </summary>
        public AlbumNode lastSelectedAlbum;
        public KeywordNode lastSelectedKeyword;

        /// <summary>
        /// The filters apply only while this is on (the ON/OFF labels of the filter bar).
        /// </summary>
        public bool isFiltersSetted = false;

        /// <summary>
        /// Stars 0 to 5, compared by compareParam: 1 "&lt;=", 2 "&gt;=", 3 "=".
        /// </summary>
        public int ratingFilter = 0;
        public int compareParam = 2;

        /// <summary>
        /// One per colour label (1 red, 2 yellow, 3 green, 4 blue, 5 violet): 1 shows the photos
        /// with that label, -1 leaves it out; the filter bar toggles them by multiplying by -1.
        /// When none is 1 the colour does not filter.
        /// </summary>
        public int colorFilter1 = -1;
        public int colorFilter2 = -1;
        public int colorFilter3 = -1;
        public int colorFilter4 = -1;
        public int colorFilter5 = -1;

        public AlbumNode GetlastSelectedAlbum()
        {
            return lastSelectedAlbum;
        }

        public KeywordNode GetlastSelectedKeyword()
        {
            return lastSelectedKeyword;
        }
    }
}
