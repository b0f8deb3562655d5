// The start: a window with the kernel's viewer control docked in it, which opens each file named
// on the command line through the viewer's own Open call.
using System;
using System.Windows.Forms;
using LorlaRel.NDK.WinForms;

namespace LorlaRel.NDK.Examples
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            var form = new Form { Text = "LorlaRel NDK Viewer", Width = 800, Height = 600 };
            var viewer = new DRAROVEL_ViewerWnd { Dock = DockStyle.Fill };
            form.Controls.Add(viewer);
            foreach (string path in args)
                viewer.Open(path);
            Application.Run(form);
        }
    }
}
