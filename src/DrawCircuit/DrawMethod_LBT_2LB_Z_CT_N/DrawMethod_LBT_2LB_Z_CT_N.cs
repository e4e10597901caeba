/*
 * Builds a single solid for the drawing key "LBT_2LB_Z_CT_N" from named numeric and string
 * parameters. The returned action first derives offsets from the dimensions and the angle a. It
 * then traces two identical twelve-point outlines at depths CTH1 and CTH1 + CTH2 below the origin
 * and lofts them into a solid. Finally it turns the solid, moves it to (x, y, z), tags it with
 * every input value and colours it.
 */
using Calveren.Plugin;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace DrawMethod_LBT_2LB_Z_CT_N

{
    public class DrawMethod_LBT_2LB_Z_CT_N : MainFormWithIterface.IDrawMethod
    {
        /// <summary>
        /// The tuple pairs the supported key names with the action that draws them; the action
        /// reads d by fixed keys, so any missing key throws KeyNotFoundException before anything is
        /// created.
        /// </summary>
        public (string[], System.Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[] { "LBT_2LB_Z_CT_N" },
                (s, d, tempIds) =>
                {
                    #region 准备数据
                    
                    double CTH1 = d["CTH1"];
                    double CTH2 = d["CTH2"];
                    double CTL1 = d["CTL1"];
                    double CTL2 = d["CTL2"];
                    double CTL3 = d["CTL3"];
                    double CTW1 = d["CTW1"];
                    double CTW2 = d["CTW2"];
                    double CTW3 = d["CTW3"];
                    // a is given in degrees and converted here; CTH, CTL and CTW values are used
                    // as plain lengths.
                    double fCTα = d["a"] * System.Math.PI / 180;
                    // Dividing by sin(α) widens CTW1 and CTW3 along X, e.g. a = 30 gives sin 0.5
                    // and CT8 = 2 × CTW1. An angle of 0 or 180 makes sin zero and the offsets
                    // infinite.
                    double CT8 = CTW1 / System.Math.Sin(fCTα);
                    double CT9 = CTW3 / System.Math.Sin(fCTα);
                    double x = d["x"];
                    double y = d["y"];
                    double z = d["z"];
                    // 北偏角 is added to radians without conversion, so it must already be in
                    // radians.
                    double fToNorthAngle = d["北偏角"] + fCTα - System.Math.PI / 2;
                    #endregion

                    // Traced with CT8 = CTW2 = CT9 = 1, CTL1 = 5, CTL2 = 2, CTL3 = 3, the outline
                    // runs x from −5 to −1 and y from −2 to 5. It forms two legs of width 1 joined
                    // by a band from y = 3 down to y = 0.
                    var CTPoint1 = new Calveren.Plugin.Point[]
                    {
                        new Calveren.Plugin.Point( -CT8 - 2 * CTW2 - CT9             ,     -(2 * CTL2 + CTL3 - CTL1)        , -CTH1) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2- CT9             ,     -(2 * CTL2 + CTL3 - CTL1)        , -CTH1) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2- CT9             ,     -(  CTL2 + CTL3 - CTL1)        , -CTH1) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2             ,     -(  CTL2 + CTL3 - CTL1)        , -CTH1) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2             ,     -(2 * CTL2 + CTL3 - CTL1)        , -CTH1) ,
                        new Calveren.Plugin.Point( -CT8             ,     -(2 * CTL2 + CTL3 - CTL1)        , -CTH1) ,
                        new Calveren.Plugin.Point( -CT8             ,       CTL1       , -CTH1) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2             ,       CTL1       , -CTH1) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2             ,       CTL1 - CTL2      , -CTH1) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2 - CT9       ,       CTL1 - CTL2      , -CTH1) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2 - CT9       ,       CTL1       , -CTH1) ,
                        new Calveren.Plugin.Point( -CT8 - 2 * CTW2 - CT9   ,       CTL1       , -CTH1) ,
                    };
                    // Same X and Y as CTPoint1, only lowered by CTH2, so the loft gives straight
                    // vertical sides.
                    var CTPoint2 = new Calveren.Plugin.Point[]
                    {
                        new Calveren.Plugin.Point( -CT8 - 2 * CTW2 - CT9             ,     -(2 * CTL2 + CTL3 - CTL1)        , -CTH1 - CTH2) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2 - CT9             ,     -(2 * CTL2 + CTL3 - CTL1)        , -CTH1 - CTH2) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2 - CT9             ,     -(CTL2 + CTL3 - CTL1)        , -CTH1 - CTH2) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2             ,     -( CTL2 + CTL3 - CTL1)        , -CTH1 - CTH2) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2             ,     -(2 * CTL2 + CTL3 - CTL1)        , -CTH1 - CTH2) ,
                        new Calveren.Plugin.Point( -CT8             ,     -(2 * CTL2 + CTL3 - CTL1)        , -CTH1 - CTH2) ,
                        new Calveren.Plugin.Point( -CT8             ,       CTL1       , -CTH1 - CTH2) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2             ,       CTL1       , -CTH1 - CTH2) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2             ,       CTL1 - CTL2      , -CTH1 - CTH2) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2 - CT9       ,       CTL1 - CTL2      , -CTH1 - CTH2) ,
                        new Calveren.Plugin.Point( -CT8 - CTW2 - CT9       ,       CTL1       , -CTH1 - CTH2) ,
                        new Calveren.Plugin.Point( -CT8 - 2 * CTW2 - CT9   ,       CTL1       , -CTH1 - CTH2) ,
                    };
                    // The first element is passed by ref with the count, so the library reads the
                    // whole array from that element.
                    ulong objID1 = CCreateObject.CreatePline(ref CTPoint1[0], CTPoint1.Length, true);
                    ulong objID2 = CCreateObject.CreatePline(ref CTPoint2[0], CTPoint2.Length, true);
                    ulong[] outlineIds = new ulong[] { objID1, objID2 };
                    ulong retobjId = CCreateObject.LoftSolid(ref outlineIds[0], outlineIds.Length);
                    // Both outlines are removed once the loft exists, leaving only the solid.
                    CCreateObject.ObjectDelete(objID1);
                    CCreateObject.ObjectDelete(objID2);
                    // The rotation runs before the move, while the solid still sits relative to
                    // the origin.
                    CCreateObject.ObjectTransform_Z(retobjId, fToNorthAngle);
                    CCreateObject.ObjectMove(retobjId, new Calveren.Plugin.Point { XYZ_X = 0, XYZ_Y = 0, XYZ_Z = 0 }, new Calveren.Plugin.Point { XYZ_X = x, XYZ_Y = y, XYZ_Z = z });
                    // Every string parameter, including color, is stored on the solid under its
                    // own key.
                    foreach (var k in s)
                    {
                        Tools.AddXData(retobjId, k.Key, k.Value);
                    }
                    // Numbers are stored with ToString(), so their text follows the current
                    // culture.
                    foreach (var k in d)
                    {
                        Tools.AddXData(retobjId, k.Key, k.Value.ToString());
                    }
                    // This runs last, so a missing or unparsable color value throws after the
                    // solid has already been built and tagged.
                    var color = (System.Drawing.Color)new WebColorConverter().ConvertFromString(s["color"]);
                    Tools.SetObjectColor(retobjId, color.R, color.G, color.B);
                });
        }
    }
}
