using System;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// One row of the tn table of the thumbnail database.
    /// </summary>
    public class ThumbNail
    {
        public int idtn = -1;
        public Guid idtn_Global = Guid.NewGuid();
        public byte[] data = null;
        public int width = 0;
        public int height = 0;
    }
}
