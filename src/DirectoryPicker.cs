namespace Satellite_DLLs
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Lets the user pick a folder. The folder dialog of the framework does the work; the chosen
	/// folder is read from ReturnPath after OK.
	/// </summary>
	public class DirectoryPicker
	{
		private string returnPath;

		public DialogResult ShowDialog(IWin32Window owner)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			try
			{
				DialogResult result = dialog.ShowDialog(owner);
				this.returnPath = dialog.SelectedPath;
				return result;
			}
			finally
			{
				dialog.Dispose();
			}
		}

		public string ReturnPath
		{
			get {return this.returnPath;}
		}
	}
}
