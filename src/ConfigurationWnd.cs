/*
 * Shows and edits the plugin's settings as a tabbed property page, moving values between the
 * controls, the data object inherited from the base page, and the registry association key.
 * OnPageActivate fills the fixed tabs and appends one extra tab for each previewer that supplies
 * its own COM property page. OnPageDeactivate removes those tabs again, and OnPageApply writes the
 * controls back and then applies each previewer page. The graphtext_config field is shared by
 * activation, the text font button and apply. Extension associations are edited in memory as
 * ExtPreviewerPair items in cbExtensions, and btnAddRemoveIt.Tag switches the button between add
 * mode (null) and remove mode (non-null).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;



namespace PreviewIt
{
    // Provides an implementation for a configuration tab. Tabs are contained in the ConfigurationWnd dialog box.
    [ComVisible(true), Guid("9e5ade44-1bcd-11db-961b-00e08161165f")]
    public class ConfigurationWnd : PropertyPage, IPropertyPage, IPropertyPageSite
    {                        
        #region Form controls

        private System.ComponentModel.IContainer components;
        private TabControl ConfigurationTabs;
        private TabPage tpGeneral;
        private TabPage tpPreviewers;
        private TableLayoutPanel tableLayoutPanel1;
        private ComboBox cbPreviewers;
        private TableLayoutPanel tableLayoutPanel2;
        private GroupBox gbDetails;
        private TextBox tbName;
        private TextBox tbContent;
        private TextBox tbFileExtensions;
        private TextBox tbDescription;
        private GroupBox gbOnDrop;
        private RadioButton rbOnDropOpen;
        private RadioButton rbOnDropKeep;
        private GroupBox gbOnCtrlDrop;
        private RadioButton rbOnCtrlDropKeep;
        private RadioButton rbOnCtrlDropOpen;
        private GroupBox gbMessages;
        private TextBox tbStandardInfo;
        private TextBox tbNoPreviewer;
        private TextBox tbPreviewing;
        private TextBox tbWait;
        private TabPage tbGraphicAndText;
        private GroupBox gbGraphPresentation;
        private RadioButton rbNone;
        private RadioButton rbCentered;
        private RadioButton rbProportionalStretch;
        private RadioButton rbStretch;
        private GroupBox gbTextPreview;
        private TextBox tbFont;
        private Button btnChangeFont;
        private CheckBox cbWordWrap;
        private CheckBox cbRecognizeLinks;
        private FontDialog fontDialog;
        private TabPage tbAssociations;
        private GroupBox groupBox1;
        private Label label6;
        private ComboBox cbExtensions;
        private Button btnAddRemoveIt;
        private ComboBox cbPreviewerForExt;
        private Label label7;
        private GroupBox gbGadgetFont;
        private Button btnChangeGadgetFont;
        private TextBox tbGadgetFont;
        private Label label8;
        private Label label9;
        private LinkLabel linktoHomePage;
        #endregion
    
        
        #region Form lifecycle

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four fixed tabs and wires every event handler the class uses. The label1 to
        /// label5 captions are locals, so later code cannot reach them. btnAddRemoveIt starts
        /// disabled until text is typed into cbExtensions or one of its entries is selected.
        /// </summary>
        private void InitializeComponent()
        {
            Label label1;
            Label label2;
            Label label3;
            Label label4;
            Label label5;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigurationWnd));
            ConfigurationTabs = new TabControl();
            tpGeneral = new TabPage();
            gbMessages = new GroupBox();
            tbPreviewing = new TextBox();
            tbWait = new TextBox();
            tbNoPreviewer = new TextBox();
            tbStandardInfo = new TextBox();
            gbOnCtrlDrop = new GroupBox();
            rbOnCtrlDropKeep = new RadioButton();
            rbOnCtrlDropOpen = new RadioButton();
            gbOnDrop = new GroupBox();
            rbOnDropKeep = new RadioButton();
            rbOnDropOpen = new RadioButton();
            tpPreviewers = new TabPage();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            cbPreviewers = new ComboBox();
            gbDetails = new GroupBox();
            tbDescription = new TextBox();
            tbFileExtensions = new TextBox();
            tbContent = new TextBox();
            tbName = new TextBox();
            tbAssociations = new TabPage();
            linktoHomePage = new LinkLabel();
            label9 = new Label();
            label8 = new Label();
            groupBox1 = new GroupBox();
            cbPreviewerForExt = new ComboBox();
            label7 = new Label();
            btnAddRemoveIt = new Button();
            cbExtensions = new ComboBox();
            label6 = new Label();
            tbGraphicAndText = new TabPage();
            gbGadgetFont = new GroupBox();
            btnChangeGadgetFont = new Button();
            tbGadgetFont = new TextBox();
            gbTextPreview = new GroupBox();
            cbRecognizeLinks = new CheckBox();
            cbWordWrap = new CheckBox();
            btnChangeFont = new Button();
            tbFont = new TextBox();
            gbGraphPresentation = new GroupBox();
            rbStretch = new RadioButton();
            rbProportionalStretch = new RadioButton();
            rbCentered = new RadioButton();
            rbNone = new RadioButton();
            fontDialog = new FontDialog();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            ConfigurationTabs.SuspendLayout();
            tpGeneral.SuspendLayout();
            gbMessages.SuspendLayout();
            gbOnCtrlDrop.SuspendLayout();
            gbOnDrop.SuspendLayout();
            tpPreviewers.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            gbDetails.SuspendLayout();
            tbAssociations.SuspendLayout();
            groupBox1.SuspendLayout();
            tbGraphicAndText.SuspendLayout();
            gbGadgetFont.SuspendLayout();
            gbTextPreview.SuspendLayout();
            gbGraphPresentation.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Dock = DockStyle.Fill;
            label1.Font = new Font("Verdana", 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label1.Location = new Point(3, 0);
            label1.Name = "label1";
            label1.Size = new Size(90, 28);
            label1.TabIndex = 6;
            label1.Text = "Previewers:";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(6, 16);
            label2.Name = "label2";
            label2.Size = new Size(93, 13);
            label2.TabIndex = 0;
            label2.Text = "Previewer's name:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(6, 42);
            label3.Name = "label3";
            label3.Size = new Size(98, 13);
            label3.TabIndex = 2;
            label3.Text = "Supported content:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(6, 67);
            label4.Name = "label4";
            label4.Size = new Size(79, 13);
            label4.TabIndex = 4;
            label4.Text = "File extensions:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(6, 90);
            label5.Name = "label5";
            label5.Size = new Size(63, 13);
            label5.TabIndex = 6;
            label5.Text = "Description:";
            // 
            // ConfigurationTabs
            // 
            ConfigurationTabs.Controls.Add(tpGeneral);
            ConfigurationTabs.Controls.Add(tpPreviewers);
            ConfigurationTabs.Controls.Add(tbAssociations);
            ConfigurationTabs.Controls.Add(tbGraphicAndText);
            ConfigurationTabs.Dock = DockStyle.Fill;
            ConfigurationTabs.Location = new Point(0, 0);
            ConfigurationTabs.Name = "ConfigurationTabs";
            ConfigurationTabs.SelectedIndex = 0;
            ConfigurationTabs.Size = new Size(385, 307);
            ConfigurationTabs.TabIndex = 0;
            // 
            // tpGeneral
            // 
            tpGeneral.Controls.Add(gbMessages);
            tpGeneral.Controls.Add(gbOnCtrlDrop);
            tpGeneral.Controls.Add(gbOnDrop);
            tpGeneral.Location = new Point(4, 22);
            tpGeneral.Name = "tpGeneral";
            tpGeneral.Padding = new Padding(3);
            tpGeneral.Size = new Size(377, 281);
            tpGeneral.TabIndex = 0;
            tpGeneral.Text = "General settings";
            tpGeneral.UseVisualStyleBackColor = true;
            // 
            // gbMessages
            // 
            gbMessages.CausesValidation = false;
            gbMessages.Controls.Add(tbPreviewing);
            gbMessages.Controls.Add(tbWait);
            gbMessages.Controls.Add(tbNoPreviewer);
            gbMessages.Controls.Add(tbStandardInfo);
            gbMessages.Location = new Point(8, 85);
            gbMessages.Name = "gbMessages";
            gbMessages.Size = new Size(363, 153);
            gbMessages.TabIndex = 2;
            gbMessages.TabStop = false;
            gbMessages.Text = "Information messages";
            // 
            // tbPreviewing
            // 
            tbPreviewing.Location = new Point(184, 84);
            tbPreviewing.Multiline = true;
            tbPreviewing.Name = "tbPreviewing";
            tbPreviewing.Size = new Size(172, 57);
            tbPreviewing.TabIndex = 3;
            // 
            // tbWait
            // 
            tbWait.Location = new Point(6, 84);
            tbWait.Multiline = true;
            tbWait.Name = "tbWait";
            tbWait.Size = new Size(172, 57);
            tbWait.TabIndex = 2;
            // 
            // tbNoPreviewer
            // 
            tbNoPreviewer.Location = new Point(184, 21);
            tbNoPreviewer.Multiline = true;
            tbNoPreviewer.Name = "tbNoPreviewer";
            tbNoPreviewer.Size = new Size(172, 57);
            tbNoPreviewer.TabIndex = 1;
            // 
            // tbStandardInfo
            // 
            tbStandardInfo.Location = new Point(6, 21);
            tbStandardInfo.Multiline = true;
            tbStandardInfo.Name = "tbStandardInfo";
            tbStandardInfo.Size = new Size(172, 57);
            tbStandardInfo.TabIndex = 0;
            // 
            // gbOnCtrlDrop
            // 
            gbOnCtrlDrop.Controls.Add(rbOnCtrlDropKeep);
            gbOnCtrlDrop.Controls.Add(rbOnCtrlDropOpen);
            gbOnCtrlDrop.Location = new Point(171, 6);
            gbOnCtrlDrop.Name = "gbOnCtrlDrop";
            gbOnCtrlDrop.Size = new Size(200, 73);
            gbOnCtrlDrop.TabIndex = 1;
            gbOnCtrlDrop.TabStop = false;
            gbOnCtrlDrop.Text = "Action on file drop with CTRL pressed";
            // 
            // rbOnCtrlDropKeep
            // 
            rbOnCtrlDropKeep.AutoSize = true;
            rbOnCtrlDropKeep.Location = new Point(6, 42);
            rbOnCtrlDropKeep.Name = "rbOnCtrlDropKeep";
            rbOnCtrlDropKeep.Size = new Size(90, 17);
            rbOnCtrlDropKeep.TabIndex = 1;
            rbOnCtrlDropKeep.Text = "Keep preview";
            rbOnCtrlDropKeep.UseVisualStyleBackColor = true;
            // 
            // rbOnCtrlDropOpen
            // 
            rbOnCtrlDropOpen.AutoSize = true;
            rbOnCtrlDropOpen.Checked = true;
            rbOnCtrlDropOpen.Location = new Point(6, 19);
            rbOnCtrlDropOpen.Name = "rbOnCtrlDropOpen";
            rbOnCtrlDropOpen.Size = new Size(67, 17);
            rbOnCtrlDropOpen.TabIndex = 0;
            rbOnCtrlDropOpen.TabStop = true;
            rbOnCtrlDropOpen.Text = "Open file";
            rbOnCtrlDropOpen.UseVisualStyleBackColor = true;
            // 
            // gbOnDrop
            // 
            gbOnDrop.Controls.Add(rbOnDropKeep);
            gbOnDrop.Controls.Add(rbOnDropOpen);
            gbOnDrop.Location = new Point(8, 6);
            gbOnDrop.Name = "gbOnDrop";
            gbOnDrop.Size = new Size(159, 73);
            gbOnDrop.TabIndex = 0;
            gbOnDrop.TabStop = false;
            gbOnDrop.Text = "Action on file drop";
            // 
            // rbOnDropKeep
            // 
            rbOnDropKeep.AutoSize = true;
            rbOnDropKeep.Location = new Point(6, 42);
            rbOnDropKeep.Name = "rbOnDropKeep";
            rbOnDropKeep.Size = new Size(90, 17);
            rbOnDropKeep.TabIndex = 1;
            rbOnDropKeep.Text = "Keep preview";
            rbOnDropKeep.UseVisualStyleBackColor = true;
            // 
            // rbOnDropOpen
            // 
            rbOnDropOpen.AutoSize = true;
            rbOnDropOpen.Checked = true;
            rbOnDropOpen.Location = new Point(6, 19);
            rbOnDropOpen.Name = "rbOnDropOpen";
            rbOnDropOpen.Size = new Size(67, 17);
            rbOnDropOpen.TabIndex = 0;
            rbOnDropOpen.TabStop = true;
            rbOnDropOpen.Text = "Open file";
            rbOnDropOpen.UseVisualStyleBackColor = true;
            // 
            // tpPreviewers
            // 
            tpPreviewers.Controls.Add(tableLayoutPanel1);
            tpPreviewers.Location = new Point(4, 22);
            tpPreviewers.Name = "tpPreviewers";
            tpPreviewers.Size = new Size(377, 281);
            tpPreviewers.TabIndex = 2;
            tpPreviewers.Text = "Installed previewers";
            tpPreviewers.UseVisualStyleBackColor = true;
            tpPreviewers.Enter += new EventHandler(tpPreviewers_Enter);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            tableLayoutPanel1.Controls.Add(gbDetails, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 14.22594F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 85.77406F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            tableLayoutPanel1.Size = new Size(377, 281);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25.87601F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 74.12399F));
            tableLayoutPanel2.Controls.Add(cbPreviewers, 1, 0);
            tableLayoutPanel2.Controls.Add(label1, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(3, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Size = new Size(371, 28);
            tableLayoutPanel2.TabIndex = 7;
            // 
            // cbPreviewers
            // 
            cbPreviewers.BackColor = SystemColors.ButtonFace;
            cbPreviewers.Dock = DockStyle.Fill;
            cbPreviewers.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPreviewers.FlatStyle = FlatStyle.Flat;
            cbPreviewers.FormattingEnabled = true;
            cbPreviewers.Location = new Point(99, 3);
            cbPreviewers.Name = "cbPreviewers";
            cbPreviewers.Size = new Size(269, 21);
            cbPreviewers.Sorted = true;
            cbPreviewers.TabIndex = 3;
            cbPreviewers.SelectedIndexChanged += new EventHandler(cbPreviewers_SelectedIndexChanged);
            // 
            // gbDetails
            // 
            gbDetails.Controls.Add(tbDescription);
            gbDetails.Controls.Add(label5);
            gbDetails.Controls.Add(tbFileExtensions);
            gbDetails.Controls.Add(label4);
            gbDetails.Controls.Add(tbContent);
            gbDetails.Controls.Add(label3);
            gbDetails.Controls.Add(tbName);
            gbDetails.Controls.Add(label2);
            gbDetails.Dock = DockStyle.Fill;
            gbDetails.Location = new Point(3, 37);
            gbDetails.Name = "gbDetails";
            gbDetails.Size = new Size(371, 204);
            gbDetails.TabIndex = 8;
            gbDetails.TabStop = false;
            gbDetails.Text = "Details of previewer";
            // 
            // tbDescription
            // 
            tbDescription.Location = new Point(9, 106);
            tbDescription.Multiline = true;
            tbDescription.Name = "tbDescription";
            tbDescription.ReadOnly = true;
            tbDescription.ScrollBars = ScrollBars.Both;
            tbDescription.Size = new Size(356, 93);
            tbDescription.TabIndex = 7;
            // 
            // tbFileExtensions
            // 
            tbFileExtensions.Location = new Point(103, 64);
            tbFileExtensions.Name = "tbFileExtensions";
            tbFileExtensions.ReadOnly = true;
            tbFileExtensions.Size = new Size(262, 20);
            tbFileExtensions.TabIndex = 5;
            // 
            // tbContent
            // 
            tbContent.Location = new Point(103, 39);
            tbContent.Name = "tbContent";
            tbContent.ReadOnly = true;
            tbContent.Size = new Size(262, 20);
            tbContent.TabIndex = 3;
            // 
            // tbName
            // 
            tbName.Location = new Point(103, 13);
            tbName.Name = "tbName";
            tbName.ReadOnly = true;
            tbName.Size = new Size(262, 20);
            tbName.TabIndex = 1;
            // 
            // tbAssociations
            // 
            tbAssociations.Controls.Add(linktoHomePage);
            tbAssociations.Controls.Add(label9);
            tbAssociations.Controls.Add(label8);
            tbAssociations.Controls.Add(groupBox1);
            tbAssociations.Location = new Point(4, 22);
            tbAssociations.Name = "tbAssociations";
            tbAssociations.Padding = new Padding(3);
            tbAssociations.Size = new Size(377, 281);
            tbAssociations.TabIndex = 4;
            tbAssociations.Text = "File associations";
            tbAssociations.UseVisualStyleBackColor = true;
            // 
            // linktoHomePage
            // 
            linktoHomePage.AutoSize = true;
            linktoHomePage.Location = new Point(18, 241);
            linktoHomePage.Name = "linktoHomePage";
            linktoHomePage.Size = new Size(202, 13);
            linktoHomePage.TabIndex = 3;
            linktoHomePage.TabStop = true;
            linktoHomePage.Text = "Click here to visit home page of PreviewIt";
            linktoHomePage.LinkClicked += new LinkLabelLinkClickedEventHandler(linktoHomePage_LinkClicked);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(18, 115);
            label9.Name = "label9";
            label9.Size = new Size(351, 117);
            label9.TabIndex = 2;
            label9.Text = resources.GetString("label9.Text");
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            label8.Location = new Point(12, 96);
            label8.Name = "label8";
            label8.Size = new Size(65, 13);
            label8.TabIndex = 1;
            label8.Text = "Warning:";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(cbPreviewerForExt);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(btnAddRemoveIt);
            groupBox1.Controls.Add(cbExtensions);
            groupBox1.Controls.Add(label6);
            groupBox1.Location = new Point(6, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(297, 80);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Associations:";
            // 
            // cbPreviewerForExt
            // 
            cbPreviewerForExt.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPreviewerForExt.FormattingEnabled = true;
            cbPreviewerForExt.Location = new Point(79, 48);
            cbPreviewerForExt.Name = "cbPreviewerForExt";
            cbPreviewerForExt.Size = new Size(209, 21);
            cbPreviewerForExt.TabIndex = 4;
            cbPreviewerForExt.SelectedIndexChanged += new EventHandler(cbPreviewerForExt_SelectedIndexChanged);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label7.Location = new Point(6, 51);
            label7.Name = "label7";
            label7.Size = new Size(69, 13);
            label7.TabIndex = 3;
            label7.Text = "Previewer:";
            // 
            // btnAddRemoveIt
            // 
            btnAddRemoveIt.Enabled = false;
            btnAddRemoveIt.Location = new Point(190, 16);
            btnAddRemoveIt.Name = "btnAddRemoveIt";
            btnAddRemoveIt.Size = new Size(98, 23);
            btnAddRemoveIt.TabIndex = 2;
            btnAddRemoveIt.Text = "Add it";
            btnAddRemoveIt.UseVisualStyleBackColor = true;
            btnAddRemoveIt.Click += new EventHandler(btnAddRemoveIt_Click);
            // 
            // cbExtensions
            // 
            cbExtensions.Location = new Point(79, 18);
            cbExtensions.Name = "cbExtensions";
            cbExtensions.Size = new Size(105, 21);
            cbExtensions.TabIndex = 1;
            cbExtensions.SelectedIndexChanged += new EventHandler(cbExtensions_SelectedIndexChanged);
            cbExtensions.TextChanged += new EventHandler(cbExtensions_TextChanged);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label6.Location = new Point(6, 21);
            label6.Name = "label6";
            label6.Size = new Size(67, 13);
            label6.TabIndex = 0;
            label6.Text = "Extension:";
            // 
            // tbGraphicAndText
            // 
            tbGraphicAndText.Controls.Add(gbGadgetFont);
            tbGraphicAndText.Controls.Add(gbTextPreview);
            tbGraphicAndText.Controls.Add(gbGraphPresentation);
            tbGraphicAndText.Location = new Point(4, 22);
            tbGraphicAndText.Name = "tbGraphicAndText";
            tbGraphicAndText.Padding = new Padding(3);
            tbGraphicAndText.Size = new Size(377, 281);
            tbGraphicAndText.TabIndex = 3;
            tbGraphicAndText.Text = "Graphics and Text";
            tbGraphicAndText.UseVisualStyleBackColor = true;
            // 
            // gbGadgetFont
            // 
            gbGadgetFont.Controls.Add(btnChangeGadgetFont);
            gbGadgetFont.Controls.Add(tbGadgetFont);
            gbGadgetFont.Location = new Point(6, 214);
            gbGadgetFont.Name = "gbGadgetFont";
            gbGadgetFont.Size = new Size(200, 55);
            gbGadgetFont.TabIndex = 2;
            gbGadgetFont.TabStop = false;
            gbGadgetFont.Text = "Gadget's font";
            // 
            // btnChangeGadgetFont
            // 
            btnChangeGadgetFont.Location = new Point(132, 17);
            btnChangeGadgetFont.Name = "btnChangeGadgetFont";
            btnChangeGadgetFont.Size = new Size(62, 23);
            btnChangeGadgetFont.TabIndex = 4;
            btnChangeGadgetFont.Text = "Change...";
            btnChangeGadgetFont.UseVisualStyleBackColor = true;
            btnChangeGadgetFont.Click += new EventHandler(btnChangeGadgetFont_Click);
            // 
            // tbGadgetFont
            // 
            tbGadgetFont.Location = new Point(11, 19);
            tbGadgetFont.Name = "tbGadgetFont";
            tbGadgetFont.ReadOnly = true;
            tbGadgetFont.Size = new Size(118, 20);
            tbGadgetFont.TabIndex = 3;
            tbGadgetFont.Text = "Font";
            // 
            // gbTextPreview
            // 
            gbTextPreview.Controls.Add(cbRecognizeLinks);
            gbTextPreview.Controls.Add(cbWordWrap);
            gbTextPreview.Controls.Add(btnChangeFont);
            gbTextPreview.Controls.Add(tbFont);
            gbTextPreview.Location = new Point(6, 121);
            gbTextPreview.Name = "gbTextPreview";
            gbTextPreview.Size = new Size(200, 89);
            gbTextPreview.TabIndex = 1;
            gbTextPreview.TabStop = false;
            gbTextPreview.Text = "Text preview";
            // 
            // cbRecognizeLinks
            // 
            cbRecognizeLinks.AutoSize = true;
            cbRecognizeLinks.Location = new Point(11, 68);
            cbRecognizeLinks.Name = "cbRecognizeLinks";
            cbRecognizeLinks.Size = new Size(101, 17);
            cbRecognizeLinks.TabIndex = 6;
            cbRecognizeLinks.Text = "Recognize links";
            cbRecognizeLinks.UseVisualStyleBackColor = true;
            // 
            // cbWordWrap
            // 
            cbWordWrap.AutoSize = true;
            cbWordWrap.Location = new Point(11, 45);
            cbWordWrap.Name = "cbWordWrap";
            cbWordWrap.Size = new Size(78, 17);
            cbWordWrap.TabIndex = 5;
            cbWordWrap.Text = "Word wrap";
            cbWordWrap.UseVisualStyleBackColor = true;
            // 
            // btnChangeFont
            // 
            btnChangeFont.Location = new Point(132, 17);
            btnChangeFont.Name = "btnChangeFont";
            btnChangeFont.Size = new Size(62, 23);
            btnChangeFont.TabIndex = 4;
            btnChangeFont.Text = "Change...";
            btnChangeFont.UseVisualStyleBackColor = true;
            btnChangeFont.Click += new EventHandler(btnChangeFont_Click);
            // 
            // tbFont
            // 
            tbFont.Location = new Point(11, 19);
            tbFont.Name = "tbFont";
            tbFont.ReadOnly = true;
            tbFont.Size = new Size(118, 20);
            tbFont.TabIndex = 3;
            tbFont.Text = "Font";
            // 
            // gbGraphPresentation
            // 
            gbGraphPresentation.Controls.Add(rbStretch);
            gbGraphPresentation.Controls.Add(rbProportionalStretch);
            gbGraphPresentation.Controls.Add(rbCentered);
            gbGraphPresentation.Controls.Add(rbNone);
            gbGraphPresentation.Location = new Point(6, 6);
            gbGraphPresentation.Name = "gbGraphPresentation";
            gbGraphPresentation.Size = new Size(200, 109);
            gbGraphPresentation.TabIndex = 0;
            gbGraphPresentation.TabStop = false;
            gbGraphPresentation.Text = "Presentation of graphics";
            // 
            // rbStretch
            // 
            rbStretch.AutoSize = true;
            rbStretch.Location = new Point(11, 86);
            rbStretch.Name = "rbStretch";
            rbStretch.Size = new Size(106, 17);
            rbStretch.TabIndex = 3;
            rbStretch.TabStop = true;
            rbStretch.Text = "Entirely stretched";
            rbStretch.UseVisualStyleBackColor = true;
            // 
            // rbProportionalStretch
            // 
            rbProportionalStretch.AutoSize = true;
            rbProportionalStretch.Location = new Point(11, 64);
            rbProportionalStretch.Name = "rbProportionalStretch";
            rbProportionalStretch.Size = new Size(172, 17);
            rbProportionalStretch.TabIndex = 2;
            rbProportionalStretch.Text = "Stretched with proportions kept";
            rbProportionalStretch.UseVisualStyleBackColor = true;
            // 
            // rbCentered
            // 
            rbCentered.AutoSize = true;
            rbCentered.Location = new Point(11, 41);
            rbCentered.Name = "rbCentered";
            rbCentered.Size = new Size(68, 17);
            rbCentered.TabIndex = 1;
            rbCentered.TabStop = true;
            rbCentered.Text = "Centered";
            rbCentered.UseVisualStyleBackColor = true;
            // 
            // rbNone
            // 
            rbNone.AutoSize = true;
            rbNone.Location = new Point(11, 18);
            rbNone.Name = "rbNone";
            rbNone.Size = new Size(48, 17);
            rbNone.TabIndex = 0;
            rbNone.TabStop = true;
            rbNone.Text = "Plain";
            rbNone.UseVisualStyleBackColor = true;
            // 
            // ConfigurationWnd
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            Controls.Add(ConfigurationTabs);
            Name = "ConfigurationWnd";
            Size = new Size(385, 307);
            Enter += new EventHandler(ConfigurationWnd_Enter);
            Leave += new EventHandler(ConfigurationWnd_Leave);
            ConfigurationTabs.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            gbMessages.ResumeLayout(false);
            gbMessages.PerformLayout();
            gbOnCtrlDrop.ResumeLayout(false);
            gbOnCtrlDrop.PerformLayout();
            gbOnDrop.ResumeLayout(false);
            gbOnDrop.PerformLayout();
            tpPreviewers.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            gbDetails.ResumeLayout(false);
            gbDetails.PerformLayout();
            tbAssociations.ResumeLayout(false);
            tbAssociations.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tbGraphicAndText.ResumeLayout(false);
            gbGadgetFont.ResumeLayout(false);
            gbGadgetFont.PerformLayout();
            gbTextPreview.ResumeLayout(false);
            gbTextPreview.PerformLayout();
            gbGraphPresentation.ResumeLayout(false);
            gbGraphPresentation.PerformLayout();
            ResumeLayout(false);
        }

        public ConfigurationWnd()
        {
            // The list must exist before any activation adds previewer pages to it.
            proppages = new List<IPropertyPage>();
            InitializeComponent();
            Text = string.Format("Configure {0}... ", AssemblyInfo.AssemblyTitle);
            // This default object is the fallback passed to ReadProperty when the data object
            // holds no stored "GraphicAndText" value.
            graphtext_config = new GraphicAndTextConfiguration();
        }
  
        #endregion

        #region Property pages

        /// <summary>
        /// Holds the previewer pages added during activation, so that apply can call Apply on each
        /// and deactivation can call Deactivate on each; it is emptied on deactivation.
        /// </summary>
        private List<IPropertyPage> proppages;
 
        /// <summary>
        /// Runs each time a previewer tab is entered. It activates the tab's page non-modally
        /// inside the tab's window, sized to the tab's client area, and then shows it.
        /// </summary>
        private void PropPage_Enter(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            if (sender is TabPage)
            {
                TabPage tab = sender as TabPage; 
                if (tab.Tag != null && tab.Tag is IPropertyPage)
                {
                    IPropertyPage pp = tab.Tag as IPropertyPage;
                    Rectangle rect = tab.ClientRectangle;
                    pp.Activate(tab.Handle, ref rect, false);
                    pp.Show(1); // SW_SHOWNORMAL
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only hides the page when its tab is left; the page stays active until OnPageDeactivate.
        /// </summary>
        private void PropPage_Leave(object sender, EventArgs e)
        {
            if (sender is TabPage)
            {
                TabPage tab = sender as TabPage; 
                if (tab.Tag != null && tab.Tag is IPropertyPage)
                {
                    IPropertyPage pp = tab.Tag as IPropertyPage;
                    pp.Show(0); // SW_HIDE
                }
            }
        }

        #endregion

        #region Page behaviour
        /// <summary>
        /// CONFIGURATION CAN BE KEPT IN PLUGINVIEW GADGET INSTANCE OR GLOBALLY IN THE REGISTRY. 
        /// </summary>
        protected override void OnPageActivate(IntPtr wndParent, Rectangle Rect, bool modal)
        {
            // Settings are loaded only when the data object is a PluginView; otherwise those
            // controls keep their designer defaults, while the association and previewer lists are
            // still filled.
            Application.UseWaitCursor = true;
            SuspendLayout();
            if (dataObject != null && dataObject is PluginView)
            {
                PluginView pv = dataObject as PluginView;
                // An OnDrop value other than Open or PreviewHold leaves both radio buttons as they
                // were.
                switch (pv.OnDrop)
                {
                    case PluginView.FileDropActon.Open:
                        rbOnDropOpen.Checked = true;
                        break;
                    case PluginView.FileDropActon.PreviewHold:
                        rbOnDropKeep.Checked = true;
                        break;
                }
                switch (pv.OnCtrlDrop)
                {
                    case PluginView.FileDropActon.Open:
                        rbOnCtrlDropOpen.Checked = true;
                        break;
                    case PluginView.FileDropActon.PreviewHold:
                        rbOnCtrlDropKeep.Checked = true;
                        break;
                }
                tbStandardInfo.Text = pv.SDragInfo;
                tbNoPreviewer.Text = pv.SNoPreviewer;
                tbWait.Text = pv.SWait;
                tbPreviewing.Text = pv.SPreviewing;
                // The current graphtext_config is passed as the default, so the constructor's
                // object is used when nothing has been stored under this name.
                graphtext_config = (GraphicAndTextConfiguration)pv.ReadProperty("GraphicAndText", typeof(GraphicAndTextConfiguration), graphtext_config);
                switch (graphtext_config.BitmapStretching)
                {
                    case GraphicAndTextConfiguration.Stretching.None:
                        rbNone.Checked = true;
                        break;
                    case GraphicAndTextConfiguration.Stretching.Center:
                        rbCentered.Checked = true;
                        break;
                    case GraphicAndTextConfiguration.Stretching.Stretch:
                        rbStretch.Checked = true;
                        break;
                    case GraphicAndTextConfiguration.Stretching.ProportionalStretch:
                        rbProportionalStretch.Checked = true;
                        break;
                }
                // The box draws the font's family and style at a fixed 8 pt and writes the real
                // size as text; a 12 pt Arial font shows as "Arial, 12 pt" in 8 pt Arial.
                tbFont.Font = new Font(graphtext_config.TextFont.FontFamily, 8, graphtext_config.TextFont.Style);
                tbFont.Text = string.Format("{0}, {1} pt",graphtext_config.TextFont.Name,graphtext_config.TextFont.Size);

                tbGadgetFont.Font = new Font(pv.InfoFont.FontFamily, 8, pv.InfoFont.Style);
                tbGadgetFont.Text = string.Format("{0}, {1} pt", pv.InfoFont.Name, pv.InfoFont.Size);
                // The real font object is kept in Tag, because the display font is rebuilt at 8
                // pt; OnPageApply reads the value back from Tag.
                tbGadgetFont.Tag = pv.InfoFont;
                cbWordWrap.Checked = graphtext_config.WordWrap;
                cbRecognizeLinks.Checked = graphtext_config.RecognizeLinks;
            }
            // Cleared before refilling, so activating the page again does not duplicate entries.
            cbExtensions.Items.Clear();
            // Each value name under the key is an extension, and its data is a previewer name cast
            // to string. If the key is absent, the list stays empty.
            using (RegistryKey keyassy = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Google\\Google Desktop\\PreviewIt\\Associations"))     
            if (keyassy != null)
            {
                string[] keynames = keyassy.GetValueNames();
                foreach (string exti in keynames)
                {        
                    cbExtensions.Items.Add(new ExtPreviewerPair(exti, (string)keyassy.GetValue(exti)));            
                }
            }
            cbPreviewerForExt.Items.Clear();
            // The keys of PreviewersManager.Previewers are the choices offered for an extension.
            foreach (string pn in PreviewersManager.Previewers.Keys)
            {
                cbPreviewerForExt.Items.Add(pn);
            }

            cbPreviewers.Items.Clear();
            foreach (IPreviewerRetriever l in PreviewersManager.Previewers.Values)
            {
                IPreviewItPreviewer pr = l.GetPreviewer();
                cbPreviewers.Items.Add(pr.GetName());
            }
            // Because the list is sorted, this selects the alphabetically last name, and the
            // resulting SelectedIndexChanged fills the details box. With no previewers the index
            // is -1, which leaves nothing selected.
            cbPreviewers.SelectedIndex = cbPreviewers.Items.Count - 1;
          
            foreach (IPreviewerRetriever l in PreviewersManager.Previewers.Values)
            {
                IPropertyPage prpage = l.GetPreviewer().GetPropertyPage();
                if (prpage != null) // if there is specified property page for given previewer
                {
                    string name = l.GetPreviewer().GetName(); 
                    PROPPAGEINFO info = new PROPPAGEINFO();
                    prpage.GetPageInfo(ref info);
                    TabPage t = new TabPage();
                    t.Name = name;
                    // The title string from GetPageInfo is COM task memory, so it is copied into a
                    // managed string first and then freed.
                    t.Text = Marshal.PtrToStringUni(info.szTitle);
                    Marshal.FreeCoTaskMem(info.szTitle);
                    // The Tag marks this tab as a previewer page; the Enter and Leave handlers and
                    // OnPageDeactivate all depend on it.
                    t.Tag = prpage;
                    t.BackColor = SystemColors.Window;
                    t.Enter += PropPage_Enter;
                    t.Leave += PropPage_Leave;
                    ConfigurationTabs.TabPages.Add(t);
                    proppages.Add(prpage);
                    // Each previewer page is given the same data object as this page.
                    prpage.SetObjects(1, new object[] {dataObject});
                }
            }
            ResumeLayout();
            Application.UseWaitCursor = false;
        }

        protected override void OnPageDeactivate()
        {
            SuspendLayout();
            // Each previewer page added during activation is deactivated here, and its tab and
            // entry are removed, so that the next activation adds them once again.
            foreach (IPropertyPage pp in proppages)
            {
                pp.Deactivate();
            }
            // The loop walks backwards so that RemoveAt does not shift tabs not yet visited. Only
            // tabs tagged with a page are removed, because the fixed tabs have no Tag.
            for (int i = ConfigurationTabs.TabPages.Count - 1; i >= 0; i--)
                if (ConfigurationTabs.TabPages[i].Tag is IPropertyPage) ConfigurationTabs.TabPages.RemoveAt(i);
            proppages.Clear();
            ResumeLayout();
        }

        protected override void OnPageApply()
        {
            PluginView pv;
            if (dataObject != null && dataObject is PluginView)
            {
                pv = dataObject as PluginView;
                pv.OnDrop = rbOnDropOpen.Checked ? PluginView.FileDropActon.Open : PluginView.FileDropActon.PreviewHold;
                pv.OnCtrlDrop = rbOnCtrlDropOpen.Checked ? PluginView.FileDropActon.Open : PluginView.FileDropActon.PreviewHold;
                pv.SDragInfo = tbStandardInfo.Text;
                pv.SNoPreviewer = tbNoPreviewer.Text;
                pv.SWait = tbWait.Text;
                pv.SPreviewing = tbPreviewing.Text;
                // Checks the buttons in the order None, Center, Stretch, ProportionalStretch; if
                // none is checked, None is stored.
                graphtext_config.BitmapStretching = rbNone.Checked ? GraphicAndTextConfiguration.Stretching.None : (rbCentered.Checked ? GraphicAndTextConfiguration.Stretching.Center : (rbStretch.Checked ? GraphicAndTextConfiguration.Stretching.Stretch : (rbProportionalStretch.Checked ? GraphicAndTextConfiguration.Stretching.ProportionalStretch : GraphicAndTextConfiguration.Stretching.None)));
                graphtext_config.WordWrap = cbWordWrap.Checked;
                graphtext_config.RecognizeLinks = cbRecognizeLinks.Checked;
                // Stored under the same name that OnPageActivate reads, so the next activation
                // restores these values.
                pv.WriteProperty("GraphicAndText", typeof(GraphicAndTextConfiguration), graphtext_config);
                pv.InfoFont = tbGadgetFont.Tag as Font;
                pv.OnPreviewClosed();                
            }
            // The key is opened writable. Every existing value is deleted, then one value is
            // written for each list entry, so entries removed in the combo box also disappear from
            // the registry. If the key is absent, nothing is written.
            using (RegistryKey keyassy = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Google\\Google Desktop\\PreviewIt\\Associations", true))
            if (keyassy != null)
            {
                string[] keynames = keyassy.GetValueNames();
                foreach (string exti in keynames)
                {
                    keyassy.DeleteValue(exti);
                }
                foreach (ExtPreviewerPair p in cbExtensions.Items)
                {
                    keyassy.SetValue(p.Ext, p.Previewer);                  
                }
            }
            // Called after the registry values have been rewritten.
            PreviewersManager.BuildLookupTable();
            foreach (IPropertyPage pp in proppages)
            {
                // Previewer pages are applied last, after the plugin's own settings.
                pp.Apply();
            }
        }

        #endregion

        private void tpPreviewers_Enter(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Walks every extension in PreviewersLookup, resolves its previewer and keeps those whose
        /// name equals the selected one. Each match appends "ext; " (for example "TXT; LOG; ") and
        /// overwrites the name, content and description fields. If nothing matches, only the
        /// extensions box is cleared.
        /// </summary>
        private void cbPreviewers_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            string pid = cbPreviewers.SelectedItem as string;
            Dictionary<string, IPreviewerRetriever>.KeyCollection exts = PreviewersManager.PreviewersLookup.Keys;
            tbFileExtensions.Text = "";
            foreach (string ext in exts)
            {
                IPreviewItPreviewer pr = PreviewersManager.GetPreviewer(ext);
                if (pr.GetName() == pid)
                {
                    tbFileExtensions.Text += ext + "; ";
                    tbName.Text = pr.GetName();
                    tbContent.Text = pr.GetFileTypeName();
                    tbDescription.Text = pr.GetDescription();
                }
            }
            Cursor = Cursors.Default;
        }

        #region IPropertyPageSite Members

        /// <summary>
        /// Status changes from hosted pages are ignored.
        /// </summary>
        public void OnStatusChange(uint dwFlags)
        {
        }

        public void GetLocaleID(out uint LocaleID)
        {
            // Reports the locale of the current UI culture as a Windows LCID.
            LocaleID = (uint)Application.CurrentCulture.LCID;
        }

        public void GetPageContainer(out object objs)
        {
            // Hosted pages get this page itself as their container.
            objs = this;
        }

        #endregion

        /// <summary>
        /// Holds the graphics and text settings from activation until apply; the font button
        /// changes it in place in between.
        /// </summary>
        GraphicAndTextConfiguration graphtext_config;

        private void btnChangeFont_Click(object sender, EventArgs e)
        {
            //deselect active control (bug in mscomctl.ocx)
            ActiveControl = null;
            // The dialog opens with the current text font. A chosen font only updates
            // graphtext_config and the preview box; it is persisted on apply.
            fontDialog.Font = graphtext_config.TextFont;
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                graphtext_config.TextFont = fontDialog.Font;
                tbFont.Font = new Font(graphtext_config.TextFont.FontFamily, 8, graphtext_config.TextFont.Style);
                tbFont.Text = string.Format("{0}, {1} pt", graphtext_config.TextFont.Name, graphtext_config.TextFont.Size);
            }
        }

        private void btnChangeGadgetFont_Click(object sender, EventArgs e)
        {
            //deselect active control (bug in mscomctl.ocx)
            ActiveControl = null;
            // Works only with a PluginView. The chosen font is kept in tbGadgetFont.Tag and
            // reaches pv.InfoFont only in OnPageApply.
            if (dataObject != null && dataObject is PluginView)
            {
                PluginView pv = dataObject as PluginView;
                fontDialog.Font = pv.InfoFont;
                if (fontDialog.ShowDialog() == DialogResult.OK)
                {
                    tbGadgetFont.Tag = fontDialog.Font;
                    tbGadgetFont.Font = new Font(fontDialog.Font.FontFamily, 8, fontDialog.Font.Style);
                    tbGadgetFont.Text = string.Format("{0}, {1} pt", fontDialog.Font.Name, fontDialog.Font.Size);
                }
            }
        }

        void cbExtensions_SelectedIndexChanged(object sender, EventArgs e)
        {
            //deselect active control (bug in mscomctl.ocx)
            ActiveControl = null;
            // Returns early when the selection becomes empty, for example after an entry is
            // removed.
            if (cbExtensions.SelectedItem == null) return;
            cbPreviewerForExt.SelectedItem = ((ExtPreviewerPair)cbExtensions.SelectedItem).Previewer;
            btnAddRemoveIt.Enabled = true;
            // A non-null Tag switches the button to remove mode for the selected entry.
            btnAddRemoveIt.Tag = 1;
            btnAddRemoveIt.Text = "Remove it";
        }

        void cbExtensions_TextChanged(object sender, EventArgs e)
        {
            //deselect active control (bug in mscomctl.ocx)
            ActiveControl = null;
            // Tag is cleared before the previewer index is reset. The reset raises
            // cbPreviewerForExt_SelectedIndexChanged, which in add mode leaves the selected pair
            // unchanged.
            btnAddRemoveIt.Tag = null;
            cbPreviewerForExt.SelectedIndex = 0;
            btnAddRemoveIt.Text = "Add it";
            int i;
            // FindStringExact ignores case. Typing "txt" when "TXT" exists selects that entry, and
            // the resulting SelectedIndexChanged switches the button to remove mode.
            if ((i = cbExtensions.FindStringExact(cbExtensions.Text)) >= 0)
            {
                cbExtensions.SelectedIndex = i;
                return;
            }
            // Any other non-empty text leaves the button in add mode and enables it.
            btnAddRemoveIt.Enabled = cbExtensions.Text != "" && cbExtensions.Text != null;
        }

        void btnAddRemoveIt_Click(object sender, EventArgs e)
        {
            //deselect active control (bug in mscomctl.ocx)
            int i = cbExtensions.SelectedIndex;
            ActiveControl = null;
       
            // In add mode the extension is stored upper-cased with the chosen previewer. Add
            // returns the new index, and selecting it switches the button to remove mode.
            if (btnAddRemoveIt.Tag == null)
            {
                cbExtensions.SelectedIndex = cbExtensions.Items.Add(new ExtPreviewerPair(cbExtensions.Text.ToUpper(), cbPreviewerForExt.Text));
            }
            else
            {
                // Removal asks for confirmation and uses the index read at the start of the
                // handler. Both branches change only the list; the registry is rewritten on apply.
                if (MessageBox.Show(string.Format("Are you sure you want delete previewing for {0} extension?", cbExtensions.Text), "Deletion",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    cbExtensions.Items.RemoveAt(i);                   
                }
            }
        }

        void ConfigurationWnd_Leave(object sender, EventArgs e)
        {
            ActiveControl = null;
        }

        #region Implementation of IComparable

        /// <summary>
        /// Pairs an extension with a previewer name. ToString returns the extension, so the combo
        /// box displays it and FindStringExact matches against it.
        /// </summary>
        private class ExtPreviewerPair : IComparable
        {
            public string Ext;
            public string Previewer;
            public ExtPreviewerPair(string AExt, string APreviewer)
            {
                Ext = AExt;
                Previewer = APreviewer;
            }

            public override string ToString()
            {
                return Ext;
            }

            #region IComparable Members

            public int CompareTo(object obj)
            {
                return Ext.CompareTo(obj.ToString());
            }

            #endregion
        }
    

        #endregion

        private void cbPreviewerForExt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only in remove mode, with an entry selected, does a new previewer choice update that
            // entry; in add mode the choice is read when the add button is clicked.
            if (btnAddRemoveIt.Tag != null && cbExtensions.SelectedItem != null)
            {
                (cbExtensions.SelectedItem as ExtPreviewerPair).Previewer = cbPreviewerForExt.Text;
            }
        }

        private void ConfigurationWnd_Enter(object sender, EventArgs e)
        {
            ActiveControl = null;
        }

        private void linktoHomePage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ActiveControl = null;
            // Opens the home page through the shell's default handler for the link.
            Process.Start("http://homepage.example/previewit");
        }
 

    }
}
