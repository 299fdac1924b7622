// Stand-in for the host sidebar window: one card per registered display plug-in, with its
// title, icon, tile, About and Options; below them, the files from the command line to drag
// onto a tile, in place of a file manager.
using System;
using System.Drawing;
using System.Windows.Forms;
using GoogleDesktopAPILib;
using GoogleDesktopDisplayLib;
using Microsoft.Win32;

namespace Sidebar
{
    public class SidebarForm : Form
    {
        public SidebarForm(string[] files)
        {
            Text = "Sidebar";
            StartPosition = FormStartPosition.Manual;
            Location = new Point(20, 20);
            Size = new Size(280, 480);
            FlowLayoutPanel cards = new FlowLayoutPanel();
            cards.Dock = DockStyle.Fill;
            cards.FlowDirection = FlowDirection.TopDown;
            cards.WrapContents = false;
            Controls.Add(cards);

            using (RegistryKey plugins = Registry.CurrentUser.OpenSubKey(GoogleDesktopRegistrarClass.DisplayPluginsKey))
                if (plugins != null)
                    foreach (string clsid in plugins.GetSubKeyNames())
                        using (RegistryKey registration = plugins.OpenSubKey(clsid))
                            cards.Controls.Add(Card(SidebarSite.Load(new Guid(clsid)), (string)registration.GetValue("Title")));

            cards.Controls.Add(new Label { Text = "Files (drag onto a tile):", AutoSize = true });
            ListBox list = new ListBox();
            list.Size = new Size(210, 150);
            foreach (string file in files)
                list.Items.Add(file);
            list.MouseDown += delegate(object sender, MouseEventArgs e)
            {
                int i = list.IndexFromPoint(e.Location);
                if (i >= 0)
                    list.DoDragDrop(new DataObject(DataFormats.FileDrop, new string[] { (string)list.Items[i] }), DragDropEffects.All);
            };
            cards.Controls.Add(list);
        }

        /// <summary>The tile under the title that it gave its site, else the registered one.</summary>
        static Control Card(SidebarSite site, string registeredTitle)
        {
            FlowLayoutPanel header = new FlowLayoutPanel();
            header.AutoSize = true;
            header.WrapContents = false;
            if (site.icon != null)
                header.Controls.Add(new PictureBox { Image = Image.FromHbitmap(new IntPtr(site.icon.Handle)), Size = new Size(16, 16) });
            header.Controls.Add(new Label { Text = string.IsNullOrEmpty(site.title) ? registeredTitle : site.title, AutoSize = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) });
            Button about = new Button { Text = "About", AutoSize = true };
            about.Click += delegate { ((IGoogleDesktopDisplayPlugin)site.Tile).OnCommand(GoogleDesktopDisplayPluginCommand.GD_PLUGIN_COMMAND_HELP_ABOUT); };
            Button options = new Button { Text = "Options...", AutoSize = true };
            options.Click += delegate { new PropertyFrame(site.Tile).Show(); };
            header.Controls.Add(about);
            header.Controls.Add(options);

            FlowLayoutPanel card = new FlowLayoutPanel();
            card.FlowDirection = FlowDirection.TopDown;
            card.AutoSize = true;
            card.WrapContents = false;
            card.BorderStyle = BorderStyle.FixedSingle;
            card.Controls.Add(header);
            card.Controls.Add(site.Tile);
            return card;
        }
    }
}
