/*
 * Enum telling an on-duty list apart from a to-do duty list.
 */
namespace Norvivia
{
    public enum ProcDutyType
    {
        eOnDuty,
        eToDoDuty
    }
}
