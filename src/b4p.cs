/*
 * Shows radar pictures full screen on a Windows Forms device. The constructor builds two forms and
 * their controls, registers the program's subs by name in htSubs, and then runs the main form's
 * start-up routine. Picture URLs are kept as registry string values named "radar" plus a slot
 * number. Each URL is downloaded over HTTP into a matching numbered .jpg beside the program and
 * shown in one of two image controls: a plain one, or a larger zoomed copy. Script values,
 * counters included, are held as strings and parsed with the fixed en-US culture in cul, with ""
 * read as 0. An error in any handler goes to ShowError, which asks whether to continue.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Microsoft.WindowsCE.Forms;
using System.Threading;
using System.Net.Sockets;
using System.IO;
using System.Globalization;
using Dbasic.EnhancedControls;

namespace Dbasic {
	/// <summary>
	/// Holds all program state: controls and helper objects by name in htControls, open file
	/// streams in htStreams, and the current slot, zoom level and retry flags in fields shared
	/// between the handlers.
	/// </summary>
	public class b4p {
		/// <summary>
		/// All work, including the message loop, happens inside the constructor, so Main returns
		/// only after the window closes or set-up fails.
		/// </summary>
		static void Main(string[] args)
		{
			new b4p(args);
		}
		/// <summary>
		/// ShowError and the close button close this form when it is set; while it is null, the
		/// close button falls back to CloseProgram.
		/// </summary>
		public EnhancedControls.CEnhancedForm mainForm = null;
		/// <summary>
		/// The constructor starts the message loop on this form only if it is non-null once
		/// start-up has finished.
		/// </summary>
		public EnhancedControls.CEnhancedForm shownForm = null;
		public CaseInsensitiveComparer caseNotCompare;
		public Comparer caseCompare;
		public CCompareNumbers numbersCompare;
		
		public EnhancedControls.CEnhancedObject CEnhancedObject;
		public Color transColor = Color.Violet;
		/// <summary>
		/// Maps a sub name to its delegate, a del0, del1 or del2 chosen by argument count.
		/// initialize fills it once, and a second run would make Hashtable.Add throw on a duplicate
		/// key.
		/// </summary>
		public Hashtable htSubs = new Hashtable();
		/// <summary>
		/// Maps lower-case names such as "__main_image1" to controls and helper objects. Helpers
		/// are replaced with Remove followed by Add, so repeated calls never hit the duplicate-key
		/// exception that Add throws.
		/// </summary>
		public Hashtable htControls = new Hashtable();
		public bool quitFlag = false;
		public SolidBrush foreBrush = new SolidBrush(Color.Violet);
		public ASCIIEncoding ae = new ASCIIEncoding();
		public string sender = "";
		/// <summary>
		/// Open file streams by key; CloseProgram closes each one and empties the table.
		/// </summary>
		public Hashtable htStreams = new Hashtable();
		private Random rnd = new Random();
		private Other Other;
		private string[] localVars;
		public string dateFormat;
		public string timeFormat;
		public string b4pdir;
		private string cPPC;
		public Thread tdRunning;
		public Exception lastError;
		private InputPanel inputPanel = new InputPanel();
		private string[] var__main_args;
		/// <summary>
		/// Text of the options-list entry chosen last; it is copied into the edit box.
		/// </summary>
		private string var__radaroptions_urlvalue = "";
		/// <summary>
		/// One-based registry slot of that entry, kept as a string, so list index "0" gives "1".
		/// </summary>
		private string var__radaroptions_urlindex = "";
		/// <summary>
		/// When this is "true", the next nextimage_click downloads its picture even if the file
		/// exists; that handler then sets it back to "false".
		/// </summary>
		private string var__main_doitanyway = "";
		/// <summary>
		/// Zoom state "1" to "3", read and advanced by zoomcontrol; app_start sets it to "1".
		/// </summary>
		private string var__main_zoomlevel = "";
		/// <summary>
		/// Slot number of the picture on screen, kept as a string. It is "0" before the first
		/// picture, so the first Next step reaches slot 1.
		/// </summary>
		private string var__main_rnum = "";
		private EnhancedControls.CEnhancedForm __main_form1;
		private EnhancedControls.CEnhancedImageButton __main_xbutton;
		private EnhancedControls.CEnhancedImageButton __main_zoom;
		private EnhancedControls.CEnhancedImageButton __main_nextimage;
		private EnhancedControls.CEnhancedImageButton __main_previous;
		private EnhancedControls.CEnhancedImageButton __main_zoomreverse;
		private EnhancedControls.CEnhancedImage __main_image1;
		private EnhancedControls.CEnhancedImage __main_image2;
		private EnhancedControls.CEnhancedForm __radaroptions_form1;
		private EnhancedControls.CEnhancedButton __radaroptions_cancel;
		private EnhancedControls.CEnhancedButton __radaroptions_saveurl;
		private EnhancedControls.CEnhancedListBox __radaroptions_urllist;
		private EnhancedControls.CEnhancedTextBox __radaroptions_urledit;
		private EnhancedControls.CEnhancedLabel __radaroptions_label1;
		private HTTP.WebResponse __main_response;
		private BinaryFile.BinaryFile __main_writer;
		private fgControls.fgControls.fgMouseEvents __main_ctrl;
		private fgControls.fgControls.fgMouseEvents __main_ctrl2;
		private FormLib.FormLib __main_flb;
		private FormLib.ContextMenu __main_context1;
		private BinaryFile.BinaryFile __main_reader;
		private dzImage.ImageClass __main_radarimage;
		private HTTP.WebRequest __main_request;
		private dzImage.ImageClass __main_radimg;
		private System.Hardware __main_hw;
		private Registry.Registry __main_reg;
		private Registry.Registry __radaroptions_reg;
		/// <summary>
		/// Copy buffer for downloads: _globals sets it to an empty array and downloadfile replaces
		/// it with 4096 bytes.
		/// </summary>
		private object var__main_buffer;
		/// <summary>
		/// Control names of the form being scaled, filled by autoadjust_run.
		/// </summary>
		private object var__autoadjust_x;
		/// <summary>
		/// Set to 1 while checkconnection re-enters itself after a failed request; the re-entry
		/// clears it and returns "false".
		/// </summary>
		private int err__main_checkconnection = 0;
		/// <summary>
		/// Retry state of zoomcontrol: 0 for a normal call, 1 for a re-entry after an exception, 2
		/// during the forced reset call.
		/// </summary>
		private int err__main_zoomcontrol = 0;
		/// <summary>
		/// Set-up order matters. initialize must create the controls and register the subs before
		/// app_start uses them. Any exception raised before the message loop shows a single box,
		/// and the program then ends with no window.
		/// </summary>
		public b4p(string[] args)
		{
			try {
				CEnhancedObject = new EnhancedControls.CEnhancedObject(this);
				Other = new Other(this);
				dateFormat = "MM/dd/yyyy";
				timeFormat = "HH:mm";
				// Keeps a reference to the thread that builds and runs the forms.
				tdRunning = Thread.CurrentThread;
				b4pdir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
				cPPC = "true";
				// CodeBase is a URI-style path. The prefix "file:\" (or "file:" before a "/" under
				// Mono) is stripped to get a plain directory. Off Windows CE the cPPC flag becomes "false".
				if (b4pdir.StartsWith("file:")) {
					b4pdir = b4pdir.Remove(0, b4pdir.StartsWith("file:\\") ? 6 : 5);
					if (System.Environment.OSVersion.Platform != PlatformID.WinCE) cPPC = "false";
				}
				// Command-line arguments are stored for script use before any sub runs.
				var__main_args = args;
				initialize();
				_globals();
				__main_app_start();
				// Application.Run returns when this form closes, and then the constructor and Main
				// finish.
				if (shownForm != null) Application.Run(shownForm);
			} catch (System.Exception e) {
				MessageBox.Show("Error loading program.\n" + e.Message
					, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Hand,
					MessageBoxDefaultButton.Button1);
			}
		}
		// ***
		private void AddRuntimeEvent(string name, string eventName, string subName)
		{
			// A control that implements IEnhancedControl binds the event itself. Any other object,
			// or null for a name missing from htControls, is passed to CEnhancedObject.
			if (htControls[name] is IEnhancedControl) {
				((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
				return;
			}
			CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
		}
		// ***
		public bool CompareEqual(string lSide, string rSide)
		{
			// Treats "" and "0" as equal in either order, because an empty value parses as 0
			// elsewhere. For example, ("", "0") is true, while ("0", "00") is false.
			if ((lSide == "" && rSide == "0") || (lSide == "0" && rSide == "")) return true;
			return lSide == rSide;
		}
		// ***
		public bool LCompareEqual(string lSide, string rSide)
		{
			// One-sided form: only an empty left side matches "0" on the right. With "" on the
			// right, as in the URL checks, it is plain equality, so an empty registry value must
			// reach it as "" to count as empty.
			if (lSide == "" && rSide == "0") return true;
			return lSide == rSide;
		}
		// ***
		public bool RCompareEqual(string lSide, string rSide)
		{
			// Mirror of LCompareEqual: only "0" on the left matches an empty right side.
			if (lSide == "0" && rSide == "") return true;
			return lSide == rSide;
		}
		// ***
		public bool ShowError(System.Exception ex, string subName)
		{
			// Restores the normal cursor in case the failing handler had set the wait cursor, as
			// downloadfile does.
			Cursor.Current = Cursors.Default;
			// While the program is quitting, further errors get no dialog and are reported as a
			// stop.
			if (quitFlag) return true;
			// Running timers are switched off while the dialog is open so their ticks do not run
			// behind it. Only the timers paused here are restarted afterwards.
			ArrayList stoppedTimers = new ArrayList();
			foreach (DictionaryEntry entry in htControls) {
				object control = entry.Value;
				if (control is System.Windows.Forms.Timer && ((System.Windows.Forms.Timer)control).Enabled) {
					((System.Windows.Forms.Timer)control).Enabled = false;
					stoppedTimers.Add(control);
				}
			}
			// No sets quitFlag, closes the main form if there is one and returns true. Yes
			// restarts the paused timers and returns false. The callers in this class ignore the
			// result.
			if (MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?"
				, "Basic4ppc", MessageBoxButtons.YesNo, MessageBoxIcon.Hand,
				MessageBoxDefaultButton.Button1) == DialogResult.No) {
				quitFlag = true;
				if (mainForm != null) mainForm.Close();
				return true;
			}
			foreach (System.Windows.Forms.Timer timer in stoppedTimers) {
				timer.Enabled = true;
			}
			return false;
		}
		// ***
		public void CloseProgram()
		{
			// Setting quitFlag first keeps ShowError silent for errors raised during shutdown.
			quitFlag = true;
			shownForm = null;
			// The helper-name table is cleared before the objects it refers to are disposed.
			if (CEnhancedObject.htShemotAzamim != null) CEnhancedObject.htShemotAzamim.Clear();
			foreach (DictionaryEntry entry in htStreams) {
				((IStream)entry.Value).Close();
			}
			htStreams.Clear();
			// Forms other than the main one are closed and timers are stopped. Every disposable
			// entry is then disposed, with dispose errors ignored so one failure does not stop the
			// rest.
			foreach (DictionaryEntry entry in htControls) {
				object control = entry.Value;
				if (control is EnhancedControls.CEnhancedForm && control != (object)mainForm) {
					((EnhancedControls.CEnhancedForm)control).Close();
				} else if (control is System.Windows.Forms.Timer) {
					((System.Windows.Forms.Timer)control).Enabled = false;
				}
				try {
					if (control != null && control is IDisposable) ((IDisposable)control).Dispose();
				} catch {
				}
			}
			// Emptying htControls and forcing a collection releases the objects disposed above.
			htControls.Clear();
			GC.Collect();
			Cursor.Current = Cursors.Default;
		}
		// ***
		string _globals()
		{
			// Resets the script-level arrays to empty ones; it always returns "".
			var__main_buffer = new byte[0];
			var__autoadjust_x = new string[1];
			return "";
		}
		// ***
		// Main.Form1
		string __main_xbutton_click()
		{
			// Before closing, points the external PICTURES value at radar1.jpg and sets Updated to
			// 1, under the root key chosen in app_start.
			try {
				__main_reg.SetStringValue("Software\\Microsoft\\CHome\\TitaniumWeather\\Page9", "PICTURES", (b4pdir + "\\radar1.jpg"));
				__main_reg.SetDWordValue("Software\\Microsoft\\CHome\\TitaniumWeather", "Updated", 1);
				// Closing the main form ends Application.Run. Without a main form the program
				// cleans up directly.
				if (mainForm != null) {
					mainForm.Close();
				} else {
					CloseProgram();
				}
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__main_xbutton_click");
				return "";
			}
		}
		// ***
		string __autoadjust_run(string var__autoadjust_formname)
		{
			// Scales every control of the named form from a base layout width: 240 for a portrait
			// or square form and 320 for a landscape one, with the ratio rounded to one decimal.
			// For example, a portrait form 480 wide gives 2.0, so a control at Left 60 and Width
			// 100 moves to 120 and widens to 200.
			try {
				string var__autoadjust_ctrl = "";
				string var__autoadjust_i = "";
				string var__autoadjust_ratio = "";
				string var__autoadjust_tmp = "";
				
				// A square form, where Height equals Width, is scaled as a portrait one.
				if (((Control)htControls["_" + Other.FixRuntimeControlName(var__autoadjust_formname, "autoadjust").ToLower(cul)]).Height >= ((Control)htControls["_" + Other.FixRuntimeControlName(var__autoadjust_formname, "autoadjust").ToLower(cul)]).Width) {
					var__autoadjust_ratio = (Math.Round(((((Control)htControls["_" + Other.FixRuntimeControlName(var__autoadjust_formname, "autoadjust").ToLower(cul)]).Width) / 240d), 1)).ToString(cul);
					// Both factors receive the same value. Top and Height are scaled by tmp, and
					// Left and Width by ratio.
					var__autoadjust_tmp = var__autoadjust_ratio;
				} else if (((Control)htControls["_" + Other.FixRuntimeControlName(var__autoadjust_formname, "autoadjust").ToLower(cul)]).Width > ((Control)htControls["_" + Other.FixRuntimeControlName(var__autoadjust_formname, "autoadjust").ToLower(cul)]).Height) {
					var__autoadjust_ratio = (Math.Round(((((Control)htControls["_" + Other.FixRuntimeControlName(var__autoadjust_formname, "autoadjust").ToLower(cul)]).Width) / 320d), 1)).ToString(cul);
					var__autoadjust_tmp = var__autoadjust_ratio;
				}
				// GetControls returns the form's control names. The loop walks indexes 0 to length
				// minus 1 and also keeps the index as a string.
				var__autoadjust_x = Other.GetControls("autoadjust", var__autoadjust_formname);
				var__autoadjust_i = "0";
				for (double var__autoadjust_i_t = ((double)(((Array)var__autoadjust_x).GetLength(0))) - 1d, var__autoadjust_i_d = double.Parse(var__autoadjust_i, cul); var__autoadjust_i_d <= var__autoadjust_i_t; var__autoadjust_i = (++var__autoadjust_i_d).ToString(cul)) {
					var__autoadjust_ctrl = ((string[])var__autoadjust_x)[(int)(var__autoadjust_i == "" ? 0d : double.Parse(var__autoadjust_i, cul))];
					// Each name is turned into its htControls key with the same "_" prefix and
					// lower-casing used for the form name.
					Control var__autoadjust_control = (Control)htControls["_" + Other.FixRuntimeControlName((var__autoadjust_ctrl == null ? "" : var__autoadjust_ctrl), "autoadjust").ToLower(cul)];
					// Math.Round keeps one decimal and the int cast then drops it. For example, 45
					// times 1.3 is 58.5, which becomes 58.
					var__autoadjust_control.Top = (int)(Math.Round(var__autoadjust_control.Top * (var__autoadjust_tmp == "" ? 0d : double.Parse(var__autoadjust_tmp, cul)), 1));
					var__autoadjust_control.Left = (int)(Math.Round(var__autoadjust_control.Left * (var__autoadjust_ratio == "" ? 0d : double.Parse(var__autoadjust_ratio, cul)), 1));
					var__autoadjust_control.Height = (int)(Math.Round(var__autoadjust_control.Height * (var__autoadjust_tmp == "" ? 0d : double.Parse(var__autoadjust_tmp, cul)), 1));
					var__autoadjust_control.Width = (int)(Math.Round(var__autoadjust_control.Width * (var__autoadjust_ratio == "" ? 0d : double.Parse(var__autoadjust_ratio, cul)), 1));
				}
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__autoadjust_run");
				return "";
			}
		}
		// ***
		string __radaroptions_urledit_gotfocus()
		{
			try {
				// Shows the soft input panel while the URL box has focus; lostfocus hides it
				// again.
				inputPanel.Enabled = true;
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__radaroptions_urledit_gotfocus");
				return "";
			}
		}
		// ***
		string __radaroptions_urledit_lostfocus()
		{
			try {
				inputPanel.Enabled = false;
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__radaroptions_urledit_lostfocus");
				return "";
			}
		}
		// ***
		// Main.Form1
		string __main_zoom_click()
		{
			try {
				// Each press of Zoom moves one step through the zoom cycle in zoomcontrol.
				__main_zoomcontrol();
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__main_zoom_click");
				return "";
			}
		}
		// ***
		// Main.Form1
		string __main_nextimage_click()
		{
			try {
				// Moves to the next slot and reads its URL. If that slot is empty, the view wraps
				// to slot 1. For example, with slots 1 to 3 filled and rnum "3", slot 4 is empty,
				// so rnum becomes "1".
				var__main_rnum = ((((var__main_rnum == "" ? 0d : double.Parse(var__main_rnum, cul)) + 1d)).ToString(cul));
				string var__main_url = Other.GetStringFromObject(__main_reg.GetValue("Software\\TitaniumWeather", "radar" + var__main_rnum));
				if (LCompareEqual(var__main_url, "")) {
					var__main_rnum = "1";
					var__main_url = Other.GetStringFromObject(__main_reg.GetValue("Software\\TitaniumWeather", "radar" + var__main_rnum));
				}
				// A picture is downloaded only if its file is missing, so a cached file is reused
				// until a refresh forces a new download.
				if (!System.IO.File.Exists(System.IO.Path.Combine(b4pdir, ("radar" + var__main_rnum + ".jpg")))) {
					__main_downloadfile((b4pdir + "\\radar" + var__main_rnum + ".jpg"), var__main_url);
				}
				// A forced refresh downloads again over the existing file.
				if (LCompareEqual(var__main_doitanyway, "true")) {
					__main_downloadfile((b4pdir + "\\radar" + var__main_rnum + ".jpg"), var__main_url);
				}
				__main_hw.GCCollect();
				// Returns to the unzoomed view. image2 receives the same picture, but zoomcontrol
				// always rebuilds the zoom from image1's bitmap.
				__main_image1.Visible = true;
				__main_image2.Visible = false;
				if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, ("radar" + var__main_rnum + ".jpg")))) {
					__main_image1.MyBitmap = Other.GetBitmapFromString(("radar" + var__main_rnum + ".jpg"));
					__main_image2.MyBitmap = Other.GetBitmapFromString(("radar" + var__main_rnum + ".jpg"));
				} else {
					__main_image1.MyBitmap = Other.GetBitmapFromString("default.jpg");
					__main_image2.MyBitmap = Other.GetBitmapFromString("default.jpg");
				}
				var__main_doitanyway = "false";
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__main_nextimage_click");
				return "";
			}
		}
		// ***
		string __radaroptions_urls()
		{
			// Rebuilds the options list from registry slots starting at 1 and shows the form with
			// only the list visible.
			try {
				string var__radaroptions_slot;
				// A new Registry object is made on every call. Removing the old entry first keeps
				// Add from throwing.
				htControls.Remove("__radaroptions_reg");
				htControls.Add("__radaroptions_reg", __radaroptions_reg = new Registry.Registry());
				if (!CEnhancedObject.htShemotAzamim.Contains(__radaroptions_reg)) CEnhancedObject.htShemotAzamim.Add(__radaroptions_reg, "__radaroptions_reg");
				// Uses the same root key as the main form, so both forms read and write the same
				// "radar" values.
				__radaroptions_reg.RootKey(0x80000002);
				__radaroptions_urllist.Items.Clear();
				var__radaroptions_slot = "1";
				// The step re-parses slot, so setting it to "20" at the first empty slot ends the
				// loop after that entry. For example, with slots 1 to 3 filled the list shows
				// three URLs plus "Add New URL" as item index 3, which maps to the empty slot 4.
				for (double var__radaroptions_slot_t = 20d, var__radaroptions_slot_d = double.Parse(var__radaroptions_slot, cul); var__radaroptions_slot_d <= var__radaroptions_slot_t; var__radaroptions_slot = (var__radaroptions_slot_d = double.Parse(var__radaroptions_slot, cul) + 1d).ToString(cul)) {
					string var__radaroptions_tempurl = Other.GetStringFromObject(__radaroptions_reg.GetValue("Software\\TitaniumWeather", "radar" + var__radaroptions_slot));
					if (LCompareEqual(var__radaroptions_tempurl, "")) {
						var__radaroptions_tempurl = "Add New URL";
						var__radaroptions_slot = "20";
					}
					__radaroptions_urllist.Items.Add(var__radaroptions_tempurl);
				}
				__radaroptions_urllist.Refresh();
				// The list view hides the editor, the Save button and the Cancel button;
				// selectionchanged reverses this.
				__radaroptions_urledit.Visible = false;
				__radaroptions_saveurl.Visible = false;
				__radaroptions_urllist.Visible = true;
				__radaroptions_cancel.Visible = false;
				__radaroptions_form1.show();
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__radaroptions_urls");
				return "";
			}
		}
		// ***
		// Main.Form1
		string __main_app_start()
		{
			// Creates the helper objects. Each one is stored in htControls and recorded with its
			// name in CEnhancedObject.htShemotAzamim. The routine then loads the first picture,
			// scales both forms, shows the main form and attaches the context menu.
			try {
				htControls.Remove("__main_hw");
				htControls.Add("__main_hw", __main_hw = new System.Hardware());
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_hw)) CEnhancedObject.htShemotAzamim.Add(__main_hw, "__main_hw");
				htControls.Remove("__main_flb");
				// FormLib is bound to the main form built in initialize, which must therefore
				// already exist.
				htControls.Add("__main_flb", __main_flb = new FormLib.FormLib(((Form)CEnhancedObject.GetControlStringOrRef("main", "Form1")), this));
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_flb)) CEnhancedObject.htShemotAzamim.Add(__main_flb, "__main_flb");
				htControls.Remove("__main_ctrl2");
				// Mouse-event wrappers are put around both image controls so that they can be made
				// movable at the end of start-up.
				htControls.Add("__main_ctrl2", __main_ctrl2 = new fgControls.fgControls.fgMouseEvents(CEnhancedObject.GetControlStringOrRef("main", "Image2"), false));
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_ctrl2)) CEnhancedObject.htShemotAzamim.Add(__main_ctrl2, "__main_ctrl2");
				htControls.Remove("__main_ctrl");
				htControls.Add("__main_ctrl", __main_ctrl = new fgControls.fgControls.fgMouseEvents(CEnhancedObject.GetControlStringOrRef("main", "Image1"), false));
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_ctrl)) CEnhancedObject.htShemotAzamim.Add(__main_ctrl, "__main_ctrl");
				// Zoom starts at level "1", so the first Zoom press uses the 200 branch of
				// zoomcontrol.
				var__main_zoomlevel = "1";
				htControls.Remove("__main_radimg");
				htControls.Add("__main_radimg", __main_radimg = new dzImage.ImageClass());
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_radimg)) CEnhancedObject.htShemotAzamim.Add(__main_radimg, "__main_radimg");
				__main_flb.FullScreen(true, true);
				// rnum "0" makes the first nextimage_click land on slot 1.
				var__main_rnum = "0";
				htControls.Remove("__main_reg");
				htControls.Add("__main_reg", __main_reg = new Registry.Registry());
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_reg)) CEnhancedObject.htShemotAzamim.Add(__main_reg, "__main_reg");
				// Every registry call made through __main_reg uses this root key.
				__main_reg.RootKey(0x80000002);
				// Points the external PICTURES value at default.jpg, then writes Updated as 1 and
				// then 0.
				__main_reg.SetStringValue("Software\\Microsoft\\CHome\\TitaniumWeather\\Page9", "PICTURES", (b4pdir + "\\default.jpg"));
				__main_reg.SetDWordValue("Software\\Microsoft\\CHome\\TitaniumWeather", "Updated", 1);
				__main_reg.SetDWordValue("Software\\Microsoft\\CHome\\TitaniumWeather", "Updated", 0);
				// Loads slot 1 and downloads it if needed. __main_reg must exist by this point,
				// because nextimage reads the URL through it.
				__main_nextimage_click();
				// image1's height is set to 330 before scaling, so autoadjust multiplies 330
				// rather than the 290 set in initialize.
				__main_image1.Height = 330;
				__autoadjust_run("Main.Form1");
				// Both forms are scaled once, before either is shown.
				__autoadjust_run("RadarOptions.Form1");
				__main_form1.show();
				htControls.Remove("__main_context1");
				htControls.Add("__main_context1", __main_context1 = new FormLib.ContextMenu());
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_context1)) CEnhancedObject.htShemotAzamim.Add(__main_context1, "__main_context1");
				// Menu clicks are routed through CEnhancedObject.MetapelEruim. The item texts
				// added below are the same strings that context1_click compares, so both places
				// must change together.
				__main_context1.Click += new EventHandler(CEnhancedObject.MetapelEruim);
				__main_context1.AddItem("Refresh this image");
				__main_context1.AddItem("Refresh all images");
				__main_context1.AddItem("Edit URLs");
				// The same menu is attached to both images, so it works in the plain and the
				// zoomed view.
				__main_flb.AddContextMenu(CEnhancedObject.GetControlStringOrRef("main", "Image1"), __main_context1.Value);
				__main_flb.AddContextMenu(CEnhancedObject.GetControlStringOrRef("main", "Image2"), __main_context1.Value);
				__main_ctrl.Movable = true;
				__main_ctrl2.Movable = true;
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__main_app_start");
				return "";
			}
		}
		// ***
		string __radaroptions_urllist_selectionchanged(string var__radaroptions_index, string var__radaroptions_value)
		{
			try {
				// Switches the options form to edit mode for the chosen entry. The list index is
				// zero-based and the slot one-based, so index "2" edits slot "3".
				var__radaroptions_urlvalue = var__radaroptions_value;
				var__radaroptions_urlindex = ((((var__radaroptions_index == "" ? 0d : double.Parse(var__radaroptions_index, cul)) + 1d)).ToString(cul));
				__radaroptions_urledit.Text = var__radaroptions_urlvalue;
				__radaroptions_urledit.Visible = true;
				__radaroptions_saveurl.Visible = true;
				__radaroptions_cancel.Visible = true;
				__radaroptions_urllist.Visible = false;
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__radaroptions_urllist_selectionchanged");
				return "";
			}
		}
		// ***
		// Main.Form1
		string __main_previous_click()
		{
			try {
				// Steps back by subtracting two and letting nextimage add one. For example, rnum
				// "3" becomes "1" and then "2". At slot 1 nothing happens, so Prev does not wrap
				// backwards.
				if (!LCompareEqual(var__main_rnum, "1")) {
					var__main_rnum = ((((var__main_rnum == "" ? 0d : double.Parse(var__main_rnum, cul)) - 2d)).ToString(cul));
					__main_nextimage_click();
				}
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__main_previous_click");
				return "";
			}
		}
		// ***
		string __radaroptions_cancel_click()
		{
			try {
				// Reloading the list also hides the editor, which is the whole effect of Cancel.
				__radaroptions_urls();
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__radaroptions_cancel_click");
				return "";
			}
		}
		// ***
		// Main.Form1
		string __main_checkconnection(string var__main_url)
		{
			// Marks that the request has been started, so that a failure after this point is
			// turned into "false".
			int err__contain = 0;
			try {
				// Re-entry after a failure: the flag is cleared and "false" is returned.
				if (err__main_checkconnection == 1) {
					err__main_checkconnection = 0;
				} else {
					err__contain = 1;
					htControls.Remove("__main_request");
					// A fresh request and response replace any earlier entries of the same names
					// in htControls.
					htControls.Add("__main_request", __main_request = new HTTP.WebRequest(var__main_url));
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_request)) CEnhancedObject.htShemotAzamim.Add(__main_request, "__main_request");
					htControls.Remove("__main_response");
					htControls.Add("__main_response", __main_response = new HTTP.WebResponse());
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_response)) CEnhancedObject.htShemotAzamim.Add(__main_response, "__main_response");
					// The response is opened only to prove that the URL answers, and is closed at
					// once.
					__main_response.Value = __main_request.GetResponse();
					__main_response.Close();
					return "true";
				}
				return "false";
			} catch (System.Exception e) {
				// The error is kept in lastError and the method re-enters with the flag set to 1.
				// The caller then gets "false" and no dialog is shown.
				if (err__contain > 0) {
					lastError = e;
					err__main_checkconnection = err__contain;
					localVars = new string[0];
					return __main_checkconnection(var__main_url);
				}
				ShowError(e, "__main_checkconnection");
				return "";
			}
		}
		// ***
		// Main.Form1
		string __main_downloadfile(string var__main_localfile, string var__main_url)
		{
			// Byte count of the last read, kept as a string like the other script values.
			string var__main_bytesread;
			try {
				// The connection check makes its own request first, so a successful download
				// contacts the URL twice. If the check fails, noconnection runs and no file is
				// written.
				if (__main_checkconnection(var__main_url) == "true") {
					// The wait cursor is reset after the copy, or by ShowError if the copy throws.
					Cursor.Current = Cursors.WaitCursor;
					htControls.Remove("__main_response");
					htControls.Add("__main_response", __main_response = new HTTP.WebResponse());
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_response)) CEnhancedObject.htShemotAzamim.Add(__main_response, "__main_response");
					htControls.Remove("__main_request");
					htControls.Add("__main_request", __main_request = new HTTP.WebRequest(var__main_url));
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_request)) CEnhancedObject.htShemotAzamim.Add(__main_request, "__main_request");
					__main_response.Value = __main_request.GetResponse();
					htControls.Remove("__main_reader");
					// The reader wraps the HTTP response stream, and the writer below wraps the
					// new local file.
					htControls.Add("__main_reader", __main_reader = new BinaryFile.BinaryFile(__main_response.GetStream(), true));
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_reader)) CEnhancedObject.htShemotAzamim.Add(__main_reader, "__main_reader");
					// The stream key "_main_c1" is fixed. Hashtable.Add throws if it is already
					// present, so the key must be removed below, or in the catch after a failed
					// copy, before the next download.
					htStreams.Add("_main_c1", new CStreamRandom(System.IO.Path.Combine(b4pdir, var__main_localfile), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite));
					htControls.Remove("__main_writer");
					htControls.Add("__main_writer", __main_writer = new BinaryFile.BinaryFile((System.IO.Stream)htStreams["_main_c1"], false));
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_writer)) CEnhancedObject.htShemotAzamim.Add(__main_writer, "__main_writer");
					var__main_buffer = new byte[4096];
					// Reads up to 4096 bytes each time and writes exactly the count read; a count
					// of 0 ends the loop. For example, a 10000-byte body arriving in full buffers
					// takes reads of 4096, 4096, 1808 and then 0.
					var__main_bytesread = __main_reader.ReadBytes((byte[])var__main_buffer, 4096).ToString(cul);
					while ((var__main_bytesread == "" ? 0d : double.Parse(var__main_bytesread, cul)) > 0d) {
						__main_writer.WriteBytes((byte[])var__main_buffer, 0, (int)(var__main_bytesread == "" ? 0d : double.Parse(var__main_bytesread, cul)));
						var__main_bytesread = __main_reader.ReadBytes((byte[])var__main_buffer, 4096).ToString(cul);
					}
					// Closing the file and removing its key lets the next download add "_main_c1"
					// again.
					if (htStreams.Contains("_main_c1")) {
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						GC.Collect();
					}
					__main_response.Close();
					Cursor.Current = Cursors.Default;
				} else {
					__main_noconnection();
				}
				return "";
			} catch (System.Exception e) {
				// A failed copy closes the stream and the response as well, so the next download
				// can add "_main_c1" again.
				if (htStreams.Contains("_main_c1")) {
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
				}
				// The response is closed only if a request got as far as opening it.
				if (__main_response != null && __main_response.Value != null) __main_response.Close();
				ShowError(e, "__main_downloadfile");
				return "";
			}
		}
		// ***
		// Main.Form1
		string __main_zoomreverse_click()
		{
			try {
				// Adds one, wrapping 4 to 1, before zoomcontrol acts on the new value and advances
				// it again. Traced: from "1" it shows 300 and leaves "3", from "2" it shows 100
				// and leaves "1", and from "3" it shows 200 and leaves "2".
				var__main_zoomlevel = ((((var__main_zoomlevel == "" ? 0d : double.Parse(var__main_zoomlevel, cul)) + 1d)).ToString(cul));
				if (LCompareEqual(var__main_zoomlevel, "4")) {
					var__main_zoomlevel = "1";
				}
				__main_zoomcontrol();
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__main_zoomreverse_click");
				return "";
			}
		}
		// ***
		// Main.Form1
		string __main_zoomcontrol()
		{
			// Marks that a zoom attempt has begun, so that an exception after this point may be
			// retried once.
			int err__contain = 0;
			try {
				// A value of 1 means re-entry after an exception. The level is then forced to "3"
				// so the retry below falls into the reset branch and shows the picture at 100.
				// The retry runs with the value 2, so its own failure is shown, not retried again.
				if (err__main_zoomcontrol == 1) {
					err__main_zoomcontrol = 0;
				} else {
					err__contain = 1;
					// Level "1" zooms with 200, "2" with 300, and any other value resets to "1"
					// with 100. Each zoom starts from image1's bitmap, not from the previous zoom.
					if (LCompareEqual(var__main_zoomlevel, "2")) {
						__main_hw.GCCollect();
						__main_image2.MyBitmap = Other.GetBitmapFromString(__main_radimg.ZoomImage(__main_image1.MyBitmap, 300));
						var__main_zoomlevel = ((((var__main_zoomlevel == "" ? 0d : double.Parse(var__main_zoomlevel, cul)) + 1d)).ToString(cul));
					} else if (LCompareEqual(var__main_zoomlevel, "1")) {
						__main_hw.GCCollect();
						__main_image2.MyBitmap = Other.GetBitmapFromString(__main_radimg.ZoomImage(__main_image1.MyBitmap, 200));
						var__main_zoomlevel = ((((var__main_zoomlevel == "" ? 0d : double.Parse(var__main_zoomlevel, cul)) + 1d)).ToString(cul));
					} else {
						__main_hw.GCCollect();
						var__main_zoomlevel = "1";
						__main_image2.MyBitmap = Other.GetBitmapFromString(__main_radimg.ZoomImage(__main_image1.MyBitmap, 100));
					}
					// The zoomed copy replaces the plain image on screen until nextimage swaps
					// them back.
					__main_image1.Visible = false;
					__main_image2.Visible = true;
					return "";
				}
				var__main_zoomlevel = "3";
				err__main_zoomcontrol = 2;
				__main_zoomcontrol();
				// The retry state is cleared after the forced reset, so the next call starts
				// normally.
				err__main_zoomcontrol = 0;
				return "";
			} catch (System.Exception e) {
				// Only the first failure of a normal call re-enters. When the flag is already 2,
				// inside the reset call, the error is shown.
				if (err__contain > 0 && err__main_zoomcontrol == 0) {
					lastError = e;
					err__main_zoomcontrol = err__contain;
					localVars = new string[0];
					return __main_zoomcontrol();
				}
				ShowError(e, "__main_zoomcontrol");
				return "";
			}
		}
		// ***
		string __radaroptions_saveurl_click()
		{
			try {
				// Saves nothing while the placeholder text is unchanged. Any other text, an empty
				// one included, is written to the chosen slot. An empty value then counts as an
				// empty slot, and the list stops there.
				if (__radaroptions_urledit.Text != "Add New URL") {
					__radaroptions_reg.SetStringValue("Software\\TitaniumWeather", "radar" + var__radaroptions_urlindex, __radaroptions_urledit.Text);
					MessageBox.Show("URL has been saved.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				}
				// Reloading the list shows the saved value and returns the form to list mode.
				__radaroptions_urls();
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__radaroptions_saveurl_click");
				return "";
			}
		}
		// ***
		// Main.Form1
		string __main_noconnection()
		{
			try {
				// Probes a fixed public URL. If it answers, the picture's server or URL is blamed;
				// otherwise the device's connection is blamed.
				if (__main_checkconnection("http://m.google.com") == "true") {
					MessageBox.Show("Unable to download file. The server might be experiencing difficulties or URL may be invalid."
						, "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				} else {
					MessageBox.Show("Unable to find a valid data connection.", "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				}
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__main_noconnection");
				return "";
			}
		}
		// ***
		// Main.Form1
		string __main_context1_click()
		{
			try {
				string var__main_url = "";
				string var__main_slot = "";
				bool caseMatched = false;
				// Acts as a switch on the selected text. A matched item, or any non-empty text,
				// breaks at once. Only an empty selection loops once more with "0", which matches
				// nothing and then breaks.
				for (string var__main_selectedtext = __main_context1.SelectedText; true; var__main_selectedtext = "0") {
					if (var__main_selectedtext == "Refresh this image") {
						// Stepping back one and setting doitanyway makes nextimage download and
						// show the same slot again. For example, rnum "2" becomes "1", and
						// nextimage brings it back to "2".
						var__main_rnum = ((((var__main_rnum == "" ? 0d : double.Parse(var__main_rnum, cul)) - 1d)).ToString(cul));
						var__main_doitanyway = "true";
						__main_nextimage_click();
						caseMatched = true;
					} else if (var__main_selectedtext == "Refresh all images") {
						var__main_slot = "1";
						// Downloads every slot from 1 to 20 that has a non-empty URL and skips
						// gaps, whereas the options list stops at the first empty slot.
						for (double var__main_slot_t = 20d, var__main_slot_d = double.Parse(var__main_slot, cul); var__main_slot_d <= var__main_slot_t; var__main_slot = (++var__main_slot_d).ToString(cul)) {
							var__main_url = Other.GetStringFromObject(__main_reg.GetValue("Software\\TitaniumWeather", "radar" + var__main_slot));
							if (!LCompareEqual(var__main_url, "")) {
								__main_downloadfile((b4pdir + "\\radar" + var__main_slot + ".jpg"), var__main_url);
							}
						}
						// image1 then shows radar1.jpg, and rnum is not changed.
						__main_image1.MyBitmap = Other.GetBitmapFromString("radar1.jpg");
						__main_image1.Refresh();
						caseMatched = true;
					} else if (var__main_selectedtext == "Edit URLs") {
						__radaroptions_urls();
						caseMatched = true;
					}
					if (caseMatched || !(var__main_selectedtext == "")) break;
					var__main_selectedtext = "0";
				}
				return "";
			} catch (System.Exception e) {
				ShowError(e, "__main_context1_click");
				return "";
			}
		}
		// ***
		void initialize()
		{
			// Registers each sub under its own name with a delegate matching its argument count.
			// It then builds both forms, adding each control to its form and to htControls under
			// its name.
			htSubs.Add("__main_context1_click", new del0(__main_context1_click));
			htSubs.Add("__main_noconnection", new del0(__main_noconnection));
			htSubs.Add("__radaroptions_saveurl_click", new del0(__radaroptions_saveurl_click));
			htSubs.Add("__main_zoomcontrol", new del0(__main_zoomcontrol));
			htSubs.Add("__main_zoomreverse_click", new del0(__main_zoomreverse_click));
			htSubs.Add("__main_downloadfile", new del2(__main_downloadfile));
			htSubs.Add("__main_checkconnection", new del1(__main_checkconnection));
			htSubs.Add("__radaroptions_cancel_click", new del0(__radaroptions_cancel_click));
			htSubs.Add("__main_previous_click", new del0(__main_previous_click));
			htSubs.Add("__radaroptions_urllist_selectionchanged", new del2(__radaroptions_urllist_selectionchanged));
			htSubs.Add("__main_app_start", new del0(__main_app_start));
			htSubs.Add("__radaroptions_urls", new del0(__radaroptions_urls));
			htSubs.Add("__main_nextimage_click", new del0(__main_nextimage_click));
			htSubs.Add("__main_zoom_click", new del0(__main_zoom_click));
			htSubs.Add("__radaroptions_urledit_lostfocus", new del0(__radaroptions_urledit_lostfocus));
			htSubs.Add("__radaroptions_urledit_gotfocus", new del0(__radaroptions_urledit_gotfocus));
			htSubs.Add("__autoadjust_run", new del1(__autoadjust_run));
			htSubs.Add("__main_xbutton_click", new del0(__main_xbutton_click));
			__main_form1 = new EnhancedControls.CEnhancedForm(this);
			__main_form1.name = "__main_form1";
			__main_form1.Text = "RADAR";
			__main_form1.BackColor = Color.FromArgb((Int32)(-2302756));
			// Fills the form's graphics surface with its back colour once, at creation.
			__main_form1.graphics.FillRectangle(new SolidBrush(__main_form1.BackColor), 0, 0, __main_form1.Width, __main_form1.Height);
			__main_form1.AddEvents();
			htControls.Add("__main_form1", __main_form1);
			__main_xbutton = new EnhancedControls.CEnhancedImageButton(this);
			__main_xbutton.name = "__main_xbutton";
			// These positions and sizes are the base layout that autoadjust_run scales at
			// start-up.
			__main_xbutton.Left = 210;
			__main_xbutton.Top = 10;
			__main_xbutton.Width = 20;
			__main_xbutton.Height = 20;
			__main_xbutton.Text = "X";
			__main_xbutton.BackColor = Color.FromArgb((Int32)(-2830136));
			__main_xbutton.ForeColor = Color.FromArgb((Int32)(-1));
			__main_xbutton.imageMode = "cStretchImage";
			__main_xbutton.Transparent = false;
			__main_xbutton.Enabled = true;
			__main_xbutton.Visible = true;
			// Each image button is drawn from the same embedded button picture, stretched to the
			// button's size.
			__main_xbutton.MyBitmap = Other.GetBitmapFromResource("b4p.button.png");
			__main_xbutton.Font = new Font(__main_xbutton.Font.Name, 15f, __main_xbutton.Font.Style);
			__main_xbutton.AddEvents();
			__main_form1.Controls.Add(__main_xbutton);
			htControls.Add("__main_xbutton", __main_xbutton);
			__main_zoom = new EnhancedControls.CEnhancedImageButton(this);
			__main_zoom.name = "__main_zoom";
			__main_zoom.Left = 180;
			__main_zoom.Top = 297;
			__main_zoom.Width = 65;
			__main_zoom.Height = 25;
			__main_zoom.Text = "Zoom ++";
			__main_zoom.BackColor = Color.FromArgb((Int32)(-2830136));
			__main_zoom.ForeColor = Color.FromArgb((Int32)(-1));
			__main_zoom.imageMode = "cStretchImage";
			__main_zoom.Transparent = false;
			__main_zoom.Enabled = true;
			__main_zoom.Visible = true;
			__main_zoom.MyBitmap = Other.GetBitmapFromResource("b4p.button.png");
			__main_zoom.Font = new Font(__main_zoom.Font.Name, 7f, __main_zoom.Font.Style);
			__main_zoom.AddEvents();
			__main_form1.Controls.Add(__main_zoom);
			htControls.Add("__main_zoom", __main_zoom);
			__main_nextimage = new EnhancedControls.CEnhancedImageButton(this);
			__main_nextimage.name = "__main_nextimage";
			__main_nextimage.Left = 120;
			__main_nextimage.Top = 297;
			__main_nextimage.Width = 60;
			__main_nextimage.Height = 25;
			__main_nextimage.Text = "Next";
			__main_nextimage.BackColor = Color.FromArgb((Int32)(-2830136));
			__main_nextimage.ForeColor = Color.FromArgb((Int32)(-1));
			__main_nextimage.imageMode = "cStretchImage";
			__main_nextimage.Transparent = false;
			__main_nextimage.Enabled = true;
			__main_nextimage.Visible = true;
			__main_nextimage.MyBitmap = Other.GetBitmapFromResource("b4p.button.png");
			__main_nextimage.Font = new Font(__main_nextimage.Font.Name, 7f, __main_nextimage.Font.Style);
			__main_nextimage.AddEvents();
			__main_form1.Controls.Add(__main_nextimage);
			htControls.Add("__main_nextimage", __main_nextimage);
			__main_previous = new EnhancedControls.CEnhancedImageButton(this);
			__main_previous.name = "__main_previous";
			__main_previous.Left = 60;
			__main_previous.Top = 297;
			__main_previous.Width = 62;
			__main_previous.Height = 25;
			__main_previous.Text = "Prev";
			__main_previous.BackColor = Color.FromArgb((Int32)(-2830136));
			__main_previous.ForeColor = Color.FromArgb((Int32)(-1));
			__main_previous.imageMode = "cStretchImage";
			__main_previous.Transparent = false;
			__main_previous.Enabled = true;
			__main_previous.Visible = true;
			__main_previous.MyBitmap = Other.GetBitmapFromResource("b4p.button.png");
			__main_previous.Font = new Font(__main_previous.Font.Name, 7f, __main_previous.Font.Style);
			__main_previous.AddEvents();
			__main_form1.Controls.Add(__main_previous);
			htControls.Add("__main_previous", __main_previous);
			__main_zoomreverse = new EnhancedControls.CEnhancedImageButton(this);
			__main_zoomreverse.name = "__main_zoomreverse";
			__main_zoomreverse.Left = 0;
			__main_zoomreverse.Top = 297;
			__main_zoomreverse.Width = 62;
			__main_zoomreverse.Height = 25;
			__main_zoomreverse.Text = "Zoom --";
			__main_zoomreverse.BackColor = Color.FromArgb((Int32)(-2830136));
			__main_zoomreverse.ForeColor = Color.FromArgb((Int32)(-1));
			__main_zoomreverse.imageMode = "cStretchImage";
			__main_zoomreverse.Transparent = false;
			__main_zoomreverse.Enabled = true;
			__main_zoomreverse.Visible = true;
			__main_zoomreverse.MyBitmap = Other.GetBitmapFromResource("b4p.button.png");
			__main_zoomreverse.Font = new Font(__main_zoomreverse.Font.Name, 7f, __main_zoomreverse.Font.Style);
			__main_zoomreverse.AddEvents();
			__main_form1.Controls.Add(__main_zoomreverse);
			htControls.Add("__main_zoomreverse", __main_zoomreverse);
			__main_image1 = new EnhancedControls.CEnhancedImage(this);
			__main_image1.name = "__main_image1";
			// image1 is the plain picture view; nextimage shows it and zoomcontrol hides it.
			__main_image1.Left = -5;
			__main_image1.Top = -5;
			__main_image1.Width = 250;
			__main_image1.Height = 290;
			__main_image1.BackColor = Color.FromArgb((Int32)(-657956));
			__main_image1.Enabled = true;
			__main_image1.Visible = true;
			__main_image1.MyImageMode = "cCenterImage";
			__main_image1.AddEvents();
			__main_form1.Controls.Add(__main_image1);
			htControls.Add("__main_image1", __main_image1);
			__main_image2 = new EnhancedControls.CEnhancedImage(this);
			__main_image2.name = "__main_image2";
			// The zoom image is larger than the form and starts at -400, -400. It stays hidden
			// until zoomcontrol shows it.
			__main_image2.Left = -400;
			__main_image2.Top = -400;
			__main_image2.Width = 1040;
			__main_image2.Height = 1120;
			__main_image2.BackColor = Color.FromArgb((Int32)(-657956));
			__main_image2.Enabled = true;
			__main_image2.Visible = false;
			__main_image2.MyImageMode = "cCenterImage";
			__main_image2.AddEvents();
			__main_form1.Controls.Add(__main_image2);
			htControls.Add("__main_image2", __main_image2);
			__radaroptions_form1 = new EnhancedControls.CEnhancedForm(this);
			__radaroptions_form1.name = "__radaroptions_form1";
			__radaroptions_form1.Text = "Radar Setup";
			__radaroptions_form1.BackColor = Color.FromArgb((Int32)(-2302756));
			__radaroptions_form1.graphics.FillRectangle(new SolidBrush(__radaroptions_form1.BackColor), 0, 0, __radaroptions_form1.Width, __radaroptions_form1.Height);
			__radaroptions_form1.AddEvents();
			htControls.Add("__radaroptions_form1", __radaroptions_form1);
			__radaroptions_cancel = new EnhancedControls.CEnhancedButton(this);
			__radaroptions_cancel.name = "__radaroptions_cancel";
			__radaroptions_cancel.Left = 5;
			__radaroptions_cancel.Top = 115;
			__radaroptions_cancel.Width = 230;
			__radaroptions_cancel.Height = 35;
			__radaroptions_cancel.Text = "Cancel";
			__radaroptions_cancel.BackColor = Color.FromArgb((Int32)(-2830136));
			__radaroptions_cancel.ForeColor = Color.FromArgb((Int32)(-16777216));
			__radaroptions_cancel.Enabled = true;
			// Cancel, Save and the edit box start hidden, so the options form first shows only the
			// label and the list.
			__radaroptions_cancel.Visible = false;
			__radaroptions_cancel.Font = new Font(__radaroptions_cancel.Font.Name, 9f, __radaroptions_cancel.Font.Style);
			__radaroptions_cancel.AddEvents();
			__radaroptions_form1.Controls.Add(__radaroptions_cancel);
			htControls.Add("__radaroptions_cancel", __radaroptions_cancel);
			__radaroptions_saveurl = new EnhancedControls.CEnhancedButton(this);
			__radaroptions_saveurl.name = "__radaroptions_saveurl";
			__radaroptions_saveurl.Left = 5;
			__radaroptions_saveurl.Top = 70;
			__radaroptions_saveurl.Width = 230;
			__radaroptions_saveurl.Height = 35;
			__radaroptions_saveurl.Text = "Save New URL";
			__radaroptions_saveurl.BackColor = Color.FromArgb((Int32)(-2830136));
			__radaroptions_saveurl.ForeColor = Color.FromArgb((Int32)(-16777216));
			__radaroptions_saveurl.Enabled = true;
			__radaroptions_saveurl.Visible = false;
			__radaroptions_saveurl.Font = new Font(__radaroptions_saveurl.Font.Name, 9f, __radaroptions_saveurl.Font.Style);
			__radaroptions_saveurl.AddEvents();
			__radaroptions_form1.Controls.Add(__radaroptions_saveurl);
			htControls.Add("__radaroptions_saveurl", __radaroptions_saveurl);
			__radaroptions_urllist = new EnhancedControls.CEnhancedListBox(this);
			__radaroptions_urllist.name = "__radaroptions_urllist";
			__radaroptions_urllist.Left = 5;
			__radaroptions_urllist.Top = 40;
			__radaroptions_urllist.Width = 230;
			__radaroptions_urllist.Height = 235;
			__radaroptions_urllist.Text = "";
			__radaroptions_urllist.BackColor = Color.FromArgb((Int32)(-1));
			__radaroptions_urllist.ForeColor = Color.FromArgb((Int32)(-16777216));
			__radaroptions_urllist.Enabled = true;
			__radaroptions_urllist.Visible = true;
			__radaroptions_urllist.Font = new Font(__radaroptions_urllist.Font.Name, 9f, __radaroptions_urllist.Font.Style);
			__radaroptions_form1.Controls.Add(__radaroptions_urllist);
			htControls.Add("__radaroptions_urllist", __radaroptions_urllist);
			__radaroptions_urllist.AddEvents();
			__radaroptions_urledit = new EnhancedControls.CEnhancedTextBox(this);
			__radaroptions_urledit.name = "__radaroptions_urledit";
			__radaroptions_urledit.Left = 5;
			__radaroptions_urledit.Top = 15;
			__radaroptions_urledit.Width = 230;
			__radaroptions_urledit.Height = 50;
			// This text is replaced by the chosen entry in selectionchanged before the box is ever
			// shown.
			__radaroptions_urledit.Text = "TextBox1";
			__radaroptions_urledit.BackColor = Color.FromArgb((Int32)(-1));
			__radaroptions_urledit.ForeColor = Color.FromArgb((Int32)(-16777216));
			__radaroptions_urledit.Enabled = true;
			__radaroptions_urledit.Visible = false;
			__radaroptions_urledit.Font = new Font(__radaroptions_urledit.Font.Name, 9f, __radaroptions_urledit.Font.Style);
			// Multiline lets a long URL wrap inside the 50-pixel-high box.
			__radaroptions_urledit.multiline = true;
			__radaroptions_urledit.AddEvents();
			__radaroptions_form1.Controls.Add(__radaroptions_urledit);
			htControls.Add("__radaroptions_urledit", __radaroptions_urledit);
			__radaroptions_label1 = new EnhancedControls.CEnhancedLabel(this);
			__radaroptions_label1.name = "__radaroptions_label1";
			__radaroptions_label1.Left = 5;
			__radaroptions_label1.Top = 15;
			__radaroptions_label1.Width = 230;
			__radaroptions_label1.Height = 25;
			__radaroptions_label1.Text = "Choose URL to edit or click blank spot to Add new one.";
			__radaroptions_label1.BackColor = Color.FromArgb((Int32)(-2302756));
			__radaroptions_label1.ForeColor = Color.FromArgb((Int32)(-16777216));
			__radaroptions_label1.Enabled = true;
			__radaroptions_label1.Visible = true;
			__radaroptions_label1.Font = new Font(__radaroptions_label1.Font.Name, 8f, __radaroptions_label1.Font.Style);
			__radaroptions_form1.Controls.Add(__radaroptions_label1);
			htControls.Add("__radaroptions_label1", __radaroptions_label1);
		}
		// ***
		public delegate string del0();
		/// <summary>
		/// Subs are stored in htSubs as one of these delegate types by argument count: del0 for
		/// none, del1 for one, del2 for two. Each returns a string, which is "" when there is
		/// nothing to return.
		/// </summary>
		public delegate string del1(string a);
		public delegate string del2(string a, string b);
		public delegate string del3(string a, string b, string c);
		// ***
		public static CultureInfo cul = new CultureInfo("en-US", false);
	}
}
