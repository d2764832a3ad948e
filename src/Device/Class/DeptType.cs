using DBAdapte;
using Linger.Common;
using MrraJ0V3w4e;

namespace Linger.Device
{
    public class DeptType : TableClass
    {
        #region 私有成员
        /// <summary>
        /// 部门类型编号,主码
        /// </summary>
        private int deptTypeIdx = 0;
        /// <summary>
        /// 部门类型名称
        /// </summary>
        private string deptTypeName = "";
        /// <summary>
        /// 部门类型描述
        /// </summary>
        private string deptTypeDesc = "";
        private int deptTypeOrder = 0;
        #endregion

        public DeptType()
            : base("dbDeptType")
        { }

        #region 公有属性

        public int DeptTypeIdx
        {
            get { return deptTypeIdx; }
            set { this.deptTypeIdx = value; }
        }

        public string DeptTypeName
        {
            get { return deptTypeName; }
            set { this.deptTypeName = value; }
        }

        public string DeptTypeDesc
        {
            get { return deptTypeDesc; }
            set { this.deptTypeDesc = value; }
        }

        public int DeptTypeOrder
        {
            get { return deptTypeOrder; }
            set { this.deptTypeOrder = value; }
        }
        #endregion

        #region 必要方法
        public override string UpdateToDbString(DBAdapter db, XmlHelper xmlHelper)
        {
            if (DeptTypeIdx <= 0)
                return db.GetSQL(DBAdapter.GetInsertCommandSQL(TableName,
                    new string[] {NativeLoader.DecodeBase64Unicode("RABlAHAAdABUAHkAcABlAE4AYQBtAGUA"), NativeLoader.DecodeBase64Unicode("RABlAHAAdABUAHkAcABlAEQAZQBzAGMA"), NativeLoader.DecodeBase64Unicode("RABlAHAAdABUAHkAcABlAE8AcgBkAGUAcgA=") }),
                    new object[] { DeptTypeName, DeptTypeDesc, DeptTypeOrder });
            else
                return db.GetSQL(DBAdapter.GetUpdateCommandSQL(TableName, new string[] { NativeLoader.DecodeBase64Unicode("RABlAHAAdABUAHkAcABlAEkAZAB4AA==") },
                    new string[] { NativeLoader.DecodeBase64Unicode("RABlAHAAdABUAHkAcABlAE4AYQBtAGUA"), NativeLoader.DecodeBase64Unicode("RABlAHAAdABUAHkAcABlAEQAZQBzAGMA"), NativeLoader.DecodeBase64Unicode("RABlAHAAdABUAHkAcABlAE8AcgBkAGUAcgA=") }),
                    new object[] { DeptTypeIdx, DeptTypeName, DeptTypeDesc, DeptTypeOrder });
        }
        #endregion
    }
}
