namespace FlowServer
{
    /// <summary>
    /// 用户数据库：LoadFlow把它交给结点装入处理权限；保存和装入流程模板不从中读取什么
    /// </summary>
    public class UserDB
    {
    }
}
