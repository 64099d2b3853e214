// Stands in for the device's form library (FormLib.FormLib, FormLib.ContextMenu): a form that covers
// the screen, and a context menu on a control.
using System;
using System.Windows.Forms;

namespace FormLib {
	public class FormLib {
		private Form form;
		public FormLib(Form form, object program)
		{
			this.form = form;
		}
		// Under Xvfb no window manager maximises a form, so it is given the screen's bounds.
		public void FullScreen(bool noTitle, bool noMenu)
		{
			if (noTitle) form.FormBorderStyle = FormBorderStyle.None;
			form.Bounds = Screen.PrimaryScreen.Bounds;
		}
		public void AddContextMenu(object control, object menu)
		{
			((Control)control).ContextMenu = (System.Windows.Forms.ContextMenu)menu;
		}
	}
	// Click is raised with this object as the sender, and SelectedText holds the clicked item.
	public class ContextMenu {
		public event EventHandler Click;
		public string SelectedText = "";
		public System.Windows.Forms.ContextMenu Value = new System.Windows.Forms.ContextMenu();
		public void AddItem(string text)
		{
			Value.MenuItems.Add(text, delegate {
				SelectedText = text;
				if (Click != null) Click(this, EventArgs.Empty);
			});
		}
	}
}
