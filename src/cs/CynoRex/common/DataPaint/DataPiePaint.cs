using System.Collections.Generic;
using Gigasoft.ProEssentials.Enums;
using System.Drawing;

public class DataPiePaint
{
    protected Gigasoft.ProEssentials.PepcoWeb ppwb = null;

    string m_strMainTitle = "";
    string m_strSubTitle = "";
    protected int nPoints = 1;
    Dictionary<int, Color> dColor = new Dictionary<int, Color>();

    public DataPiePaint()
    {
    }

    public Gigasoft.ProEssentials.PepcoWeb PepcoWeb
    {
        set { ppwb = value; }
    }

    public string MainTitle
    {
        set { m_strMainTitle = value != null ? value : ""; }
    }

    public string SubTitle
    {
        set { m_strSubTitle = value != null ? value : ""; }
    }

    public int Points
    {
        set { nPoints = value; }
    }

    public void SetCurveColor(int nCurve, Color clr)
    {
        dColor[nCurve] = clr;
    }

    public void Draw()
    {
        InitChart();
        DrawChart();
    }

    protected virtual void InitChart()
    {
        ppwb.PeString.MainTitle = m_strMainTitle;
        ppwb.PeString.SubTitle = m_strSubTitle;
        ppwb.PeColor.Desk = Color.FromArgb(0, 0, 0);
        ppwb.PeColor.GraphBackground = Color.FromArgb(255, 255, 255);
        ppwb.PeConfigure.BorderTypes = TABorder.SingleLine;
        ppwb.PeConfigure.RenderEngine = RenderEngine.Hybrid;
        ppwb.PeConfigure.AntiAliasGraphics = true;
        ppwb.PeConfigure.AntiAliasText = true;

        if (ppwb.RenderingType == RenderingType.PngMap)
        {
            ppwb.PeUserInterface.Menu.Show = false;
            ppwb.PeUserInterface.HotSpot.Data = true;
            ppwb.PeConfigure.PrepareImages = true;
            ppwb.PeConfigure.CacheBmp = true;
            ppwb.PeUserInterface.Allow.Customization = false;
        }

        ppwb.PeData.Subsets = 1;
        ppwb.PeData.Points = nPoints;

        foreach (KeyValuePair<int, Color> pair in dColor)
        {
            ppwb.PeColor.SubsetColors[pair.Key] = pair.Value;
        }
    }

    protected virtual void DrawChart()
    {
    }
}
