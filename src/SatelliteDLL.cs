/*
 * A Windows Forms editor for a list of resource files, with one namespace per file, that builds a
 * satellite assembly for one culture. The list view holds the rows, and props holds the culture,
 * the directories, the output name and the assembly metadata. A project file is three
 * BinaryFormatter payloads written by Save: the Properties object, then the file names, then the
 * namespaces. LoadFile reads them back in that same order. The build turns each row into a
 * .resources file with resgen.exe (images go through a generated .resx first) and then runs al.exe
 * to embed them all. The dirty flag records unsaved edits, and SaveCurrent asks about them before
 * a load or a close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Resources;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
using System.IO;

namespace Satellite_DLLs
{
	/// <summary>
	/// The Satillite DLL is a tool to let you build satillite assemblies for
	/// your applications.
	/// </summary>
	public class SatelliteDLL : System.Windows.Forms.Form
	{
		/// <summary>
		/// Path of the current project file. It is null until a load or a Save As, and File.Exists
		/// on it decides between Save and Save As.
		/// </summary>
		private string fileName;
		/// <summary>
		/// Folder of resgen.exe: the registry's sdkInstallRoot with "bin\\" appended. If the
		/// registry key is missing it stays null, and "null + resgen.exe" is then just the bare
		/// tool name.
		/// </summary>
		private string sdkBinDirectory;
		/// <summary>
		/// Folder of al.exe: the registry's InstallRoot, plus props.FrameWorkVersion, plus a
		/// backslash. It is recomputed wherever the version may have changed.
		/// </summary>
		private string installRoot;
		/// <summary>
		/// Set by every change to the rows or to props, and cleared by Save and LoadFile.
		/// SaveCurrent prompts only while it is true.
		/// </summary>
		private bool dirty =  false;
		/// <summary>
		/// Project settings, serialized first in a project file and replaced as a whole by
		/// LoadFile.
		/// </summary>
		Properties props = new Properties();
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader columnFilename;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem miAdd;
		private System.Windows.Forms.MenuItem miEdit;
		private System.Windows.Forms.MenuItem miDelete;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem miEditMenu;
		private System.Windows.Forms.MenuItem miProperties;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.StatusBarPanel Directory;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miSave;
		private System.Windows.Forms.MenuItem miSaveAs;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.StatusBarPanel DocumentFile;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem miBuildDLL;
		private System.Windows.Forms.ColumnHeader resourceFileNameSpace;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.ContextMenu contextMenuTextStatus;
		private System.Windows.Forms.MenuItem miClearStatusText;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TextBox statusText;
		private System.ComponentModel.Container components = null;

		public SatelliteDLL()
		{
			InitializeComponent();
			// The window title is always the display name of the project's culture, and it is
			// refreshed wherever the culture can change.
			this.Text = props.Culture.DisplayName;

			// The same registry lookup is repeated after the Properties dialog and after a load,
			// because installRoot depends on props.FrameWorkVersion.
			RegistryKey key =  Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\.NETFramework");
			if(key != null)
			{
				this.sdkBinDirectory = (string) key.GetValue("sdkInstallRoot")+"bin\\";
				this.installRoot = (string) key.GetValue("InstallRoot") + props.FrameWorkVersion + "\\";
				key.Close();
			}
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

		[STAThread]
		static void Main(string[] args)
		{
			// The form is built before a command-line project is loaded, so LoadFile's message
			// boxes have an owner. The stream is closed whatever LoadFile does.
			SatelliteDLL form = new SatelliteDLL();
			if(args.Length > 0)
			{
				FileStream fs = new FileStream(args[0], FileMode.Open, FileAccess.Read);
				try
				{
					form.LoadFile(fs, args[0]);
				}
				finally
				{
					fs.Close();
				}
			}
			Application.Run(form);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listView = new System.Windows.Forms.ListView();
			this.columnFilename = new System.Windows.Forms.ColumnHeader();
			this.resourceFileNameSpace = new System.Windows.Forms.ColumnHeader();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.miAdd = new System.Windows.Forms.MenuItem();
			this.miEdit = new System.Windows.Forms.MenuItem();
			this.miDelete = new System.Windows.Forms.MenuItem();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.miSave = new System.Windows.Forms.MenuItem();
			this.miSaveAs = new System.Windows.Forms.MenuItem();
			this.miEditMenu = new System.Windows.Forms.MenuItem();
			this.miProperties = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.miBuildDLL = new System.Windows.Forms.MenuItem();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.DocumentFile = new System.Windows.Forms.StatusBarPanel();
			this.Directory = new System.Windows.Forms.StatusBarPanel();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.contextMenuTextStatus = new System.Windows.Forms.ContextMenu();
			this.miClearStatusText = new System.Windows.Forms.MenuItem();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.statusText = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.DocumentFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Directory)).BeginInit();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.AllowDrop = true;
			this.listView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnFilename,
																					   this.resourceFileNameSpace});
			this.listView.ContextMenu = this.contextMenu;
			this.listView.Dock = System.Windows.Forms.DockStyle.Top;
			this.listView.FullRowSelect = true;
			this.listView.GridLines = true;
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.helpProvider.SetHelpKeyword(this.listView, "Satellite Assembly Form");
			this.helpProvider.SetHelpNavigator(this.listView, System.Windows.Forms.HelpNavigator.Index);
			this.helpProvider.SetHelpString(this.listView, "Satellite Assembly Form");
			this.listView.Name = "listView";
			this.helpProvider.SetShowHelp(this.listView, true);
			this.listView.Size = new System.Drawing.Size(544, 235);
			this.listView.TabIndex = 0;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
			this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
			this.listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_DragEnter);
			// 
			// columnFilename
			// 
			this.columnFilename.Text = "Resource file";
			this.columnFilename.Width = 300;
			// 
			// resourceFileNameSpace
			// 
			this.resourceFileNameSpace.Text = "Resource file namespace";
			this.resourceFileNameSpace.Width = 250;
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.miAdd,
																						this.miEdit,
																						this.miDelete});
			// 
			// miAdd
			// 
			this.miAdd.Index = 0;
			this.miAdd.Text = "&Add...";
			this.miAdd.Click += new System.EventHandler(this.miAdd_Click);
			// 
			// miEdit
			// 
			this.miEdit.Index = 1;
			this.miEdit.Text = "&Edit...";
			this.miEdit.Click += new System.EventHandler(this.miEdit_Click);
			// 
			// miDelete
			// 
			this.miDelete.Index = 2;
			this.miDelete.Text = "&Delete";
			this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miFile,
																					 this.miEditMenu,
																					 this.menuItem1});
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.menuItem2,
																				   this.miSave,
																				   this.miSaveAs});
			this.miFile.Text = "&File";
			this.miFile.Popup += new System.EventHandler(this.miFile_Popup);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.MergeOrder = 1;
			this.menuItem2.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.menuItem2.Text = "-";
			// 
			// miSave
			// 
			this.miSave.Index = 1;
			this.miSave.MergeOrder = 3;
			this.miSave.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.miSave.Text = "Save";
			this.miSave.Click += new System.EventHandler(this.miSave_Click);
			// 
			// miSaveAs
			// 
			this.miSaveAs.Index = 2;
			this.miSaveAs.MergeOrder = 4;
			this.miSaveAs.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.miSaveAs.Text = "Save As ...";
			this.miSaveAs.Click += new System.EventHandler(this.miSaveAs_Click);
			// 
			// miEditMenu
			// 
			this.miEditMenu.Index = 1;
			this.miEditMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.miProperties});
			this.miEditMenu.Text = "&Edit";
			// 
			// miProperties
			// 
			this.miProperties.Index = 0;
			this.miProperties.Text = "&Properties...";
			this.miProperties.Click += new System.EventHandler(this.miProperties_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miBuildDLL});
			this.menuItem1.Text = "&Build";
			// 
			// miBuildDLL
			// 
			this.miBuildDLL.Index = 0;
			this.miBuildDLL.Text = "B&uild Assembly";
			this.miBuildDLL.Click += new System.EventHandler(this.miBuildDLL_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 313);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.DocumentFile,
																						 this.Directory});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(544, 24);
			this.statusBar.SizingGrip = false;
			this.statusBar.TabIndex = 0;
			// 
			// DocumentFile
			// 
			this.DocumentFile.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.DocumentFile.Text = "Ready";
			this.DocumentFile.ToolTipText = "Document file";
			this.DocumentFile.Width = 47;
			// 
			// Directory
			// 
			this.Directory.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.Directory.ToolTipText = "Output directory";
			this.Directory.Width = 497;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.FileName = "doc1";
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "Satellite.chm";
			// 
			// contextMenuTextStatus
			// 
			this.contextMenuTextStatus.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.miClearStatusText});
			// 
			// miClearStatusText
			// 
			this.miClearStatusText.Index = 0;
			this.miClearStatusText.Text = "&Clear";
			this.miClearStatusText.Click += new System.EventHandler(this.miClearStatusText_Click);
			// 
			// splitter1
			// 
			this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 235);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(544, 3);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// statusText
			// 
			this.statusText.ContextMenu = this.contextMenuTextStatus;
			this.statusText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusText.Location = new System.Drawing.Point(0, 235);
			this.statusText.Multiline = true;
			this.statusText.Name = "statusText";
			this.statusText.ReadOnly = true;
			this.statusText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.statusText.Size = new System.Drawing.Size(544, 78);
			this.statusText.TabIndex = 2;
			this.statusText.Text = "";
			// 
			// SatelliteDLL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(544, 337);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.splitter1,
																		  this.statusText,
																		  this.statusBar,
																		  this.listView});
			this.helpProvider.SetHelpKeyword(this, "Satellite DLL Form");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Index);
			this.helpProvider.SetHelpString(this, "Satellite DLL Form");
			this.Menu = this.mainMenu;
			this.Name = "SatelliteDLL";
			this.helpProvider.SetShowHelp(this, true);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SatelliteDLL_Closing);
			((System.ComponentModel.ISupportInitialize)(this.DocumentFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Directory)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Every row gets the placeholder namespace "Root name space" as its second subitem,
		/// because Save and the build read SubItems[1].
		/// </summary>
		private void AddItem(string file)
		{
			ListViewItem l = this.listView.Items.Add(file);
			l.SubItems.Add("Root name space");
			this.dirty = true;
		}

		private void miAdd_Click(object sender, System.EventArgs e)
		{
			// Several files can be picked at once, and each becomes its own row.
			this.openFileDialog.Multiselect = true;
			this.openFileDialog.Filter = "Resx|*.resx|Resources|*.resources|Strings File|*.txt|Images|*.bmp;*.ico;*.cur;*jpg;*.png";
			if(DialogResult.OK == this.openFileDialog.ShowDialog(this))
			{
				FileInfo fi;
				foreach(string filename in this.openFileDialog.FileNames)
				{
					fi= new FileInfo(filename);
					// Only the bare file name is stored, not its folder. The build later joins it
					// with props.InputDirectory.
					AddItem(fi.Name);
				}
			}
		}

		/// <summary>
		/// Opens one EditItem dialog per selected row, one after another. Cancelling one dialog
		/// skips only that row. The dialog also gets props.
		/// </summary>
		private void EditItems(ListView.SelectedListViewItemCollection items)
		{
			EditItem ei;
			foreach(ListViewItem litem in items)
			{
				ei = new EditItem();
				ei.Resource = litem.SubItems[0].Text;
				ei.Properties = this.props;
				// Rows without a second subitem are offered the default namespace.
				if(litem.SubItems.Count > 1)
					ei.Namespace = litem.SubItems[1].Text;
				else
					ei.Namespace = "Root name space";
				if(DialogResult.OK == ei.ShowDialog(this))
				{
					// dirty is set only when a value really changed, so reopening and confirming
					// without edits leaves the project clean.
					if(litem.SubItems[0].Text != ei.Resource)
					{
						litem.SubItems[0].Text = ei.Resource;
						this.dirty = true;
					}
					if(litem.SubItems.Count > 1 )
					{
						if(litem.SubItems[1].Text != ei.Namespace)
						{
							litem.SubItems[1].Text =  ei.Namespace;
							this.dirty = true;
						}	
					}
					else
					{
						// A row that had no namespace subitem gets one appended, which keeps the
						// two-subitem shape that Save needs.
						litem.SubItems.Add(ei.Namespace);
						this.dirty = true;
					}
				}
			}
		}

		/// <summary>
		/// The menu item and the double-click both edit whatever rows are selected.
		/// </summary>
		private void miEdit_Click(object sender, System.EventArgs e)
		{
			EditItems(this.listView.SelectedItems);
		}

		private void listView_DoubleClick(object sender, System.EventArgs e)
		{
			EditItems(this.listView.SelectedItems);
		}

		private void miDelete_Click(object sender, System.EventArgs e)
		{
			// Each selected row is confirmed on its own, so answering No keeps just that row.
			foreach(ListViewItem litem in this.listView.SelectedItems)
			{
				if(DialogResult.Yes == MessageBox.Show(this, "Are you sure that you want to delete this " + litem.Text + 
					" resource from the project.", this.Text, MessageBoxButtons.YesNo))
				{
					this.listView.Items.Remove(litem);
					this.dirty = true;
				}
			}
		}
		/// <summary>
		/// Copies every project setting into the dialog. On OK it copies back only the values that
		/// differ, setting dirty for each one.
		/// </summary>
		private void miProperties_Click(object sender, System.EventArgs e)
		{
			PropertiesForm pform =  new PropertiesForm();
			pform.Culture = this.props.Culture;
			pform.InputDirectory =  this.props.InputDirectory;
			pform.OutputDirectory =  this.props.OutputDirectory;
			pform.OutputFileName = this.props.OutputFileName;
			pform.TemplateFileName =  this.props.TemplateFileName;
			pform.UseTemplateFile = this.props.UseTemplateFile;
			pform.FrameWorkVersion = this.props.FrameWorkVersion;
			pform.DelaySign = this.props.DelaySign;
			pform.StrongNameKeyFile = this.props.StrongNameKeyFile;
			pform.ProductName = this.props.ProductName;
			pform.ProductDescription = this.props.ProductDescription;
			pform.Company = this.props.Company;
			pform.Copyright = this.props.Copyright;
			pform.VersionNumber = this.props.VersionNumber;
			if(DialogResult.OK == pform.ShowDialog(this))
			{
				// Cultures are compared by Name, so picking the same culture again is not counted
				// as a change.
				if(this.props.Culture.Name != pform.Culture.Name)
				{
					this.props.Culture = pform.Culture;
					this.dirty = true;
				}
				if(this.props.InputDirectory != pform.InputDirectory)
				{
					this.props.InputDirectory = pform.InputDirectory;
					this.dirty = true;
				}
				if(this.props.OutputDirectory != pform.OutputDirectory)
				{
					this.props.OutputDirectory = pform.OutputDirectory;
					this.dirty = true;
				}
				if(this.props.OutputFileName != pform.OutputFileName)
				{
					this.props.OutputFileName = pform.OutputFileName;
					this.dirty = true;
				}
				if(this.props.TemplateFileName != pform.TemplateFileName)
				{
					this.props.TemplateFileName = pform.TemplateFileName;
					this.dirty = true;
				}
				// The Directory status panel mirrors the output directory, and a difference there
				// also marks the project dirty.
				if(this.Directory.Text != pform.OutputDirectory)
				{
					this.Directory.Text = pform.OutputDirectory;
					this.dirty = true;
				}
				if(this.props.FrameWorkVersion != pform.FrameWorkVersion)
				{
					this.props.FrameWorkVersion = pform.FrameWorkVersion;
					this.dirty = true;
				}
				if(this.props.DelaySign != pform.DelaySign)
				{
					this.props.DelaySign = pform.DelaySign;
					this.dirty = true;
				}
				if(this.props.UseTemplateFile != pform.UseTemplateFile)
				{
					this.props.UseTemplateFile = pform.UseTemplateFile;
					this.dirty = true;
				}
				if(this.props.StrongNameKeyFile != pform.StrongNameKeyFile)
				{
					this.props.StrongNameKeyFile = pform.StrongNameKeyFile;
					this.dirty = true;
				}
				if(this.props.ProductName != pform.ProductName)
				{
					this.props.ProductName = pform.ProductName;
					this.dirty = true;
				}
				if(this.props.ProductDescription != pform.ProductDescription)
				{
					this.props.ProductDescription = pform.ProductDescription;
					this.dirty = true;
				}
				if(this.props.Company != pform.Company)
				{
					this.props.Company = pform.Company;
					this.dirty = true;
				}
				if(this.props.Copyright != pform.Copyright)
				{
					this.props.Copyright = pform.Copyright;
					this.dirty = true;
				}
				if(this.props.VersionNumber != pform.VersionNumber)
				{
					this.props.VersionNumber = pform.VersionNumber;
					this.dirty = true;
				}
				// For example, with InstallRoot "C:\\fw\\" and version "v2", installRoot becomes
				// "C:\\fw\\v2\\".
				this.Text = this.props.Culture.DisplayName;	 
				RegistryKey key =  Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\.NETFramework");
				if(key != null)
				{
					this.sdkBinDirectory = (string) key.GetValue("sdkInstallRoot")+"bin\\";
					this.installRoot = (string) key.GetValue("InstallRoot") + props.FrameWorkVersion + "\\";
					key.Close();
				}
			}
		}

		/// <summary>
		/// Does nothing unless dirty. On Yes it saves in place if the file exists, otherwise it
		/// shows Save As. On No the edits are dropped. Callers go on either way, even if Save As is
		/// cancelled.
		/// </summary>
		private void SaveCurrent()
		{
			if(this.dirty)
			{
				if(DialogResult.Yes == MessageBox.Show(this, 
					"The current file is has changed, do you want to save the changes", this.Text, MessageBoxButtons.YesNo))
				{
					if(File.Exists(this.fileName))
						this.miSave_Click(null,System.EventArgs.Empty);
					else
						this.miSaveAs_Click(null,System.EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Offers to save pending edits first, then reads the three payloads in the order Save
		/// wrote them. If the Properties payload fails it shows the error and returns with the rows
		/// and fileName unchanged.
		/// </summary>
		public  void LoadFile(Stream stm, string fileName)
		{
			SaveCurrent();
			BinaryFormatter bfm = new BinaryFormatter();
			// ProjectBinder is set as the formatter's Binder, so type resolution during both row
			// reads goes through it too.
			bfm.Binder = new ProjectBinder();
			try
			{
				try
				{
					this.props = (Properties) bfm.Deserialize(stm);
				}
				catch(Exception ex)
				{
					MessageBox.Show(this, ex.Message, this.Text + " - " + fileName);
					return;
				}

				// fileName, the status panels and the title change only after the Properties
				// payload has been read.
				this.fileName = fileName;
				this.DocumentFile.Text = this.fileName;
				this.Directory.Text = this.props.OutputDirectory;
				this.Text = this.props.Culture.DisplayName;	
				RegistryKey key =  Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\.NETFramework");
				if(key != null)
				{
					this.sdkBinDirectory = (string) key.GetValue("sdkInstallRoot")+"bin\\";
					this.installRoot = (string) key.GetValue("InstallRoot") + props.FrameWorkVersion + "\\";
					key.Close();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text);
			}
			// The rows are cleared only once the Properties read has succeeded, because the
			// failure path returned earlier.
			this.listView.Items.Clear();
			try
			{
				StringCollection files = (StringCollection) bfm.Deserialize(stm);
				StringCollection namespaces = (StringCollection) bfm.Deserialize(stm);
				ListViewItem litem;
				// Rows are rebuilt by pairing files[i] with namespaces[i]. If the namespace list
				// is shorter, the out-of-range error lands in the catch and only the earlier rows
				// stay.
				for(int item=0;item<files.Count; ++item)
				{
					litem = this.listView.Items.Add(files[item]);
					litem.SubItems.Add(namespaces[item]);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text + " - " + fileName);
			}
			// The project counts as clean after a load, even when the row payloads failed.
			this.dirty = false;
		}

		/// <summary>
		/// Writes props, then files, then namespaces, the exact order LoadFile expects. Every row
		/// must have a second subitem. The caller owns the stream and closes it.
		/// </summary>
		private void Save(Stream stm)
		{
			StringCollection files = new StringCollection();
			StringCollection namespaces = new StringCollection();
			foreach(ListViewItem litem in this.listView.Items)
			{
				files.Add(litem.SubItems[0].Text);
				namespaces.Add(litem.SubItems[1].Text);
			}
				
			BinaryFormatter bfm = new BinaryFormatter();
			bfm.Serialize(stm, this.props);
			bfm.Serialize(stm, files);
			bfm.Serialize(stm, namespaces);
			this.dirty =  false;
		}

		private void miSave_Click(object sender, System.EventArgs e)
		{
			// FileMode.Truncate needs an existing file, so this handler is enabled only when
			// miFile_Popup finds the file.
			FileStream fs = new FileStream(this.fileName, FileMode.Truncate, FileAccess.Write);
			try
			{
				Save(fs);
			}
			finally
			{
				fs.Close();
			}
		}

		private void miSaveAs_Click(object sender, System.EventArgs e)
		{
			// A project that was never saved suggests the culture's display name as its file name.
			if(this.fileName == null || this.fileName.Length == 0)
			{
				this.saveFileDialog.FileName = this.props.Culture.DisplayName;
			}
			else
			{
				this.saveFileDialog.FileName = this.fileName;
			}
			this.saveFileDialog.Filter = "Locale|*.loc";
			if(DialogResult.OK == this.saveFileDialog.ShowDialog(this))
			{
				// fileName and the status panel are updated before writing, so a later Save
				// targets this file.
				this.fileName = this.saveFileDialog.FileName;
				this.DocumentFile.Text = this.fileName;
				// OpenFile opens the chosen path for writing, and Save fills it.
				Stream stm = this.saveFileDialog.OpenFile();
				try
				{
					Save(stm);
				}
				finally
				{
					stm.Close();
				}
			}
		}

		/// <summary>
		/// Save is available only when the current fileName names an existing file, otherwise just
		/// Save As.
		/// </summary>
		private void miFile_Popup(object sender, System.EventArgs e)
		{
			if(File.Exists(this.fileName))
			{
				this.miSave.Enabled = true;
			}
			else
			{
				this.miSave.Enabled = false;
			}
		}

		/// <summary>
		/// Builds the satellite assembly. Each row becomes a .resources file plus an embedded name,
		/// then one al.exe run embeds them all. Work is synchronous under a wait cursor, and the
		/// output of each tool is appended to statusText.
		/// </summary>
		private void miBuildDLL_Click(object sender, System.EventArgs e)
		{
			Process proc;
			Cursor oldCursor =  this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			ProcessStartInfo p_si =  new ProcessStartInfo();
			p_si.ErrorDialog = true;
			p_si.UseShellExecute = false;
			p_si.CreateNoWindow = true;
			p_si.WindowStyle = ProcessWindowStyle.Hidden;
			p_si.RedirectStandardError = true;
			p_si.RedirectStandardOutput = true;
			string fileName, nspace, arguments;
			// With culture "fr-FR" the suffix is ".fr-FR".
			string childExtension = '.' + props.Culture.Name;
			this.statusText.Clear();
			string error,output;
			StringCollection resourceFiles = new StringCollection();
			StringCollection resourceNames =  new StringCollection();
			// Rows are handled independently. An exception or a failed tool run on one row shows a
			// message, leaves that row out of the embed lists, and lets the loop go on.
			foreach(ListViewItem litem in this.listView.Items)
			{
				// Without a namespace subitem the embedded name starts with a bare ".".
				if(litem.SubItems.Count > 1)
					nspace =  litem.SubItems[1].Text;
				else
					nspace = "";
				fileName = litem.Text;
				//We now how all the files that we need to create to embed in the DLL.
				if(litem.Text.EndsWith(".txt")) //String file, this has to be compiled by RESGEN.
				{
					try
					{
						int index;
						index = fileName.LastIndexOf("\\");
						fileName = fileName.Remove(0,index+1);
						fileName = fileName.Remove(fileName.Length - 4,4); 
						index = fileName.IndexOf(childExtension);
						if(-1 == index)
							fileName+= childExtension;
						fileName+= ".resources";
						// resgen reads InputDirectory\\row text and writes
						// OutputDirectory\\generated name. Both paths are quoted so spaces
						// survive.
						arguments = "\"" + props.InputDirectory + "\\" + litem.Text + "\" \"" +
							props.OutputDirectory + "\\" + fileName + "\"";
						p_si.Arguments = arguments;
						p_si.FileName = sdkBinDirectory + "resgen.exe";
						proc = Process.Start(p_si);
						// All of the tool's output is read and appended to the status box, and
						// then the code waits for the tool to exit.
						output = proc.StandardOutput.ReadToEnd();
						this.statusText.Text += output;
						proc.WaitForExit();
						// On a nonzero exit the user sees stderr, or "Error code: N" if stderr was
						// empty, and the file is not embedded.
						if(proc.ExitCode != 0)
						{
							error = proc.StandardError.ReadToEnd();
							if(error.Length < 1)
							{
								error = "Error code: " + proc.ExitCode;
							}
							MessageBox.Show(this, error, this.Text + " - " + litem.Text);
						} 
						else
						{
							resourceFiles.Add(props.OutputDirectory + "\\" + fileName);
							// The embedded name is namespace + "." + file name, for example
							// "MyApp.Strings.fr-FR.resources".
							resourceNames.Add(nspace+"."+fileName);
						}
						proc.Close();
					}
					catch(Exception ex)
					{
						MessageBox.Show( ex.ToString(), this.Text);
					}
				}
				else if(litem.Text.EndsWith(".resx")) //XML Resource's can not be used until they are build using resgen.
				{
					try
					{
						int index;
						index = fileName.LastIndexOf("\\");
						fileName = fileName.Remove(0,index+1);
						// Same steps as for text files, except that ".resx" is 5 characters long.
						fileName = fileName.Remove(fileName.Length - 5,5); 
						index = fileName.IndexOf(childExtension);
						if(-1 == index)
							fileName+= childExtension;
						fileName+= ".resources";
						arguments = "\"" + props.InputDirectory + "\\" + litem.Text + "\" \"" +
							props.OutputDirectory + "\\" + fileName + "\"";
						p_si.Arguments = arguments;
						p_si.FileName = sdkBinDirectory + "resgen.exe";
						proc = Process.Start(p_si);
						output = proc.StandardOutput.ReadToEnd();
						this.statusText.Text += output;
						proc.WaitForExit();
						if(proc.ExitCode != 0)
						{
							error = proc.StandardError.ReadToEnd();
							if(error.Length < 1)
							{
								error = "Error code: " + proc.ExitCode;
							}
							MessageBox.Show(this, error, this.Text + " - " + litem.Text);
						} 
						else
						{
							resourceFiles.Add(props.OutputDirectory + "\\" + fileName);
							resourceNames.Add(nspace+"."+fileName);
						}
						proc.Close();
					}
					catch(Exception ex)
					{
						MessageBox.Show( ex.ToString(), this.Text);
					}
				}
				else if(litem.Text.EndsWith(".bmp") || litem.Text.EndsWith(".cur") || 
					litem.Text.EndsWith(".ico") || litem.Text.EndsWith(".png") || litem.Text.EndsWith(".jpg")) 
				{ //If file is an image create a resx file.
					try
					{
						int index =  fileName.LastIndexOf("\\");
						fileName = fileName.Remove(0,index+1);
						// Removing 4 characters fits every extension matched here, since each is a
						// dot plus three letters.
						fileName = fileName.Remove(fileName.Length - 4,4); 
						index = fileName.IndexOf(childExtension);
						if(-1 == index)
							fileName+= childExtension;
						string outfile =fileName +  ".resx";
						Image i = Image.FromFile(Path.Combine(props.InputDirectory, litem.Text));
						ResXResourceWriter rxw =  new ResXResourceWriter(props.OutputDirectory + "\\" +outfile);
						rxw.AddResource("Image", i);
						// The writer is closed before the image is disposed, so the .resx is
						// complete before resgen reads it.
						rxw.Close();
						i.Dispose();
						fileName += ".resources";
						arguments = "\"" + props.OutputDirectory + "\\" + outfile + "\" \"" + props.OutputDirectory + "\\" + fileName + "\"";
						p_si.Arguments = arguments;
						p_si.FileName = sdkBinDirectory + "resgen.exe";
						proc = Process.Start(p_si);
						output = proc.StandardOutput.ReadToEnd();
						this.statusText.Text += output;
						proc.WaitForExit();
						if(proc.ExitCode != 0)
						{
							error = proc.StandardError.ReadToEnd();
							if(error.Length < 1)
							{
								error = "Error code: " + proc.ExitCode;
							}
							MessageBox.Show(this, error, this.Text + " - " + litem.Text);
						}
						else
						{
							resourceFiles.Add(props.OutputDirectory + "\\" + fileName);
							resourceNames.Add(nspace+"."+fileName);
						}
						proc.Close();
					}
					catch(Exception ex)
					{
						MessageBox.Show( ex.ToString(), this.Text);
					}
				}
				else if(litem.Text.EndsWith(".resources")) 
				{ 
					// Ready-made .resources files are embedded straight from the input directory.
					// Their name is namespace + "." + bare file name, with no culture suffix
					// added.
					resourceFiles.Add(Path.Combine(props.InputDirectory, litem.Text));
					resourceNames.Add(nspace+"."+fileName.Substring(fileName.LastIndexOf("\\")+1));
				}
			}
			try
			{
				// al.exe gets a library target and one /embed:"path,name" per successfully
				// prepared file, in row order. Then come /culture and /out, built from
				// OutputDirectory and OutputFileName.
				arguments = " /t:lib";
				int limit = resourceFiles.Count;
				string fName;
				string ofName;
				for(int item=0;item<limit;++item)
				{
					fName = resourceFiles[item];
					ofName = resourceNames[item];
					arguments += " /embed:\"" + fName+"," + ofName + "\"";
				}
				arguments += " /culture:" + this.props.Culture.Name;
				arguments += " /out:\"" +  props.OutputDirectory + "\\" + props.OutputFileName + "\"";
				if(props.UseTemplateFile)
				{
					arguments += " /template:\"" +  props.TemplateFileName + "\"";
				}
				else
				{
					// Each metadata field is trimmed, and it is passed only if something is left,
					// so blank fields add no switch.
					if(props.ProductName.Trim().Length > 0)
						arguments +=	" /prod:\"" + props.ProductName.Trim() + "\"";
					if(props.ProductDescription.Trim().Length > 0)
						arguments += " /descr:\"" + props.ProductDescription.Trim() + "\"";
					if(props.Copyright.Trim().Length > 0)
						arguments += " /copy:\"" + props.Copyright.Trim() + "\"";
					if(props.Company.Trim().Length > 0)
						arguments += " /company:\"" + props.Company.Trim() + "\"";
					if(props.VersionNumber.Trim().Length > 0)
						arguments += " /v:\"" + props.VersionNumber.Trim() + "\"";
					// Delay signing passes /delay+ with the key file path exactly as stored,
					// without trimming.
					if(props.DelaySign)
						arguments += " /delay+ /keyfile:\"" + props.StrongNameKeyFile + "\"";
				}
				p_si.Arguments = arguments;
				// al.exe is taken from installRoot, which depends on the selected framework
				// version, while resgen.exe comes from the SDK bin folder.
				p_si.FileName = this.installRoot + "al.exe";
				proc = Process.Start(p_si);
				output = proc.StandardOutput.ReadToEnd();
				this.statusText.Text += output;
				proc.WaitForExit();
				if(proc.ExitCode != 0)
				{
					error = proc.StandardError.ReadToEnd();
					if(error.Length < 1)
					{
						// For al.exe the fallback message also includes the captured standard
						// output.
						error = "Error code: " + proc.ExitCode + ", "  + output;
					}
					MessageBox.Show(this, error, this.Text);
				}
				proc.Close();
			}
			catch(Exception ex)
			{
				MessageBox.Show( ex.ToString(), this.Text);
			}
			// The wait cursor is undone here. It is not reached if an exception escapes outside
			// the try blocks.
			this.Cursor =  oldCursor;
		}

		/// <summary>
		/// Dropped files are added with their full paths, unlike the Add dialog, which keeps only
		/// file names.
		/// </summary>
		private void listView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[]) e.Data.GetData(DataFormats.FileDrop);
				foreach(string file in files)
				{
					this.AddItem(file);
				}
				// The Copy effect is set only when the drop carried file paths.
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void listView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only file drops show the copy cursor, and other data keeps the default effect, which
			// is no drop.
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
		}
		/// <summary>
		/// Offers to save pending edits, but never cancels the close.
		/// </summary>
		private void SatelliteDLL_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SaveCurrent();
		}

		/// <summary>
		/// Clears only the build log box, and leaves the project untouched.
		/// </summary>
		private void miClearStatusText_Click(object sender, System.EventArgs e)
		{
				this.statusText.Clear();
		}
	}
}
