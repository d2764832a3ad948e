-- 设备与部门的表（SQLite），Linger.Device 的 DeviceOperate、DeptOperate 用
CREATE TABLE dbDeptType (deptTypeIdx INTEGER PRIMARY KEY, deptTypeName TEXT, deptTypeDesc TEXT, deptTypeOrder INTEGER);
CREATE TABLE dbDept (deptIdx INTEGER PRIMARY KEY, deptName TEXT, deptDesc TEXT, deptType INTEGER, deptShortName TEXT,
    deptNum TEXT, pDeptIdx INTEGER, isValid INTEGER, dispatchNum INTEGER NOT NULL DEFAULT 0);
CREATE TABLE dbStaUserRela (staid INTEGER, userid TEXT);
CREATE TABLE dbDeviceType (typeIdx INTEGER PRIMARY KEY, typeName TEXT);
CREATE TABLE dbVoltage (voltageIdx INTEGER PRIMARY KEY, voltageDesc TEXT);
CREATE TABLE dbDispatch (dispatchValue TEXT PRIMARY KEY, dispatchName TEXT);
CREATE TABLE dbDevice (deviceIdx INTEGER PRIMARY KEY, deviceName TEXT, typeIdx INTEGER, deviceDesc TEXT, voltageIdx INTEGER,
    stationIdx INTEGER, deviceType INTEGER, factory_Name TEXT, devmode_Name TEXT, runDate DATETIME, belongDept TEXT,
    runDept TEXT, dispatchDept TEXT);
