namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// State of one slot of the thumbnail strip: the photo it stands for, whether it is selected,
    /// whether its tile is placed (setted), must be placed (mustbeset) and lies in the visible zone.
    /// </summary>
    public class ShablonOfthabnails
    {
        public VirtualImagesObject virtualimageobject = null;
        public bool bool_selected = false;
        public bool setted = false;
        public bool mustbeset = false;
        public bool inzone = false;
    }
}
