// Stands in for the device's hardware library (System.Hardware): only the call the program makes.
namespace System {
	public class Hardware {
		public void GCCollect()
		{
			GC.Collect();
		}
	}
}
