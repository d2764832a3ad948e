using System;

public class DataConst
{
    public static double NULLValue
    {
        get { return m_dblNullValue; }
    }

    public static DateTime NULLTime
    {
        get { return m_tmNullTime; }
    }

    const double m_dblNullValue = -99999;
    static readonly DateTime m_tmNullTime = new DateTime(2100, 12, 31);
    static readonly DateTime m_tmNullTime2 = new DateTime(2100, 12, 30);
    public static bool IsNull(double dblVar)
    {
        return (m_dblNullValue == dblVar);
    }

    public static bool IsNull(DateTime time)
    {
        return (m_tmNullTime == time || m_tmNullTime2 == time);
    }
}
