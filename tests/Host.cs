/*
 * Sets up one shared environment for every test, then offers helpers to load a tile, write sample
 * files and fire the tile's protected handlers. The static constructor runs once, on the first use
 * of Host: it makes a per-run temporary folder and points the Mono registry there. It then
 * installs the plug-in's registration file from the test binaries' directory. Tests run one at a
 * time because the registry and the plug-in's static tables are shared by all of them.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PreviewIt;
using Sidebar;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PreviewIt.Tests
{
    /// <summary>
    /// Installs the plug-in once, into a registry folder of the tests' own.
    /// </summary>
    static class Host
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "previewit-tests-" + Guid.NewGuid().ToString("N"));

        static Host()
        {
            Directory.CreateDirectory(Folder);
            // Set before Installer.Install runs, so that the install's registry writes land under
            // this run's own folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "registry"));
            string installed = AppDomain.CurrentDomain.BaseDirectory;
            Installer.Install(Path.Combine(installed, "PreviewIt.reg"), installed);
        }

        /// <summary>A tile, created and sited by the sidebar stand-in as the host does.</summary>
        public static SidebarSite Load()
        {
            return SidebarSite.Load(typeof(PluginView).GUID);
        }

        public static string File(string name, string content)
        {
            string path = Path.Combine(Folder, name);
            System.IO.File.WriteAllText(path, content);
            return path;
        }

        public static string TileText(SidebarSite site)
        {
            // The tile's first child control carries its prompt or status text.
            return site.Tile.Controls[0].Text;
        }

        /// <summary>Raises the tile's drag event ("DragEnter", "DragDrop") for one file.</summary>
        public static void Drag(SidebarSite site, string evt, string path, int keyState = 0)
        {
            // Wraps a single path in a FileDrop data object. keyState is passed through, so 8
            // simulates Ctrl held during a drop.
            DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { path }), keyState, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Raise(site.Tile, "On" + evt, e);
        }

        public static void Leave(SidebarSite site)
        {
            Raise(site.Tile, "OnDragLeave", EventArgs.Empty);
        }

        /// <summary>
        /// A Type target selects a static method and invokes it without an instance. Exceptions
        /// thrown inside come back wrapped, which is why tests check InnerException.
        /// </summary>
        public static object Raise(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Public | (target is Type ? BindingFlags.Static : BindingFlags.Instance);
            return type.GetMethod(method, flags).Invoke(target is Type ? null : target, args);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls; it throws if none has the name.
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
