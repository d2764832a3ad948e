// Stand-in for the commercial Gigasoft ProEssentials chart renderer (served by no registry):
// only the enum members that the DataPaint painters use.
namespace Gigasoft.ProEssentials.Enums
{
    public enum RenderingType { Png, PngMap }
    public enum RenderEngine { Hybrid }
    public enum TABorder { SingleLine, DropShadow }
    public enum GraphTALocation { }
    public enum ShowAxis { GridLines }
    public enum CursorMode { Point }
    public enum CursorPromptStyle { None }
    public enum DataPrecision { TwoDecimals }
    public enum MultiAxisStyle { GroupAllAxes }
    public enum HotSpotSize { Large }
    public enum FontSize { Medium }
    public enum PointSize { Large }
    public enum GridLineControl { YAxis }
    public enum LegendStyle { OneLineTopOfAxis }
    public enum GradientStyle { Vertical2 }
    public enum GridStyle { Dot }
    public enum LineType { ThinSolid }
    public enum GraphPlottingMethod { Line }
}
