/*
 * Tests of the URL setup form reached through the Edit URLs menu item: choosing a list entry,
 * editing it, saving or cancelling it, and how the list, the saved URLs, the shown picture and the
 * soft keyboard follow.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Xunit;

public class SetupTests {
	private static string[] Items(Run run)
	{
		return run.Read(() => run.Get<ListBox>("__radaroptions_urllist").Items.Cast<object>().Select(item => item.ToString()).ToArray());
	}

	private static void Select(Run run, int index, string text)
	{
		run.Do(delegate {
			// Selecting runs the list's selectionchanged sub, which fills the edit box; the text
			// is set after it, so it replaces what the sub put there.
			run.Get<ListBox>("__radaroptions_urllist").SelectedIndex = index;
			if (text != null) run.Get<TextBox>("__radaroptions_urledit").Text = text;
		});
	}

	[Fact]
	public void UrlsAddedThroughThePlaceholderAreListedSavedAndFetched()
	{
		PictureServer.Shared.Version = 1;
		using (Run run = new Run()) {
			run.Menu("Edit URLs");
			Assert.Equal(new[] { "Add New URL" }, Items(run));
			Select(run, 0, null);
			Assert.Equal("Add New URL", run.Read(() => run.Get<TextBox>("__radaroptions_urledit").Text));
			Assert.True(run.Read(() => run.Get<Control>("__radaroptions_urledit").Visible && run.Get<Control>("__radaroptions_cancel").Visible && !run.Get<Control>("__radaroptions_urllist").Visible));
			run.Do(delegate { run.Get<TextBox>("__radaroptions_urledit").Text = Run.Url(1); });
			run.Click("__radaroptions_saveurl");
			// After the first save the placeholder sits at index 1, so selecting it adds a second
			// URL.
			Select(run, 1, Run.Url(2));
			run.Click("__radaroptions_saveurl");
			Assert.Equal(new[] { Run.Url(1), Run.Url(2), "Add New URL" }, Items(run));
			// The first box, shown before the edits, is left out.
			Assert.Equal(new[] { "URL has been saved.", "URL has been saved." }, run.Boxes.Skip(1));
			Assert.True(run.Read(() => run.Get<Control>("__radaroptions_urllist").Visible));

			Form setup = run.Get<Form>("__radaroptions_form1");
			run.Do(setup.Close);
			// Closing the setup form only hides it, so Edit URLs shows the same form again; it is
			// disposed once the program ends.
			Assert.False(setup.Visible || setup.IsDisposed);
			run.Click("__main_nextimage");
			// 21 is slot 2 at Version 1, fetched from the URL just saved.
			Assert.Equal(21, run.Width("__main_image1"));
			run.Menu("Edit URLs");
			Assert.True(setup.Visible);
			run.Do(run.Main.Close);
			Assert.True(run.Ended(10000));
			Assert.True(setup.IsDisposed);
		}
	}

	[Fact]
	public void CancelAndTheUntouchedPlaceholderSaveNothing()
	{
		using (Run run = new Run(Run.Url(1))) {
			run.Menu("Edit URLs");
			Select(run, 1, null);
			run.Click("__radaroptions_saveurl");
			Select(run, 0, Run.Url(3));
			run.Click("__radaroptions_cancel");
			// Saving the untouched placeholder and cancelling an edit leave the list, the registry
			// and the boxes as they were.
			Assert.Equal(new[] { Run.Url(1), "Add New URL" }, Items(run));
			Assert.True(run.Read(() => run.Get<Control>("__radaroptions_urllist").Visible));
			Assert.Equal(Run.Url(1), Run.Value("Software\\TitaniumWeather", "radar1"));
			Assert.Null(Run.Value("Software\\TitaniumWeather", "radar2"));
			Assert.Empty(run.Boxes);
		}
	}

	[Fact]
	public void TheEditBoxTurnsTheSoftKeyboardOnWhileItHasFocus()
	{
		using (Run run = new Run()) {
			run.Menu("Edit URLs");
			Select(run, 0, null);
			run.Do(delegate { run.Get<Control>("__radaroptions_urledit").Focus(); });
			// A new InputPanel reads the one state all InputPanels share, so it shows what the
			// program set.
			Assert.True(new InputPanel().Enabled);
			run.Do(delegate { run.Get<Control>("__radaroptions_saveurl").Focus(); });
			Assert.False(new InputPanel().Enabled);
		}
	}
}
