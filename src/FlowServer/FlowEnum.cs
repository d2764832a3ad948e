/*
 * Enums describing a workflow: node kinds and positions, appraisal outcome, operations on an item,
 * history record fields and kinds, and exception categories.
 */
namespace FlowServer
{
    public enum FlowNodeType
    {
        eGeneral = 1,
        eJudge = 2,
    }

    public enum FlowGeneralNodeType
    {
        eStart = 1,
        eMiddle = 2,
        eEnd = 3
    }

    public enum FlowAppraiseResult
    {
        /// <summary>
        /// eNone is -1, which keeps an unset appraisal apart from the 0 and 1 outcomes.
        /// </summary>
        eNone = -1,
        eQualified = 0,
        eUnqualified = 1
    }

    public enum FlowOperateEnum
    {
        /// <summary>
        /// eCreate is -1 and eSave is 0, so the remaining operations take the values 1 to 5.
        /// </summary>
        eCreate = -1,
        eSave = 0,
        ePass = 1,
        eKickBack = 2,
        eInvalid = 3,
        eFinish = 4,
        eGetBack = 5,
    }

    public enum FlowHistoryEnum
    {
        eItem,
        eType,
        eFlow,
        eNode,
        eTime,
        eUser,
        eState,
        eData
    }

    public enum FlowHisTypeEnum
    {
        eGeneral,
        eAction,
        eJudge,
    }

    public enum FlowExceptEnum
    {
        eNone,
        eMistake,
        eUnstandard,
        eFlowExcept,
        eLackAttachment,
    }
}
