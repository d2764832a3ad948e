/*
 * Holds one device row and converts between it and SQL. SetValue copies columns from a DataRow
 * into the fields and into the nested type, voltage, station and dispatch objects.
 * UpdateToDbString goes the other way and emits an insert when DeviceIdx is not positive, or an
 * update keyed on DeviceIdx otherwise. Both depend on the nested objects being non-null, which the
 * field initializers guarantee until a setter replaces them.
 */
using System;
using MrraJ0V3w4e;

namespace Linger.Device
{
    /// <summary>
    /// The base constructor receives the literal "dbDevice"; UpdateToDbString uses the TableName
    /// member for its statements.
    /// </summary>
    public class Device : TableClass
    {
        /// <summary>
        /// The default 0 marks a device not yet stored, which makes UpdateToDbString produce an
        /// insert.
        /// </summary>
        private int deviceIdx = 0;
        private string deviceName = "";
        /// <summary>
        /// Type, Voltage, Station and DispatchDept are created eagerly so that SetValue and
        /// GetDeviceList can assign their members directly; setting one of them to null makes those
        /// calls throw.
        /// </summary>
        private DeviceType type = new DeviceType();
        private string deviceDesc = "";
        private Voltage voltage = new Voltage();
        private Station station = new Station();
        private int deviceType = 0;
        private string factoryName = "";
        private string devmodeName = "";
        /// <summary>
        /// Left unset here; the constructor assigns UnKnown from the base class.
        /// </summary>
        private DateTime runDate;
        private string belongDept = "";
        private string runDept = "";
        private Dispatch dispatchDept = new Dispatch();
        public int DeviceIdx
        {
            get { return deviceIdx; }
            set { deviceIdx = value; }
        }

        public string DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        public DeviceType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string DeviceDesc
        {
            get { return deviceDesc; }
            set { deviceDesc = value; }
        }

        public Voltage Voltage
        {
            get { return voltage; }
            set { voltage = value; }
        }

        public Station Station
        {
            get { return station; }
            set { station = value; }
        }

        public int DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }

        public String Factory_Name
        {
            get { return factoryName; }
            set { factoryName = value; }
        }

        public String Devmode_Name
        {
            get { return devmodeName; }
            set { devmodeName = value; }
        }

        public DateTime RunDate
        {
            get { return runDate; }
            set { runDate = value; }
        }

        public String BelongDept
        {
            get { return belongDept; }
            set { belongDept = value; }
        }

        public String RunDept
        {
            get { return runDept; }
            set { runDept = value; }
        }

        public Dispatch DispatchDept
        {
            get { return dispatchDept; }
            set { dispatchDept = value; }
        }

        /// <summary>
        /// runDate starts as UnKnown, so a device never given a date writes that value rather than
        /// the DateTime default.
        /// </summary>
        public Device() : base("dbDevice") { runDate = UnKnown; }

