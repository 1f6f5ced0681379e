// Stand-in for the IDE that the launcher starts (not the IDE itself): packed into the
// served pcide zip as blueprint.exe, it appends the arguments it got as one line to
// args.txt beside itself and shows a window titled 蓝图.
using System;
using System.IO;
using System.Windows.Forms;

static class BlueprintStandIn
{
    [STAThread]
    static void Main(string[] args)
    {
        // The launcher starts it by a path with a backslash (IDE1\blueprint.exe).
        string folder = Path.GetDirectoryName(typeof(BlueprintStandIn).Assembly.Location.Replace('\\', '/'));
        File.AppendAllText(Path.Combine(folder, "args.txt"), string.Join(" ", args) + Environment.NewLine);
        Application.Run(new Form { Text = "蓝图" });
    }
}
