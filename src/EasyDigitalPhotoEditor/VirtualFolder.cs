/*
 * Declares an internal class with only an empty parameterless constructor.
 */
namespace EasyDigitalPhotoEditor
{
    class VirtualFolder
    {
        public VirtualFolder()
        {

        }
    }

}
