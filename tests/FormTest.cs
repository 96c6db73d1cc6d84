using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Satellite_DLLs.Tests
{
	/// <summary>
	/// Shows the program's main window in a temporary folder and answers every dialog that its
	/// handlers open: a Forms Timer hands each dialog, once it has stood open for a few ticks, to
	/// the test's answer, which fills it in and closes it. The dialogs' titles are kept in asked.
	/// </summary>
	public class FormTest : IDisposable
	{
		public delegate void Answer(Form dialog);

		protected SatelliteDLL form;
		protected string folder;
		protected StringCollection asked = new StringCollection();
		private Answer answer;
		private System.Windows.Forms.Timer timer;
		private Form waiting;
		private int ticks;

		public FormTest()
		{
			this.folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			System.IO.Directory.CreateDirectory(this.folder);
		}

		/// <summary>
		/// Starts the timer on the test's own thread, where the handlers run their dialogs.
		/// </summary>
		protected void Answering(Answer answer)
		{
			this.answer = answer;
			this.timer = new System.Windows.Forms.Timer();
			this.timer.Interval = 100;
			this.timer.Tick += new EventHandler(this.timer_Tick);
			this.timer.Start();
		}

		protected void Start(Answer answer)
		{
			this.Answering(answer);
			this.form = new SatelliteDLL();
			this.form.Show();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			Form dialog = null;
			foreach(Form open in Application.OpenForms)
			{
				if(open != this.form && open.Visible)
					dialog = open;
			}
			// Mono's file dialog fills its view on another thread: wait before answering.
			if(dialog != this.waiting)
			{
				this.waiting = dialog;
				this.ticks = 0;
			}
			else if(dialog != null && ++this.ticks == 5)
			{
				this.asked.Add(dialog.Text);
				this.answer(dialog);
				this.waiting = null;
			}
		}

		public void Dispose()
		{
			if(this.form != null)
				this.form.Dispose();
			if(this.timer != null)
				this.timer.Dispose();
			System.IO.Directory.Delete(this.folder, true);
		}

		protected void Cancel(Form dialog)
		{
			dialog.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Clicks a button after the tick, so that a dialog it opens is answered too.
		/// </summary>
		protected static void Click(Button button)
		{
			button.BeginInvoke(new MethodInvoker(button.PerformClick));
		}

		/// <summary>
		/// Types a path into Mono's file dialog and clicks its Open or Save button, the one on the
		/// file name's row. The Open dialog goes to a folder so typed, and reads several quoted
		/// names in the folder it shows.
		/// </summary>
		protected static void PickFiles(Form dialog, string names)
		{
			Control fileName = null;
			foreach(Control control in dialog.Controls)
			{
				if(control.GetType() == typeof(ComboBox) && (fileName == null || control.Top < fileName.Top))
					fileName = control;
			}
			fileName.Text = names;
			foreach(Control control in dialog.Controls)
			{
				if(control is Button && control.Top == fileName.Top)
					Click((Button) control);
			}
		}

		protected static object Get(object target, string name)
		{
			return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		protected static void Call(object target, string name, params object[] arguments)
		{
			target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
		}

		protected void Handler(string name)
		{
			Call(this.form, name, null, EventArgs.Empty);
		}

		protected ListView List
		{
			get {return (ListView) Get(this.form, "listView");}
		}

		protected bool Dirty
		{
			get {return (bool) Get(this.form, "dirty");}
		}

		protected Properties Props
		{
			get {return (Properties) Get(this.form, "props");}
		}

		/// <summary>
		/// A project in the temporary folder, with every field set.
		/// </summary>
		protected Properties NewProject()
		{
			Properties props = new Properties();
			props.Culture = new System.Globalization.CultureInfo("fr");
			props.InputDirectory = this.folder;
			props.OutputDirectory = Path.Combine(this.folder, "out");
			props.OutputFileName = "App.resources.dll";
			props.TemplateFileName = "";
			props.FrameWorkVersion = "4.5";
			props.StrongNameKeyFile = "";
			props.VersionNumber = "1.2.3.4";
			props.ProductName = "Sample Product";
			props.ProductDescription = "Sample resources";
			System.IO.Directory.CreateDirectory(props.OutputDirectory);
			return props;
		}

		/// <summary>
		/// Writes a .loc file as the program saves one.
		/// </summary>
		protected string Write(Properties props, string[] files, string nameSpace)
		{
			string path = Path.Combine(this.folder, "project.loc");
			StringCollection names = new StringCollection();
			StringCollection spaces = new StringCollection();
			foreach(string file in files)
			{
				names.Add(file);
				spaces.Add(nameSpace);
			}
			FileStream fs = new FileStream(path, FileMode.Create);
			BinaryFormatter bfm = new BinaryFormatter();
			bfm.Serialize(fs, props);
			bfm.Serialize(fs, names);
			bfm.Serialize(fs, spaces);
			fs.Close();
			return path;
		}

		/// <summary>
		/// Opens a project as the start does.
		/// </summary>
		protected string Open(Properties props, string[] files, string nameSpace)
		{
			string path = this.Write(props, files, nameSpace);
			FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
			this.form.LoadFile(fs, path);
			fs.Close();
			return path;
		}

		protected void Drop(string[] files)
		{
			DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0,
				DragDropEffects.Copy, DragDropEffects.None);
			Call(this.form, "listView_DragDrop", this.List, e);
			Assert.Equal(DragDropEffects.Copy, e.Effect);
		}
	}
}
