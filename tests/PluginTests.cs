/*
 * Exercises the tile through the site as a user would, mostly by dragging sample files onto it.
 * The tests cover the idle prompt and sizes, the About command, the property store, and the
 * preview each file type gets. They also cover what a drop does and how COM previewers are taken
 * from the registry. Settings written with WriteProperty before a drag decide how that drag's
 * preview looks. Each test loads its own site.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GoogleDesktopDisplayLib;
using Microsoft.Win32;
using Sidebar;
using Xunit;

namespace PreviewIt.Tests
{
    public class PluginTests
    {
        [Fact]
        public void TileTakesItsPromptAndSizesFromTheSite()
        {
            SidebarSite site = Host.Load();
            // The idle prompt spans two lines.
            Assert.Equal("Drag file\r\nHERE", Host.TileText(site));
            // The tile starts at its minimum size.
            Assert.Equal(new Size(112, 46), site.Tile.MinimumSize);
            Assert.Equal(new Size(1000, 500), site.Tile.MaximumSize);
            Assert.Equal(new Size(112, 46), site.Tile.Size);
            Assert.True(site.show_title_always);
        }

        [Fact]
        public void AboutCommandShowsTheAboutBox()
        {
            SidebarSite site = Host.Load();
            string shown = null;
            // The tick must run while OnCommand is still showing the box, because the assertion
            // follows the call directly.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                timer.Stop();
                // The About box is the most recently opened form.
                Form about = Application.OpenForms[Application.OpenForms.Count - 1];
                shown = about.Text;
                about.Close();
            };
            timer.Start();
            ((IGoogleDesktopDisplayPlugin)site.Tile).OnCommand(GoogleDesktopDisplayPluginCommand.GD_PLUGIN_COMMAND_HELP_ABOUT);
            Assert.Equal("About PreviewIt", shown);
        }

        [Fact]
        public void PropertiesSurviveTheStoreWithTheChosenFont()
        {
            PluginView tile = (PluginView)Host.Load().Tile;
            GraphicAndTextConfiguration cfg = new GraphicAndTextConfiguration();
            cfg.TextFont = new Font(FontFamily.GenericMonospace, 14F, FontStyle.Italic);
            cfg.WordWrap = false;
            tile.WriteProperty("GraphicAndText", typeof(GraphicAndTextConfiguration), cfg);
            GraphicAndTextConfiguration read = (GraphicAndTextConfiguration)tile.ReadProperty("GraphicAndText", typeof(GraphicAndTextConfiguration), null);
            Assert.Equal(cfg.TextFont.Name, read.TextFont.Name);
            Assert.Equal(14F, read.TextFont.Size);
            Assert.Equal(FontStyle.Italic, read.TextFont.Style);
            Assert.False(read.WordWrap);

            // A missing string property reads as empty, not null.
            Assert.Equal("", tile.GetPropertyStr("missing"));
            tile.SetPropertyStr("name", "value");
            Assert.Equal("value", tile.GetPropertyStr("name"));
        }

        [Fact]
        public void UnknownExtensionsAndFilesWithoutOneGetTheSorryMessage()
        {
            SidebarSite site = Host.Load();
            Host.Drag(site, "DragEnter", Host.File("notes.xyz", "x"));
            // The extension is shown upper case in the message.
            Assert.Equal("I am sorry,\r\nbut there is no previewer for XYZ files", Host.TileText(site));
            Host.Drag(site, "DragEnter", Host.File("README", "x"));
            // A file without an extension gets its own wording.
            Assert.Equal("I am sorry,\r\nbut there is no previewer for folders and files of no extension files", Host.TileText(site));
            // No previewer means no details view is ever created.
            Assert.Null(site.Details);
        }

        [Fact]
        public void DropOpensTheFileOrKeepsThePreviewWithCtrl()
        {
            SidebarSite site = Host.Load();
            string file = Host.File("drop.txt", "dropped");
            Host.Drag(site, "DragEnter", file);
            // keyState 8 is Ctrl, whose default action keeps the preview visible.
            Host.Drag(site, "DragDrop", file, 8);
            Assert.True(site.Details.Visible);

            // Mono's shell execution cannot open a document: the start fails after the preview stopped.
            Host.Drag(site, "DragEnter", file);
            // A plain drop opens the file, so the preview is hidden before the open fails.
            Exception failed = Assert.ThrowsAny<Exception>(() => Host.Drag(site, "DragDrop", file));
            Assert.IsType<Win32Exception>(failed.InnerException);
            Assert.False(site.Details.Visible);
        }

        [Fact]
        public void ImagesTakeTheStretchingAndUnreadableOnesTheNotice()
        {
            SidebarSite site = Host.Load();
            PluginView tile = (PluginView)site.Tile;
            GraphicAndTextConfiguration cfg = new GraphicAndTextConfiguration();
            // Centered instead of the default proportional stretching, so the layout check can
            // tell them apart.
            cfg.BitmapStretching = GraphicAndTextConfiguration.Stretching.Center;
            tile.WriteProperty("GraphicAndText", typeof(GraphicAndTextConfiguration), cfg);
            string image = Path.Combine(Host.Folder, "red.bmp");
            using (Bitmap bitmap = new Bitmap(8, 8)) bitmap.Save(image);

            Host.Drag(site, "DragEnter", image);
            Assert.Equal("Preview for Image", site.Details.Text);
            Assert.Equal(ImageLayout.Center, site.Details.Controls[0].BackgroundImageLayout);
            Assert.NotNull(site.Details.Controls[0].BackgroundImage);

            // Rewrites the separator before the file name as a backslash. The notice then names
            // only broken.gif.
            Host.Drag(site, "DragEnter", Host.File("broken.gif", "not an image").Replace("/broken", @"\broken"));
            Assert.Equal("Cannot preview broken.gif with bitmap previewer. Change association.", site.Details.Controls[0].Text);
        }

        [Fact]
        public void TextIsPlainOrRichWithTheChosenSettings()
        {
            SidebarSite site = Host.Load();
            PluginView tile = (PluginView)site.Tile;
            GraphicAndTextConfiguration cfg = new GraphicAndTextConfiguration();
            cfg.TextFont = new Font(FontFamily.GenericSerif, 12F);
            cfg.WordWrap = false;
            cfg.RecognizeLinks = false;
            tile.WriteProperty("GraphicAndText", typeof(GraphicAndTextConfiguration), cfg);

            // A .txt file is loaded as plain text, so RTF markup in it shows literally.
            Host.Drag(site, "DragEnter", Host.File("plain.txt", @"{\rtf1 plain}"));
            RichTextBox box = (RichTextBox)site.Details.Controls[0].Controls[0];
            Assert.Equal(@"{\rtf1 plain}", box.Text);
            Assert.Equal(12F, box.Font.Size);
            Assert.False(box.WordWrap);
            Assert.False(box.DetectUrls);

            // The same box then parses an .rtf file's markup, leaving only its text.
            Host.Drag(site, "DragEnter", Host.File("rich.rtf", @"{\rtf1\ansi rich \b bold\b0}"));
            Assert.Equal("rich bold", box.Text.Trim());
        }

        [Fact]
        public void WebDocumentsNavigateAndUnloadWhenHidden()
        {
            SidebarSite site = Host.Load();
            string page = Host.File("page.html", "<p>hi</p>");
            Host.Drag(site, "DragEnter", page);
            Assert.Equal("Preview for Internet/Active Document", site.Details.Text);
            Control browser = site.Details.Controls[0].Controls[0];
            // The browser control's text ends with the navigated file path.
            Assert.EndsWith(page, browser.Text);

            Host.Leave(site);
            // Leaving unloads the page by navigating to about:blank, and the prompt returns.
            Assert.EndsWith("about:blank", browser.Text);
            Assert.Equal("Drag file\r\nHERE", Host.TileText(site));
        }

        [Fact]
        public void AudioPlaysWithoutPanelUntilKeptAndVideoOpensTheView()
        {
            SidebarSite site = Host.Load();
            PluginView tile = (PluginView)site.Tile;
            // PreviewHold makes a drop keep the preview and open its panel.
            tile.OnDrop = PluginView.FileDropActon.PreviewHold;
            string song = Host.File("song.mp3", "");
            Host.Drag(site, "DragEnter", song);
            // Audio starts without a details panel; only the tile text shows it is playing.
            Assert.Null(site.Details);
            Assert.Equal("(Previewing Multimedia...)", Host.TileText(site));

            Host.Drag(site, "DragDrop", song);
            Control player = site.Details.Controls[0].Controls[0];
            Assert.True(site.Details.Visible);
            // Once kept, audio shows the full player controls.
            Assert.Contains("(controls: full)", player.Text);

            Host.Leave(site);
            Host.Drag(site, "DragEnter", Host.File("clip.avi", ""));
            Assert.True(site.Details.Visible);
            // Video opens the view at once, with the same player showing no controls.
            Assert.Contains("(controls: none)", player.Text);
        }

        [Fact]
        public void ComPreviewersAreNamedByTheRegistry()
        {
            Host.Load();
            Type manager = typeof(PluginView).Assembly.GetType("PreviewIt.PreviewersManager");
            // Previewers is a static table shared by every test in the run.
            IDictionary previewers = (IDictionary)manager.GetField("Previewers").GetValue(null);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Google\Google Desktop\PreviewIt\Previewers"))
            {
                // A fresh class id under a test name. The value is deleted right after reading, so
                // the registry is left as it was.
                key.SetValue("com_previewer", Guid.NewGuid().ToString("B"));
                Host.Raise(manager, "AddCOMPreviewers");
                key.DeleteValue("com_previewer");
            }
            try
            {
                Assert.IsType<COMPreviewer>(previewers["com_previewer"]);
            }
            finally
            {
                // Removed from the shared table so later tests see only the built-in previewers.
                previewers.Remove("com_previewer");
            }
        }
    }
}
