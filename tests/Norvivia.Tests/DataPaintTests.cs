using System;
using System.Collections.Generic;
using System.Drawing;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Xunit;

namespace Norvivia.Tests
{
    public class DataPaintTests
    {
        class DayCurve : DataCurve
        {
            public DayCurve(int nPoints) : base(nPoints) { }
            public DayCurve(int nPoints, double dblInit) : base(nPoints, dblInit) { }
        }

        [Fact]
        public void CurvePaintDrawsEveryCurveAtTheNullValue()
        {
            PegoWeb web = new PegoWeb();
            web.PePlot.SubsetLineTypes[1] = (LineType)9;
            DataCurvePaint paint = new DataCurvePaint { PegoWeb = web, MainTitle = "Load", SubTitle = null, Points = 4, Curves = 2 };
            paint.SetCurveColor(1, Color.Red);
            paint.Draw();

            Assert.Equal("Load", web.PeString.MainTitle);
            Assert.Equal("", web.PeString.SubTitle);
            Assert.Equal(Color.FromArgb(255, 255, 255), web.PeColor.XAxis);
            Assert.Equal(Color.FromArgb(0, 255, 255), web.PeColor.YAxis);
            Assert.Equal(Color.FromArgb(0, 26, 134), web.PeColor.DeskGradientStart);
            Assert.Equal(2, web.PeData.Subsets);
            Assert.Equal(4, web.PeData.Points);
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    Assert.Equal((float)DataConst.NULLValue, web.PeData.Y[i, j]);
                }
            }
            Assert.Equal(Color.White, web.PeColor.SubsetColors[0]);
            Assert.Equal(Color.Red, web.PeColor.SubsetColors[1]);
            Assert.Equal(LineType.ThinSolid, web.PePlot.SubsetLineTypes[1]);
            Assert.Equal(1, web.PeAnnotation.Line.XAxis[0]);
            Assert.Equal(4, web.PeAnnotation.Line.XAxis[1]);

            PegoWeb one = new PegoWeb();
            new DataCurvePaint { PegoWeb = one, Curves = 0 }.Draw();
            Assert.Equal(1, one.PeData.Subsets);
        }

        [Fact]
        public void BlockPaintDrawsOneTablePerLabelBlock()
        {
            PegoWeb web = new PegoWeb();
            DataBlockPaint paint = new DataBlockPaint { PegoWeb = web, Points = 3 };
            paint.LabelBlock.Add(new List<string> { "A", "B" });
            paint.LabelBlock.Add(new List<string> { "C" });
            paint.SetCurveColor(0, Color.Red);
            paint.SetCurveColor(1, Color.Lime);
            paint.Draw();

            Assert.Equal(4, web.PeData.Subsets);
            Assert.Equal(3, web.PeGrid.MultiAxesSubsets[0]);
            Assert.Equal(1, web.PeGrid.MultiAxesSubsets[1]);
            Assert.Equal(0.5f, web.PeGrid.MultiAxesProportions[1]);
            Assert.Equal("0", web.PeData.PointLabels[-1]);
            Assert.Equal(new[] { Color.FromArgb(0, 26, 134), Color.Red, Color.Lime, Color.Red },
                new[] { web.PeColor.SubsetColors[0], web.PeColor.SubsetColors[1], web.PeColor.SubsetColors[2], web.PeColor.SubsetColors[3] });
            for (int j = 0; j < 3; j++)
            {
                Assert.Equal(0f, web.PeData.Y[0, j]);
                Assert.Equal((float)DataConst.NULLValue, web.PeData.Y[3, j]);
            }

            AnnotationTable table = web.PeAnnotation.Table;
            table.Working = 0;
            Assert.True(table.Show);
            Assert.Equal(5, table.Columns);
            Assert.Equal(TABorder.DropShadow, table.Border);
            Assert.Equal((GraphTALocation)100, table.Location);
            Assert.Equal("A", table.Text[0, 1]);
            Assert.Equal("B", table.Text[0, 3]);
            Assert.Equal(Color.Lime, table.Color[0, 4]);
            table.Working = 1;
            Assert.Equal(3, table.Columns);
            Assert.Equal((GraphTALocation)101, table.Location);
            Assert.Equal("C", table.Text[0, 1]);
            Assert.Equal(Color.Red, table.Color[0, 1]);
        }

        [Fact]
        public void PiePaintSetsPngMapOptionsOnlyForPngMap()
        {
            PepcoWeb png = new PepcoWeb(), map = new PepcoWeb { RenderingType = RenderingType.PngMap };
            foreach (PepcoWeb web in new[] { png, map })
            {
                DataPiePaint paint = new DataPiePaint { PepcoWeb = web, MainTitle = "Share", SubTitle = "May", Points = 3 };
                paint.SetCurveColor(2, Color.Blue);
                paint.Draw();
                Assert.Equal("Share", web.PeString.MainTitle);
                Assert.Equal("May", web.PeString.SubTitle);
                Assert.Equal(1, web.PeData.Subsets);
                Assert.Equal(3, web.PeData.Points);
                Assert.Equal(Color.Blue, web.PeColor.SubsetColors[2]);
            }
            Assert.False(png.PeConfigure.CacheBmp || png.PeUserInterface.HotSpot.Data);
            Assert.True(map.PeConfigure.CacheBmp && map.PeConfigure.PrepareImages && map.PeUserInterface.HotSpot.Data);
        }

        [Fact]
        public void WebPaintSetsPngMapOptionsOnlyForPngMap()
        {
            PegoWeb png = new PegoWeb(), map = new PegoWeb { RenderingType = RenderingType.PngMap };
            new DataWebPaint { PegoWeb = png }.Draw();
            new DataWebPaint { PegoWeb = map }.Draw();
            Assert.Equal(DataConst.NULLValue, png.PeData.NullDataValue);
            Assert.False(png.PeConfigure.CacheBmp || png.PeUserInterface.HotSpot.Graph);
            Assert.True(map.PeConfigure.CacheBmp && map.PeUserInterface.HotSpot.Graph && map.PeUserInterface.HotSpot.Data);
        }

        [Fact]
        public void DataCurveGivesEachPointItsTimeAndValue()
        {
            DayCurve curve = new DayCurve(4) { Date = new DateTime(2024, 5, 6, 13, 30, 0) };
            Assert.True(curve.IsNull());
            Assert.False(curve.IsFull());

            curve.SetValue(1, 7);
            Assert.False(curve.IsNull());
            Assert.False(curve.IsFull());
            curve.SetValue(0, 2.5m);
            curve.SetValue(2, "12");
            curve.SetValue(3, 0.25);
            Assert.True(curve.IsFull());

            DataPoint[] points = curve.GetPointList();
            Assert.Equal(4, points.Length);
            Assert.Equal(new[] { 2.5, 7, 12, 0.25 }, Array.ConvertAll(points, p => p.Data));
            Assert.Equal(new DateTime(2024, 5, 6, 18, 0, 0), points[3].Time);
            DataPoint point = curve.GetDataPoint(2);
            Assert.Equal(new DateTime(2024, 5, 6, 12, 0, 0), point.Time);
            Assert.Equal(12, point.Data);

            Assert.True(new DayCurve(2, 0).IsFull());
            Assert.Throws<FormatException>(() => curve.SetValue(0, "n/a"));
        }
    }
}
