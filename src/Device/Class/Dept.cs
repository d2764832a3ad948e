using System;
using System.Collections.Generic;
using DBAdapte;
using Linger.Common;
using MrraJ0V3w4e;

namespace Linger.Device
{
    public class Dept : TableClass
    {
        #region 私有成员
        /// <summary>
        /// 上级部门
        /// </summary>
        private Dept parent;
        /// <summary>
        /// 部门编号,主码
        /// </summary>
        private int deptIdx = 0;
        /// <summary>
        /// 部门名称
        /// </summary>
        private string deptName = "";
        /// <summary>
        /// 部门描述
        /// </summary>
        private string deptDesc = "";
        /// <summary>
        /// 部门类型
        /// </summary>
        private DeptType deptType = new DeptType();
        /// <summary>
        /// 部门简称
        /// </summary>
        private string shortName = "";
        /// <summary>
        /// 部门编号
        /// </summary>
        private string deptNum = "";
        /// <summary>
        /// 是否有效
        /// </summary>
        private Int16 isValid = 0;

        /// <summary>
        /// 儿子
        /// </summary>
        List<Dept> children = new List<Dept>();
        #endregion

        public Dept()
            : base("dbDept")
        { }

        #region 公有属性

        public int DeptIdx
        {
            get { return deptIdx; }
            set { this.deptIdx = value; }
        }

        public string DeptName
        {
            get { return deptName; }
            set { this.deptName = value; }
        }

        public string DeptDesc
        {
            get { return deptDesc; }
            set { this.deptDesc = value; }
        }

        public DeptType DeptType
        {
            get { return deptType; }
            set { this.deptType = value; }
        }

        public string ShortName
        {
            get { return shortName; }
            set { this.shortName = value; }
        }

        public string DeptNum
        {
            get { return deptNum; }
            set { this.deptNum = value; }
        }

        public Dept Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public Int16 IsValid
        {
            get { return isValid; }
            set { this.isValid = value; }
        }
        #endregion

        public List<Dept> Children
        {
            get { return children; }
        }

        public void AddChild(Dept dObj)
        {
            if (!children.Contains(dObj))
                children.Add(dObj);
        }
        

        #region 必要方法
        public override string UpdateToDbString(DBAdapter db, XmlHelper xmlHelper)
        {
            if (DeptIdx <= 0)
                return db.GetSQL(DBAdapter.GetInsertCommandSQL(TableName,
                    new string[] {NativeLoader.DecodeBase64Unicode("ZABlAHAAdABOAGEAbQBlAA=="),
                    NativeLoader.DecodeBase64Unicode("ZABlAHAAdABEAGUAcwBjAA=="), NativeLoader.DecodeBase64Unicode("ZABlAHAAdABUAHkAcABlAA=="), NativeLoader.DecodeBase64Unicode("ZABlAHAAdABTAGgAbwByAHQATgBhAG0AZQA="),
                    NativeLoader.DecodeBase64Unicode("ZABlAHAAdABOAHUAbQA="), NativeLoader.DecodeBase64Unicode("cABEAGUAcAB0AEkAZAB4AA=="), NativeLoader.DecodeBase64Unicode("aQBzAFYAYQBsAGkAZAA=")}),
                    new object[]{ DeptName, DeptDesc, this.DeptType.DeptTypeIdx, ShortName, DeptNum, parent == null ? 0 : parent.DeptIdx, IsValid});
            else
                return db.GetSQL(DBAdapter.GetUpdateCommandSQL(TableName, new string[] { NativeLoader.DecodeBase64Unicode("ZABlAHAAdABJAGQAeAA=") },
                    new string[]{NativeLoader.DecodeBase64Unicode("ZABlAHAAdABOAGEAbQBlAA=="), NativeLoader.DecodeBase64Unicode("ZABlAHAAdABEAGUAcwBjAA=="), NativeLoader.DecodeBase64Unicode("ZABlAHAAdABUAHkAcABlAA=="), NativeLoader.DecodeBase64Unicode("ZABlAHAAdABTAGgAbwByAHQATgBhAG0AZQA="),
                    NativeLoader.DecodeBase64Unicode("ZABlAHAAdABOAHUAbQA="), NativeLoader.DecodeBase64Unicode("cABEAGUAcAB0AEkAZAB4AA=="), NativeLoader.DecodeBase64Unicode("aQBzAFYAYQBsAGkAZAA=")}),
                    new object[]{ DeptIdx, DeptName, DeptDesc, this.DeptType.DeptTypeIdx, ShortName, DeptNum, parent == null ? 0 : parent.DeptIdx, IsValid});
        }
        #endregion
    }
}
