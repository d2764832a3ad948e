using System;
using Gigasoft.ProEssentials.Enums;
using System.Drawing;

public class DataCurvePaint : PointWebPaint
{
    private int m_nCurves = 1;
    public DataCurvePaint()
    {
    }

    public int Curves
    {
        set { m_nCurves = Math.Max(value, 1); }
    }

    protected override void InitChart()
    {
        base.InitChart();

        pgwb.PePlot.Method = GraphPlottingMethod.Line;
        pgwb.PeColor.GraphForeground = Color.FromArgb(22, 81, 194);
        pgwb.PeColor.GraphBackground = Color.Empty;
        pgwb.PeColor.BitmapGradientMode = true;
        pgwb.PeFont.FontSize = FontSize.Medium;
        pgwb.PePlot.PointSize = PointSize.Large;
        pgwb.PeColor.Desk = Color.Empty;
        pgwb.PeColor.DeskGradientStart = Color.FromArgb(0, 26, 134);
        pgwb.PeColor.DeskGradientEnd = Color.FromArgb(18, 35, 65);
        pgwb.PeColor.DeskGradientStyle = GradientStyle.Vertical2;
        pgwb.PeLegend.Show = false;
        pgwb.PeAnnotation.Show = true;
        pgwb.PeGrid.Style = GridStyle.Dot;

        pgwb.PeAnnotation.Show = true;
        pgwb.PeAnnotation.Line.XAxis[0] = 1;
        pgwb.PeAnnotation.Line.XAxis[1] = nPoints;
    }

    protected override void DrawChart()
    {
        pgwb.PeData.Subsets = m_nCurves;
        for (int i = 0; i < m_nCurves; i++)
        {
            pgwb.PeColor.SubsetColors[i] = GetCurveColor(i);
            for (int j = 0; j < nPoints; j++)
                pgwb.PeData.Y[i, j] = (float)pgwb.PeData.NullDataValue;

            pgwb.PePlot.SubsetLineTypes[i] = LineType.ThinSolid;
        }
    }
}
