// Stand-in for the host's site of one tile: it keeps what the tile sets, sizes the tile and
// shows the tile's details view in a window beside the sidebar.
using System;
using System.Drawing;
using System.Windows.Forms;
using GoogleDesktopDisplayLib;
using PreviewIt;
using stdole;

namespace Sidebar
{
    public class SidebarSite : IGoogleDesktopDisplaySite3
    {
        public Control Tile;
        public Form Details;

        public IPicture icon { get; set; }
        public string title { get; set; }
        public int flags { get; set; }
        public bool show_title_always { get; set; }

        /// <summary>Creates the tile by its CLSID and hands it this site, as the host does.</summary>
        public static SidebarSite Load(Guid clsid)
        {
            SidebarSite site = new SidebarSite();
            object plugin = Program.CreateByClsid(clsid);
            site.Tile = (Control)plugin;
            ((IObjectWithSite)plugin).SetSite(site);
            GoogleDesktopDisplayTileInfo info = new GoogleDesktopDisplayTileInfo();
            info.mask = GoogleDesktopDisplayTileInfoMask.GD_TILE_INFO_MIN_SIZE | GoogleDesktopDisplayTileInfoMask.GD_TILE_INFO_MAX_SIZE | GoogleDesktopDisplayTileInfoMask.GD_TILE_INFO_IDEAL_SIZE;
            ((IGoogleDesktopDisplayPlugin)plugin).GetInfo(ref info);
            site.SetMinSize(info.min_size.x, info.min_size.y);
            site.SetMaxSize(info.max_size.x, info.max_size.y);
            site.SetIdealSize(info.ideal_size.x, info.ideal_size.y);
            ((IGoogleDesktopDisplayPlugin2)plugin).OnDisplayTargetChange(GoogleDesktopDisplayTarget.GD_TARGET_SIDEBAR);
            ((IGoogleDesktopDisplayPlugin2)plugin).OnDisplayStateChange(GoogleDesktopDisplayTileDisplayState.GD_TILE_DISPLAY_STATE_RESTORED);
            return site;
        }

        public void SetMinSize(int width, int height)
        {
            Tile.MinimumSize = new Size(width, height);
        }

        public void SetMaxSize(int width, int height)
        {
            Tile.MaximumSize = new Size(width, height);
        }

        public void SetIdealSize(int width, int height)
        {
            Tile.Size = new Size(width, height);
        }

        public void ShowDetailsView(object details_control, string title, GoogleDesktopDisplayDetailsViewFlags flags)
        {
            if (Details == null)
            {
                Details = new Form();
                Details.Size = new Size(420, 360);
                Details.StartPosition = FormStartPosition.Manual;
                Details.FormClosing += delegate(object sender, FormClosingEventArgs e)
                {
                    // Closing by hand hides the view, as CloseDetailsView does, so it can open again.
                    e.Cancel = e.CloseReason == CloseReason.UserClosing;
                    CloseDetailsView();
                };
            }
            Form sidebar = Tile.FindForm();
            if (sidebar != null)
                Details.Location = new Point(sidebar.Right, sidebar.Top);
            Details.Text = title;
            // Shown before the control joins it, so that the control is never made hidden by a
            // hidden window; a control that stays in the view is not removed and added again.
            Details.Show();
            Control control = (Control)details_control;
            if (Details.Controls.Count == 0 || Details.Controls[0] != control)
            {
                Details.Controls.Clear();
                control.Dock = DockStyle.Fill;
                Details.Controls.Add(control);
            }
            control.Visible = true;
        }

        public void CloseDetailsView()
        {
            if (Details == null) return;
            foreach (Control control in Details.Controls)
                control.Visible = false;
            Details.Hide();
        }
    }
}
