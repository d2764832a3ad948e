/*
 * Enums grading audit exceptions, the audit log level (system or business) and the audit result
 * (fail or success).
 */
namespace DBAdapte
{
    public enum AuditExceptLevelEnum
    {
        eNone,
        eCommon,
        eSerious
    }
    public enum AuditLogLevelEnum
    {
        eSystem,
        eBusiness
    }

    public enum AuditResultEnum
    {
        eFail,
        eSuccess
    }
}
