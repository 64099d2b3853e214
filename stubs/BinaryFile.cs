// Stands in for the device's binary file library (BinaryFile.BinaryFile): byte arrays read from and
// written to a stream.
using System.IO;

namespace BinaryFile {
	public class BinaryFile {
		private Stream stream;
		// The flag is not used by the two calls the program makes.
		public BinaryFile(Stream stream, bool flag)
		{
			this.stream = stream;
		}
		// Returns the count read, 0 at the end of the stream.
		public int ReadBytes(byte[] buffer, int count)
		{
			return stream.Read(buffer, 0, count);
		}
		public void WriteBytes(byte[] buffer, int index, int count)
		{
			stream.Write(buffer, index, count);
		}
	}
}
