// Stand-in for the host sidebar's start: the installer's part, regasm's part, then the sidebar.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Sidebar
{
    public static class Program
    {
        /// <summary>The plug-in, loaded from the folder that holds it and its install data.</summary>
        public static readonly Assembly Plugin = Assembly.Load("PreviewIt");

        public static string PluginFolder
        {
            get { return Path.GetDirectoryName(Plugin.Location); }
        }

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Contains("--unregister"))
            {
                Regasm.Unregister(Plugin);
                return 0;
            }
            Installer.Install(Path.Combine(PluginFolder, "PreviewIt.reg"), PluginFolder);
            Regasm.Register(Plugin);
            Application.EnableVisualStyles();
            Application.Run(new SidebarForm(args));
            return 0;
        }

        /// <summary>Creates a class by its CLSID, as COM would from the plug-in's registration.</summary>
        public static object CreateByClsid(Guid clsid)
        {
            return Activator.CreateInstance(Plugin.GetTypes().First(t => t.GUID == clsid));
        }
    }
}
