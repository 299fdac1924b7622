// Stand-in for the host's Options dialog: the OLE property frame around the tile's pages.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PreviewIt;

namespace Sidebar
{
    public class PropertyFrame : Form
    {
        public readonly List<IPropertyPage> Pages = new List<IPropertyPage>();

        public PropertyFrame(object tile)
        {
            Text = "Options";
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            Controls.Add(tabs);
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            buttons.Controls.Add(MakeButton("Apply", delegate { Apply(); }));
            buttons.Controls.Add(MakeButton("Cancel", delegate { Close(); }));
            buttons.Controls.Add(MakeButton("OK", delegate { Apply(); Close(); }));
            Controls.Add(buttons);
            FormClosed += delegate { foreach (IPropertyPage page in Pages) page.Deactivate(); };

            CAUUID clsids = new CAUUID();
            ((ISpecifyPropertyPages)tile).GetPages(ref clsids);
            Size largest = new Size(200, 100);
            for (int i = 0; i < clsids.cElems; i++)
            {
                Guid clsid = (Guid)Marshal.PtrToStructure(new IntPtr(clsids.pElems.ToInt64() + i * Marshal.SizeOf(typeof(Guid))), typeof(Guid));
                IPropertyPage page = (IPropertyPage)Program.CreateByClsid(clsid);
                page.SetObjects(1, new object[] { tile });
                PROPPAGEINFO info = new PROPPAGEINFO();
                page.GetPageInfo(ref info);
                TabPage tab = new TabPage(Marshal.PtrToStringUni(info.szTitle));
                Marshal.FreeCoTaskMem(info.szTitle);
                tabs.TabPages.Add(tab);
                tab.ClientSize = info.size;
                largest = new Size(Math.Max(largest.Width, info.size.Width), Math.Max(largest.Height, info.size.Height));
                Pages.Add(page);
                // The pages are activated into the frame's windows once the frame is shown.
                Load += delegate
                {
                    Rectangle rect = new Rectangle(Point.Empty, info.size);
                    page.Activate(tab.Handle, ref rect, false);
                    page.Show(1);
                };
            }
            Marshal.FreeCoTaskMem(clsids.pElems);
            ClientSize = new Size(largest.Width + 12, largest.Height + 30 + buttons.Height);
        }

        public void Apply()
        {
            foreach (IPropertyPage page in Pages)
                page.Apply();
        }

        static Button MakeButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Click += click;
            return button;
        }
    }
}
