// Stands in for Microsoft.WindowsCE.Forms.InputPanel, the device's soft keyboard. The device has one
// keyboard, so every InputPanel shares its state; nothing is shown on a desktop.
namespace Microsoft.WindowsCE.Forms {
	public class InputPanel {
		private static bool enabled;
		public bool Enabled {
			get { return enabled; }
			set { enabled = value; }
		}
	}
}
