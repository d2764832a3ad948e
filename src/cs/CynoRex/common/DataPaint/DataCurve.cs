using System;

public class DataCurve : Curve<Double>
{
    protected DataCurve(int nPointsPerDay)
        : base(nPointsPerDay, DataConst.NULLValue)
    {
    }

    protected DataCurve(int nPointsPerDay, Double dblInit)
        : base(nPointsPerDay, dblInit)
    {
    }


    public bool IsNull()
    {
        foreach (Double d in arrLoadData)
        {
            if (d != DataConst.NULLValue)
            {
                return false;
            }
        }
        return true;
    }

    public bool IsFull()
    {
        foreach (Double d in arrLoadData)
        {
            if (d == DataConst.NULLValue)
            {
                return false;
            }
        }

        return true;
    }

    public DataPoint GetDataPoint(int i)
    {
        DataPoint dp = new DataPoint(GetDataTime(i));
        dp.Data = arrLoadData[i];

        return dp;
    }

    public DataPoint[] GetPointList()
    {
        DataPoint[] dpList = new DataPoint[nPoints];
        for (int i = 0; i < nPoints; i++)
        {
            dpList[i] = new DataPoint(GetDataTime(i));
            dpList[i].Data = arrLoadData[i];
        }
        return dpList;
    }

    public override void SetValue<T>(int nPoint, T t)
    {
        object oPoint = t;
        Type typ = oPoint.GetType();
        if (typ == typeof(Double)
            || typ == typeof(Decimal)
            || typ == typeof(int))
        {
            arrLoadData[nPoint] = Convert.ToDouble(oPoint);
        }
        else
        {
            arrLoadData[nPoint] = Double.Parse(oPoint.ToString());
        }
    }
}
