// The start: does the host program's part. It finds the editor class of the Products module and
// opens its browser or, given the argument lookup, its lookup, and prints the product picked.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PsgBase;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var editor = Assembly.Load("Products").GetTypes().First(t => t.IsDefined(typeof(EditorClassAttribute), false));
        if (args.Length > 0 && args[0] == "lookup")
        {
            using (var lookup = new LookupGrid(editor))
                if (lookup.ShowDialog() == DialogResult.OK)
                    Console.WriteLine(lookup.PsgValueKey + " " + lookup.PsgValueDisplay);
        }
        else
            Application.Run(new ViewGrid(editor));
    }
}
