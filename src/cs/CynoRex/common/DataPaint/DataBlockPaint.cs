using System;
using System.Collections.Generic;
using System.Collections;
using Gigasoft.ProEssentials.Enums;
using System.Drawing;

public class DataBlockPaint : PointWebPaint
{
    private List<IList> lstLabelBlock = new List<IList>();

    public List<IList> LabelBlock
    {
        get { return lstLabelBlock; }
    }

    private int GetPointCount(int in_nBlockIndex)
    {
        int nPointCount = 0;

        for (int i = 0; i < in_nBlockIndex; i++)
        {
            nPointCount += lstLabelBlock[i].Count;
        }

        return nPointCount;
    }

    protected override void InitChart()
    {
        base.InitChart();

        pgwb.PeFont.Fixed = true;
        pgwb.PeUserInterface.Scrollbar.ScrollingScaleControl = true;
        pgwb.PeData.Precision = DataPrecision.TwoDecimals;

        pgwb.PeGrid.Option.MultiAxisStyle = MultiAxisStyle.GroupAllAxes;
        pgwb.PeGrid.Option.MultiAxisSeparatorSize = 1;
        pgwb.PeUserInterface.Allow.MultiAxesSizing = true;
        pgwb.PeUserInterface.Cursor.MouseCursorControl = true;
        pgwb.PeUserInterface.Cursor.PromptTracking = false;
        pgwb.PeUserInterface.Cursor.PromptStyle = CursorPromptStyle.None;
        pgwb.PeUserInterface.HotSpot.Size = HotSpotSize.Large;
        pgwb.PeGrid.Option.ShowXAxis = ShowAxis.GridLines;
        pgwb.PeFont.FontSize = FontSize.Medium;
        pgwb.PePlot.PointSize = PointSize.Large;
        pgwb.PeUserInterface.Allow.Maximization = false;
        pgwb.PeGrid.LineControl = GridLineControl.YAxis;
        pgwb.PeGrid.InFront = true;
        pgwb.PeLegend.SimpleLine = true;
        pgwb.PeLegend.SimplePoint = true;
        pgwb.PeLegend.Style = LegendStyle.OneLineTopOfAxis;

        pgwb.PeGrid.Configure.AutoMinMaxPadding = 1;

        for (int i = 0; i < lstLabelBlock.Count; i++)
        {
            pgwb.PeGrid.MultiAxesSubsets[i] = (lstLabelBlock[i].Count);
            pgwb.PeGrid.MultiAxesProportions[i] = 1 / (lstLabelBlock.Count + 0.0f);
        }
        pgwb.PeGrid.MultiAxesSubsets[0]++;
        pgwb.PeData.Subsets = GetPointCount(lstLabelBlock.Count) + 1;
        pgwb.PeData.UsingXDataii = true;
        pgwb.PeData.Y[0, -1] = 0f;
        pgwb.PeData.Xii[0, -1] = 0;
        pgwb.PeData.PointLabels[-1] = "0";
        pgwb.PeColor.GraphForeground = Color.FromArgb(22, 81, 194);
        pgwb.PeColor.GraphBackground = Color.Empty;
        pgwb.PeColor.BitmapGradientMode = true;
        pgwb.PeColor.Desk = Color.Empty;
        pgwb.PeColor.DeskGradientStart = Color.FromArgb(0, 26, 134);
        pgwb.PeColor.DeskGradientEnd = Color.FromArgb(18, 35, 65);
        pgwb.PeColor.DeskGradientStyle = GradientStyle.Vertical2;
        pgwb.PeGrid.Style = GridStyle.Dot;
        pgwb.PeLegend.Show = false;

        int nCount = 0;
        foreach (IList nl in lstLabelBlock)
        {
            for (int j = 0; j < nl.Count; j++)
            {
                pgwb.PeColor.SubsetColors[nCount + 1] = GetCurveColor(j);
                pgwb.PePlot.SubsetLineTypes[nCount + 1] = LineType.ThinSolid;
                nCount++;
            }
        }
        pgwb.PeColor.SubsetColors[0] = Color.FromArgb(0, 26, 134);

        for (int i = 0; i < nPoints; i++)
            pgwb.PeData.Y[0, i] = 0;
    }

    private string GetLabelString(int hr)
    {
        return (hr < 10) ? ("0" + hr) : hr.ToString();
    }

    protected override void DrawChart()
    {
        for (int i = 0; i < lstLabelBlock.Count; i++)
        {
            FormatYAxis(i);
            AddLabel(i, (GraphTALocation)(100 + i));
        }

        for (int i = 0; i < GetPointCount(lstLabelBlock.Count); i++)
        {
            for (int j = 0; j < nPoints; j++)
                pgwb.PeData.Y[i + 1, j] = (float)pgwb.PeData.NullDataValue;
        }

        base.DrawChart();
    }

    private void FormatYAxis(int axis)
    {
        pgwb.PeGrid.WorkingAxis = axis;
        pgwb.PeGrid.Option.ShowYAxis = ShowAxis.GridLines;
        pgwb.PeColor.YAxis = Color.FromArgb(0, 255, 255);
    }

    private void AddLabel(int nSection, GraphTALocation location)
    {
        int nPoint = lstLabelBlock[nSection].Count;
        int nIndex = GetPointCount(nSection);

        pgwb.PeAnnotation.Table.Working = nSection;
        pgwb.PeAnnotation.Table.Show = true;
        pgwb.PeAnnotation.Table.Rows = 1;
        pgwb.PeAnnotation.Table.Columns = 2 * nPoint + 1;
        pgwb.PeAnnotation.Table.Border = TABorder.DropShadow;

        pgwb.PeAnnotation.Table.Location = location;
        pgwb.PeAnnotation.Table.Text[0, 0] = "";
        pgwb.PeAnnotation.Table.Color[0, 0] = Color.White;
        for (int i = 0; i < nPoint; i++)
        {
            pgwb.PeAnnotation.Table.Text[0, 2 * i + 1] = lstLabelBlock[nSection][i].ToString();
            pgwb.PeAnnotation.Table.Text[0, 2 * i + 2] = "	";
            pgwb.PeAnnotation.Table.Color[0, 2 * i + 1] = pgwb.PeColor.SubsetColors[nIndex + i + 1];
            pgwb.PeAnnotation.Table.Color[0, 2 * i + 2] = pgwb.PeColor.SubsetColors[nIndex + i + 1];
        }
    }
}
