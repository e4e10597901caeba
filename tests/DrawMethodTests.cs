/*
 * Runs the draw method once with fixed sizes, a = 30 and a 北偏角 that turns the result by 90
 * degrees, then checks the single object left in the shared in-memory drawing: its kind, its 24
 * vertices, its tags and its colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calveren.Plugin;
using Xunit;

public class DrawMethodTests
{
    [Fact]
    public void LoaderDrawsTurnedMovedTaggedColouredSolid()
    {
        MainFormWithIterface.IDrawMethod method = new DrawMethod_LBT_2LB_Z_CT_N.DrawMethod_LBT_2LB_Z_CT_N();
        var (names, draw) = method.DrawMethod();
        Assert.Contains("LBT_2LB_Z_CT_N", names);
        var s = new Dictionary<string, string> { ["color"] = "#336699", ["name"] = "CT-1" };
        // a = 30 makes CT8 = 2 * CTW1 and CT9 = 2 * CTW3; with this 北偏角 the solid turns by 90 degrees
        var d = new Dictionary<string, double>
        {
            ["CTH1"] = 1, ["CTH2"] = 2, ["CTL1"] = 20, ["CTL2"] = 3, ["CTL3"] = 4, ["CTW1"] = 1, ["CTW2"] = 2, ["CTW3"] = 1,
            ["a"] = 30, ["x"] = 100, ["y"] = 200, ["z"] = 300, ["北偏角"] = 5 * Math.PI / 6,
        };
        // Objects is static and outlives each test, so without this Assert.Single would also see
        // objects from earlier draws; ids keep counting up, which the test never checks.
        CCreateObject.Objects.Clear();

        draw(s, d, new List<ulong>());

        // Only the lofted solid may remain, so the profile polylines made on the way must already
        // have been deleted.
        var solid = Assert.Single(CCreateObject.Objects.Values);
        Assert.Equal("solid", solid.Kind);
        Assert.Equal(24, solid.Vertices.Count);
        // the outline worked out by hand, (x, y) before the turn; turned by 90 degrees it stands at (-y, x)
        var outline = new double[,] { { -8, 10 }, { -6, 10 }, { -6, 13 }, { -4, 13 }, { -4, 10 }, { -2, 10 }, { -2, 20 }, { -4, 20 }, { -4, 17 }, { -6, 17 }, { -6, 20 }, { -8, 20 } };
        for (var i = 0; i < 24; i++)
        {
            var p = solid.Vertices[i];
            // Both profiles share the outline, so vertex i uses row i % 12; for i = 0, (-8, 10)
            // turns to (-10, -8) and moves to (90, 192), and nine decimals absorb the rounding of
            // the turn.
            Assert.Equal(100 - outline[i % 12, 1], p.XYZ_X, 9);
            Assert.Equal(200 + outline[i % 12, 0], p.XYZ_Y, 9);
            Assert.Equal(i < 12 ? 299 : 297, p.XYZ_Z, 9);
        }
        // The two are compared as sequences, so the tags must hold the string arguments and then
        // each number as its ToString text, in this order.
        Assert.Equal(s.Concat(d.Select(k => new KeyValuePair<string, string>(k.Key, k.Value.ToString()))), solid.XData);
        // "#336699" must give these three bytes.
        Assert.Equal(((byte)0x33, (byte)0x66, (byte)0x99), solid.Color);
    }
}
