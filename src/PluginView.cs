/*
 * Implements the Google Desktop display plugin tile that takes dragged files, picks a previewer by
 * each file's extension and hosts that previewer's control in the host's details view. The host
 * hands in its site through SetSite and asks for sizes through GetInfo. Drag events drive
 * previews: DragEnter starts one, DragDrop either opens the file with its associated program or
 * keeps the preview, and DragLeave stops it. Previewers call back through the IPreviewItSite
 * methods to open and close the details view and to read and write settings, kept as XML strings
 * in OtherProperties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using GoogleDesktopDisplayLib;
using GoogleDesktopAPILib;
using stdole;
using Font = System.Drawing.Font;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace PreviewIt
{
#region //	PreviewIt COM object defintion
// =====================================================================================
[ComVisible(true)]
[Guid("7e4764d0-2a2b-11db-a98b-0800200c9a66")]
[ClassInterface(ClassInterfaceType.AutoDispatch)]
public partial class PluginView : UserControl, IGoogleDesktopDisplayPlugin2, IGoogleDesktopDisplayPlugin, IObjectWithSite, ISpecifyPropertyPages, IPreviewItSite
{
	#region Class variables
	// ----------------------------------------------------
	IGoogleDesktopDisplaySite3 gd_site;                         //  Google Desktop host object reference
	IPreviewItPreviewer prv = null;                             //  interface for the active previewer
	String sDragInfo = "Drag file\r\nHERE";                     //  feedback text for drag and drop state
	/// <summary>
	/// Format string with one placeholder, filled in DragEnter with the extension or a notice about
	/// folders.
	/// </summary>
	String sNoPrievewer = "I am sorry,\r\nbut there is no previewer for {0} files";
	String sWait = "(Please wait a second).";
	String sPreviewing = "(Previewing {0}...)";
	System.Drawing.Bitmap smallImage = null;
	FileDropActon fOnDrop = FileDropActon.Open;                 //  What to do on file drop
	FileDropActon fOnCtrlDrop = FileDropActon.PreviewHold;      //  What to do on file drop with CTRL key
	/// <summary>
	/// Maps a property name to its XML-serialized value; ReadProperty and WriteProperty both need
	/// it to be non-null.
	/// </summary>
	Dictionary<String, String> fOtherProperties = null;         //  Property set read for persisting
	#endregion
    // ......................................
	public PluginView()
	{
	    try
	    {
	        gd_site = null;
	        InitializeComponent();
	        InfoLabel.Text = this.sDragInfo;
	        		    
		    // While this map is empty, every ReadProperty call returns its default until values
		    // are written or assigned through OtherProperties.
		    fOtherProperties = new Dictionary<string, string>();
			
			/// Read icon from registry...
			using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Google\Google Desktop\PreviewIt"))
			if (reg != null)
	            smallImage = new Icon((String)reg.GetValue("") + @"\icon.ico", new Size(12,12)).ToBitmap();		
			else
			    smallImage = null;
		}
        catch (Exception ex)
        {
            // A constructor failure is shown to the user and then rethrown, so creating the
            // control still fails.
            MessageBox.Show(ex.ToString(), "Error");
            throw;
        }
	}

	/// <summary>
	/// Fills only the size fields whose bits are set in tile_info.mask; the ideal size equals the
	/// minimum, so with MinimumSize 112x46 and MaximumSize 1000x500 the host gets 112x46 as ideal.
	/// </summary>
	public void GetInfo(ref GoogleDesktopDisplayTileInfo tile_info) 
	{
		tagPOINT sz_min = new tagPOINT();
		tagPOINT sz_max = new tagPOINT();
		tagPOINT sz_ideal = new tagPOINT();

		sz_min.x = this.MinimumSize.Width;
		sz_min.y = this.MinimumSize.Height;
		sz_max.x = this.MaximumSize.Width;
		sz_max.y = this.MaximumSize.Height;
		sz_ideal.x = this.MinimumSize.Width;
		sz_ideal.y = this.MinimumSize.Height;

		if (((int)tile_info.mask & ((int)GoogleDesktopDisplayTileInfoMask.GD_TILE_INFO_IDEAL_SIZE)) != 0)
			tile_info.ideal_size = sz_ideal;
		if (((int)tile_info.mask & ((int)GoogleDesktopDisplayTileInfoMask.GD_TILE_INFO_MAX_SIZE)) != 0)
			tile_info.max_size = sz_max;
		if (((int)tile_info.mask & ((int)GoogleDesktopDisplayTileInfoMask.GD_TILE_INFO_MIN_SIZE)) != 0)
			tile_info.min_size = sz_min;
	}

	public void OnCommand(GoogleDesktopDisplayPluginCommand command) 
	{
		if (command == GoogleDesktopDisplayPluginCommand.GD_PLUGIN_COMMAND_HELP_ABOUT)
		{
			AboutBox frm = new AboutBox();
			frm.ShowDialog();
		}
	}

	public void OnDisplayStateChange(GoogleDesktopDisplayTileDisplayState display_state)
	{
	    this.InfoLabel.Focus();
	}

	public void OnDisplayTargetChange(GoogleDesktopDisplayTarget display_target)
	{
		if (gd_site != null)
			gd_site.show_title_always = true;
	}


	public void SetSite(object site) 
	{
	    try
	    {
		    if (site != null) 
		    {
                // The site must implement IGoogleDesktopDisplaySite3: with any other object
                // gd_site is null and the next calls on it throw, which the catch shows and
                // rethrows.
                this.gd_site = site as IGoogleDesktopDisplaySite3;
			    this.InfoLabel.Text = this.SDragInfo;

				// The icon is set only when both the bitmap read in the constructor and its
				// converted picture exist; without the registry key smallImage is null.
				IPicture icon = ImageConverter.ImageToIPicture(smallImage);
				if (smallImage != null && icon != null)
					this.gd_site.icon = icon;
				this.gd_site.title = Text;
			    this.gd_site.SetMinSize(this.MinimumSize.Width, this.MinimumSize.Height);
			    this.gd_site.SetMaxSize(this.MaximumSize.Width, this.MaximumSize.Height);
			    // Ideal size is the minimum size, the same choice GetInfo reports.
			    this.gd_site.SetIdealSize(this.MinimumSize.Width, this.MinimumSize.Height);
				this.gd_site.flags = 0;
		    }
		    else
		    {
			    this.gd_site = null;
		    }

        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.ToString(), "Error");
            throw;
        }
    }

	public void GetPageContainer(out object site) 
	{
		site = this.gd_site;
	}

	/// <summary>
	/// Lists a single property page, the GUID of ConfigurationWnd; errors are shown but not
	/// rethrown.
	/// </summary>
	public void GetPages(ref CAUUID pages) 
	{
	    try
	    {
		    Guid[] guids = new Guid[1];
		    
		    guids[0] = typeof(ConfigurationWnd).GUID;

		    pages.SetPages(guids);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

	#region COM Registration methods
	//  ---------------------------------------------------------------------------------
    [ComRegisterFunction()]
    static void RegisterFunction(Type t) 
    {
        try
        {
            // Both strings are the class GUID in braced form, e.g.
            // {7e4764d0-2a2b-11db-a98b-0800200c9a66} for PluginView; OpenSubKey returns null if
            // that CLSID key does not exist yet, and the next call then throws into the catch.
            string subKeyName = @"CLSID\" + t.GUID.ToString("B");
            string battrGUID = t.GUID.ToString("B");
            GoogleDesktopRegistrarClass registrar;

			// Add Control key to the class entry
			// if this key is missing, Google Desktop will refuse loading the DLL!!
			using (RegistryKey subkey = Registry.ClassesRoot.OpenSubKey(subKeyName, true))
			{
				subkey.CreateSubKey("Control").Close();

				using (RegistryKey info_subkey = subkey.CreateSubKey("MiscStatus"))
				{
					info_subkey.SetValue("", "131457");
				}
				subkey.CreateSubKey("Control").Close();
				subkey.SetValue("", AssemblyInfo.AssemblyProduct);
				using (RegistryKey info_subkey = subkey.CreateSubKey("Description"))
				{
					info_subkey.SetValue("", AssemblyInfo.AssemblyDescription);
				}
			}

            // Initialize the registration context
            registrar = new GoogleDesktopRegistrarClass();

			// An empty icon path is passed when the install key is absent; otherwise the icon sits
			// in the folder given by the key's default value.
			string iconFile = "";
			using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Google\Google Desktop\PreviewIt"))
			if (reg != null) iconFile = (String)reg.GetValue("") + @"\icon.ico";

            // Set plugin option
            object[] rpoptions = new object[6];
            // Options go as name/value pairs in alternating slots: Title, Description and Icon,
            // each followed by its value.
            rpoptions[0] = "Title";
            rpoptions[1] = AssemblyInfo.AssemblyProduct;
            rpoptions[2] = "Description";
            rpoptions[3] = AssemblyInfo.AssemblyTitle;
			rpoptions[4] = "Icon";
			rpoptions[5] = iconFile;

            // Start registration
            registrar.StartComponentRegistration(battrGUID, rpoptions);

            // The plugin is registered by GUID between StartComponentRegistration and
            // FinishComponentRegistration; any exception is shown and does not leave this
            // function.
            IGoogleDesktopRegisterDisplayPlugin iface = (IGoogleDesktopRegisterDisplayPlugin)registrar.GetRegistrationInterface("GoogleDesktop.DisplayPluginRegistration");
            iface.RegisterPlugin(battrGUID, false);
            
            // finish registration
            registrar.FinishComponentRegistration();
        }
        catch (System.Exception e)
        {
            MessageBox.Show("Exception thrown during registration. Description=" + e.Message);
        }
    }
    //  ---------------------------------------------------------------------------------
    [ComUnregisterFunction()]
    static void UnregisterFunction(Type t) 
    {
        string battrGUID = t.GUID.ToString("B");
        GoogleDesktopRegistrarClass registrar;
   
        try
        {
            registrar = new GoogleDesktopRegistrarClass();
            // Unregistering needs only the braced GUID; failures are shown and not rethrown.
            registrar.UnregisterComponent(battrGUID);
        }
        catch (System.Exception e)
        {
            MessageBox.Show("Exception thrown during registration. Description=" + e.Message);
        }
    }
    #endregion

    //  IPreviewItSite interface methods
    // ------------------------------------
    public void OpenView(Object Control, IPreviewItPreviewer previewer)
    {
		// The previewer's control goes into the details view titled from its file type name, e.g.
		// "Preview for Text" for TextPreviewer; without a site the call is ignored.
		if (gd_site != null)
		    gd_site.ShowDetailsView(Control, String.Format("Preview for {0}", previewer.GetFileTypeName()), GoogleDesktopDisplayDetailsViewFlags.GD_DETAILS_NO_ICON);
	}
	
	public void CloseView()
	{
		if (gd_site != null)
		    gd_site.CloseDetailsView();
		// The label is reset even when no site is held, so the tile returns to its drag prompt.
		this.InfoLabel.Text = this.sDragInfo;
	}

	public Object GetGoogleSite()
	{
	    return gd_site;
	}

	public void OnPreviewClosed()
	{
		// Only restores the drag prompt; unlike CloseView it makes no call to the host.
		this.InfoLabel.Text = this.sDragInfo;
	}

	public string GetPropertyStr(string name)
	{
	    // A missing name gives an empty string; a stored value is XML-deserialized as a string.
	    return (string)this.ReadProperty(name, typeof(string), "");
	}

	public void SetPropertyStr(string name, string value)
	{
		this.WriteProperty(name, typeof(string), value);
	}
	
	// Plugin's drag and drop management, using normal Windows Forms mechanisms
	//  ------------------------------------------------------------------------
	private void PluginView_DragEnter(object sender, DragEventArgs e)
	{
	    try
    	{
	    	// Drags that carry no files are refused. The previewer left from an earlier drag is
	    	// cleared first, so that drop and leave do not act on it.
	    	e.Effect = DragDropEffects.None;
	    	prv = null;
	        if (e.Data.GetDataPresent(DataFormats.FileDrop))
	        {
	        	e.Effect = DragDropEffects.All;
	        	this.InfoLabel.Text = sWait;
	        	// Update repaints the label at once, so the wait text shows while the previewer
	        	// loads inside this same handler.
	        	this.InfoLabel.Update();

				string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
				// Only the first dropped path is previewed; its extension without the dot,
				// upper-cased, picks the previewer, e.g. C:\a\Note.txt gives TXT.
				string ext = System.IO.Path.GetExtension(s[0]).TrimStart('.').ToUpper();
				// A folder or a name such as README yields an empty extension and skips the
				// previewer lookup.
				if (ext == "")
				{
					this.InfoLabel.Text = String.Format(this.sNoPrievewer, "folders and files of no extension");
					return;
				}

				prv = PreviewersManager.GetPreviewer(ext);
				if (prv != null) 
				{
					// The site is set before Preview because the previewers shown return from
					// Preview at once when they have no site.
					prv.SetSite(this);
					prv.Preview(s[0]);
					this.InfoLabel.Text = String.Format(this.sPreviewing, prv.GetFileTypeName());
				}
				else
				{
					this.InfoLabel.Text = String.Format(this.sNoPrievewer, ext);
				}
			}
		}
		catch (System.Exception ex)
    	{
    		// Errors are shown and not rethrown, so the drag goes on with whatever effect was
    		// already set.
    		MessageBox.Show(ex.ToString());
		}
    }

    private void PluginView_DragDrop(object sender, DragEventArgs e)
    {
		e.Effect = DragDropEffects.None;
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
        	// Bit 8 of KeyState is the CTRL key, so the plain or the CTRL setting decides; with
        	// the defaults a plain drop opens the file and a CTRL drop keeps the preview.
        	if (((e.KeyState & 8) == 0 && this.OnDrop == FileDropActon.Open) ||
        		((e.KeyState & 8) != 0 && this.OnCtrlDrop == FileDropActon.Open))
        	{
		    	e.Effect = DragDropEffects.All;
		    	// Stopping first lets the previewers shown close their view through CloseView
		    	// before the program starts.
		    	if (prv != null)
					prv.StopPreview();
				string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
				// Process.Start on a file path opens it with the program associated with its type.
				System.Diagnostics.Process.Start(s[0]);
				this.InfoLabel.Text = this.sDragInfo;
			}
			else
			{
				// Keeps the view open after the drop; the multimedia previewer can also open here
				// a view its Preview held back.
				if (prv != null) prv.KeepPreview();
			}
		}
    }

    private void PluginView_DragLeave(object sender, EventArgs e)
    {
	    // Leaving without a drop ends the preview that DragEnter started.
	    this.InfoLabel.Text = this.sDragInfo;
		if (prv != null)
			prv.StopPreview();
    }

    public String SDragInfo
    {
    	get { return this.sDragInfo; }
    	set { this.sDragInfo = value; }
    }

    /// <summary>
    /// SNoPreviewer and SPreviewing feed String.Format in DragEnter, so a new value must keep its
    /// {0} placeholder.
    /// </summary>
    public String SNoPreviewer
    {
    	get { return this.sNoPrievewer; }
    	set { this.sNoPrievewer = value; }
    }
    
    public String SWait
    {
    	get { return this.sWait; }
    	set { this.sWait = value; }
    }

    public String SPreviewing
    {
    	get { return this.sPreviewing; }
    	set { this.sPreviewing = value; }
    }

    public enum FileDropActon
    {
		Open,			// open the file with its associatted program
		PreviewHold,	// keep the preview open	
    }

	/// <summary>
	/// XmlIgnore keeps the Font out of XML serialization of this class's properties.
	/// </summary>
	[XmlIgnore()]
    public System.Drawing.Font InfoFont
    {
    	// Falls back to a new 10 pt Verdana font when the label or its font is missing; the setter
    	// ignores the value when there is no label.
    	get { 
    		if (this.InfoLabel != null && this.InfoLabel.Font != null)
    			return this.InfoLabel.Font; 
    		else
    			return new Font("verdana", 10, FontStyle.Regular);
    	}
    	set {
    		if (this.InfoLabel != null) this.InfoLabel.Font = value; 
    	}
    }

	public FileDropActon OnDrop
    {
    	get { return this.fOnDrop; }
    	set { this.fOnDrop = value; }
    }

	public FileDropActon OnCtrlDrop
    {
    	get { return this.fOnCtrlDrop; }
    	set { this.fOnCtrlDrop = value; }
    }

	/// <summary>
	/// Replacing this dictionary replaces every stored setting that ReadProperty sees.
	/// </summary>
	public Dictionary<string, string> OtherProperties
    {
    	get { return this.fOtherProperties; }
    	set { this.fOtherProperties = value; }
    }
    
    /// <summary>
    /// Reads a property
    /// </summary>
    /// <param name="AName">property name</param>
    /// <param name="AType">type expected for the property</param>
    /// <param name="ADefault">default value if the property is not present</param>
    /// <returns>The retrieved vallue for the property</returns>
	public object ReadProperty(String AName, System.Type AType, Object ADefault)
	{
	    try
	    {
		    String sValue = "";
		    // The stored XML is deserialized as AType on every call, e.g. a
		    // MultimediaPreviewerConfiguration written by WriteProperty comes back as a new
		    // instance; errors are shown and rethrown.
		    if (this.fOtherProperties.TryGetValue(AName, out sValue))
		    {
				XmlSerializer ser = new XmlSerializer(AType);
                return ser.Deserialize(new System.IO.StringReader(sValue));
            }
            else
            {
                return ADefault;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.ToString(), "Error");
            throw;
        }
	}
	
	/// <summary>
	/// Writes a property
	/// </summary>
	/// <param name="AName">property name</param>
	/// <param name="AType">property type</param>
	/// <param name="AValue">value to be written</param>
	public void WriteProperty(String AName, System.Type AType, Object AValue)
    {
        try
        {
            XmlSerializer ser = new XmlSerializer(AType);
            System.IO.StringWriter writer = new System.IO.StringWriter();

            ser.Serialize(writer, AValue);

            // Assigning by key overwrites an earlier value of the same name instead of throwing as
            // Add would.
            this.fOtherProperties[AName] = writer.ToString();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.ToString(), "Error");
            throw;
        }
    }
}
#endregion
}
