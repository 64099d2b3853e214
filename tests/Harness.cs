/*
 * Shared harness for the test classes: PictureServer answers the program's web requests on this
 * machine, and Run starts the program on its own STA thread, answers each message box, and lets
 * tests act on and read its controls through Invoke on that thread. Run's static constructor
 * points Mono's registry at a fresh temporary folder, and each Run clears the program's key and
 * pictures first, so one test does not see another's state. Tests run one at a time, as they share
 * the server, the registry and the picture folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Serves /N with a JPEG 10 * N + Version pixels wide, answers the probe of any other host while Online
// is set, and gives 404 to the rest. The program's proxy points here, so nothing leaves the machine.
public sealed class PictureServer {
	/// <summary>
	/// One server for the whole test process; tests set Version and Online on it before the
	/// requests they shape.
	/// </summary>
	public static readonly PictureServer Shared = new PictureServer();
	public int Version = 1;
	public bool Online;
	public readonly string Url;
	private readonly HttpListener listener = new HttpListener();

	private PictureServer()
	{
		// Binding port 0 lets the system pick a free port, which is released and then taken by the
		// HttpListener.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port + "/";
		// The * prefix accepts any Host, so requests sent through the proxy for other hosts also
		// reach Serve.
		listener.Prefixes.Add("http://*:" + port + "/");
		listener.Start();
		WebRequest.DefaultWebProxy = new WebProxy(Url);
		new Thread(Serve) { IsBackground = true }.Start();
	}

	private void Serve()
	{
		while (listener.IsListening) {
			HttpListenerContext context = listener.GetContext();
			int slot;
			byte[] body = new byte[0];
			if (context.Request.Url.Host != "127.0.0.1") {
				context.Response.StatusCode = Online ? 200 : 404;
			} else if (int.TryParse(context.Request.Url.AbsolutePath.Trim('/'), out slot)) {
				using (Bitmap picture = new Bitmap(10 * slot + Version, 20))
				using (MemoryStream jpeg = new MemoryStream()) {
					picture.Save(jpeg, ImageFormat.Jpeg);
					body = jpeg.ToArray();
				}
			} else {
				context.Response.StatusCode = 404;
			}
			// An empty body is written for 404 and for the probe, so every request is answered and
			// closed.
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}

// Starts b4p as Main does, on a thread of its own, and answers each message box it shows with Answer.
public sealed class Run : IDisposable {
	public static readonly string Dir = Path.GetDirectoryName(new Uri(typeof(b4p).Assembly.CodeBase).LocalPath);
	public static readonly string Registry = Path.Combine(Path.GetTempPath(), "b4p-registry-" + Guid.NewGuid());
	public readonly List<string> Boxes = new List<string>();
	public DialogResult Answer = DialogResult.Yes;
	public Action<string> OnBox = delegate { };
	public Form Main;
	public b4p Program;
	private readonly Thread thread;

	static Run()
	{
		Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Registry);
	}

	// urls are saved as radar1, radar2, ... before the start; no pictures are left from an earlier run.
	public Run(params string[] urls)
	{
		// false lets the delete pass when the key is absent.
		Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree("Software\\TitaniumWeather", false);
		for (int i = 0; i < urls.Length; i++) SetUrl(i + 1, urls[i]);
		foreach (string file in Directory.GetFiles(Dir, "radar*.jpg")) File.Delete(file);
		thread = new Thread(delegate () {
			// The timer is made on the program's thread before b4p starts, so its ticks run in
			// that thread's message loop, including the loops of modal message boxes.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
			timer.Tick += delegate { Watch(); };
			timer.Start();
			new b4p(new string[0]);
			timer.Dispose();
		});
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		// Waits up to 1500 * 20 ms, 30 seconds, for Watch to find the visible form titled RADAR; a
		// thread that ended first means start-up failed, and the boxes it showed go into the
		// exception.
		for (int i = 0; Main == null; i++) {
			if (i == 1500 || !thread.IsAlive) throw new Exception("The RADAR form was not shown: " + string.Join(" | ", Boxes));
			Thread.Sleep(20);
		}
		// Main must be a CEnhancedForm; its private b4p field gives the running program.
		Program = (b4p)typeof(CEnhancedForm).GetField("b4p", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
		// An empty Invoke returns only once the program's thread pumps messages again.
		Do(delegate { });
	}

	public static string Url(int slot)
	{
		return PictureServer.Shared.Url + slot;
	}

	public static void SetUrl(int slot, string url)
	{
		Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\TitaniumWeather").SetValue("radar" + slot, url);
	}

	public static object Value(string key, string name)
	{
		return Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key).GetValue(name);
	}

	private void Watch()
	{
		// A copy of the list, as answering a box closes it while the loop runs.
		foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) {
			// A box whose DialogResult is already set has been answered, so each box is counted
			// once.
			if (form.GetType().Name == "MessageBoxForm" && form.Visible && form.DialogResult == DialogResult.None) {
				string text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				// Boxes is filled under a lock, as the test thread reads it.
				lock (Boxes) Boxes.Add(text);
				OnBox(text);
				form.DialogResult = Answer;
			} else if (form.Text == "RADAR" && form.Visible) {
				Main = form;
			}
		}
	}

	// Runs action on the program's thread and waits for it, and for the boxes it shows.
	public void Do(Action action)
	{
		Main.Invoke(action);
	}

	public T Get<T>(string name) where T : Control
	{
		return (T)Program.htControls[name];
	}

	public void Click(string name)
	{
		Do(delegate { Get<Button>(name).PerformClick(); });
	}

	public void Menu(string item)
	{
		Do(delegate {
			// Every item with the given text is clicked; a text with no item does nothing.
			foreach (MenuItem menuItem in Get<Control>("__main_image1").ContextMenu.MenuItems) {
				if (menuItem.Text == item) menuItem.PerformClick();
			}
		});
	}

	public T Read<T>(Func<T> read)
	{
		T value = default(T);
		// The read runs on the program's thread and its result comes back through the captured
		// variable.
		Do(delegate { value = read(); });
		return value;
	}

	public int Width(string image)
	{
		return Read(() => Get<CEnhancedImage>(image).MyBitmap.Width);
	}

	public bool Ended(int milliseconds)
	{
		return thread.Join(milliseconds);
	}

	public void Dispose()
	{
		// Closing the main form ends the program; a run that already ended is only waited on.
		if (thread.IsAlive) Do(delegate { Main.Close(); });
		Ended(10000);
	}
}
