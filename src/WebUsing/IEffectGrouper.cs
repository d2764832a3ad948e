/*
 * Enum classifying an object as general, time, list or HTML.
 */
namespace WebUsing
{
    public enum ObjectType
    {
        eGeneral,
        eTime,
        eList,
        eHTML
    }
}
