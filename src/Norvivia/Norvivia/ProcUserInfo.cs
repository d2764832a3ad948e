/*
 * Mutable value type for one user's entry in a procedure: user number, task, start time and
 * duty-change flag.
 */
using System;

namespace Norvivia
{
    public struct ProcUserInfo
    {
        public int UserNum;
        public int UserTask;
        public DateTime StartTime;
        public bool IFChangeDuty;
    }
}
