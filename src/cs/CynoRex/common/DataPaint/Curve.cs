using System;

/// <summary>
/// One day of a measured curve: its points spaced evenly over the day from Date.
/// </summary>
public abstract class Curve<T>
{
    protected T[] arrLoadData;
    protected int nPoints;
    DateTime m_tmDate;

    protected Curve(int nPointsPerDay, T tInit)
    {
        nPoints = nPointsPerDay;
        arrLoadData = new T[nPoints];
        for (int i = 0; i < nPoints; i++)
        {
            arrLoadData[i] = tInit;
        }
    }

    /// <summary>The curve's day (the time of day is dropped).</summary>
    public DateTime Date
    {
        get { return m_tmDate; }
        set { m_tmDate = value.Date; }
    }

    public DateTime GetDataTime(int i)
    {
        return m_tmDate.AddTicks(TimeSpan.TicksPerDay / nPoints * i);
    }

    public abstract void SetValue<TValue>(int nPoint, TValue t);
}
