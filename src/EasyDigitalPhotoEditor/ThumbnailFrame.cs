namespace EasyDigitalPhotoEditor
{
    // The frames of the thumbnail tiles that MainForm keeps (frame, largeframe); the code reads no
    // member of them.
    public class ThumbnailFrame
    {
    }

    public class ThumbnailFrameLargeSahdow
    {
    }
}
