/*
 * Adapts a Windows Forms UserControl to the COM property page protocol, where the host supplies a
 * site, the objects to edit and a parent window. Activate creates the control, reparents its
 * native handle into that window and sizes it, and Deactivate destroys the handle again.
 * Subclasses hook in through OnPageActivate, OnPageDeactivate and OnPageApply, and read the first
 * edited object from dataObject.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PreviewIt
{
	/// <summary>
	/// A wrapper around a Windows Forms user control that turns it into a property page control.
	/// </summary>
	[ComVisible(false)]
	public class PropertyPage : UserControl, IPropertyPage 
	{
		private const int WM_KEYUP = 0x0101;
		private const int WM_CHAR = 0x0102;
		private const int VK_RETURN = 0x0D;

		/// <summary>
		/// The object to which this property page is currently linked to.
		/// </summary>
		protected object dataObject;

		protected IPropertyPageSite ppSite;
		
		/// <summary>
		///  Constructor
		/// </summary>
		public PropertyPage()
		{
			dataObject = null;
			ppSite = null;

			this.Location = new Point(0);
		}

		protected virtual void OnPageActivate(IntPtr wndParent, Rectangle Rect, bool modal)
		{
		}

		protected virtual void OnPageDeactivate()
		{
		}

		protected virtual void OnPageApply()
		{
		}

		public void SetPageSite(IPropertyPageSite site)
		{
			// The previous site's COM reference is released before the new one is stored.
			if (ppSite!=null)
				Marshal.ReleaseComObject(ppSite);

			ppSite = site;
		}

		public void Help(ref string helpDir)
		{
		}

		public void Activate(IntPtr wndParent, ref Rectangle rect, bool modal)
		{
			this.CreateControl();
			// Clearing the WinForms parent leaves the native SetParent call as the only parent
			// link, to the host window.
			this.Parent = null;
			WIN32Api.SetParent(this.Handle, wndParent);
			this.Move(ref rect);

			this.OnPageActivate(wndParent, rect, modal);
		}

		public void Deactivate()
		{
			this.OnPageDeactivate();
			if (this.IsHandleCreated) 
				this.DestroyHandle();
		}

		public void GetPageInfo(ref PROPPAGEINFO info)
		{
            info.cb = (uint)Marshal.SizeOf(typeof(PROPPAGEINFO));
			info.size.Width = this.Width;
			info.size.Height = this.Height;
			info.szDocString = IntPtr.Zero;
			info.szHelpFile = IntPtr.Zero;
			// The title goes into COM task memory, and an empty Text gives a null pointer instead.
			info.szTitle = this.Text.Length == 0 ? IntPtr.Zero : Marshal.StringToCoTaskMemUni(this.Text);
		}

		public void SetObjects(uint count, object[] objs)
		{
			// Only the first object is kept, and a count of zero clears it.
			if (count > 0)
				dataObject = objs[0];
			else
				dataObject = null;
		}

		public void Show(uint cmdShow)
		{
			this.Visible = (cmdShow != 0);
		}

		public void Move(ref Rectangle rect)
		{
			this.Location = new Point(rect.Location.X, rect.Location.Y);
			this.Size = new Size(rect.Size.Width, rect.Size.Height);
		}

		public uint IsPageDirty()
		{
			return 1;
		}

		public void Apply()
		{
			this.OnPageApply();
		}

		public uint TranslateAccelerator(ref Message msg)
		{
			// Enter in a TextBox inserts a line break on key-up only, but every Enter message is
			// reported handled. For other controls focus is dropped before IsDialogMessage sees
			// the message.
			if (msg.Msg >= WIN32Api.WM_KEYFIRST && msg.Msg <= WM_CHAR)
			{
				if (msg.WParam.ToInt32() == VK_RETURN)
				{
					if (this.ActiveControl is TextBox) 
					{
						TextBox tb = (TextBox)this.ActiveControl;
						if (msg.Msg == WM_KEYUP)
							tb.SelectedText = "\r\n";
						return WIN32Api.S_OK;
					}
					else
						this.ActiveControl = null;
				}
			}

			// S_OK means dialog navigation consumed the message, and S_FALSE means it did not.
			return (WIN32Api.IsDialogMessage(this.Handle, ref msg) ? WIN32Api.S_OK : WIN32Api.S_FALSE); 
		}
	}
}
