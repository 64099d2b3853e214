/*
 * Checks the first start with no saved URL and no connection: the one box, a form covering the
 * screen with its five buttons, and the 240-pixel default picture, which the panel's registry
 * value points to with Updated at 0.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests {
	[Fact]
	public void FirstStartShowsTheBoxThenTheFullScreenFormWithTheDefaultPicture()
	{
		// With Online off the probe fails, which gives the connection box.
		PictureServer.Shared.Online = false;
		using (Run run = new Run()) {
			Assert.Equal(new[] { "Unable to find a valid data connection." }, run.Boxes);
			Assert.Equal(Screen.PrimaryScreen.Bounds, run.Main.Bounds);
			string[] buttons = { "__main_xbutton", "__main_zoom", "__main_nextimage", "__main_previous", "__main_zoomreverse" };
			Assert.Equal(new[] { "X", "Zoom ++", "Next", "Prev", "Zoom --" }, buttons.Select(name => run.Get<Control>(name).Text));
			Assert.Equal(240, run.Width("__main_image1"));
			Assert.Equal(Run.Dir + "\\default.jpg", Run.Value("Software\\Microsoft\\CHome\\TitaniumWeather\\Page9", "PICTURES"));
			Assert.Equal(0, Run.Value("Software\\Microsoft\\CHome\\TitaniumWeather", "Updated"));
			run.Do(run.Main.Close);
			Assert.True(run.Ended(10000));
		}
	}
}
