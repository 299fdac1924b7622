/*
 * Checks that COM registration writes the tile's class keys and its sidebar registration, and that
 * unregistering removes both. It also checks that a dragged file opens the details view and
 * leaving hides it. Host.Load runs first so the plug-in is installed before registration.
 */
using GoogleDesktopAPILib;
using Microsoft.Win32;
using Sidebar;
using Xunit;

namespace PreviewIt.Tests
{
    public class SidebarTests
    {
        [Fact]
        public void RegasmRegistersTheTileWithTheRegistrarAndUnregistersIt()
        {
            string clsid = typeof(PluginView).GUID.ToString("B");
            string registration = GoogleDesktopRegistrarClass.DisplayPluginsKey + @"\" + clsid;
            Host.Load();
            Regasm.Register(Program.Plugin);
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid))
            {
                Assert.Equal("PreviewIt", key.GetValue(""));
                Assert.NotNull(key.OpenSubKey("Control"));
                // Compared as the exact string the registration writes.
                Assert.Equal("131457", key.OpenSubKey("MiscStatus").GetValue(""));
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registration))
            {
                Assert.Equal("PreviewIt", key.GetValue("Title"));
                // The icon path points at icon.ico in the installed directory.
                Assert.EndsWith(@"\icon.ico", (string)key.GetValue("Icon"));
            }

            Regasm.Unregister(Program.Plugin);
            Assert.Null(Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid));
            Assert.Null(Registry.CurrentUser.OpenSubKey(registration));
        }

        [Fact]
        public void DraggedFileOpensTheDetailsViewAndLeavingHidesIt()
        {
            SidebarSite site = Host.Load();
            Host.Drag(site, "DragEnter", Host.File("dragged.txt", "some text"));
            // Text files open the details view during the drag itself, without a drop.
            Assert.True(site.Details.Visible);
            Assert.Equal("Preview for Text", site.Details.Text);
            Assert.Equal("(Previewing Text...)", Host.TileText(site));

            Host.Leave(site);
            Assert.False(site.Details.Visible);
            // Hiding also hides the previewer's own control inside the view.
            Assert.False(site.Details.Controls[0].Visible);
            Assert.Equal("Drag file\r\nHERE", Host.TileText(site));
        }
    }
}
