/*
 * Builds and runs device queries and batched device writes against a database adapter.
 * GetDeviceList starts from a base SQL template, appends one filter clause per condition field
 * that is set, runs the query, and turns each row of the first result table into a Device. Each
 * Device fills its own fields through SetValue, and the method then adds the joined descriptive
 * columns. UpdateDevice asks each Device for its own insert or update statement through
 * UpdateToDbString and sends them all to the adapter in one batch call.
 */
using System;

namespace Linger.Device {
    using System.Collections.Generic;
    using System.Data;
    using MrraJ0V3w4e;
    
    
    /// <summary>
    /// Works through the db adapter and xmlhelper members; every SQL text comes from xmlhelper
    /// templates looked up by key.
    /// </summary>
    public class DeviceOperate : Operate {
        
        /// <summary>
        /// Hands the adapter to Operate unchanged.
        /// </summary>
        public DeviceOperate(DBAdapte.DBAdapter dbDeviceParam) : 
                base(dbDeviceParam) {
        }

        /// <summary>
        /// A condition field filters only when it differs from its default, so zero ints and an
        /// empty name add no clause. For example, a condition whose only set field is Type.TypeIdx
        /// = 3 yields the base query plus the single type clause. Type, Station and Voltage are
        /// dereferenced without checks, so the condition needs those nested objects; a new Device
        /// creates them.
        /// </summary>
        public List<Device> GetDeviceList(Device deviceCondition) {
            // The base query comes first; each later clause is appended to it as text, so
            // templates must be written to follow it directly.
            string sql = xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("RwBlAHQARABiAEQAZQB2AGkAYwBlAA=="));
            if ((deviceCondition.DeviceIdx != 0)) {
                // Each clause template is passed with its one value to db.GetSQL, and the returned
                // text is concatenated onto the query.
                sql = (sql + db.GetSQL(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("RABlAHYAaQBjAGUAQwBvAG4AZABpAHQAaQBvAG4A")), new object[] {
                                deviceCondition.DeviceIdx}));
            }
            // Only the exact empty string skips this filter; a null name is not equal to "" and is
            // passed on to GetSQL.
            if ((deviceCondition.DeviceName != "")) {
                sql = (sql + db.GetSQL(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("RABlAHYAaQBjAGUASwBlAHkAQwBvAG4AZABpAHQAaQBvAG4A")), new object[] {
                                deviceCondition.DeviceName}));
            }
            if ((deviceCondition.Type.TypeIdx != 0)) {
                sql = (sql + db.GetSQL(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("VAB5AHAAZQBDAG8AbgBkAGkAdABpAG8AbgA=")), new object[] {
                                deviceCondition.Type.TypeIdx}));
            }
            if ((deviceCondition.DeviceType != 0)) {
                sql = (sql + db.GetSQL(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("RABlAHYAaQBjAGUAVAB5AHAAZQBDAG8AbgBkAGkAdABpAG8AbgA=")), new object[] {
                                deviceCondition.DeviceType}));
            }
            if ((deviceCondition.Station.DeptIdx != 0)) {
                sql = (sql + db.GetSQL(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("UwB0AGEAdABpAG8AbgBDAG8AbgBkAGkAdABpAG8AbgA=")), new object[] {
                                deviceCondition.Station.DeptIdx}));
            }
            if ((deviceCondition.Voltage.VoltageIdx != 0)) {
                sql = (sql + db.GetSQL(xmlhelper.GetSqlString(NativeLoader.DecodeBase64Unicode("VgBvAGwAdABhAGcAZQBDAG8AbgBkAGkAdABpAG8AbgA=")), new object[] {
                                deviceCondition.Voltage.VoltageIdx}));
            }
            // Only Tables[0] is read, so an empty result table gives an empty list rather than
            // null.
            System.Data.DataSet ds = db.ExecuteDataSet(sql);
            List<Device> lisOut = new List<Device>();
            foreach (System.Data.DataRow dr in ds.Tables[0].Rows) {
                Device device;
                string typeValue;
                // All three branches below construct a plain Device, so the value read here does
                // not change which object is created.
                typeValue = dr[NativeLoader.DecodeBase64Unicode("VAB5AHAAZQBJAGQAeAA=")].ToString();
                if ((typeValue == NativeLoader.DecodeBase64Unicode("MQA="))) {
                    device = new Device();
                }
                else {
                    if ((typeValue == NativeLoader.DecodeBase64Unicode("MQA4AA=="))) {
                        device = new Device();
                    }
                    else {
                        device = new Device();
                    }
                }
                // SetValue fills the device's own columns; the lines after it add the joined names
                // and DeviceIdx, which SetValue does not read.
                device.SetValue(dr);
                device.Type.TypeName = dr[NativeLoader.DecodeBase64Unicode("dAB5AHAAZQBOAGEAbQBlAA==")].ToString();
                // The chained assignment gives ShortName, DeptDesc and DeptName the same column
                // value.
                device.Station.ShortName = device.Station.DeptDesc = device.Station.DeptName = dr[NativeLoader.DecodeBase64Unicode("cwB0AGEAdABpAG8AbgBEAGUAcwBjAA==")].ToString();
                device.DispatchDept.DispatchName = dr[NativeLoader.DecodeBase64Unicode("ZABpAHMAcABhAHQAYwBoAE4AYQBtAGUA")].ToString();
                // Convert.ToInt32 throws on a DBNull value, so every row must carry this column.
                device.DeviceIdx = System.Convert.ToInt32(dr[NativeLoader.DecodeBase64Unicode("RABlAHYAaQBjAGUASQBkAHgA")]);
                device.Voltage.VoltageDesc = dr[NativeLoader.DecodeBase64Unicode("dgBvAGwAdABhAGcAZQBEAGUAcwBjAA==")].ToString();
                device.Station.BelongDept.ShortName = device.Station.BelongDept.DeptDesc = device.Station.BelongDept.DeptName = dr[NativeLoader.DecodeBase64Unicode("ZABlAHAAdABTAGgAbwByAHQATgBhAG0AZQA=")].ToString();
                lisOut.Add(device);
            }
            return lisOut;
        }
        
        /// <summary>
        /// Builds one statement per device, in array order, then executes them together. An empty
        /// array sends an empty list. The result is true whenever ExecuteHugeCommands returns
        /// without throwing.
        /// </summary>
        public bool UpdateDevice(Device[] arrDevice) {
            List<string> lisOut = new List<string>();
            for (int i = 0; (i < arrDevice.Length); i = (i + 1)) {
                lisOut.Add(arrDevice[i].UpdateToDbString(db, xmlhelper));
            }
            // Passes the whole statement list and the number 200 to the adapter in one call.
            db.ExecuteHugeCommands(lisOut, 200);
            return true;
        }
    }
}
