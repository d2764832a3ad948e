/*
 * Enums for how search conditions combine (And, Or, Not) and which comparison operator a condition
 * applies.
 */
namespace DBSearch
{
    public enum RelateEnum
    {
        And = 0,
        Or = 1,
        Not = 2, 
    }

    public enum CompareEnum
    {
        Great,
        Less,
        Equal,
        GreatEqual,
        LessEqual,
        NotEqual
    }
}
