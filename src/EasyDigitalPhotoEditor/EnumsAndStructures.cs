/*
 * Defines pen line styles numbered 0 to 4 and the four DbQueryResult codes, OK through NO.
 */
namespace EasyDigitalPhotoEditor
{
    public enum PenStyles //стили ручек
    {
        PS_SOLID = 0,
        PS_DASH = 1,
        PS_DOT = 2,
        PS_DASHDOT = 3,
        PS_DASHDOTDOT = 4
    }

    public enum DbQueryResult
    {
        OK = 0,
        ALRADYPRESENT = 1,
        ERROR = 2,
        NO = 3,
    }
}
