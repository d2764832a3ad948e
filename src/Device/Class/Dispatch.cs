namespace Linger.Device
{
    /// <summary>
    /// 调度部门
    /// </summary>
    public class Dispatch
    {
        private string dispatchName = "";
        private string dispatchValue = "";

        public string DispatchName
        {
            get { return dispatchName; }
            set { dispatchName = value; }
        }

        public string DispatchValue
        {
            get { return dispatchValue; }
            set { dispatchValue = value; }
        }
    }
}
