namespace Linger.Device
{
    /// <summary>
    /// 电压等级
    /// </summary>
    public class Voltage
    {
        private int voltageIdx = 0;
        private string voltageDesc = "";

        public int VoltageIdx
        {
            get { return voltageIdx; }
            set { voltageIdx = value; }
        }

        public string VoltageDesc
        {
            get { return voltageDesc; }
            set { voltageDesc = value; }
        }
    }
}
