// Stand-in for the Calveren CAD program's plug-in API, not the CAD program: it keeps the drawing in memory
// (CCreateObject.Objects) and holds only the members that the draw method calls.
using System;
using System.Collections.Generic;

namespace Calveren.Plugin
{
    public struct Point
    {
        public double XYZ_X;
        public double XYZ_Y;
        public double XYZ_Z;

        public Point(double x, double y, double z)
        {
            XYZ_X = x;
            XYZ_Y = y;
            XYZ_Z = z;
        }
    }

    public class CadObject
    {
        public string Kind;
        public List<Point> Vertices;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (byte R, byte G, byte B)? Color;
    }

    public static class CCreateObject
    {
        public static readonly SortedDictionary<ulong, CadObject> Objects = new SortedDictionary<ulong, CadObject>();
        static ulong lastId;

        static ulong Add(string kind, List<Point> vertices)
        {
            Objects[++lastId] = new CadObject { Kind = kind, Vertices = vertices };
            return lastId;
        }

        public static unsafe ulong CreatePline(ref Point first, int count, bool closed)
        {
            var vertices = new List<Point>();
            fixed (Point* points = &first)
            {
                for (var i = 0; i < count; i++)
                {
                    vertices.Add(points[i]);
                }
            }
            return Add(closed ? "closed polyline" : "polyline", vertices);
        }

        public static unsafe ulong LoftSolid(ref ulong first, int count)
        {
            var vertices = new List<Point>();
            fixed (ulong* ids = &first)
            {
                for (var i = 0; i < count; i++)
                {
                    vertices.AddRange(Objects[ids[i]].Vertices);
                }
            }
            return Add("solid", vertices);
        }

        public static void ObjectDelete(ulong id)
        {
            Objects.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            var cos = Math.Cos(angle);
            var sin = Math.Sin(angle);
            var o = Objects[id];
            o.Vertices = o.Vertices.ConvertAll(p => new Point(p.XYZ_X * cos - p.XYZ_Y * sin, p.XYZ_X * sin + p.XYZ_Y * cos, p.XYZ_Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            var o = Objects[id];
            o.Vertices = o.Vertices.ConvertAll(p => new Point(p.XYZ_X + to.XYZ_X - from.XYZ_X, p.XYZ_Y + to.XYZ_Y - from.XYZ_Y, p.XYZ_Z + to.XYZ_Z - from.XYZ_Z));
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Objects[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            CCreateObject.Objects[id].Color = (r, g, b);
        }
    }
}
