// Stands in for the device's registry library (Registry.Registry), on Microsoft.Win32.Registry, which
// Mono keeps in files (MONO_REGISTRY_PATH chooses the folder of the local machine's keys).
using Microsoft.Win32;

namespace Registry {
	public class Registry {
		private RegistryKey root;
		// The Win32 handles of the root keys: 0x80000002 is the local machine.
		public void RootKey(uint handle)
		{
			root = RegistryKey.OpenBaseKey((RegistryHive)unchecked((int)handle), RegistryView.Default);
		}
		// A missing key or value gives null.
		public object GetValue(string subKey, string name)
		{
			using (RegistryKey key = root.OpenSubKey(subKey)) {
				return key == null ? null : key.GetValue(name);
			}
		}
		public void SetStringValue(string subKey, string name, string value)
		{
			using (RegistryKey key = root.CreateSubKey(subKey)) {
				key.SetValue(name, value, RegistryValueKind.String);
			}
		}
		public void SetDWordValue(string subKey, string name, int value)
		{
			using (RegistryKey key = root.CreateSubKey(subKey)) {
				key.SetValue(name, value, RegistryValueKind.DWord);
			}
		}
	}
}
