/*
 * Drives the plug-in through AppPlugin against the site its worker reads, with every pause set to
 * zero. Run starts a run and waits until the session stops processing, then returns the saved lead
 * ids in order. Settings opens the settings form on a given AppSettings. Field reads that form's
 * private controls by reflection, so tests can edit them and check what reaches the settings.
 */
using Obsalin;
using Serenity;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class Tests
{
	static AppPlugin Plugin(string keyword)
	{
		// Zero intervals make every Pause a zero-length delay; the shared settings are replaced
		// before the worker is built, so its session takes them.
		BaseConfig<AppSettings>.Current = new AppSettings { IntervalListMin = 0, IntervalListMax = 0,
			IntervalNextPageMin = 0, IntervalNextPageMax = 0, IntervalDetailMin = 0, IntervalDetailMax = 0 };
		var plugin = new AppPlugin(new Account { Code = "AR", Id = 7 }, new Form());
		plugin.FrmPlugin.Keyword.Text = keyword;
		return plugin;
	}

	// The run goes on through the worker's message queue, as on the host's window.
	static string Run(AppPlugin plugin, bool stop = false)
	{
		plugin.Start();
		if (stop) plugin.Stop();
		while (plugin.FrmPlugin.Session.IsProcessing) Application.DoEvents();
		return string.Join(" ", plugin.FrmPlugin.Session.Results.Select(lead => lead.Id));
	}

	static FrmOlxComArSetting Settings(AppSettings cfg)
	{
		var form = new FrmOlxComArSetting(new AppSession("AR", "", cfg));
		form.Show();
		return form;
	}

	static T Field<T>(Form form, string name)
	{
		return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	[Fact]
	public void LoadNamesThePluginAndGivesTheTemplate()
	{
		var plugin = Plugin("");
		// The name is the account code, any one character, then the id.
		Assert.Matches("^AR.7$", plugin.Name());
		Assert.Contains(plugin.FrmPlugin, plugin.PluginForm().Controls.Cast<Control>());
	}

	[Fact]
	public void GatherInsertsThenUpdates()
	{
		var plugin = Plugin("bici");
		var session = plugin.FrmPlugin.Session;
		Assert.Equal("1 2 4 5", Run(plugin));
		Assert.Equal("Luis Perez", session.Results[1].Name);
		Assert.Equal(4, session.JmlInsert);
		// ListIds survives between runs, so the same four ids come back as updates.
		Run(plugin);
		Assert.Equal(4, session.JmlUpdate);
	}

	[Fact]
	public void RunFollowsLimitAndFilters()
	{
		var plugin = Plugin("bici");
		var session = plugin.FrmPlugin.Session;
		session.TargetLimit = 2;
		Assert.Equal("1 2", Run(plugin));
		session.TargetLimit = 10;
		session.Cfg.FilterUrls = "\r\n/item/2\r\n";
		Assert.Equal("1 4 5", Run(plugin));
		session.Cfg.FilterUrls = "";
		session.Cfg.IsSaveOnlyHasPhone = true;
		Assert.Equal("1 2 5", Run(plugin));
		session.Cfg.IsSaveOnlyHasPhone = false;
		session.Cfg.FilterPhoneInitial = "11";
		Assert.Equal("1", Run(plugin));
		// JmlIgnored is not reset between runs: 0 (limit) + 1 (/item/2) + 1 (no phone) + 3
		// (initials) = 5.
		Assert.Equal(5, session.JmlIgnored);
	}

	[Fact]
	public void SiteThatDoesNotAnswerIsLogged()
	{
		var url = Environment.GetEnvironmentVariable("OLX_URL");
		Environment.SetEnvironmentVariable("OLX_URL", "http://127.0.0.1:1");
		var plugin = Plugin("bici");
		// The base address is read when the worker is built, so the variable can be restored right
		// after.
		Environment.SetEnvironmentVariable("OLX_URL", url);
		Assert.Equal("", Run(plugin));
		// The failed first request leaves exactly one log line, and no page line.
		Assert.Single(plugin.FrmPlugin.Session.Logs);
	}

	[Fact]
	public void StopClosesTheWorkerAndEndsTheRun()
	{
		var plugin = Plugin("bici");
		// Stop runs as soon as Start yields; the disposed worker makes IsDone true before any lead
		// is saved.
		Assert.Equal("", Run(plugin, true));
		Assert.True(plugin.FrmPlugin.IsDisposed);
	}

	[Fact]
	public void ResetCountSetsTheCountsTo0()
	{
		var plugin = Plugin("casco");
		Run(plugin);
		plugin.ResetCount();
		Assert.Equal(0, plugin.FrmPlugin.Session.JmlInsert);
	}

	[Fact]
	public void SettingsShowAndKeepTheEdits()
	{
		var cfg = new AppSettings();
		var form = Settings(cfg);
		Assert.Equal(BaseConfig<CT>.Current.Filters, form.Controls[0].Controls[1].Text);
		Field<TextBox>(form, "Password").Text = "secret";
		Field<TextBox>(form, "IntervalDetailMax").Text = "9";
		Field<TextBox>(form, "IntervalDetailMin").Text = "x";
		Field<TextBox>(form, "FilterUrls").Text = "/item/2";
		form.Close();
		// The unparsable "x" leaves IntervalDetailMin at its default 1, while the other edits have
		// reached cfg once the form has closed.
		Assert.Equal("9 1 /item/2", $"{cfg.IntervalDetailMax} {cfg.IntervalDetailMin} {cfg.FilterUrls}");
		Assert.NotEqual("secret", cfg.Password);
		// The stored password differs from the typed text, yet a new settings form shows it as
		// typed.
		Assert.Equal("secret", Field<TextBox>(Settings(cfg), "Password").Text);
	}

	[Fact]
	public void PhoneFormatOnlyWithPhoneAndInitialsReachTheSettings()
	{
		var cfg = new AppSettings();
		var form = Settings(cfg);
		Field<ComboBox>(form, "PhoneFormat").SelectedIndex = 1;
		Field<CheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
		Field<TextBox>(form, "FilterPhoneInitial").Text = "11";
		// These three values reach cfg through their change handlers, without the form being
		// closed.
		Assert.Equal("011 15 1234-5678 True 11", $"{cfg.PhoneFormat} {cfg.IsSaveOnlyHasPhone} {cfg.FilterPhoneInitial}");
		Assert.Contains("11", Field<Label>(form, "FilterPhoneInitialInfo").Text);
	}

	[Fact]
	public void ResetShowsTheDefaults()
	{
		var form = Settings(new AppSettings { IntervalListMax = 8, Username = "ana" });
		Field<Button>(form, "BtnReset").PerformClick();
		// Reset fills the controls with a fresh AppSettings' values, so IntervalListMax shows its
		// default and Username is empty.
		Assert.Equal(new AppSettings().IntervalListMax + " ", Field<TextBox>(form, "IntervalListMax").Text + " " + Field<TextBox>(form, "Username").Text);
	}
}
