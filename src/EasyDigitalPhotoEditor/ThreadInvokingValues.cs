using System;

namespace EasyDigitalPhotoEditor
{
    // Parameter types of the delegates SetUlTIVDelegate, SetUlSSDelegate and ThumbnailImageEventHandler;
    // the code reads no member of them.
    public class ThreadInvokingValues
    {
    }

    public class ImageStatusTransitionTIV
    {
    }

    public class ThumbnailImageEventArgs : EventArgs
    {
    }
}
