/*
 * Drives the Options property page the way the host does: open it in a PropertyFrame on a loaded
 * tile, edit named controls, Apply, Close. The tests then check the tile's properties, the
 * association registry key and the next preview. Settings are read from the tile when the page
 * opens or a tab is entered, and written back only by Apply. The association test changes the
 * shared registry and lookup table, so it restores them before it ends.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Sidebar;
using Xunit;

namespace PreviewIt.Tests
{
    /// <summary>
    /// The Options dialog, opened in the sidebar's property frame as the host opens it.
    /// </summary>
    public class OptionsTests
    {
        static PropertyFrame Open(SidebarSite site)
        {
            // The frame is built on the tile itself, so the page reads and writes that tile's
            // settings.
            PropertyFrame frame = new PropertyFrame(site.Tile);
            frame.Show();
            return frame;
        }

        static Control Page(PropertyFrame frame)
        {
            // The options page is the frame's first and only page under test.
            return (Control)frame.Pages[0];
        }

        [Fact]
        public void GeneralSettingsShowTheTileAndApplyToIt()
        {
            SidebarSite site = Host.Load();
            PluginView tile = (PluginView)site.Tile;
            // Set before the frame opens, because the page copies the tile's current values when
            // it is shown.
            tile.OnDrop = PluginView.FileDropActon.PreviewHold;
            tile.SNoPreviewer = "Nothing for {0}";
            PropertyFrame frame = Open(site);
            Control page = Page(frame);
            // Keep on plain drop matches the PreviewHold just set.
            Assert.True(Host.Find<RadioButton>(page, "rbOnDropKeep").Checked);
            Assert.True(Host.Find<RadioButton>(page, "rbOnCtrlDropKeep").Checked);
            Assert.Equal("Nothing for {0}", Host.Find<TextBox>(page, "tbNoPreviewer").Text);

            // Only the Ctrl-drop choice changes, so OnDrop must come through Apply unchanged.
            Host.Find<RadioButton>(page, "rbOnCtrlDropOpen").Checked = true;
            Host.Find<TextBox>(page, "tbStandardInfo").Text = "Drop here";
            Host.Find<TextBox>(page, "tbWait").Text = "Wait!";
            frame.Apply();
            frame.Close();
            Assert.Equal(PluginView.FileDropActon.PreviewHold, tile.OnDrop);
            Assert.Equal(PluginView.FileDropActon.Open, tile.OnCtrlDrop);
            Assert.Equal("Wait!", tile.SWait);
            // The standard info text becomes the tile's idle prompt as soon as Apply runs.
            Assert.Equal("Drop here", Host.TileText(site));
        }

        [Fact]
        public void InstalledPreviewersShowTheChosenOnesDetails()
        {
            PropertyFrame frame = Open(Host.Load());
            Control page = Page(frame);
            ComboBox previewers = Host.Find<ComboBox>(page, "cbPreviewers");
            // The built-in previewers are listed by type name in this order.
            Assert.Equal(new object[] { "BitmapPreviewer", "HTMLPreviewer", "MultimediaPreviewer", "TextPreviewer" }, System.Linq.Enumerable.Cast<object>(previewers.Items));
            previewers.SelectedItem = "TextPreviewer";
            Assert.Equal("TextPreviewer", Host.Find<TextBox>(page, "tbName").Text);
            Assert.Equal("Text", Host.Find<TextBox>(page, "tbContent").Text);
            // Extensions are shown upper case, each followed by "; ".
            Assert.Contains("TXT; ", Host.Find<TextBox>(page, "tbFileExtensions").Text);
            Assert.Contains("RTF; ", Host.Find<TextBox>(page, "tbFileExtensions").Text);
            Assert.StartsWith("PreviewIt built-in previewer for plain text", Host.Find<TextBox>(page, "tbDescription").Text);
            frame.Close();
        }

        [Fact]
        public void GraphicsAndTextSettingsAreKeptAndUsedByTheNextPreview()
        {
            SidebarSite site = Host.Load();
            PropertyFrame frame = Open(site);
            Control page = Page(frame);
            // Defaults before any edit: proportional stretching and a font of 8.25 pt.
            Assert.True(Host.Find<RadioButton>(page, "rbProportionalStretch").Checked);
            Assert.EndsWith(", 8.25 pt", Host.Find<TextBox>(page, "tbFont").Text);
            Host.Find<RadioButton>(page, "rbStretch").Checked = true;
            Host.Find<CheckBox>(page, "cbWordWrap").Checked = false;
            frame.Apply();
            frame.Close();

            string image = System.IO.Path.Combine(Host.Folder, "options.bmp");
            // A 4 by 4 bitmap is enough to get a preview whose layout can be checked.
            using (Bitmap bitmap = new Bitmap(4, 4)) bitmap.Save(image);
            Host.Drag(site, "DragEnter", image);
            Assert.Equal(ImageLayout.Stretch, site.Details.Controls[0].BackgroundImageLayout);
            Host.Drag(site, "DragEnter", Host.File("options.txt", "text"));
            // The text previewer puts its RichTextBox inside the details view's first control.
            Assert.False(((RichTextBox)site.Details.Controls[0].Controls[0]).WordWrap);
        }

        /// <summary>Answers the next message box Yes, from inside its modal loop.</summary>
        static void AnswerYes()
        {
            // Started before the click that opens the box; its ticks run inside the box's modal
            // loop. The timer stops itself at the first modal form it finds. Setting DialogResult
            // closes that form as if Yes were pressed.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        timer.Stop();
                        form.DialogResult = DialogResult.Yes;
                        return;
                    }
                }
            };
            timer.Start();
        }

        [Fact]
        public void FileAssociationsAreAddedChangedRemovedAndWrittenOnApply()
        {
            SidebarSite site = Host.Load();
            PropertyFrame frame = Open(site);
            Control page = Page(frame);
            ComboBox extensions = Host.Find<ComboBox>(page, "cbExtensions");
            ComboBox previewer = Host.Find<ComboBox>(page, "cbPreviewerForExt");
            Button addRemove = Host.Find<Button>(page, "btnAddRemoveIt");

            // An extension with no association offers "Add it".
            extensions.Text = "log";
            Assert.Equal("Add it", addRemove.Text);
            // Chooses the previewer first; the click then adds LOG with it.
            previewer.SelectedItem = "text_previewer";
            Host.Raise(addRemove, "OnClick", System.EventArgs.Empty);
            // PDF is already associated, so the button offers removal. Picking a previewer now
            // changes PDF's association.
            extensions.Text = "pdf";
            Assert.Equal("Remove it", addRemove.Text);
            previewer.SelectedItem = "multimedia_previewer";
            // Lower or upper case input finds TXT's existing association.
            extensions.Text = "TXT";
            Assert.Equal("text_previewer", previewer.SelectedItem);
            // Removing asks for confirmation, so the answer is queued before the click.
            AnswerYes();
            Host.Raise(addRemove, "OnClick", System.EventArgs.Empty);
            Assert.Equal("Add it", addRemove.Text);
            frame.Apply();
            frame.Close();

            // Only Apply writes the registry. Keys are stored as upper-case extensions.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Google\Google Desktop\PreviewIt\Associations", true))
            {
                Assert.Equal("text_previewer", key.GetValue("LOG"));
                Assert.Equal("multimedia_previewer", key.GetValue("PDF"));
                Assert.Null(key.GetValue("TXT"));
                Assert.Equal("text_previewer", key.GetValue("RTF"));
                // Written after Apply: the tile keeps using the table Apply built, so TXT still
                // has no previewer.
                key.SetValue("PDF", "html_previewer");
                key.SetValue("TXT", "text_previewer");
            }
            Host.Drag(site, "DragEnter", Host.File("server.log", "started"));
            // The newly added LOG association previews through the text previewer.
            Assert.Equal("Preview for Text", site.Details.Text);
            // Ends the first preview before starting the next drag.
            Host.Leave(site);
            try
            {
                Host.Drag(site, "DragEnter", Host.File("notes.txt", "notes"));
                Assert.Equal("I am sorry,\r\nbut there is no previewer for TXT files", Host.TileText(site));
            }
            finally
            {
                // The tile reads the lookup table that Apply built; rebuilt, it holds the restored values.
                Host.Raise(typeof(PluginView).Assembly.GetType("PreviewIt.PreviewersManager"), "BuildLookupTable");
            }
        }

        [Fact]
        public void MultimediaTabReadsOnActivationAndWritesOnApply()
        {
            SidebarSite site = Host.Load();
            PluginView tile = (PluginView)site.Tile;
            MultimediaPreviewerConfiguration cfg = new MultimediaPreviewerConfiguration();
            cfg.PauseWinamp = false;
            cfg.AudioNoPanel = false;
            // Stored before opening, so the Multimedia tab has non-default values to read.
            tile.WriteProperty("MultimediaPreviewer", typeof(MultimediaPreviewerConfiguration), cfg);
            PropertyFrame frame = Open(site);
            Control page = Page(frame);
            TabControl tabs = Host.Find<TabControl>(page, "ConfigurationTabs");
            TabPage tab = tabs.TabPages["MultimediaPreviewer"];
            Assert.Equal("Multimedia", tab.Text);
            // Applied before its tab is visited, the page leaves the stored settings alone.
            frame.Apply();
            // Entering the tab is what loads its check boxes from the stored settings.
            Host.Raise(tab, "OnEnter", System.EventArgs.Empty);
            Assert.False(Host.Find<CheckBox>(tab, "cbPause").Checked);
            // Resume depends on Pause, so it is disabled while Pause is unchecked.
            Assert.False(Host.Find<CheckBox>(tab, "cbResume").Enabled);
            Assert.False(Host.Find<CheckBox>(tab, "cbAudioNoPanel").Checked);
            // ShowWMPControls was never set, so it keeps its default of true.
            Assert.True(Host.Find<CheckBox>(tab, "cbShowWMPControls").Checked);

            Host.Find<CheckBox>(tab, "cbShowWMPControls").Checked = false;
            // This Apply stores ShowWMPControls false, which the final read must still show.
            frame.Apply();
            // Activated again for an object that is not a tile, as a frame may do: one tab per
            // previewer page stays, and applying leaves the tile's settings alone.
            int count = tabs.TabPages.Count;
            // Reactivation needs the original parent window and the page's own size.
            System.IntPtr parent = page.Parent.Handle;
            Rectangle rect = new Rectangle(Point.Empty, page.Size);
            frame.Pages[0].Deactivate();
            frame.Pages[0].SetObjects(1, new object[] { "not a tile" });
            frame.Pages[0].Activate(parent, ref rect, false);
            Assert.Equal(count, tabs.TabPages.Count);
            Host.Raise(tabs.TabPages["MultimediaPreviewer"], "OnEnter", System.EventArgs.Empty);
            frame.Apply();
            frame.Close();
            // PauseWinamp false survives, so neither Apply rewrote the stored settings wholesale.
            MultimediaPreviewerConfiguration read = (MultimediaPreviewerConfiguration)tile.ReadProperty("MultimediaPreviewer", typeof(MultimediaPreviewerConfiguration), null);
            Assert.False(read.ShowWMPControls);
            Assert.False(read.PauseWinamp);
        }

        [Fact]
        public void HomePageLinkStartsTheBrowser()
        {
            PropertyFrame frame = Open(Host.Load());
            LinkLabel link = Host.Find<LinkLabel>(Page(frame), "linktoHomePage");
            // Mono's shell execution cannot start a browser here, so the attempt ends in its error.
            System.Exception failed = Assert.ThrowsAny<System.Exception>(() => Host.Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0])));
            // Raise wraps the handler's failure, so the browser error is the inner exception.
            Assert.IsType<System.ComponentModel.Win32Exception>(failed.InnerException);
            frame.Close();
        }
    }
}