        /// <summary>
        /// Column names and values pair by position, so both arrays must keep the same order. For
        /// an insert, twelve names take twelve values. For an update, the key name is followed by
        /// twelve set names, and DeviceIdx is prepended as a thirteenth value. For example,
        /// DeviceIdx 0 or -1 gives an insert, and DeviceIdx 7 gives an update of the row keyed by
        /// 7. The column list is built by DBAdapter, and db.GetSQL combines it with the values.
        /// </summary>
        public override string UpdateToDbString(DBAdapte.DBAdapter db, Linger.Common.XmlHelper xmlHelper)
        {
            // A negative index counts as new, the same as zero.
            if (deviceIdx <= 0)
                return db.GetSQL(DBAdapte.DBAdapter.GetInsertCommandSQL(TableName,
                    new String[]
                    {
                        NativeLoader.DecodeBase64Unicode("ZABlAHYAaQBjAGUATgBhAG0AZQA="),
                        NativeLoader.DecodeBase64Unicode("dAB5AHAAZQBJAGQAeAA="),
                        NativeLoader.DecodeBase64Unicode("ZABlAHYAaQBjAGUARABlAHMAYwA="),
                        NativeLoader.DecodeBase64Unicode("dgBvAGwAdABhAGcAZQBJAGQAeAA="),
                        NativeLoader.DecodeBase64Unicode("cwB0AGEAdABpAG8AbgBJAGQAeAA="),
                        NativeLoader.DecodeBase64Unicode("ZABlAHYAaQBjAGUAVAB5AHAAZQA="),
                        NativeLoader.DecodeBase64Unicode("ZgBhAGMAdABvAHIAeQBfAE4AYQBtAGUA"),
                        NativeLoader.DecodeBase64Unicode("ZABlAHYAbQBvAGQAZQBfAE4AYQBtAGUA"),
                        NativeLoader.DecodeBase64Unicode("cgB1AG4ARABhAHQAZQA="),
                        NativeLoader.DecodeBase64Unicode("YgBlAGwAbwBuAGcARABlAHAAdAA="),
                        NativeLoader.DecodeBase64Unicode("cgB1AG4ARABlAHAAdAA="),
                        NativeLoader.DecodeBase64Unicode("ZABpAHMAcABhAHQAYwBoAEQAZQBwAHQA")
                    }), new object[]
                    {
                        DeviceName,
                        Type.TypeIdx,
                        DeviceDesc,
                        Voltage.VoltageIdx,
                        Station.DeptIdx,
                        DeviceType,
                        Factory_Name,
                        Devmode_Name,
                        RunDate,
                        BelongDept,
                        RunDept,
                        DispatchDept.DispatchValue
                    });
            else
                return db.GetSQL(DBAdapte.DBAdapter.GetUpdateCommandSQL(TableName,
                    new String[] { NativeLoader.DecodeBase64Unicode("ZABlAHYAaQBjAGUASQBkAHgA") },
                    new String[]
                    {
                        NativeLoader.DecodeBase64Unicode("ZABlAHYAaQBjAGUATgBhAG0AZQA="),
                        NativeLoader.DecodeBase64Unicode("dAB5AHAAZQBJAGQAeAA="),
                        NativeLoader.DecodeBase64Unicode("ZABlAHYAaQBjAGUARABlAHMAYwA="),
                        NativeLoader.DecodeBase64Unicode("dgBvAGwAdABhAGcAZQBJAGQAeAA="),
                        NativeLoader.DecodeBase64Unicode("cwB0AGEAdABpAG8AbgBJAGQAeAA="),
                        NativeLoader.DecodeBase64Unicode("ZABlAHYAaQBjAGUAVAB5AHAAZQA="),
                        NativeLoader.DecodeBase64Unicode("ZgBhAGMAdABvAHIAeQBfAE4AYQBtAGUA"),
                        NativeLoader.DecodeBase64Unicode("ZABlAHYAbQBvAGQAZQBfAE4AYQBtAGUA"),
                        NativeLoader.DecodeBase64Unicode("cgB1AG4ARABhAHQAZQA="),
                        NativeLoader.DecodeBase64Unicode("YgBlAGwAbwBuAGcARABlAHAAdAA="),
                        NativeLoader.DecodeBase64Unicode("cgB1AG4ARABlAHAAdAA="),
                        NativeLoader.DecodeBase64Unicode("ZABpAHMAcABhAHQAYwBoAEQAZQBwAHQA")
                    }), new object[]
                    {
                        DeviceIdx,
                        DeviceName,
                        Type.TypeIdx,
                        DeviceDesc,
                        Voltage.VoltageIdx,
                        Station.DeptIdx,
                        DeviceType,
                        Factory_Name,
                        Devmode_Name,
                        RunDate,
                        BelongDept,
                        RunDept,
                        DispatchDept.DispatchValue
                    });
        }

        /// <summary>
        /// Does not read DeviceIdx, so callers must set it themselves, as GetDeviceList does. The
        /// nested objects are changed in place rather than replaced, so a caller still holding the
        /// same Type, Voltage, Station or DispatchDept instance sees the new values.
        /// </summary>
        public void SetValue(System.Data.DataRow dr)
        {
            // ToString on a DBNull cell returns an empty string, so null text columns become ""
            // rather than throwing.
            DeviceName = dr[NativeLoader.DecodeBase64Unicode("RABlAHYAaQBjAGUATgBhAG0AZQA=")].ToString();
            // Numeric columns go through the base ParseInt instead of a direct cast.
            Type.TypeIdx = ParseInt(dr[NativeLoader.DecodeBase64Unicode("VAB5AHAAZQBJAGQAeAA=")]);
            DeviceDesc = dr[NativeLoader.DecodeBase64Unicode("RABlAHYAaQBjAGUARABlAHMAYwA=")].ToString();
            Voltage.VoltageIdx = ParseInt(dr[NativeLoader.DecodeBase64Unicode("dgBvAGwAdABhAGcAZQBJAGQAeAA=")]);
            Station.DeptIdx = ParseInt(dr[NativeLoader.DecodeBase64Unicode("UwB0AGEAdABpAG8AbgBJAGQAeAA=")]);
            DeviceType = ParseInt(dr[NativeLoader.DecodeBase64Unicode("RABlAHYAaQBjAGUAVAB5AHAAZQA=")]);
            Factory_Name = dr[NativeLoader.DecodeBase64Unicode("RgBhAGMAdABvAHIAeQBfAE4AYQBtAGUA")].ToString();
            Devmode_Name = dr[NativeLoader.DecodeBase64Unicode("RABlAHYAbQBvAGQAZQBfAE4AYQBtAGUA")].ToString();
            // The date goes through the base ParseTime, which handles this cell rather than a
            // direct conversion.
            RunDate = ParseTime(dr[NativeLoader.DecodeBase64Unicode("UgB1AG4ARABhAHQAZQA=")]);
            BelongDept = dr[NativeLoader.DecodeBase64Unicode("QgBlAGwAbwBuAGcARABlAHAAdAA=")].ToString();
            RunDept = dr[NativeLoader.DecodeBase64Unicode("UgB1AG4ARABlAHAAdAA=")].ToString();
            // DispatchValue is read from the same column that UpdateToDbString later writes it to,
            // so a read and write round trip keeps it.
            DispatchDept.DispatchValue = dr[NativeLoader.DecodeBase64Unicode("RABpAHMAcABhAHQAYwBoAEQAZQBwAHQA")].ToString();
        }
    }
}
