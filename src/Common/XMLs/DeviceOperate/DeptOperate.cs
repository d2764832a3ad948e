using System;
using System.Collections.Generic;
using System.Data;
using Linger.Common;
using Linger.Device;
using DBAdapte;
using System.Web;
using System.Web.Security;
using MrraJ0V3w4e;

namespace Linger.Device
{
    public class DeptOperate : Operate
    {
        public DeptOperate(DBAdapter dbDeviceParam)
            : base(dbDeviceParam)
        {
        }

        /// <summary>
        /// 选择部门
        /// </summary>
        public List<Dept> SelectDept(Dept tarDept)
        {
            string strSql = "";
            DataSet ds = db.ExecuteDataSet(strSql);
            List<Dept> lstDept = new List<Dept>();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                Dept dept = new Dept();
                lstDept.Add(dept);
            }
            return lstDept;
        }

        public List<DeptType> GetDeptTypeByPDept(string pDeptID)
        {
            List<DeptType> lstType = new List<DeptType>();
            string pDeptCondition = "";
            if (pDeptID != "")
            {
                int pId = 0;
                if (int.TryParse(pDeptID, out pId))
                    pDeptCondition = string.Format(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("VwBoAGUAcgBlAEQAZQBwAHQAVAB5AHAAZQBCAHkAUABEAGUAcAB0AA==")), pId);
            }

