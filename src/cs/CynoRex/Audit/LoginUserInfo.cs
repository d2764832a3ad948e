namespace NorviviaBaseConfig
{
    /// <summary>
    /// 登录用户信息
    /// </summary>
    public class LoginUserInfo
    {
        public string User;
        public string UserNum;
        public string IP;
    }

    /// <summary>
    /// 获得登录用户信息的函数
    /// </summary>
    public delegate LoginUserInfo GetLoginUserInfoFunction();
}
