/*
 * Tests of fetching the radar pictures: each test starts the program with saved URLs through Run,
 * changes PictureServer's Version between fetches, and checks the shown picture's width, the saved
 * radarN.jpg files and the message boxes. A width of 10 * slot + Version tells which fetch a
 * picture came from: slot 1 at Version 1 is 11 wide, slot 2 at Version 2 is 22.
 */
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

public class DownloadTests {
	private static int FileWidth(int slot)
	{
		// The file is read into memory first, so the Bitmap holds no lock on it while the program
		// may write it again.
		using (Bitmap picture = new Bitmap(new MemoryStream(File.ReadAllBytes(Path.Combine(Run.Dir, "radar" + slot + ".jpg"))))) {
			return picture.Width;
		}
	}

	[Fact]
	public void RefreshThisImageFetchesTheShownSlotAgain()
	{
		PictureServer.Shared.Version = 1;
		using (Run run = new Run(Run.Url(1), Run.Url(2))) {
			run.Click("__main_nextimage");
			PictureServer.Shared.Version = 2;
			run.Menu("Refresh this image");
			// Next fetched slot 2 at Version 1 (21); 22 shows the refresh fetched it again at
			// Version 2, while slot 1's file stays at 11.
			Assert.Equal(22, run.Width("__main_image1"));
			Assert.Equal(11, FileWidth(1));
		}
	}

	[Fact]
	public void RefreshAllImagesFetchesEverySavedSlotAndShowsTheFirst()
	{
		PictureServer.Shared.Version = 1;
		using (Run run = new Run(Run.Url(1))) {
			// Slot 3 is saved only after start-up, so Refresh all reads the saved URLs when it
			// runs; slot 2 has none and gets no file.
			Run.SetUrl(3, Run.Url(3));
			PictureServer.Shared.Version = 2;
			run.Menu("Refresh all images");
			Assert.Equal(12, run.Width("__main_image1"));
			Assert.Equal(32, FileWidth(3));
			Assert.False(File.Exists(Path.Combine(Run.Dir, "radar2.jpg")));
		}
	}

	[Fact]
	public void ADownloadCutOffMidCopyLetsTheNextDownloadRun()
	{
		// Answers every request with the start of a long body, then resets the connection.
		TcpListener cut = new TcpListener(IPAddress.Loopback, 0);
		cut.Start();
		new Thread(delegate () {
			while (true) {
				using (Socket socket = cut.AcceptSocket()) {
					socket.Receive(new byte[4096]);
					socket.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 100000\r\n\r\n" + new string('x', 1000)));
					Thread.Sleep(200);
					// Zero linger makes disposing the socket a reset; the 200 ms before it leaves
					// the partial body time to reach the client.
					socket.LingerState = new LingerOption(true, 0);
				}
			}
		}) { IsBackground = true }.Start();
		PictureServer.Shared.Version = 1;
		using (Run run = new Run(Run.Url(1))) {
			// The cut download shows the error box, which Run answers with Yes, so the program
			// goes on.
			Run.SetUrl(1, "http://127.0.0.1:" + ((IPEndPoint)cut.LocalEndpoint).Port + "/");
			run.Menu("Refresh this image");
			Assert.StartsWith("An error occurred on sub __main_downloadfile.", run.Boxes[0]);
			Run.SetUrl(1, Run.Url(1));
			PictureServer.Shared.Version = 2;
			run.Menu("Refresh this image");
			// 12 is slot 1 at Version 2, so the download after the cut one ran to its end.
			Assert.Equal(12, run.Width("__main_image1"));
		}
	}

	[Fact]
	public void AFailedDownloadKeepsTheFileAndSaysWhetherTheProbeHostAnswers()
	{
		PictureServer.Shared.Version = 1;
		using (Run run = new Run(Run.Url(1))) {
			Run.SetUrl(1, PictureServer.Shared.Url + "missing");
			// The missing path gives 404 both times; only the probe, which answers while Online is
			// set, differs, so each refresh shows its own message.
			PictureServer.Shared.Online = true;
			run.Menu("Refresh this image");
			PictureServer.Shared.Online = false;
			run.Menu("Refresh this image");
			Assert.Equal(new[] { "Unable to download file. The server might be experiencing difficulties or URL may be invalid.",
				"Unable to find a valid data connection." }, run.Boxes);
			Assert.Equal(11, FileWidth(1));
		}
	}
}
