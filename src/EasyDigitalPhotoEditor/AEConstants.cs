/*
 * Holds two shared constants: an empty string and the value one.
 */
namespace EasyDigitalPhotoEditor
{
    public static class AEConstants
    {
        public const string EMPTY_STRING = "";
        public const int ONE_VALUE = 1;
    }
}
