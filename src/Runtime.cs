using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Dbasic {
	// Helpers that b4p.cs calls for names, strings and pictures.
	public class Other {
		private b4p b4p;
		public Other(b4p b4p)
		{
			this.b4p = b4p;
		}
		// "Main.Form1" is "_Main_Form1"; a name without a module, such as "Form1", is taken from module.
		public string FixRuntimeControlName(string name, string module)
		{
			return "_" + (name.IndexOf('.') >= 0 ? name.Replace('.', '_') : module + "_" + name);
		}
		// The controls of a form, as "Main.Image1" for the control "__main_image1" of "Main.Form1".
		public string[] GetControls(string module, string formName)
		{
			if (formName.IndexOf('.') >= 0) module = formName.Substring(0, formName.IndexOf('.'));
			Control form = (Control)b4p.htControls["_" + FixRuntimeControlName(formName, module).ToLower(b4p.cul)];
			string[] names = new string[form.Controls.Count];
			for (int i = 0; i < names.Length; i++) {
				names[i] = module + "." + form.Controls[i].Name.Substring(module.Length + 3);
			}
			return names;
		}
		public string GetStringFromObject(object value)
		{
			return value == null ? "" : value.ToString();
		}
		// A bitmap is returned as it is; a string names a file in b4pdir. The file is read whole, so it
		// stays free to be downloaded again. A file that is no picture throws here, as Image.FromStream
		// checks it under Mono too, where new Bitmap(stream) would hand back one that fails to paint.
		public Bitmap GetBitmapFromString(object picture)
		{
			if (picture is Bitmap) return (Bitmap)picture;
			return (Bitmap)Image.FromStream(new MemoryStream(File.ReadAllBytes(Path.Combine(b4p.b4pdir, (string)picture))));
		}
		public Bitmap GetBitmapFromResource(string name)
		{
			return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
		}
	}
	// The streams that b4p.cs keeps in htStreams and closes by IStream.
	public interface IStream {
		void Close();
	}
	public class CStreamRandom : FileStream, IStream {
		public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access)
		{
		}
	}
	public class CCompareNumbers {
	}
}
