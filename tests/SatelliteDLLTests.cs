/*
 * Drives the main window's handlers by reflection and reads its private fields to check the
 * result. Each test passes an answer method that the inherited timer calls for every dialog the
 * handler opens. The timer adds the dialog's title to asked before it calls the answer, so
 * asked.Count is 1 inside the answer for the first dialog. Several answers branch on that count to
 * act differently on successive dialogs. The answers store what they saw in fields, and the test
 * asserts on those fields after the handler returns.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace Satellite_DLLs.Tests
{
	/// <summary>
	/// Each test runs with a fresh temporary folder and window from FormTest, and tests do not run
	/// in parallel.
	/// </summary>
	public class SatelliteDLLTests : FormTest
	{
		/// <summary>
		/// Filled inside an answer while a dialog is open, and asserted once the handler or Main
		/// has returned.
		/// </summary>
		private string title;
		private int rows;

		[Fact]
		public void StartOpensTheProjectNamedOnTheCommandLine()
		{
			// Write only saves the file, so the project must come from the path handed to Main.
			string path = this.Write(this.NewProject(), new string[] {"strings.txt"}, "App");
			// No form is created here, so this.form stays null and the timer treats the window
			// Main shows as the dialog to answer.
			this.Answering(new Answer(this.CloseMainWindow));
			typeof(SatelliteDLL).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] {new string[] {path}});
			Assert.Equal(new CultureInfo("fr").DisplayName, this.title);
			Assert.Equal(1, this.rows);
		}

		/// <summary>
		/// The title and row count are captured before the window closes, because the assertions
		/// run after Main returns.
		/// </summary>
		private void CloseMainWindow(Form main)
		{
			this.title = main.Text;
			this.rows = ((ListView) Get(main, "listView")).Items.Count;
			main.Close();
		}

		[Fact]
		public void AddListsEachPickedFile()
		{
			File.WriteAllText(Path.Combine(this.folder, "a.txt"), "");
			File.WriteAllText(Path.Combine(this.folder, "b.resx"), "");
			this.Start(new Answer(this.PickTwoFiles));
			this.Handler("miAdd_Click");
			Assert.Equal(2, this.List.Items.Count);
			Assert.Equal("a.txt", this.List.Items[0].Text);
			Assert.Equal("b.resx", this.List.Items[1].Text);
			// Rows added by Add are expected to get the default namespace "Root name space".
			Assert.Equal("Root name space", this.List.Items[1].SubItems[1].Text);
			Assert.True(this.Dirty);
		}

		private void PickTwoFiles(Form dialog)
		{
			// On the first call the folder path is typed, which moves the still-open dialog to
			// that folder. On the next call (count 2) the two quoted names are typed and Open is
			// clicked.
			PickFiles(dialog, this.asked.Count == 1 ? this.folder : "\"a.txt\" \"b.resx\"");
		}

		[Fact]
		public void DroppedFilesAreListed()
		{
			this.Start(new Answer(this.Cancel));
			// Dropped paths are expected to be kept whole rather than cut to their file names.
			this.Drop(new string[] {"/data/one.txt", "/data/two.png"});
			Assert.Equal(2, this.List.Items.Count);
			Assert.Equal("/data/two.png", this.List.Items[1].Text);
			Assert.Equal("Root name space", this.List.Items[1].SubItems[1].Text);
		}

		[Fact]
		public void EditWritesTheChangedNamespaceBack()
		{
			this.Start(new Answer(this.EditNamespace));
			// Start must come first, because Open calls LoadFile on this.form.
			this.Open(this.NewProject(), new string[] {"strings.txt", "logo.png"}, "App");
			this.List.Items[1].Selected = true;
			this.Handler("miEdit_Click");
			// title holds the Resource value the dialog opened with, which shows that the selected
			// row's text was passed in.
			Assert.Equal("logo.png", this.title);
			Assert.Equal("App.Images", this.List.Items[1].SubItems[1].Text);
			Assert.Equal("logo.png", this.List.Items[1].Text);
			Assert.True(this.Dirty);
		}

		private void EditNamespace(Form dialog)
		{
			EditItem edit = (EditItem) dialog;
			this.title = edit.Resource;
			edit.Namespace = "App.Images";
			edit.DialogResult = DialogResult.OK;
		}

		[Fact]
		public void DoubleClickThenCancelLeavesTheRow()
		{
			this.Start(new Answer(this.EditThenCancel));
			this.Open(this.NewProject(), new string[] {"strings.txt"}, "App");
			this.List.Items[0].Selected = true;
			// Double-click opens the same edit dialog. After Cancel the row keeps "App", although
			// the namespace box was changed, and the project stays clean.
			Call(this.form, "listView_DoubleClick", this.List, EventArgs.Empty);
			Assert.Single(this.asked);
			Assert.Equal("App", this.List.Items[0].SubItems[1].Text);
			Assert.False(this.Dirty);
		}

		private void EditThenCancel(Form dialog)
		{
			((EditItem) dialog).Namespace = "Other";
			dialog.DialogResult = DialogResult.Cancel;
		}

		[Fact]
		public void DeleteAsksForEachSelectedRow()
		{
			this.Start(new Answer(this.YesThenNo));
			// Rows 0 and 2 are selected, and each one gets its own question. Yes removes a.txt, No
			// keeps c.txt, so b.txt and c.txt remain.
			this.Open(this.NewProject(), new string[] {"a.txt", "b.txt", "c.txt"}, "App");
			this.List.Items[0].Selected = true;
			this.List.Items[2].Selected = true;
			this.Handler("miDelete_Click");
			Assert.Equal(2, this.asked.Count);
			Assert.Equal(2, this.List.Items.Count);
			Assert.Equal("b.txt", this.List.Items[0].Text);
			Assert.Equal("c.txt", this.List.Items[1].Text);
			Assert.True(this.Dirty);
		}

		private void YesThenNo(Form dialog)
		{
			dialog.DialogResult = this.asked.Count == 1 ? DialogResult.Yes : DialogResult.No;
		}

		[Fact]
		public void PropertiesOkCopiesTheChangesIntoTheProject()
		{
			this.Start(new Answer(this.ChangeProperties));
			this.Handler("miProperties_Click");
			string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			// Three dialogs are expected. The properties form changes its fields and opens the
			// folder dialog. The folder dialog picks a folder and closes. The properties form, on
			// top again, then gets OK.
			Assert.Equal(3, this.asked.Count);
			Assert.Equal("fr-FR", this.Props.Culture.Name);
			Assert.Equal(personal, this.Props.OutputDirectory);
			Assert.Equal("4.5", this.Props.FrameWorkVersion);
			Assert.Equal(new CultureInfo("fr-FR").DisplayName, this.form.Text);
			Assert.Equal(personal, ((StatusBarPanel) Get(this.form, "Directory")).Text);
			// The install root is expected to end in the chosen framework version plus a
			// backslash, e.g. "...\4.5\".
			Assert.EndsWith("4.5\\", (string) Get(this.form, "installRoot"));
			Assert.True(this.Dirty);
		}

		private void ChangeProperties(Form dialog)
		{
			PropertiesForm pform = dialog as PropertiesForm;
			if(pform == null)
			{
				// The folder dialog: pick the personal folder.
				foreach(Control control in dialog.Controls)
				{
					if(control is TreeView)
						((TreeView) control).SelectedNode = ((TreeView) control).Nodes[0].Nodes[0];
				}
				foreach(Control control in dialog.Controls)
				{
					// The folder dialog's OK button is found by its text, since no field names it.
					if(control.Text == "OK")
						Click((Button) control);
				}
			}
			else if(this.asked.Count == 1)
			{
				pform.Culture = new CultureInfo("fr-FR");
				pform.FrameWorkVersion = "4.5";
				// Click posts the press with BeginInvoke, so the folder dialog opens after this
				// tick and the timer can answer it.
				Click((Button) Get(pform, "directoryPicker"));
			}
			else
			{
				Click((Button) Get(pform, "buttonOK"));
			}
		}

		[Fact]
		public void DelaySignAndTemplateSwitchTheirFields()
		{
			// The form is built without being shown. The check boxes are set first and then their
			// click handlers are called directly.
			PropertiesForm pform = new PropertiesForm();
			pform.UseTemplateFile = true;
			// Turning the template on is expected to clear DelaySign and disable the key file and
			// assembly fields. Turning DelaySign on does the reverse.
			Call(pform, "checkBoxUseTemplate_Click", pform, EventArgs.Empty);
			Assert.False(pform.DelaySign);
			Assert.True(((Control) Get(pform, "templateFileName")).Enabled);
			Assert.False(((Control) Get(pform, "strongNameKeyFile")).Enabled);
			Assert.False(((Control) Get(pform, "groupBoxAssembly")).Enabled);
			pform.DelaySign = true;
			Call(pform, "checkBoxDelaySign_Click", pform, EventArgs.Empty);
			Assert.False(pform.UseTemplateFile);
			Assert.False(((Control) Get(pform, "templateFileName")).Enabled);
			Assert.True(((Control) Get(pform, "strongNameKeyFile")).Enabled);
			Assert.True(((Control) Get(pform, "groupBoxAssembly")).Enabled);
			pform.Dispose();
		}

		[Fact]
		public void SaveAsWritesWhatOpeningReadsBack()
		{
			this.Start(new Answer(this.SaveAsCopy));
			// Before any file has been opened or saved, Save is expected to be disabled.
			this.Handler("miFile_Popup");
			Assert.False(((MenuItem) Get(this.form, "miSave")).Enabled);
			Properties saved = this.NewProject();
			saved.DelaySign = true;
			saved.StrongNameKeyFile = "key.snk";
			this.Open(saved, new string[] {"strings.txt"}, "App");
			// The drop makes the project dirty, so Save As has a change to clear.
			this.Drop(new string[] {"/data/logo.png"});
			this.Handler("miSaveAs_Click");
			Assert.False(this.Dirty);
			this.Handler("miFile_Popup");
			Assert.True(((MenuItem) Get(this.form, "miSave")).Enabled);

			string path = Path.Combine(this.folder, "copy.loc");
			// A new window loads the saved copy, so every value checked below comes from the file.
			this.form.Dispose();
			this.form = new SatelliteDLL();
			FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
			this.form.LoadFile(fs, path);
			fs.Close();
			Properties props = this.Props;
			Assert.Equal("fr", props.Culture.Name);
			Assert.Equal(saved.InputDirectory, props.InputDirectory);
			Assert.Equal(saved.OutputDirectory, props.OutputDirectory);
			Assert.Equal(saved.OutputFileName, props.OutputFileName);
			Assert.Equal(saved.TemplateFileName, props.TemplateFileName);
			Assert.Equal("4.5", props.FrameWorkVersion);
			Assert.True(props.DelaySign);
			// UseTemplateFile was never set on saved, so it must come back false.
			Assert.False(props.UseTemplateFile);
			Assert.Equal("key.snk", props.StrongNameKeyFile);
			Assert.Equal(saved.VersionNumber, props.VersionNumber);
			Assert.Equal(saved.ProductName, props.ProductName);
			Assert.Equal(saved.ProductDescription, props.ProductDescription);
			Assert.Equal(saved.Company, props.Company);
			Assert.Equal(saved.Copyright, props.Copyright);
			Assert.Equal(2, this.List.Items.Count);
			Assert.Equal("strings.txt", this.List.Items[0].Text);
			Assert.Equal("App", this.List.Items[0].SubItems[1].Text);
			Assert.Equal("/data/logo.png", this.List.Items[1].Text);
			Assert.Equal("Root name space", this.List.Items[1].SubItems[1].Text);
			Assert.Equal(new CultureInfo("fr").DisplayName, this.form.Text);
			Assert.Equal(path, ((StatusBarPanel) Get(this.form, "DocumentFile")).Text);
			Assert.Equal(saved.OutputDirectory, ((StatusBarPanel) Get(this.form, "Directory")).Text);
			Assert.False(this.Dirty);
		}

		[Fact]
		public void AnUnreadableFileIsReported()
		{
			this.Start(new Answer(this.Cancel));
			// A valid project is loaded first, so the test can check that a failed read leaves it
			// in place.
			string path = this.Open(this.NewProject(), new string[] {"strings.txt"}, "App");
			string other = Path.Combine(this.folder, "other.loc");
			File.WriteAllText(other, "not a project");
			FileStream fs = new FileStream(other, FileMode.Open, FileAccess.Read);
			this.form.LoadFile(fs, other);
			fs.Close();
			Assert.Single(this.asked);
			// After the unreadable file is reported, the file name and the single row are
			// unchanged.
			Assert.Equal(path, Get(this.form, "fileName"));
			Assert.Single(this.List.Items);

			// Settings that read, with no lists after them.
			fs = new FileStream(other, FileMode.Create);
			new BinaryFormatter().Serialize(fs, this.NewProject());
			fs.Position = 0;
			this.form.LoadFile(fs, other);
			fs.Close();
			// A second report is expected, yet this time the new file name is taken and the list
			// is emptied.
			Assert.Equal(2, this.asked.Count);
			Assert.Equal(other, Get(this.form, "fileName"));
			Assert.Empty(this.List.Items);
		}

		private void SaveAsCopy(Form dialog)
		{
			PickFiles(dialog, Path.Combine(this.folder, "copy.loc"));
		}

		[Fact]
		public void ClosingWithChangesSavesThemWhenAskedTo()
		{
			// Yes answers the save question that closing with changes raises. A single dialog is
			// expected.
			this.Start(new Answer(this.Yes));
			string path = this.Open(this.NewProject(), new string[] {"strings.txt"}, "App");
			this.Drop(new string[] {"/data/logo.png"});
			this.form.Close();
			Assert.Single(this.asked);

			// Reloading the original path shows that the dropped row was written there.
			this.form = new SatelliteDLL();
			FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
			this.form.LoadFile(fs, path);
			fs.Close();
			Assert.Equal(2, this.List.Items.Count);
			Assert.Equal("/data/logo.png", this.List.Items[1].Text);
		}

		private void Yes(Form dialog)
		{
			dialog.DialogResult = DialogResult.Yes;
		}

		[Fact]
		public void ClearEmptiesTheOutputPane()
		{
			// No dialog opens here, so the Cancel answer is never used.
			this.Start(new Answer(this.Cancel));
			((TextBox) Get(this.form, "statusText")).Text = "resgen output";
			this.Handler("miClearStatusText_Click");
			Assert.Equal("", ((TextBox) Get(this.form, "statusText")).Text);
		}
	}
}