            object[] ret = base.GetDataSet(NativeLoader.DecodeBase64Unicode("ZABiAGQAZQBwAHQAdAB5AHAAZQA=") + pDeptCondition);
            if ((bool)ret[0] == false) return lstType;
            DataSet dataDeptType = ret[1] as DataSet;
            foreach (DataRow dr in dataDeptType.Tables[0].Rows)
            {
                DeptType stationType = new DeptType();
                stationType.DeptTypeIdx = int.Parse(dr[NativeLoader.DecodeBase64Unicode("RABlAHAAdABUAHkAcABlAEkAZAB4AA==")].ToString());
                stationType.DeptTypeName = dr[NativeLoader.DecodeBase64Unicode("RABlAHAAdABUAHkAcABlAE4AYQBtAGUA")].ToString();
                stationType.DeptTypeDesc = dr[NativeLoader.DecodeBase64Unicode("RABlAHAAdABUAHkAcABlAEQAZQBzAGMA")].ToString();
                stationType.DeptTypeOrder = (dr[NativeLoader.DecodeBase64Unicode("RABlAHAAdABUAHkAcABlAE8AcgBkAGUAcgA=")].ToString()==""?0:int.Parse(dr[NativeLoader.DecodeBase64Unicode("RABlAHAAdABUAHkAcABlAE8AcgBkAGUAcgA=")].ToString()));
                lstType.Add(stationType);
            }
            return lstType;
        }

        public List<Dept> GetParentListByOrder(string DeptID)
        {
            List<Dept> lstDept = new List<Dept>();

            string strSql = db.GetSQL(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("RwBlAHQAUABhAHIAZQBuAHQATABpAHMAdABCAHkATwByAGQAZQByAA==")), ToIdList(DeptID));

            DataSet ds = db.ExecuteDataSet(strSql);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                Dept dept = new Dept();
                dept.DeptIdx = int.Parse(dr[NativeLoader.DecodeBase64Unicode("RABlAHAAdABJAGQAeAA=")].ToString());
                dept.DeptName = dr[NativeLoader.DecodeBase64Unicode("RABlAHAAdABOAGEAbQBlAA==")].ToString();
                dept.DeptDesc = dr[NativeLoader.DecodeBase64Unicode("RABlAHAAdABEAGUAcwBjAA==")].ToString();
                dept.ShortName = dr[NativeLoader.DecodeBase64Unicode("RABlAHAAdABTAGgAbwByAHQATgBhAG0AZQA=")].ToString();
                dept.DeptType.DeptTypeIdx = int.Parse(dr[NativeLoader.DecodeBase64Unicode("ZABlAHAAdAB0AHkAcABlAA==")].ToString());
                lstDept.Add(dept);
            }
            return lstDept;
        }

        public DataSet GetDeptListByParent(int pDeptIdx, int dispatchNum)
        {
            string strSql = db.GetSQL(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("RwBlAHQAUABhAHIAZQBuAHQARABpAHMAcABhAHQAYwBoAEwAaQBzAHQA")), pDeptIdx.ToString(), dispatchNum.ToString());
            return db.ExecuteDataSet(strSql);
        }

        /// <summary>
        /// 取得子部门
        /// </summary>
        public string[] GetMatchDeptByUser(string strUser, int dispatchNum)
        {
            string strSql = string.Format(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("RwBlAHQARABiAFQAYQBiAGwAZQA=")),
                db.GetSQL(NativeLoader.DecodeBase64Unicode("ZABiAFMAdABhAFUAcwBlAHIAUgBlAGwAYQAgAGEAIABqAG8AaQBuACAAZABiAEQAZQBwAHQAIABiACAAbwBuACAAYQAuAHMAdABhAGkAZAA9AGIALgBkAGUAcAB0AEkAZAB4ACAAdwBoAGUAcgBlACAAaQBzAFYAYQBsAGkAZAA9ADEAIABhAG4AZAAgAHUAcwBlAHIAaQBkAD0AewAwAH0A"), EscapeLiteral(strUser)));
            if (dispatchNum != 0)
                strSql += NativeLoader.DecodeBase64Unicode("YQBuAGQAIABkAGkAcwBwAGEAdABjAGgATgB1AG0AJgA=") + dispatchNum.ToString() + NativeLoader.DecodeBase64Unicode("PAA+ADAA");
            DataSet ds = db.ExecuteDataSet(strSql);
            string[] result = new string[ds.Tables[0].Rows.Count];
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                result[i] = ds.Tables[0].Rows[i][NativeLoader.DecodeBase64Unicode("ZABlAHAAdABpAGQAeAA=")].ToString();
            }


            return result;
        }
        /// <summary>
        /// 取得子部门
        /// </summary>
        public string GetMatchDeptList(string strDeptList, int dispatchNum)
        {
            string strSql = string.Format(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("RwBlAHQARABiAFQAYQBiAGwAZQA=")),
                db.GetSQL(NativeLoader.DecodeBase64Unicode("ZABiAEQAZQBwAHQAIAB3AGgAZQByAGUAIABkAGUAcAB0AGkAZAB4ACAASQBOACAAKAB7ADAAfQApACAAYQBuAGQAIABkAGkAcwBwAGEAdABjAGgATgB1AG0AJgA=") + dispatchNum.ToString() + NativeLoader.DecodeBase64Unicode("PAA+ADAA"), ToIdList(strDeptList)));
            DataSet ds = db.ExecuteDataSet(strSql);
            string result = "";
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                result += result == "" ? "" : NativeLoader.DecodeBase64Unicode("LAA=");
                result += ds.Tables[0].Rows[i][NativeLoader.DecodeBase64Unicode("ZABlAHAAdABpAGQAeAA=")].ToString();
            }


            return result;
        }

        public bool SetDeptDispatchNum(string deptIdxLink, int dispatchNum, bool bDel)
        {
            string strSql = "";
            if (bDel)
                strSql = string.Format(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("VQBwAGQAYQB0AGUARABiAFQAYQBiAGwAZQA=")),
                    NativeLoader.DecodeBase64Unicode("ZABiAEQAZQBwAHQA"), NativeLoader.DecodeBase64Unicode("ZABpAHMAcABhAHQAYwBoAE4AdQBtAD0AZABpAHMAcABhAHQAYwBoAE4AdQBtACAAJgB+ACAA") + dispatchNum.ToString(),
                    NativeLoader.DecodeBase64Unicode("ZABlAHAAdABJAGQAeAAgAGkAbgAgACgA") + ToIdList(deptIdxLink) + NativeLoader.DecodeBase64Unicode("KQA="));
            else
                strSql = string.Format(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("VQBwAGQAYQB0AGUARABiAFQAYQBiAGwAZQA=")),
                    NativeLoader.DecodeBase64Unicode("ZABiAEQAZQBwAHQA"), NativeLoader.DecodeBase64Unicode("ZABpAHMAcABhAHQAYwBoAE4AdQBtAD0AZABpAHMAcABhAHQAYwBoAE4AdQBtACAAfAAgAA==") + dispatchNum.ToString(),
                    NativeLoader.DecodeBase64Unicode("ZABlAHAAdABJAGQAeAAgAGkAbgAgACgA") + ToIdList(deptIdxLink) + NativeLoader.DecodeBase64Unicode("KQA="));
            db.ExecuteCommand(strSql);
            return true;
        }

        /// <summary>
        /// 只保留逗号分隔的整数编号
        /// </summary>
        private static string ToIdList(string idLink)
        {
            if (string.IsNullOrEmpty(idLink))
                return "";
            List<string> ids = new List<string>();
            foreach (string part in idLink.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim().Trim('\'').Trim(), out id))
                    ids.Add(id.ToString());
            }
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// 字符串常量中的单引号转义
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public DataSet GetDept(int dispatchNum, int isValid, int depttype)
        {
            string strSql = string.Format(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("RwBlAHQARABiAFQAYQBiAGwAZQA=")), NativeLoader.DecodeBase64Unicode("ZABiAEQAZQBwAHQAIAB3AGgAZQByAGUAIAAxAD0AMQA="));
            if (dispatchNum != 0)
                strSql += NativeLoader.DecodeBase64Unicode("IABhAG4AZAAgAGQAaQBzAHAAYQB0AGMAaABOAHUAbQAmAA==") + dispatchNum.ToString() + NativeLoader.DecodeBase64Unicode("PAA+ADAA");
            if (isValid != 0)
                strSql += NativeLoader.DecodeBase64Unicode("IABhAG4AZAAgAGkAcwBWAGEAbABpAGQAPQA=") + isValid.ToString();
            if (depttype != 0)
                strSql += NativeLoader.DecodeBase64Unicode("IABhAG4AZAAgAGQAZQBwAHQAdAB5AHAAZQA9AA==") + depttype.ToString();
            return db.ExecuteDataSet(strSql);
        }

        public DataSet GetDeptByParent(int iDeptIdx, int dispatchNum)
        {
            string strSql = string.Format(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("RwBlAHQARABiAFQAYQBiAGwAZQA=")), NativeLoader.DecodeBase64Unicode("ZABiAEQAZQBwAHQA"));
            if (dispatchNum == 0)
                strSql += NativeLoader.DecodeBase64Unicode("IAB3AGgAZQByAGUAIABpAHMAVgBhAGwAaQBkAD0AMQAgAGEAbgBkACAAcABEAGUAcAB0AEkAZAB4AA==") + (iDeptIdx == 0 ? NativeLoader.DecodeBase64Unicode("IABpAHMAIABuAHUAbABsAA==") : NativeLoader.DecodeBase64Unicode("PQA=") + iDeptIdx.ToString());
            else
                strSql = string.Format(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("RwBlAHQARABlAHAAdABCAHkAUABhAHIAZQBuAHQA")), iDeptIdx.ToString(), dispatchNum.ToString());

            return db.ExecuteDataSet(strSql);
        }

        public DataSet GetDeptByDispatchNum(int dispatchNum)
        {
            string strSql = string.Format(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("RwBlAHQARABiAFQAYQBiAGwAZQA=")), NativeLoader.DecodeBase64Unicode("ZABiAEQAZQBwAHQAIAB3AGgAZQByAGUAIABkAGkAcwBwAGEAdABjAGgATgB1AG0AJgA=") + dispatchNum.ToString() + NativeLoader.DecodeBase64Unicode("PAA+ADAAIABhAG4AZAAgAGkAcwBWAGEAbABpAGQAPQAxAA=="));
            return db.ExecuteDataSet(strSql);
        }
        public bool AddRunDeptToStation(int stationidx, string deptArea)
        {
            string strSql = db.GetSQL(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("QQBkAGQAUgB1AG4ARABlAHAAdABUAG8AUwB0AGEAdABpAG8AbgA=")),
            stationidx.ToString(), EscapeLiteral(deptArea.ToString()));
            db.ExecuteCommand(strSql);
            return true;
        }
    }
}
