/*
 * Holds one procedure record through plain get/set properties: start, end and hand times, integer
 * IDs and counters, a weather text and a list of ProcUserInfo entries. The integer fields start at
 * -1, the weather at an empty string and the user list at an empty list. ToString renders the
 * record as text and formats the times with Linger.Common.Timer.getStandardDT. It adds one line
 * per user.
 */
using System;
using System.Collections.Generic;

namespace Norvivia
{
    public class ProcInfo
    {
        public DateTime StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
                this.startTime = value;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                this.endTime = value;
            }
        }

        public DateTime HandTime
        {
            get
            {
                return this.handTime;
            }
            set
            {
                this.handTime = value;
            }
        }

        public int ProcID
        {
            get
            {
                return this.procId;
            }
            set
            {
                this.procId = value;
            }
        }

        public int DeptID
        {
            get
            {
                return this.deptId;
            }
            set
            {
                this.deptId = value;
            }
        }

        public int ProcReal
        {
            get
            {
                return this.procReal;
            }
            set
            {
                this.procReal = value;
            }
        }

        public int ProcFull
        {
            get
            {
                return this.procFull;
            }
            set
            {
                this.procFull = value;
            }
        }

        public int ProcNum
        {
            get
            {
                return this.procNum;
            }
            set
            {
                this.procNum = value;
            }
        }

        public string Weather
        {
            get
            {
                return this.weather;
            }
            set
            {
                this.weather = value;
            }
        }

        /// <summary>
        /// The setter replaces the list itself, so assigning null makes ToString throw when it
        /// enumerates the users.
        /// </summary>
        public List<ProcUserInfo> UserList
        {
            get
            {
                return this.userList;
            }
            set
            {
                this.userList = value;
            }
        }

        public override string ToString()
        {
            // The header joins fixed text fragments decoded by NativeLoader with the formatted
            // start and end times, procNum and weather. HandTime, ProcID, DeptID, ProcReal and
            // ProcFull do not appear in the text.
            string str = MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("LGftcyFr9mX0lTpOGv8=") + Linger.Common.Timer.getStandardDT(this.StartTime) + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("LQA=") + Linger.Common.Timer.getStandardDT(this.EndTime) + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("DQAKAO1zIWtJAEQAOk4a/w==") + this.procNum.ToString() + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("DQAKAClZFGzFYLVROk4a/w==") + this.weather + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("DQAKADxQ7XO6TlhUOk4a/w0ACgA=");
            // Each user adds one line in list order, with its UserNum, formatted StartTime and
            // UserTask separated by decoded fragments. IFChangeDuty is not printed, and with an
            // empty list only the header is returned.
            foreach (ProcUserInfo procUserInfo in this.userList)
            {
                str = str + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("CQA=") + procUserInfo.UserNum.ToString() + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("LAA=") + Linger.Common.Timer.getStandardDT(procUserInfo.StartTime) + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("LAA=") + procUserInfo.UserTask.ToString() + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("DQAKAA==");
            }
            return str;
        }

        private DateTime startTime;
        private DateTime endTime;
        private DateTime handTime;
        /// <summary>
        /// These fields start at -1, so ToString prints -1 for procNum if it was never set.
        /// </summary>
        private int deptId = -1;
        private int procId = -1;
        private int procReal = -1;
        private int procFull = -1;
        private int procNum = -1;
        private string weather = "";
        private List<ProcUserInfo> userList = new List<ProcUserInfo>();
    }
}
