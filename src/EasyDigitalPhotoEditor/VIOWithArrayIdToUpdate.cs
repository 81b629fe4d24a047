/*
 * Holds a VirtualImagesObject, its FileData and two integer ids together in public fields that
 * callers read and set directly.
 */
namespace EasyDigitalPhotoEditor
{
    public class VIOWithArrayIdToUpdate
    {
        public FileData filedata=null;
        public VirtualImagesObject localvio = new VirtualImagesObject();
        public int int_AdOfVIOinMainArray = -1;
        public int intIdFolderNode = -100;
       
        public VIOWithArrayIdToUpdate()
        {
            this.localvio = new VirtualImagesObject();
            this.int_AdOfVIOinMainArray = -1;
            this.filedata = new FileData();
            // This overrides the field initializer's -100, so new instances hold -50.
            this.intIdFolderNode = -50;
        }
          
    }
}
