/*
 * Modal dialog that edits a resource file name and its namespace through two text boxes. The
 * public Resource and Namespace properties read and write those boxes directly, so values set
 * before the dialog is shown appear in it, and edits are read back after it closes. The "..."
 * button opens a file dialog in the input directory of the Properties the caller assigned, and
 * keeps only the picked file's name. OK and Cancel close the form through their DialogResult, and
 * Enter and Esc map to them.
 */
namespace Satellite_DLLs
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;

	/// <summary>
	/// Modal dialog that edits one row of the project: the resource file and its namespace. The
	/// caller sets the public properties, shows the form, and reads them back after OK.
	/// </summary>
	public class EditItem : System.Windows.Forms.Form
	{
		/// <summary>
		/// Must be set before the "..." button is clicked, because filePicker_Click reads its
		/// InputDirectory without a null check.
		/// </summary>
		private Properties properties;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox resource;
		private System.Windows.Forms.Button filePicker;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox nameSpace;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EditItem()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.label1 = new System.Windows.Forms.Label();
			this.resource = new System.Windows.Forms.TextBox();
			this.filePicker = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.nameSpace = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(120, 72);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(64, 23);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "Ok";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(192, 72);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "Resx|*.resx|Resources|*.resources|Strings File|*.txt|Images|*.bmp;*.ico;*.cur;*jpg;*.png";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Resource file";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// resource
			// 
			this.resource.Location = new System.Drawing.Point(112, 11);
			this.resource.Name = "resource";
			this.resource.Size = new System.Drawing.Size(216, 20);
			this.resource.TabIndex = 0;
			this.resource.Text = "";
			// 
			// filePicker
			// 
			this.filePicker.Location = new System.Drawing.Point(336, 11);
			this.filePicker.Name = "filePicker";
			this.filePicker.Size = new System.Drawing.Size(22, 22);
			this.filePicker.TabIndex = 1;
			this.filePicker.Text = "...";
			this.filePicker.Click += new System.EventHandler(this.filePicker_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Namespace";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nameSpace
			// 
			this.nameSpace.Location = new System.Drawing.Point(112, 40);
			this.nameSpace.Name = "nameSpace";
			this.nameSpace.Size = new System.Drawing.Size(216, 20);
			this.nameSpace.TabIndex = 2;
			this.nameSpace.Text = "";
			// 
			// EditItem
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(376, 104);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.nameSpace,
																		  this.label2,
																		  this.filePicker,
																		  this.resource,
																		  this.label1,
																		  this.buttonCancel,
																		  this.buttonOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditItem";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Resource";
			this.ResumeLayout(false);

		}
		#endregion

		private void filePicker_Click(object sender, System.EventArgs e)
		{
			// Starting in the input directory matters because only the bare name is kept, and that
			// name is looked up in this same folder.
			this.openFileDialog.InitialDirectory = this.properties.InputDirectory;
			if (DialogResult.OK == this.openFileDialog.ShowDialog(this))
			{
				// Keeps only the file name, as Add... does. The folder comes from the input directory.
				FileInfo info = new FileInfo(this.openFileDialog.FileName);
				// Picking a file at C:\res\form.resx stores "form.resx".
				this.resource.Text = info.Name;
			}
		}

		//
		//Properties
		//
		public string Resource
		{
			// No separate copy is held, so the getters return whatever the boxes show, even after
			// Cancel.
			get {return this.resource.Text;}
			set {this.resource.Text = value;}
		}
		public string Namespace
		{
			get {return this.nameSpace.Text;}
			set {this.nameSpace.Text = value;}
		}
		public Properties Properties
		{
			get {return this.properties;}
			set {this.properties = value;}
		}
	}
}
