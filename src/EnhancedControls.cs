using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls {
	public interface IEnhancedControl {
		void AddRunTimeEvent(string eventName, string subName);
	}
	// Joins the events of controls and library objects to the subs in b4p.htSubs.
	public class CEnhancedObject {
		private static readonly string[] eventNames = { "click", "gotfocus", "lostfocus", "selectionchanged" };
		private b4p b4p;
		// The library objects of b4p.cs, each under its name, such as "__main_context1".
		public Hashtable htShemotAzamim = new Hashtable();
		// The sub of each joined event, under the name of its control, "_" and the event.
		private Hashtable htEvents = new Hashtable();
		public CEnhancedObject(b4p b4p)
		{
			this.b4p = b4p;
		}
		// ("main", "Image2") is the control "__main_image2".
		public object GetControlStringOrRef(string module, string name)
		{
			return b4p.htControls[("__" + module + "_" + name).ToLower(b4p.cul)];
		}
		// A click on a library object, such as a context menu, runs the sub named after the object.
		public void MetapelEruim(object sender, EventArgs e)
		{
			RunEvent(sender, (string)htShemotAzamim[sender], "click");
		}
		// Each event of the control that htSubs holds a sub for, such as "__main_zoom_click", runs it.
		public void AddEvents(Control control)
		{
			foreach (string eventName in eventNames) {
				if (b4p.htSubs.Contains(control.Name + "_" + eventName)) AddRunTimeEvent(control, control.Name, eventName, control.Name + "_" + eventName);
			}
		}
		// The event runs subName instead of the sub it ran before. A library object's click is already
		// joined by b4p.cs to MetapelEruim.
		public void AddRunTimeEvent(object control, string name, string eventName, string subName)
		{
			eventName = eventName.ToLower(b4p.cul);
			if (!htEvents.Contains(name + "_" + eventName) && (control is Control || eventName != "click")) {
				EventInfo info = control.GetType().GetEvent(eventName == "selectionchanged" ? "SelectedIndexChanged" : eventName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
				info.AddEventHandler(control, new EventHandler(delegate { RunEvent(control, name, eventName); }));
			}
			htEvents[name + "_" + eventName] = subName;
		}
		// A list's selection gives its sub the index and the item's text; clearing it runs nothing.
		private void RunEvent(object control, string name, string eventName)
		{
			string subName = (string)htEvents[name + "_" + eventName] ?? name + "_" + eventName;
			object[] args = new object[0];
			if (eventName == "selectionchanged") {
				ListBox list = (ListBox)control;
				if (list.SelectedIndex < 0) return;
				args = new object[] { list.SelectedIndex.ToString(b4p.cul), list.Text };
			}
			if (b4p.htSubs.Contains(subName)) ((Delegate)b4p.htSubs[subName]).DynamicInvoke(args);
		}
	}
	// A form the size of the screen, as on the device. Closing the main form ends the program; another
	// form is hidden, so that show() can open it again.
	public class CEnhancedForm : Form, IEnhancedControl {
		private b4p b4p;
		public Graphics graphics;
		public CEnhancedForm(b4p b4p)
		{
			this.b4p = b4p;
			StartPosition = FormStartPosition.Manual;
			Bounds = Screen.PrimaryScreen.Bounds;
			BackgroundImage = new Bitmap(Width, Height);
			graphics = Graphics.FromImage(BackgroundImage);
		}
		public string name {
			get { return Name; }
			set { Name = value; }
		}
		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this);
		}
		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, Name, eventName, subName);
		}
		// The first form shown is the main form, which b4p runs after start-up.
		public void show()
		{
			if (b4p.mainForm == null) b4p.mainForm = this;
			b4p.shownForm = this;
			Show();
			BringToFront();
		}
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (this == b4p.mainForm || b4p.quitFlag) return;
			e.Cancel = true;
			Hide();
		}
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (this == b4p.mainForm) b4p.CloseProgram();
		}
	}
	// A button that draws MyBitmap, stretched where imageMode is "cStretchImage", with its Text on top.
	// Where Transparent is set, b4p.transColor is left out of the picture.
	public class CEnhancedImageButton : Button, IEnhancedControl {
		private b4p b4p;
		private Bitmap bitmap;
		public string imageMode = "";
		public bool Transparent;
		public CEnhancedImageButton(b4p b4p)
		{
			this.b4p = b4p;
		}
		public string name {
			get { return Name; }
			set { Name = value; }
		}
		public Bitmap MyBitmap {
			get { return bitmap; }
			set { bitmap = value; Invalidate(); }
		}
		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this);
		}
		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, Name, eventName, subName);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			if (bitmap != null) {
				ImageAttributes attributes = new ImageAttributes();
				if (Transparent) attributes.SetColorKey(b4p.transColor, b4p.transColor);
				Rectangle area = imageMode == "cStretchImage" ? ClientRectangle : new Rectangle((Width - bitmap.Width) / 2, (Height - bitmap.Height) / 2, bitmap.Width, bitmap.Height);
				e.Graphics.DrawImage(bitmap, area, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, attributes);
			}
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}
	// A picture: MyImageMode "cCenterImage" centres it, "cStretchImage" stretches it.
	public class CEnhancedImage : PictureBox, IEnhancedControl {
		private b4p b4p;
		private string imageMode = "";
		public CEnhancedImage(b4p b4p)
		{
			this.b4p = b4p;
		}
		public string name {
			get { return Name; }
			set { Name = value; }
		}
		public Bitmap MyBitmap {
			get { return (Bitmap)Image; }
			set { Image = value; }
		}
		public string MyImageMode {
			get { return imageMode; }
			set {
				imageMode = value;
				SizeMode = value == "cCenterImage" ? PictureBoxSizeMode.CenterImage : value == "cStretchImage" ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal;
			}
		}
		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this);
		}
		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, Name, eventName, subName);
		}
	}
	public class CEnhancedButton : Button, IEnhancedControl {
		private b4p b4p;
		public CEnhancedButton(b4p b4p)
		{
			this.b4p = b4p;
		}
		public string name {
			get { return Name; }
			set { Name = value; }
		}
		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this);
		}
		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, Name, eventName, subName);
		}
	}
	public class CEnhancedListBox : ListBox, IEnhancedControl {
		private b4p b4p;
		public CEnhancedListBox(b4p b4p)
		{
			this.b4p = b4p;
		}
		public string name {
			get { return Name; }
			set { Name = value; }
		}
		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this);
		}
		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, Name, eventName, subName);
		}
	}
	public class CEnhancedTextBox : TextBox, IEnhancedControl {
		private b4p b4p;
		public CEnhancedTextBox(b4p b4p)
		{
			this.b4p = b4p;
		}
		public string name {
			get { return Name; }
			set { Name = value; }
		}
		public bool multiline {
			get { return Multiline; }
			set { Multiline = value; }
		}
		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this);
		}
		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, Name, eventName, subName);
		}
	}
	public class CEnhancedLabel : Label, IEnhancedControl {
		private b4p b4p;
		public CEnhancedLabel(b4p b4p)
		{
			this.b4p = b4p;
		}
		public string name {
			get { return Name; }
			set { Name = value; }
		}
		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this);
		}
		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, Name, eventName, subName);
		}
	}
}
