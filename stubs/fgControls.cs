// Stands in for the device's control library (fgControls.fgControls.fgMouseEvents): while Movable is
// set, dragging the control with the left button moves it with the pointer.
using System.Drawing;
using System.Windows.Forms;

namespace fgControls.fgControls {
	public class fgMouseEvents {
		public bool Movable;
		private Point start;
		// The flag is not used by the calls the program makes.
		public fgMouseEvents(object control, bool flag)
		{
			Control target = (Control)control;
			target.MouseDown += delegate(object sender, MouseEventArgs e) { start = e.Location; };
			// The pointer's position is relative to the control, so the grabbed point stays at start.
			target.MouseMove += delegate(object sender, MouseEventArgs e) {
				if (!Movable || e.Button != MouseButtons.Left) return;
				target.Left += e.X - start.X;
				target.Top += e.Y - start.Y;
			};
		}
	}
}
