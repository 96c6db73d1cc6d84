/*
 * Shows a fixed-size modal dialog with two tabs for the settings used to build a resource
 * assembly. The Build tab holds the culture, input and output folders, output file name and
 * framework version. The Assembly tab holds the descriptive attribute text, the key file used for
 * delayed signing, and a template assembly. Each setting is exposed as a public property that
 * reads or writes its control directly, so a caller fills them in before showing the dialog and
 * reads them back afterwards. The two signing checkboxes' click handlers switch which group of
 * fields is enabled, and ticking either box clears the other.
 */
namespace Satellite_DLLs
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Globalization;

	/// <summary>
	/// Ok and Cancel close the dialog with DialogResult OK or Cancel, and Enter and Escape trigger
	/// them through AcceptButton and CancelButton; F1 opens the help file under the keyword
	/// "Properties Form".
	/// </summary>
	public class PropertiesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Shared by the assembly, template and key-file pickers, so each handler sets its own
		/// Filter before showing it. CheckFileExists is false, so a name for a file that does not
		/// exist yet can be typed in.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabBuild;
		private System.Windows.Forms.TabPage tabAssembly;
		private System.Windows.Forms.Button inputDirectoryPicker;
		private System.Windows.Forms.TextBox inputDirectory;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox frameWorkVersion;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button FilePicker;
		private System.Windows.Forms.TextBox fileName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button directoryPicker;
		private System.Windows.Forms.TextBox outputDirectory;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Its items are the CultureInfo objects themselves, so SelectedItem can be cast straight
		/// back to CultureInfo.
		/// </summary>
		private System.Windows.Forms.ComboBox cultureCombo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBoxAssembly;
		private System.Windows.Forms.TextBox company;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox copyRight;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox productDesc;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox productName;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox version;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button buttonStrongNameKeyFile;
		private System.Windows.Forms.TextBox strongNameKeyFile;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox checkBoxDelaySign;
		/// <summary>
		/// Shows the short Name of the selected culture next to the combo, beside the long display
		/// name shown in the list.
		/// </summary>
		private System.Windows.Forms.Label cultureName;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox checkBoxUseTemplate;
		private System.Windows.Forms.Button templateFileNamePicker;
		private System.Windows.Forms.TextBox templateFileName;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first because it creates cultureCombo and wires its
		/// SelectedIndexChanged handler before the data source is bound.
		/// </summary>
		public PropertiesForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Fill the culture dropdown
			//
			this.cultureCombo.DataSource = CultureInfo.GetCultures(CultureTypes.AllCultures);
			// The list shows each culture's DisplayName, while the Culture property and the label
			// work with the CultureInfo object and its Name.
			this.cultureCombo.DisplayMember="DisplayName";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabBuild = new System.Windows.Forms.TabPage();
			this.cultureName = new System.Windows.Forms.Label();
			this.inputDirectoryPicker = new System.Windows.Forms.Button();
			this.inputDirectory = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.frameWorkVersion = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.FilePicker = new System.Windows.Forms.Button();
			this.fileName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.directoryPicker = new System.Windows.Forms.Button();
			this.outputDirectory = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cultureCombo = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabAssembly = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.checkBoxUseTemplate = new System.Windows.Forms.CheckBox();
			this.templateFileNamePicker = new System.Windows.Forms.Button();
			this.templateFileName = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBoxAssembly = new System.Windows.Forms.GroupBox();
			this.company = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.copyRight = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.productDesc = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.productName = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.version = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonStrongNameKeyFile = new System.Windows.Forms.Button();
			this.strongNameKeyFile = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.checkBoxDelaySign = new System.Windows.Forms.CheckBox();
			this.tabControl1.SuspendLayout();
			this.tabBuild.SuspendLayout();
			this.tabAssembly.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBoxAssembly.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(141, 416);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(64, 23);
			this.buttonOK.TabIndex = 10;
			this.buttonOK.Text = "Ok";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(213, 416);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 23);
			this.buttonCancel.TabIndex = 11;
			this.buttonCancel.Text = "Cancel";
			// 
			// openFileDialog
			// 
			this.openFileDialog.CheckFileExists = false;
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "Satellite.chm";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabBuild,
																					  this.tabAssembly});
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(400, 400);
			this.tabControl1.TabIndex = 12;
			// 
			// tabBuild
			// 
			this.tabBuild.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.cultureName,
																				   this.inputDirectoryPicker,
																				   this.inputDirectory,
																				   this.label6,
																				   this.frameWorkVersion,
																				   this.label5,
																				   this.FilePicker,
																				   this.fileName,
																				   this.label3,
																				   this.directoryPicker,
																				   this.outputDirectory,
																				   this.label2,
																				   this.cultureCombo,
																				   this.label1});
			this.tabBuild.Location = new System.Drawing.Point(4, 22);
			this.tabBuild.Name = "tabBuild";
			this.tabBuild.Size = new System.Drawing.Size(392, 374);
			this.tabBuild.TabIndex = 0;
			this.tabBuild.Text = "Build";
			// 
			// cultureName
			// 
			this.cultureName.Location = new System.Drawing.Point(304, 16);
			this.cultureName.Name = "cultureName";
			this.cultureName.Size = new System.Drawing.Size(80, 16);
			this.cultureName.TabIndex = 32;
			this.cultureName.Text = "Name";
			// 
			// inputDirectoryPicker
			// 
			this.inputDirectoryPicker.Location = new System.Drawing.Point(344, 35);
			this.inputDirectoryPicker.Name = "inputDirectoryPicker";
			this.inputDirectoryPicker.Size = new System.Drawing.Size(22, 22);
			this.inputDirectoryPicker.TabIndex = 2;
			this.inputDirectoryPicker.Text = "...";
			this.inputDirectoryPicker.Click += new System.EventHandler(this.inputDirectoryPicker_Click);
			// 
			// inputDirectory
			// 
			this.inputDirectory.Location = new System.Drawing.Point(120, 35);
			this.inputDirectory.Name = "inputDirectory";
			this.inputDirectory.Size = new System.Drawing.Size(216, 20);
			this.inputDirectory.TabIndex = 1;
			this.inputDirectory.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 35);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 16);
			this.label6.TabIndex = 31;
			this.label6.Text = "Input directory";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frameWorkVersion
			// 
			this.frameWorkVersion.Location = new System.Drawing.Point(120, 112);
			this.frameWorkVersion.Name = "frameWorkVersion";
			this.frameWorkVersion.Size = new System.Drawing.Size(216, 20);
			this.frameWorkVersion.TabIndex = 7;
			this.frameWorkVersion.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 112);
			this.label5.Name = "label5";
			this.label5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.TabIndex = 30;
			this.label5.Text = "Framework version";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// FilePicker
			// 
			this.FilePicker.Location = new System.Drawing.Point(344, 83);
			this.FilePicker.Name = "FilePicker";
			this.FilePicker.Size = new System.Drawing.Size(22, 22);
			this.FilePicker.TabIndex = 6;
			this.FilePicker.Text = "...";
			this.FilePicker.Click += new System.EventHandler(this.FilePicker_Click);
			// 
			// fileName
			// 
			this.fileName.Location = new System.Drawing.Point(120, 83);
			this.fileName.Name = "fileName";
			this.fileName.Size = new System.Drawing.Size(216, 20);
			this.fileName.TabIndex = 5;
			this.fileName.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 83);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 27;
			this.label3.Text = "Output file name";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// directoryPicker
			// 
			this.directoryPicker.Location = new System.Drawing.Point(344, 59);
			this.directoryPicker.Name = "directoryPicker";
			this.directoryPicker.Size = new System.Drawing.Size(22, 22);
			this.directoryPicker.TabIndex = 4;
			this.directoryPicker.Text = "...";
			this.directoryPicker.Click += new System.EventHandler(this.directoryPicker_Click);
			// 
			// outputDirectory
			// 
			this.outputDirectory.Location = new System.Drawing.Point(120, 59);
			this.outputDirectory.Name = "outputDirectory";
			this.outputDirectory.Size = new System.Drawing.Size(216, 20);
			this.outputDirectory.TabIndex = 3;
			this.outputDirectory.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 59);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 22;
			this.label2.Text = "Output directory";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cultureCombo
			// 
			this.cultureCombo.Location = new System.Drawing.Point(120, 11);
			this.cultureCombo.Name = "cultureCombo";
			this.cultureCombo.Size = new System.Drawing.Size(176, 21);
			this.cultureCombo.TabIndex = 0;
			this.cultureCombo.SelectedIndexChanged += new System.EventHandler(this.cultureCombo_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 18;
			this.label1.Text = "Culture";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabAssembly
			// 
			this.tabAssembly.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.groupBox1,
																					  this.groupBoxAssembly,
																					  this.groupBox2});
			this.tabAssembly.Location = new System.Drawing.Point(4, 22);
			this.tabAssembly.Name = "tabAssembly";
			this.tabAssembly.Size = new System.Drawing.Size(392, 374);
			this.tabAssembly.TabIndex = 1;
			this.tabAssembly.Text = "Assembly";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label8,
																					this.checkBoxUseTemplate,
																					this.templateFileNamePicker,
																					this.templateFileName,
																					this.label4});
			this.groupBox1.Location = new System.Drawing.Point(8, 248);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(376, 120);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Use Template File (Only for Fabrikam internal use";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 40);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(352, 40);
			this.label8.TabIndex = 15;
			this.label8.Text = "The template file is the assembly that the resource assembly is being created for" +
				".  The template is used for version information and the assembly\'s strong name.  " +
				"Example: ActiveReports.Viewer.dll ";
			// 
			// checkBoxUseTemplate
			// 
			this.checkBoxUseTemplate.Location = new System.Drawing.Point(8, 16);
			this.checkBoxUseTemplate.Name = "checkBoxUseTemplate";
			this.checkBoxUseTemplate.Size = new System.Drawing.Size(120, 16);
			this.checkBoxUseTemplate.TabIndex = 0;
			this.checkBoxUseTemplate.Text = "Use Template File";
			this.checkBoxUseTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxUseTemplate.Click += new System.EventHandler(this.checkBoxUseTemplate_Click);
			// 
			// templateFileNamePicker
			// 
			this.templateFileNamePicker.Location = new System.Drawing.Point(345, 88);
			this.templateFileNamePicker.Name = "templateFileNamePicker";
			this.templateFileNamePicker.Size = new System.Drawing.Size(22, 22);
			this.templateFileNamePicker.TabIndex = 2;
			this.templateFileNamePicker.Text = "...";
			this.templateFileNamePicker.Click += new System.EventHandler(this.templateFileNamePicker_Click);
			// 
			// templateFileName
			// 
			this.templateFileName.Location = new System.Drawing.Point(121, 88);
			this.templateFileName.Name = "templateFileName";
			this.templateFileName.Size = new System.Drawing.Size(216, 20);
			this.templateFileName.TabIndex = 1;
			this.templateFileName.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(17, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 14;
			this.label4.Text = "Template file name";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBoxAssembly
			// 
			this.groupBoxAssembly.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.company,
																						   this.label13,
																						   this.copyRight,
																						   this.label12,
																						   this.productDesc,
																						   this.label11,
																						   this.productName,
																						   this.label10,
																						   this.version,
																						   this.label9});
			this.groupBoxAssembly.Location = new System.Drawing.Point(8, 8);
			this.groupBoxAssembly.Name = "groupBoxAssembly";
			this.groupBoxAssembly.Size = new System.Drawing.Size(376, 152);
			this.groupBoxAssembly.TabIndex = 1;
			this.groupBoxAssembly.TabStop = false;
			this.groupBoxAssembly.Text = "Assembly Attributes";
			// 
			// company
			// 
			this.company.Location = new System.Drawing.Point(140, 72);
			this.company.Name = "company";
			this.company.Size = new System.Drawing.Size(216, 20);
			this.company.TabIndex = 2;
			this.company.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(20, 72);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(104, 16);
			this.label13.TabIndex = 36;
			this.label13.Text = "Company";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// copyRight
			// 
			this.copyRight.Location = new System.Drawing.Point(140, 96);
			this.copyRight.Name = "copyRight";
			this.copyRight.Size = new System.Drawing.Size(216, 20);
			this.copyRight.TabIndex = 3;
			this.copyRight.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(20, 96);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(104, 16);
			this.label12.TabIndex = 34;
			this.label12.Text = "Copyright";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// productDesc
			// 
			this.productDesc.Location = new System.Drawing.Point(140, 48);
			this.productDesc.Name = "productDesc";
			this.productDesc.Size = new System.Drawing.Size(216, 20);
			this.productDesc.TabIndex = 1;
			this.productDesc.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(20, 48);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(104, 16);
			this.label11.TabIndex = 32;
			this.label11.Text = "Product Description";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// productName
			// 
			this.productName.Location = new System.Drawing.Point(140, 24);
			this.productName.Name = "productName";
			this.productName.Size = new System.Drawing.Size(216, 20);
			this.productName.TabIndex = 0;
			this.productName.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(20, 24);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(104, 16);
			this.label10.TabIndex = 30;
			this.label10.Text = "Product Name";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// version
			// 
			this.version.Location = new System.Drawing.Point(140, 120);
			this.version.Name = "version";
			this.version.Size = new System.Drawing.Size(216, 20);
			this.version.TabIndex = 4;
			this.version.Text = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(20, 120);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(104, 16);
			this.label9.TabIndex = 28;
			this.label9.Text = "Version Number";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.buttonStrongNameKeyFile,
																					this.strongNameKeyFile,
																					this.label7,
																					this.checkBoxDelaySign});
			this.groupBox2.Location = new System.Drawing.Point(8, 168);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(376, 72);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Delayed Signing";
			// 
			// buttonStrongNameKeyFile
			// 
			this.buttonStrongNameKeyFile.Location = new System.Drawing.Point(349, 40);
			this.buttonStrongNameKeyFile.Name = "buttonStrongNameKeyFile";
			this.buttonStrongNameKeyFile.Size = new System.Drawing.Size(22, 22);
			this.buttonStrongNameKeyFile.TabIndex = 2;
			this.buttonStrongNameKeyFile.Text = "...";
			this.buttonStrongNameKeyFile.Click += new System.EventHandler(this.buttonStrongName_Click);
			// 
			// strongNameKeyFile
			// 
			this.strongNameKeyFile.Location = new System.Drawing.Point(125, 40);
			this.strongNameKeyFile.Name = "strongNameKeyFile";
			this.strongNameKeyFile.Size = new System.Drawing.Size(216, 20);
			this.strongNameKeyFile.TabIndex = 1;
			this.strongNameKeyFile.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(5, 40);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(112, 16);
			this.label7.TabIndex = 22;
			this.label7.Text = "Strong Name KeyFile";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBoxDelaySign
			// 
			this.checkBoxDelaySign.Checked = true;
			this.checkBoxDelaySign.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDelaySign.Location = new System.Drawing.Point(8, 16);
			this.checkBoxDelaySign.Name = "checkBoxDelaySign";
			this.checkBoxDelaySign.Size = new System.Drawing.Size(80, 16);
			this.checkBoxDelaySign.TabIndex = 0;
			this.checkBoxDelaySign.Text = "Delay Sign";
			this.checkBoxDelaySign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxDelaySign.Click += new System.EventHandler(this.checkBoxDelaySign_Click);
			// 
			// PropertiesForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(418, 448);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabControl1,
																		  this.buttonCancel,
																		  this.buttonOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.helpProvider.SetHelpKeyword(this, "Properties Form");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertiesForm";
			this.helpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Properties";
			this.tabControl1.ResumeLayout(false);
			this.tabBuild.ResumeLayout(false);
			this.tabAssembly.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBoxAssembly.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The chosen path replaces the output directory text only when the picker returns OK;
		/// cancelling leaves the current text as it was.
		/// </summary>
		private void directoryPicker_Click(object sender, System.EventArgs e)
		{         
			DirectoryPicker dialog = new DirectoryPicker();
			if (DialogResult.OK == dialog.ShowDialog(this))
			{
				this.outputDirectory.Text = dialog.ReturnPath;
			}
		}

		private void FilePicker_Click(object sender, System.EventArgs e)
		{
			this.openFileDialog.Filter = "Assembly|*.dll";
			if (DialogResult.OK == this.openFileDialog.ShowDialog(this))
			{
				// Only the bare file name is kept, so choosing C:\build\Strings.dll stores
				// "Strings.dll" and the folder comes from the output directory field.
				FileInfo info = new FileInfo(this.openFileDialog.FileName);
				fileName.Text = info.Name;
			}
		}


		private void templateFileNamePicker_Click(object sender, System.EventArgs e)
		{
			this.openFileDialog.Filter = "Assembly|*.dll";
			if (DialogResult.OK == this.openFileDialog.ShowDialog(this))
			{
				// Unlike the output file picker, this one keeps the full path of the chosen
				// assembly.
				templateFileName.Text = this.openFileDialog.FileName;
			}
		}

		private void inputDirectoryPicker_Click(object sender, System.EventArgs e)
		{         
			DirectoryPicker dialog = new DirectoryPicker();
			if (DialogResult.OK == dialog.ShowDialog(this))
			{
				this.inputDirectory.Text = dialog.ReturnPath;
			}
		}

		/// <summary>
		/// Setting DelaySign in code does not run it, so the enabled state of the fields is left as
		/// it was.
		/// </summary>
		private void checkBoxDelaySign_Click(object sender, System.EventArgs e)
		{
			// Click fires after the box has toggled, so Checked here is already the new state.
			if (this.checkBoxDelaySign.Checked)
			{
				this.strongNameKeyFile.Enabled = true;
				this.buttonStrongNameKeyFile.Enabled = true;
				this.templateFileNamePicker.Enabled = false;
				this.templateFileName.Enabled = false;
				// Clearing the template box keeps the two signing modes from both being ticked
				// through the user interface.
				this.checkBoxUseTemplate.Checked = false;
				this.groupBoxAssembly.Enabled = true;
			}
			else
			{
				this.strongNameKeyFile.Enabled = false;
				this.buttonStrongNameKeyFile.Enabled = false;
				this.templateFileNamePicker.Enabled = true;
				this.templateFileName.Enabled = true;
				// With delay signing off, the attribute fields are disabled because that
				// information is expected to come from the template instead.
				this.groupBoxAssembly.Enabled = false;
			}
		
		}

		/// <summary>
		/// Mirror of the delay-sign handler. Unchecking one box enables the other's fields but does
		/// not tick the other box.
		/// </summary>
		private void checkBoxUseTemplate_Click(object sender, System.EventArgs e)
		{
			if (this.checkBoxUseTemplate.Checked)
			{
				this.templateFileNamePicker.Enabled = true;
				this.templateFileName.Enabled = true;
				this.strongNameKeyFile.Enabled = false;
				this.buttonStrongNameKeyFile.Enabled = false;
				// Clearing the delay-sign box here does not raise its Click event, so this branch
				// sets every affected control itself.
				this.checkBoxDelaySign.Checked = false;
				this.groupBoxAssembly.Enabled = false;
			}
			else
			{
				this.templateFileNamePicker.Enabled = false;
				this.templateFileName.Enabled = false;
				this.strongNameKeyFile.Enabled = true;
				this.buttonStrongNameKeyFile.Enabled = true;
				this.groupBoxAssembly.Enabled = true;
			}
		}

		private void buttonStrongName_Click(object sender, System.EventArgs e)
		{
			// Only .snk key files are listed, and the full path is stored.
			this.openFileDialog.Filter = "Assembly|*.snk";
			if (DialogResult.OK == this.openFileDialog.ShowDialog(this))
			{
				this.strongNameKeyFile.Text = this.openFileDialog.FileName;
			}
		}

		private void cultureCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CultureInfo selectedCultureInfo  = this.cultureCombo.SelectedItem as CultureInfo;
			// Display the culture 
			this.cultureName.Text = selectedCultureInfo.Name;

		}


		//
		//Properties
		//
		public System.Globalization.CultureInfo Culture
		{
			// Returns whichever CultureInfo is selected in the combo.
			get {return (System.Globalization.CultureInfo)this.cultureCombo.SelectedItem;}
			set 
			{
				// The label is set here as well, so it shows value.Name right after the caller
				// assigns a culture.
				this.cultureCombo.SelectedItem = value; 
				// Display the culture 
				this.cultureName.Text = value.Name;
			}
		}
		/// <summary>
		/// These properties read the controls at the moment of the call, so after Cancel they still
		/// return any edits made; callers check the dialog result before using them.
		/// </summary>
		public string InputDirectory
		{
			get {return this.inputDirectory.Text;}
			set {this.inputDirectory.Text = value;}

		}
		public string OutputDirectory
		{
			get {return this.outputDirectory.Text;}
			set {this.outputDirectory.Text = value;}

		}
		public string OutputFileName
		{
			get {return this.fileName.Text;}
			set {this.fileName.Text = value;}

		}
		public string TemplateFileName
		{
			get {return this.templateFileName.Text;}
			set {this.templateFileName.Text = value;}

		}
		/// <summary>
		/// Setting this from code changes only the tick mark and does not enable or disable any
		/// fields.
		/// </summary>
		public bool UseTemplateFile
		{
			get {return this.checkBoxUseTemplate.Checked;}
			set {this.checkBoxUseTemplate.Checked = value;}

		}
		public string FrameWorkVersion
		{
			get {return this.frameWorkVersion.Text;}
			set {this.frameWorkVersion.Text = value;}
		}
		public bool DelaySign
		{
			get {return this.checkBoxDelaySign.Checked;}
			set {this.checkBoxDelaySign.Checked = value;}
		}
		public string StrongNameKeyFile
		{
			get {return this.strongNameKeyFile.Text;}
			set {this.strongNameKeyFile.Text = value;}
		}
		public string ProductName
		{
			get {return this.productName.Text;}
			set {this.productName.Text = value;}
		}
		public string ProductDescription
		{
			get {return this.productDesc.Text;}
			set {this.productDesc.Text = value;}
		}
		public string Copyright
		{
			get {return this.copyRight.Text;}
			set {this.copyRight.Text = value;}
		}

		public string Company
		{
			get {return this.company.Text;}
			set {this.company.Text = value;}
		}

		/// <summary>
		/// Returned as typed text, without parsing or checking that it is a valid version.
		/// </summary>
		public string VersionNumber
		{
			get {return this.version.Text;}
			set {this.version.Text = value;}
		}
	}
}
