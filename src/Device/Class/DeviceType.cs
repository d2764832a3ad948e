namespace Linger.Device
{
    /// <summary>
    /// 设备类型
    /// </summary>
    public class DeviceType
    {
        private int typeIdx = 0;
        private string typeName = "";

        public int TypeIdx
        {
            get { return typeIdx; }
            set { typeIdx = value; }
        }

        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }
    }
}
