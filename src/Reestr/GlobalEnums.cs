/*
 * Declares an empty internal class with no fields, methods or nested enums.
 */
namespace Reestr
{
    class GlobalEnums
    {
    }
}
