// Does the loader's part, as MainFormWithIterface would: picks the draw action by the name in the first argument,
// calls it with the other arguments (key=value) and prints what the Calveren stand-in then holds.
using System;
using System.Collections.Generic;
using System.Linq;
using Calveren.Plugin;

class Program
{
    static int Main(string[] args)
    {
        MainFormWithIterface.IDrawMethod method = new DrawMethod_LBT_2LB_Z_CT_N.DrawMethod_LBT_2LB_Z_CT_N();
        var (names, draw) = method.DrawMethod();
        if (!names.Contains(args[0]))
        {
            Console.WriteLine("no draw method named " + args[0]);
            return 1;
        }
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (var arg in args.Skip(1))
        {
            // The limit of 2 keeps any further '=' in the value, so "name=a=b" gives name ->
            // "a=b".
            var pair = arg.Split(new[] { '=' }, 2);
            // Any value that parses as a number in the current culture goes to the numbers, even
            // if it was meant as text.
            if (double.TryParse(pair[1], out var number))
            {
                d[pair[0]] = number;
            }
            else
            {
                s[pair[0]] = pair[1];
            }
        }
        draw(s, d, new List<ulong>());
        // Objects is sorted by id and ids only grow, so objects print in the order they were made.
        foreach (var o in CCreateObject.Objects)
        {
            Console.WriteLine($"object {o.Key}: {o.Value.Kind}, colour {o.Value.Color}");
            foreach (var p in o.Value.Vertices)
            {
                Console.WriteLine($"  ({p.XYZ_X:0.###}, {p.XYZ_Y:0.###}, {p.XYZ_Z:0.###})");
            }
            foreach (var x in o.Value.XData)
            {
                Console.WriteLine($"  {x.Key} = {x.Value}");
            }
        }
        return 0;
    }
}
