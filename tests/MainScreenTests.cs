/*
 * Tests of the main screen's buttons, dragging, layout and error box, each on a fresh Run, read
 * through its controls and message boxes. Picture widths from PictureServer, and from the
 * 240-pixel default picture, show which picture and zoom level each click left on screen.
 */
using System.Reflection;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

public class MainScreenTests {
	[Fact]
	public void NextDownloadsAMissingSlotWrapsPastTheLastAndPrevStopsOnSlotOne()
	{
		PictureServer.Shared.Version = 1;
		using (Run run = new Run(Run.Url(1), Run.Url(2))) {
			// Slot 1 was fetched at start-up at Version 1 (11); slot 2 has no file yet, so Next
			// fetches it at Version 2 (22) and leaves the zoomed picture for the plain one.
			Assert.Equal(11, run.Width("__main_image1"));
			PictureServer.Shared.Version = 2;
			run.Click("__main_zoom");
			run.Click("__main_nextimage");
			Assert.Equal(22, run.Width("__main_image1"));
			Assert.True(run.Read(() => run.Get<Control>("__main_image1").Visible && !run.Get<Control>("__main_image2").Visible));
			run.Click("__main_nextimage");
			// There is no URL past slot 2, so Next wraps to slot 1, still 11 from its file and not
			// fetched again; Prev on slot 1 stays there.
			Assert.Equal(11, run.Width("__main_image1"));
			run.Click("__main_previous");
			Assert.Equal(11, run.Width("__main_image1"));
			run.Click("__main_nextimage");
			run.Click("__main_previous");
			Assert.Equal(11, run.Width("__main_image1"));
			Assert.Empty(run.Boxes);
		}
	}

	[Fact]
	public void ZoomPlusCyclesTheLevelsAndZoomMinusStepsTheLevelFirst()
	{
		using (Run run = new Run()) {
			int[] widths = new int[7];
			for (int i = 0; i < 7; i++) {
				run.Click(i < 4 ? "__main_zoom" : "__main_zoomreverse");
				widths[i] = run.Width("__main_image2");
			}
			// With the 240-pixel default picture, Zoom ++ gives 2, 3, 1 and 2 times its width, and
			// Zoom -- then gives 1, 3 and 2 times.
			Assert.Equal(new[] { 480, 720, 240, 480, 240, 720, 480 }, widths);
			Assert.True(run.Read(() => !run.Get<Control>("__main_image1").Visible && run.Get<Control>("__main_image2").Visible));
		}
	}

	[Fact]
	public void DraggingEitherPictureMovesItWithThePointer()
	{
		using (Run run = new Run()) {
			foreach (string name in new[] { "__main_image1", "__main_image2" }) {
				Control image = run.Get<Control>(name);
				int left = image.Left, top = image.Top;
				run.Do(delegate {
					// Down at (10, 10) and a move to (30, 25) should move the control by (20, 15).
					Mouse(image, "OnMouseDown", 10, 10);
					Mouse(image, "OnMouseMove", 30, 25);
				});
				Assert.Equal(left + 20, image.Left);
				Assert.Equal(top + 15, image.Top);
			}
		}
	}

	private static void Mouse(Control control, string method, int x, int y)
	{
		// OnMouseDown and OnMouseMove are protected, so reflection calls them to raise the events
		// with the left button held.
		typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
	}

	[Fact]
	public void XPointsThePanelAtSlotOneAndEndsTheProgram()
	{
		using (Run run = new Run()) {
			run.Click("__main_xbutton");
			Assert.True(run.Ended(10000));
			// Even with no URL saved, X points the panel's picture at radar1.jpg and sets Updated
			// to 1.
			Assert.Equal(Run.Dir + "\\radar1.jpg", Run.Value("Software\\Microsoft\\CHome\\TitaniumWeather\\Page9", "PICTURES"));
			Assert.Equal(1, Run.Value("Software\\Microsoft\\CHome\\TitaniumWeather", "Updated"));
		}
	}

	[Fact]
	public void BothFormsAreScaledByTheScreensRatio()
	{
		using (Run run = new Run()) {
			Assert.Equal(new System.Drawing.Rectangle(240, 594, 120, 50), run.Get<Control>("__main_nextimage").Bounds);
			Assert.Equal(660, run.Get<Control>("__main_image1").Height);
			Assert.Equal(new System.Drawing.Rectangle(10, 80, 460, 470), run.Get<Control>("__radaroptions_urllist").Bounds);
			// A square form is scaled by its width as a portrait one is: 480 wide doubles it again.
			run.Do(delegate {
				run.Get<Control>("__radaroptions_form1").Bounds = new System.Drawing.Rectangle(0, 0, 480, 480);
				((Dbasic.b4p.del1)run.Program.htSubs["__autoadjust_run"])("RadarOptions.Form1");
			});
			Assert.Equal(new System.Drawing.Rectangle(20, 160, 920, 940), run.Get<Control>("__radaroptions_urllist").Bounds);
		}
	}

	[Fact]
	public void YesInTheErrorBoxGoesOnWithTheStoppedTimersRunningAgain()
	{
		using (Run run = new Run()) {
			// Made on the program's thread, with an interval too long to tick during the test.
			Timer timer = run.Read(() => new Timer { Interval = 100000, Enabled = true });
			run.Program.htControls.Add("timer", timer);
			bool enabledDuringBox = true;
			// Records the timer's state at each box shown from here on, so it ends with the state
			// at the last one.
			run.OnBox = delegate { enabledDuringBox = timer.Enabled; };
			run.Menu("Refresh all images");
			Assert.StartsWith("An error occurred on sub __main_context1_click.", run.Boxes[1]);
			// The timer in htControls is stopped while the error box is up, and runs again after
			// Yes with the program still going.
			Assert.False(enabledDuringBox);
			Assert.True(timer.Enabled);
			Assert.False(run.Ended(500));
		}
	}

	[Fact]
	public void NoInTheErrorBoxEndsTheProgram()
	{
		using (Run run = new Run()) {
			run.Answer = DialogResult.No;
			run.Menu("Refresh all images");
			Assert.True(run.Ended(10000));
		}
	}
}
