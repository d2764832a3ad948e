/*
 * Declares the user and privilege service contract. It covers user accounts and details,
 * departments and groups, program registration, privilege groups, and privilege bits, including
 * two-dimensional bits keyed by an extra ID. Many lookups return an untyped object, so callers
 * must know the concrete shape each implementation produces. IDBAdpaterGetter separately hands out
 * a DBAdapter from the DBAdapte namespace.
 */
using DBAdapte;

namespace UserPrivilege
{
    public interface IUserCtrl
    {
        //User/////////////////////////////////////////////////

        bool Addgroupuser(string user, int group);

        /// <summary>
        /// Creates a user from the login ID, display name and password, followed by the profile
        /// fields. The adjacent string parameters are matched only by position, so callers must
        /// keep this exact order.
        /// </summary>
        bool AddNewUserDetail(string strUser, string strUserName, string strUserPwd, string userCompany, string userDuty, string userDept, string userOffice, string userOfficeTel, string userFax, string userAddr, string userPostCode, string userURL, string userMobile, string userMobileBak, string userNickname, string userEMail, string userEMailBak, System.DateTime userBirthday, int usersex, string userRemark, int DeptID, int fAddr, bool bIsTemp);

        bool AddPrivGroupBit(int privGrpID, string BitID, string bitDscrptn, int ifVisable);

        /// <summary>
        /// Returns int rather than bool; among the Add methods only this one and Addsubgroup do so.
        /// </summary>
        int AddProgramPrivGroup(string progID, string grpDscrptn, int parentGrp, int ifVisable, string grpType);

        int Addsubgroup(int group, string groupname);

        bool AddUserPrivBit_dump(int usernum, string BitID, string progID);

        bool AddUserPrivGroup(int usernum, int privGrpID, string progID);

        bool ChangeAddrUserName(string user, string username_n);

        bool ChangeDeptName(int DeptID, string DeptName);

        bool Changegroupname(string user, int group, string groupname);

        bool ChangePwd(string user, string oldpwd, string npwd);

        /// <summary>
        /// These admin variants take the administrator's ID and password alongside the target user,
        /// whereas ChangePwd needs the user's own old password.
        /// </summary>
        bool ChangePwdByAdmin(string userAdmin, string pwdAdmin, string user, string npwd);

        bool ChangeUserName(string userAdmin, string pwdAdmin, string user, string username_n);

        /// <summary>
        /// Four separate role checks, each taking a user ID and returning a bool.
        /// </summary>
        bool CheckSuper(string user);
        bool CheckAudit(string user);
        bool CheckNormal(string user);
        bool CheckConfig(string user);

        bool CheckUser(string user, string pwd);

        bool CheckMobile(string user, string mobile);

        bool DelDeptUser(int DeptID, string DelUser);

        bool DeleteDept(int groupid);

        bool DeleteGroup(string user, int group);

        bool DeleteGroupUser(string user, int group, string deleteuser);

        bool DeletePrivBit(string BitID);

        bool DeletePrivGroupBit(int privGrpID, string BitID);

        bool DeleteProgramPrivGroup(string progID, int grpID);

        bool DeleteUser(string UserName);

        bool DeleteUserPrivBit(int usernum, string BitID, int force);

        bool DeleteUserPrivGroup(int usernum, int privGrpID);

        /// <summary>
        /// The search key and sort order are untyped objects, and the shapes they accept depend on
        /// the implementation.
        /// </summary>
        object FindProgUser(object vKey, object vOrder, string progID);

        object FindUser(object vKey, object vOrder);

        /// <summary>
        /// The 2D methods pair a privilege bit ID with a second ID, cID0, giving one privilege
        /// value per bit and ID.
        /// </summary>
        int Get2DBitPrivilege(int usernum, string BitID, string cID0);

        object Get2DPrivBitUserList(string BitID, string bitType, string progID, string cID0);

        object Get2DUserPrivBit1DList(int usernum, string progID, string BitID, string bitType);

        int GetAddress(string user);

        object GetAllPrivilegeUser(object va);

        object GetAllUser();

        int GetBitIDPrivilege(int usernum, string BitID);

        /// <summary>
        /// Addresses a privilege by its numeric bit lBit, while GetBitIDPrivilege uses the string
        /// BitID.
        /// </summary>
        int GetBitPrivilege(int usernum, int lBit);

        object GetDeleteUserList();

        object GetDept(string user);

        string GetGroupDescription(int group);

        int GetParentGroup(int group);

        object GetPrivBitPrivGroup(string BitID, string progID);

        object GetPrivBitUserList(string BitID, string bitType, string progID);

        object GetPrivBitUserList_NoUserID(string BitID, string bitType, string progID);

        object GetPrivGroupBits(int grpID);

        object GetPrivGroupObject(int grpID);

        object GetPrivGroupUserList(int grpID, string progID);

        int GetProgramDept(string progID);

