using System;

public class DataPoint
{
    DateTime m_tmTime = DataConst.NULLTime;
    double m_dData = DataConst.NULLValue;

    public DataPoint(DateTime time)
    {
        m_tmTime = time;
    }

    public DateTime Time
    {
        get { return m_tmTime; }
    }

    public double Data
    {
        get { return m_dData; }
        set { m_dData = value; }
    }
}
