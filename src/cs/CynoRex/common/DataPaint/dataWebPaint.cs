using Gigasoft.ProEssentials.Enums;
using System.Drawing;

public class DataWebPaint
{
    protected Gigasoft.ProEssentials.PegoWeb pgwb = null;

    string m_strMainTitle = "";
    string m_strSubTitle = "";

    public DataWebPaint()
    {
    }

    public Gigasoft.ProEssentials.PegoWeb PegoWeb
    {
        set { pgwb = value; }
    }

    public string MainTitle
    {
        set { m_strMainTitle = value != null ? value : ""; }
    }

    public string SubTitle
    {
        set { m_strSubTitle = value != null ? value : ""; }
    }

    public void Draw()
    {
        InitChart();
        DrawChart();
    }

    protected virtual void InitChart()
    {
        pgwb.PeData.NullDataValue = DataConst.NULLValue;
        pgwb.PeString.MainTitle = m_strMainTitle;
        pgwb.PeString.SubTitle = m_strSubTitle;
        pgwb.PeColor.Desk = Color.FromArgb(0, 0, 0);
        pgwb.PeColor.GraphBackground = Color.FromArgb(0, 0, 0);
        pgwb.PeColor.XAxis = Color.FromArgb(255, 255, 255);
        pgwb.PeColor.YAxis = Color.FromArgb(0, 255, 255);
        pgwb.PeConfigure.BorderTypes = TABorder.SingleLine;
        pgwb.PeString.XAxisLabel = "";
        pgwb.PeString.YAxisLabel = "";
        pgwb.PeGrid.Option.ShowXAxis = ShowAxis.GridLines;
        pgwb.PeGrid.Option.ShowYAxis = ShowAxis.GridLines;

        pgwb.PeConfigure.RenderEngine = RenderEngine.Hybrid;
        pgwb.PeConfigure.AntiAliasGraphics = true;
        pgwb.PeConfigure.AntiAliasText = true;

        if (pgwb.RenderingType == RenderingType.PngMap)
        {
            pgwb.PeUserInterface.Menu.Show = false;
            pgwb.PeUserInterface.HotSpot.Graph = true;
            pgwb.PeUserInterface.HotSpot.Data = true;
            pgwb.PeConfigure.PrepareImages = true;
            pgwb.PeConfigure.CacheBmp = true;
            pgwb.PeUserInterface.Cursor.Mode = CursorMode.Point;
            pgwb.PeUserInterface.Cursor.PromptStyle = CursorPromptStyle.None;
            pgwb.PeUserInterface.Allow.Customization = false;
        }
    }

    protected virtual void DrawChart()
    {
    }
}
