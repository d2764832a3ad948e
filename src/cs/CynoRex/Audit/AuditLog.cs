using System;
using NorviviaBaseConfig;
using System.Diagnostics;
using System.Web;

namespace DBAdapte
{
    public partial class AuditLog
    {
        //记录时间
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime m_timeRecordTime;

        //登录用户名
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_strRecordUser;

        //用户的编号，这个字符串是业务模块自定义标识用户的。 
        //eg：用户（编号）是工号，NVIS的登录名是登录名，MIS用户登陆的是操作员编号
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_strRecordUserNum;

        //记录的类型，这个字符串是由具体使用日志的业务定义的
        //比如日志模块里定义为：登陆（login）、改密码（modpass）、修改个人信息（modinfo）等等。。。
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_strRecordType;

        //客户端IP
        //这个IP可能存在伪造或是通过代理转发来的情况，需要调用接口的用户来考虑获得最终IP的逻辑
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_strIP;

        //日志级别
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AuditLogLevelEnum m_LogLevel;

        //操作内容
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_strContent;

        //操作引用数据
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_strData;

        //操作结果
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AuditResultEnum m_eResult;

        //操作如果失败记录异常级别
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AuditExceptLevelEnum m_eExceptLevel;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tm">时间</param>
        /// <param name="user">登录用户名</param>
        /// <param name="usernum">用户标识，这个字段由各个模块自定义标识，比如工号等</param>
        /// <param name="type">日志类型</param>
        /// <param name="lvl">日志级别</param>
        /// <param name="content">操作内容</param>
        /// <param name="data">操作引用的数据，比如操作的对象属性等，如果所有操作对所有属性，填写*</param>
        /// <param name="ip">客户端IP</param>
        /// <param name="result">操作结果</param>
        /// <param name="e">操作如果失败记录异常级别</param>
        private AuditLog(DateTime tm, string user, string usernum, string type, string ip, AuditLogLevelEnum lvl, 
            string content, string data, AuditResultEnum result, AuditExceptLevelEnum e)
        {
            this.RecordTime = tm;
            this.RecordUser = user;
            this.RecordUserNum = usernum;
            this.RecordType = type;
            this.IP = ip;
            this.Level = lvl;
            this.Content = content;
            this.Data = data;
            this.Result = result;
            this.Except = e;
        }


        //记录时间
        public DateTime RecordTime
        {
            get { return m_timeRecordTime; }
            set { m_timeRecordTime = value; }
        }


        /// <summary>
        /// 登录用户名
        /// </summary>
        public string RecordUser
        {
            get { return m_strRecordUser; }
            set { m_strRecordUser = value; }
        }

        /// <summary>
        /// 用户标识，这个字段由各个模块自定义标识，比如工号等
        /// </summary>
        public string RecordUserNum
        {
            get { return m_strRecordUserNum; }
            set { m_strRecordUserNum = value; }
        }

        /// <summary>
        /// 日志类型
        /// </summary>
        public string RecordType
        {
            get { return m_strRecordType; }
            set { m_strRecordType = value; }
        }

        /// <summary>
        /// 客户端IP
        /// </summary>
        public string IP
        {
            get { return m_strIP; }
            set { m_strIP = value; }
        }

        /// <summary>
        /// 日志级别
        /// </summary>
        public AuditLogLevelEnum Level
        {
            get { return m_LogLevel; }
            set { m_LogLevel = value; }
        }

        /// <summary>
        /// 操作内容
        /// </summary>
        public string Content
        {
            get { return m_strContent; }
            set { m_strContent = value; }
        }

        /// <summary>
        /// 操作引用的数据，比如操作的对象属性等，如果所有操作对所有属性，填写*
        /// </summary>
        public string Data
        {
            get { return m_strData; }
            set { m_strData = value; }
        }

        /// <summary>
        /// 操作结果
        /// </summary>
        public AuditResultEnum Result
        {
            get { return m_eResult; }
            set { m_eResult = value; }
        }

        /// <summary>
        /// 操作如果失败记录异常级别
        /// </summary>
        public AuditExceptLevelEnum Except
        {
            get { return m_eExceptLevel; }
            set { m_eExceptLevel = value; }
        }


        private static GetLoginUserInfoFunction GetLoginUserinfo = null;

        /// <summary>
        /// 设置获得登录用户信息的函数
        /// </summary>
        /// <param name="loginfunction">获得登录用户信息的函数指针</param>
        public static void SetGetLoginUserInfoFunction(GetLoginUserInfoFunction loginfunction)
        {
            GetLoginUserinfo = loginfunction;
        }

        /// <summary>
        /// 新建一条审计日志
        /// </summary>
        /// <param name="tm">创建日志时间</param>
        /// <param name="user">操作用户名</param>
        /// <param name="usernum">操作用户编号</param>
        /// <param name="type">操作类型</param>
        /// <param name="ip">IP</param>
        /// <param name="lvl">审计日志级别</param>
        /// <param name="content">内容</param>
        /// <param name="data">数据</param>
        /// <param name="result">结果</param>
        /// <param name="e">异常级别</param>
        /// <returns></returns>
        public static AuditLog New(DateTime tm, string user, string usernum, string type, string ip, AuditLogLevelEnum lvl, 
            string content, string data, AuditResultEnum result, AuditExceptLevelEnum e)
        {
            return new AuditLog(tm, user, usernum, type, ip, lvl, content, data, result, e);

        }


        /// <summary>
        /// 新建一条系统日志
        /// </summary>
        /// <param name="type">日志类型</param>
        /// <param name="content">内容</param>
        /// <returns></returns>
        public static AuditLog NewSystem(string type, string content)
        {
            return NewSystem(type, content, true);
        }

        /// <summary>
        /// 新建一条系统日志
        /// </summary>
        /// <param name="type">日志类型</param>
        /// <param name="content">内容</param>
        /// <param name="bSuccess">操作是否成功</param>
        /// <returns></returns>
        public static AuditLog NewSystem(string type, string content, bool bSuccess)
        {
            if (GetLoginUserinfo == null)
            {
                return null;
            }
            LoginUserInfo loginfo = GetLoginUserinfo();
            return new AuditLog(DateTime.Now, loginfo.User, loginfo.UserNum, type, loginfo.IP
                , AuditLogLevelEnum.eSystem, content, string.Empty, bSuccess ? AuditResultEnum.eSuccess : AuditResultEnum.eFail, AuditExceptLevelEnum.eNone);
        }

        /// <summary>
        /// 新建一个业务日志
        /// </summary>
        /// <param name="type">日志类型</param>
        /// <param name="content">内容</param>
        /// <returns></returns>
        public static AuditLog NewBusiness(string type, string content)
        {
            return NewBusiness(type, content, true);
        }

        /// <summary>
        /// 新建一个业务日志
        /// </summary>
        /// <param name="type">日志类型</param>
        /// <param name="content">内容</param>
        /// <param name="bSuccess">操作是否成功</param>
        /// <returns></returns>
        public static AuditLog NewBusiness(string type, string content, bool bSuccess)
        {
            if (GetLoginUserinfo == null)
            {
                return null;
            }
            LoginUserInfo loginfo = GetLoginUserinfo();
            return new AuditLog(DateTime.Now, loginfo.User, loginfo.UserNum, type, loginfo.IP
                , AuditLogLevelEnum.eBusiness, content, string.Empty, bSuccess ? AuditResultEnum.eSuccess : AuditResultEnum.eFail, AuditExceptLevelEnum.eNone);
        }
    }
}
