/*
 * Builds satellite assemblies end to end and checks the output. Each test writes strings.txt into
 * the temporary folder and opens a project that lists input files under one namespace. It then
 * calls the build handler by reflection and expects an exact number of message boxes, each closed
 * by Cancel. The built DLL is then loaded from the output folder so its culture, resource names,
 * key or version can be checked.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xunit;

namespace Satellite_DLLs.Tests
{
	/// <summary>
	/// Build Assembly runs resgen and al, found through the registry: run these under
	/// stubs/netfx-sdk.sh. Every message box that the build shows, a failure, is kept in asked.
	/// </summary>
	public class BuildTests : FormTest
	{
		/// <summary>
		/// The failures argument is the expected dialog count. The return value is OutputDirectory
		/// joined with OutputFileName, e.g. folder/out/App.resources.dll for NewProject.
		/// </summary>
		private string Build(Properties props, string[] files, string nameSpace, int failures)
		{
			File.WriteAllText(Path.Combine(this.folder, "strings.txt"), "Hello=Bonjour\n");
			this.Start(new Answer(this.Cancel));
			this.Open(props, files, nameSpace);
			this.Handler("miBuildDLL_Click");
			Assert.Equal(failures, this.asked.Count);
			return Path.Combine(props.OutputDirectory, props.OutputFileName);
		}

		/// <summary>
		/// The name is the full manifest resource name. The resource is read as a ResourceSet and
		/// the object stored under the key is returned.
		/// </summary>
		private static object Read(Assembly assembly, string name, string key)
		{
			ResourceSet set = new ResourceSet(assembly.GetManifestResourceStream(name));
			return set.GetObject(key);
		}

		[Fact]
		public void BuildLinksEachKindOfResourceForTheCulture()
		{
			ResXResourceWriter resx = new ResXResourceWriter(Path.Combine(this.folder, "form.resx"));
			resx.AddResource("Title", "Titre");
			resx.Close();
			Bitmap bitmap = new Bitmap(4, 3);
			bitmap.Save(Path.Combine(this.folder, "logo.png"), ImageFormat.Png);
			bitmap.Dispose();
			ResourceWriter writer = new ResourceWriter(Path.Combine(this.folder, "data.fr.resources"));
			writer.AddResource("Answer", "42");
			writer.Close();
			// One input of each kind goes in: a text file, a .resx file, an image and a compiled
			// .resources file. No failure dialog is expected.
			string dll = this.Build(this.NewProject(), new string[] {"strings.txt", "form.resx", "logo.png", "data.fr.resources"}, "Root name space", 0);
			Assert.Equal("fr", AssemblyName.GetAssemblyName(dll).CultureInfo.Name);
			Assembly assembly = Assembly.Load(File.ReadAllBytes(dll));
			// The expected names follow namespace.basename.culture.resources. For example,
			// strings.txt under "Root name space" becomes "Root name space.strings.fr.resources".
			// The name data.fr.resources below is expected without a second "fr".
			Assert.Equal("Bonjour", Read(assembly, "Root name space.strings.fr.resources", "Hello"));
			Assert.Equal("Titre", Read(assembly, "Root name space.form.fr.resources", "Title"));
			// The image is expected under the key "Image". A width of 4 matches the 4×3 bitmap
			// saved above.
			Assert.Equal(4, ((Bitmap) Read(assembly, "Root name space.logo.fr.resources", "Image")).Width);
			Assert.Equal("42", Read(assembly, "Root name space.data.fr.resources", "Answer"));
			object[] product = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
			Assert.Equal("Sample Product", ((AssemblyProductAttribute) product[0]).Product);
			Assert.Contains("strings.txt", ((TextBox) Get(this.form, "statusText")).Text);
		}

		[Fact]
		public void DelaySignGivesTheKeyFilesPublicKey()
		{
			Properties props = this.NewProject();
			props.DelaySign = true;
			props.StrongNameKeyFile = Path.Combine(this.folder, "key.snk");
			// sn -k writes a new key pair file, so the delay-signed output has a public key to
			// carry.
			ProcessStartInfo sn = new ProcessStartInfo("sn", "-q -k \"" + props.StrongNameKeyFile + "\"");
			sn.UseShellExecute = false;
			Process.Start(sn).WaitForExit();
			string dll = this.Build(props, new string[] {"strings.txt"}, "App", 0);
			Assert.NotEmpty(AssemblyName.GetAssemblyName(dll).GetPublicKey());
		}

		[Fact]
		public void TemplateGivesTheTemplatesVersion()
		{
			Properties props = this.NewProject();
			props.UseTemplateFile = true;
			// The main program's own assembly serves as the template. The expected version is that
			// assembly's version, not the project's 1.2.3.4.
			props.TemplateFileName = typeof(SatelliteDLL).Assembly.Location;
			string dll = this.Build(props, new string[] {"strings.txt"}, "App", 0);
			Assert.Equal(typeof(SatelliteDLL).Assembly.GetName().Version, AssemblyName.GetAssemblyName(dll).Version);
		}

		[Fact]
		public void MissingImageIsReportedAndTheRestIsLinked()
		{
			// gone.png is never created, so exactly one failure dialog is expected. strings.txt
			// must still be linked.
			string dll = this.Build(this.NewProject(), new string[] {"gone.png", "strings.txt"}, "App", 1);
			Assembly assembly = Assembly.Load(File.ReadAllBytes(dll));
			Assert.Equal("Bonjour", Read(assembly, "App.strings.fr.resources", "Hello"));
			// The cursor must be back to the default after a failed build.
			Assert.Equal(Cursors.Default, this.form.Cursor);
		}
	}
}
