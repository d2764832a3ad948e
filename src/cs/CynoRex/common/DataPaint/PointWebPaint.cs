using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// A graph painter of curves over a set number of points, each curve in its own colour.
/// </summary>
public class PointWebPaint : DataWebPaint
{
    protected int nPoints = 1;
    Dictionary<int, Color> dColor = new Dictionary<int, Color>();

    public int Points
    {
        set { nPoints = value; }
    }

    public void SetCurveColor(int nCurve, Color clr)
    {
        dColor[nCurve] = clr;
    }

    /// <summary>The colour set for the curve, white if none was set.</summary>
    protected Color GetCurveColor(int nCurve)
    {
        Color clr;
        return dColor.TryGetValue(nCurve, out clr) ? clr : Color.White;
    }

    protected override void InitChart()
    {
        base.InitChart();

        pgwb.PeData.Points = nPoints;
    }
}