        object GetProgramList();

        object GetProgramPrivGroup(string progID, string grpType, int privGrpID);

        /// <summary>
        /// 通过某特定角色获取的用户列表，主要用于办公系统中的人员信息分配使用
        /// </summary>
        /// <param name="progID"></param>
        /// <param name="userType">用户类型，如目前影响力系统的中标人</param>
        /// <returns></returns>
        object GetProgramUser(string progID, string userType);

        object GetProgUserDept(int usernum, string progID);

        string GetRelaDetail(string relaID, string fieldID);

        object GetUserDetailByUserNum(int usernum);

        string GetSecretPwd(string publicPwd);

        object Getsubgroup(int dept);

        object GetsubgroupandDescr(int dept);

        object GetsubPrivGroup(int grpID);

        object GetUserDetailList(int dept);

        object GetUserDetailListEx(int dept);

        /// <summary>
        /// GetUserIDByNum and GetUserNumbyID convert between the string user ID and the int user
        /// number that the privilege methods take.
        /// </summary>
        string GetUserIDByNum(int usernum);

        object GetUserList(int dept);

        string GetUsername(string user);

        string GetUsernamebynum(int usernum);

        int GetUserNumbyID(string user);

        int GetUserTypeByID(string user);

        object GetUsernumList(int dept);

        object GetUserPrivBit(int usernum, string progID, string bitType);

        object GetUserPrivGroup(int usernum, string progID, string grpType, int grpID);

        object GetUserSeen(string user);

        bool InitPrivBit();

        bool IsAddrUser(string user);

        bool RestoreDeletedUser(string userAdmin, string pwdAdmin, string userRestore);

        /// <summary>
        /// Setting counterpart of Get2DBitPrivilege, with bitType and an int priv added.
        /// </summary>
        bool Set2DBitPrivilege(int usernum, string BitID, string cID0, string bitType, int priv);

        /// <summary>
        /// Numeric-bit counterpart of SetBitIDPrivilege, taking lBit and lValue.
        /// </summary>
        bool SetBitPrivilege(int usernum, int lBit, int lValue);

        bool SetRelaDetail(string relaID, string fieldID, string fieldV);

        bool SetSuper(string user, int fSuper);

        bool UpdatePrivBit(string BitID, string bitDscrptn, int ifVisable);

        bool UpdateProgramPrivGroup(int privGrpID, string progID, string grpDscrptn, int parentGrp, int ifVisable, string grpType);

        /// <summary>
        /// Unlike AddNewUserDetail, this takes the user number and leaves out the login ID, name,
        /// password, DeptID, fAddr and bIsTemp.
        /// </summary>
        bool UpdateUserDetail(int usernum, string userCompany, string userDuty, string userDept, string userOffice, string userOfficeTel, string userFax, string userAddr, string userPostCode, string userURL, string userMobile, string userMobileBak, string userNickname, string userEMail, string userEMailBak, System.DateTime userBirthday, int usersex, string userRemark);

        // 2013/03/13，全新的方案调用服务器对象完成权限相关工作
        void SetServerConn(string connInfo, int connPtr, int paraType);
        /// <summary>
        /// General command entry that takes a command name and a parameter string and returns a
        /// string, next to SetServerConn for the server connection.
        /// </summary>
        string InvokeInterfaceComm(string cmd, string param);

        // 2013/03/13，增加权限管理功能接口
        // 获得权限位
        object GetAllPrivBits();
        // 取消程序注册
        bool DeleteProgram(int progNum);
        // 新增程序注册
        bool AddNewProgram(int progNum, string progID, string progDscrptn);
        // 检查权限位是否有效
        bool CheckBitIDValid(string BitID);
        // 检查程序是否有效,type==0检查密钥,type==1检查progID,type==2检查progNum
        bool CheckProgramValid(string progNumID, string type);
        // 增权限位
        bool AddPrivBitManual(string BitID, int lBit, string bitDscrptn, int ifVisable);
        //检查权限位allright
        bool SetBitIDPrivilege(int usernum, string BitID, int lValue, int setforce, string progID);

        /// <summary>
        /// Takes the search conditions as an XML string and returns a string, unlike FindUser,
        /// which takes an object key and order.
        /// </summary>
        string FindUserDetail(string conditionXml);

        // 2013/03/30，增加数据导出接口，目前包括行政区划、专职岗位和顶层部门
        // type:ODEPT|NDEPT_SUB_3|JOB
        string DumpContent(string type);

        // 2013/04/12，强制指定Key类型的下一个Key值，需慎用！
        bool SetForceNextKeyIdNum(int lType, int lNextNum);
    }

    /// <summary>
    /// Exposes a DBAdapter from an implementing object; IUserCtrl does not reference this
    /// interface.
    /// </summary>
    public interface IDBAdpaterGetter
    {
        DBAdapter GetDBAdapter();
    }
}
