-- Approval-flow templates (FlowServer.ChartDB), SQLite
CREATE TABLE tbFlow (flowid INTEGER PRIMARY KEY, flowname TEXT, flowsign TEXT);
CREATE TABLE tbFlowCfg (flowid INTEGER PRIMARY KEY, nodebgclr TEXT, nodebdclr TEXT, nodetxtclr TEXT, nodeselclr TEXT,
    senodetxtclr TEXT, senodebdclr TEXT, actionclr TEXT, actionselclr TEXT, dataids TEXT, bits TEXT, users TEXT,
    watchbits TEXT, watchusers TEXT);
CREATE TABLE tbNode (flowid INTEGER, nodetype INTEGER, nodeid INTEGER, nodename TEXT, w INTEGER, h INTEGER, x INTEGER,
    y INTEGER, z INTEGER, showstate INTEGER, subnodes TEXT, itemstatejudge TEXT, PRIMARY KEY (flowid, nodeid));
CREATE TABLE tbNode1 (flowid INTEGER, nodeid INTEGER, nodetype1 INTEGER, isback INTEGER, backnode INTEGER,
    isgetback INTEGER, isdelete INTEGER, isinvalid INTEGER, outtime TEXT, dataids TEXT, showindex INTEGER,
    outtimedeal TEXT, recvtime TEXT, alertinfo TEXT, subflowid INTEGER, skiprest INTEGER, userlimit TEXT,
    PRIMARY KEY (flowid, nodeid));
CREATE TABLE tbNode2 (flowid INTEGER, nodeid INTEGER, defaultv TEXT, isalwaysjudge INTEGER, PRIMARY KEY (flowid, nodeid));
CREATE TABLE tbNodePriv (flowid INTEGER, nodeid INTEGER, privtype INTEGER, privdata TEXT);
CREATE TABLE tbPrivBit (flowid INTEGER, bitnum INTEGER);
CREATE TABLE tbAction (flowid INTEGER, actionid INTEGER, actionname TEXT, fromid INTEGER, toid INTEGER,
    judgeresult TEXT, isremark INTEGER, istonext INTEGER, isshow INTEGER, istomen INTEGER, drawdir INTEGER,
    iswait INTEGER, css TEXT, optional INTEGER, PRIMARY KEY (flowid, actionid));
CREATE TABLE tbItemHis (hisid INTEGER PRIMARY KEY, flowid INTEGER);
CREATE TABLE tbItemWatch (hisid INTEGER);
CREATE TABLE tbItemPriv (flowid INTEGER);
CREATE TABLE tbItemFlow (flowid INTEGER);
CREATE TABLE tbItemAppraise (flowid INTEGER);
CREATE TABLE tbItemInfo (flowid INTEGER);
CREATE TABLE tbFlowExceptEval (flowid INTEGER);
CREATE TABLE tbNodeInfo (flowid INTEGER);
