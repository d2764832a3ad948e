// Stand-in for the commercial Gigasoft ProEssentials chart renderer (served by no registry):
// it keeps what the DataPaint painters set, so that it can be read back, and renders nothing.
using System.Collections.Generic;
using System.Drawing;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials
{
    /// <summary>Values kept by index (any int, -1 included) or by [subset, point].</summary>
    public class PeArray<T>
    {
        readonly Dictionary<(int, int), T> m_dValues = new Dictionary<(int, int), T>();
        public T this[int nIndex] { get { return this[int.MinValue, nIndex]; } set { this[int.MinValue, nIndex] = value; } }
        public T this[int nRow, int nCol]
        {
            get { T t; m_dValues.TryGetValue((nRow, nCol), out t); return t; }
            set { m_dValues[(nRow, nCol)] = value; }
        }
    }

    /// <summary>What the graph (PegoWeb) and the pie (PepcoWeb) share.</summary>
    public abstract class PeWeb
    {
        public RenderingType RenderingType { get; set; }
        public PeData PeData { get; } = new PeData();
        public PeString PeString { get; } = new PeString();
        public PeColor PeColor { get; } = new PeColor();
        public PeConfigure PeConfigure { get; } = new PeConfigure();
        public PeUserInterface PeUserInterface { get; } = new PeUserInterface();
    }

    /// <summary>Web graph control.</summary>
    public class PegoWeb : PeWeb
    {
        public PeGrid PeGrid { get; } = new PeGrid();
        public PeFont PeFont { get; } = new PeFont();
        public PePlot PePlot { get; } = new PePlot();
        public PeLegend PeLegend { get; } = new PeLegend();
        public PeAnnotation PeAnnotation { get; } = new PeAnnotation();
    }

    /// <summary>Web pie control.</summary>
    public class PepcoWeb : PeWeb
    {
    }

    public class PeData
    {
        public double NullDataValue { get; set; }
        public int Subsets { get; set; }
        public int Points { get; set; }
        public DataPrecision Precision { get; set; }
        public bool UsingXDataii { get; set; }
        public PeArray<float> Y { get; } = new PeArray<float>();
        public PeArray<double> Xii { get; } = new PeArray<double>();
        public PeArray<string> PointLabels { get; } = new PeArray<string>();
    }

    public class PeString
    {
        public string MainTitle { get; set; }
        public string SubTitle { get; set; }
        public string XAxisLabel { get; set; }
        public string YAxisLabel { get; set; }
    }

    public class PeColor
    {
        public Color Desk { get; set; }
        public Color GraphBackground { get; set; }
        public Color GraphForeground { get; set; }
        public Color XAxis { get; set; }
        public Color YAxis { get; set; }
        public bool BitmapGradientMode { get; set; }
        public Color DeskGradientStart { get; set; }
        public Color DeskGradientEnd { get; set; }
        public GradientStyle DeskGradientStyle { get; set; }
        public PeArray<Color> SubsetColors { get; } = new PeArray<Color>();
    }

    public class PeConfigure
    {
        public TABorder BorderTypes { get; set; }
        public RenderEngine RenderEngine { get; set; }
        public bool AntiAliasGraphics { get; set; }
        public bool AntiAliasText { get; set; }
        public bool PrepareImages { get; set; }
        public bool CacheBmp { get; set; }
    }

    public class PeUserInterface
    {
        public Menu Menu { get; } = new Menu();
        public HotSpot HotSpot { get; } = new HotSpot();
        public Cursor Cursor { get; } = new Cursor();
        public Allow Allow { get; } = new Allow();
        public Scrollbar Scrollbar { get; } = new Scrollbar();
    }

    public class Menu { public bool Show { get; set; } }
    public class HotSpot { public bool Graph { get; set; } public bool Data { get; set; } public HotSpotSize Size { get; set; } }
    public class Allow { public bool Customization { get; set; } public bool MultiAxesSizing { get; set; } public bool Maximization { get; set; } }
    public class Scrollbar { public bool ScrollingScaleControl { get; set; } }

    public class Cursor
    {
        public CursorMode Mode { get; set; }
        public CursorPromptStyle PromptStyle { get; set; }
        public bool MouseCursorControl { get; set; }
        public bool PromptTracking { get; set; }
    }

    public class PeGrid
    {
        public GridOption Option { get; } = new GridOption();
        public GridConfigure Configure { get; } = new GridConfigure();
        public GridStyle Style { get; set; }
        public GridLineControl LineControl { get; set; }
        public bool InFront { get; set; }
        public int WorkingAxis { get; set; }
        public PeArray<int> MultiAxesSubsets { get; } = new PeArray<int>();
        public PeArray<float> MultiAxesProportions { get; } = new PeArray<float>();
    }

    public class GridOption
    {
        public ShowAxis ShowXAxis { get; set; }
        public ShowAxis ShowYAxis { get; set; }
        public MultiAxisStyle MultiAxisStyle { get; set; }
        public int MultiAxisSeparatorSize { get; set; }
    }

    public class GridConfigure { public int AutoMinMaxPadding { get; set; } }
    public class PeFont { public bool Fixed { get; set; } public FontSize FontSize { get; set; } }

    public class PePlot
    {
        public GraphPlottingMethod Method { get; set; }
        public PointSize PointSize { get; set; }
        public PeArray<LineType> SubsetLineTypes { get; } = new PeArray<LineType>();
    }

    public class PeLegend
    {
        public bool Show { get; set; }
        public bool SimpleLine { get; set; }
        public bool SimplePoint { get; set; }
        public LegendStyle Style { get; set; }
    }

    public class PeAnnotation
    {
        public bool Show { get; set; }
        public AnnotationLine Line { get; } = new AnnotationLine();
        public AnnotationTable Table { get; } = new AnnotationTable();
    }

    public class AnnotationLine { public PeArray<double> XAxis { get; } = new PeArray<double>(); }

    /// <summary>Table annotations: each property acts on the table chosen by Working.</summary>
    public class AnnotationTable
    {
        class One
        {
            public bool Show;
            public int Rows, Columns;
            public TABorder Border;
            public GraphTALocation Location;
            public PeArray<string> Text = new PeArray<string>();
            public PeArray<Color> Color = new PeArray<Color>();
        }

        readonly Dictionary<int, One> m_dTables = new Dictionary<int, One>();

        One Current
        {
            get { One t; if (!m_dTables.TryGetValue(Working, out t)) m_dTables[Working] = t = new One(); return t; }
        }

        public int Working { get; set; }
        public bool Show { get { return Current.Show; } set { Current.Show = value; } }
        public int Rows { get { return Current.Rows; } set { Current.Rows = value; } }
        public int Columns { get { return Current.Columns; } set { Current.Columns = value; } }
        public TABorder Border { get { return Current.Border; } set { Current.Border = value; } }
        public GraphTALocation Location { get { return Current.Location; } set { Current.Location = value; } }
        public PeArray<string> Text { get { return Current.Text; } }
        public PeArray<Color> Color { get { return Current.Color; } }
    }
}
