namespace Linger.Device
{
    /// <summary>
    /// 厂站：一个部门，属于另一个部门
    /// </summary>
    public class Station : Dept
    {
        private Dept belongDept = new Dept();

        public Dept BelongDept
        {
            get { return belongDept; }
            set { belongDept = value; }
        }
    }
}
