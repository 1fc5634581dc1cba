/*
 * The worker form: its run reads the site's ads matching the keyword into the session's results,
 * counts and logs. The site is olx.com.ar, or the address in the environment variable OLX_URL.
 */
using AngleSharp.Dom;
using AngleSharp.Html.Parser;
using Serenity;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
	/// <summary>
	/// Start pages through the keyword's list, Read fetches each ad and sorts its lead into
	/// inserted, updated or ignored, and ShowCount refreshes the counts line after each ad.
	/// </summary>
	public class FrmOlxComAr : Form
	{
		public AppSession Session {get; set;}
		public readonly UITextBox Keyword = new UITextBox();
		readonly UISymbolButton BtnOptions = new UISymbolButton { Text = "Options", Left = 110 };
		readonly ListBox List = new ListBox { Top = 30, Size = new Size(500, 300) };
		readonly UILabel Counts = new UILabel { Top = 335, Width = 500 };
		/// <summary>
		/// OLX_URL is read once, when the form is built, so later changes to the variable do not
		/// reach this form.
		/// </summary>
		readonly HttpClient Http = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("OLX_URL") ?? "https://www.olx.com.ar") };
		readonly Random Rnd = new Random();

		public FrmOlxComAr(Account account, dynamic frmMenu)
		{
			Session = new AppSession(account.Code, account.Name, BaseConfig<AppSettings>.Current);
			Size = new Size(520, 400);
			Controls.AddRange(new Control[] { Keyword, BtnOptions, List, Counts });
			BtnOptions.Click += (s, e) => new FrmOlxComArSetting(Session).ShowDialog();
			ShowCount();
		}

		public async Task Start()
		{
			// IsProcessing is set before the first await, so a Start during a run returns at once.
			if (Session.IsProcessing) return;
			Session.IsProcessing = true;
			Session.SearchKeyword = Keyword.Text;
			// Results and logs restart empty, but the counters and ListIds carry over between
			// runs.
			Session.SetData(new List<Lead>(), new List<Log>());
			Session.Targets.Clear();
			List.Items.Clear();
			AppSettings cfg = Session.Cfg;
			try
			{
				await Pause(cfg.IntervalListMin, cfg.IntervalListMax);
				// IsDone is checked before every page and again before every ad.
				for (Session.Page = 1; !IsDone(); Session.Page++)
				{
					if (Session.Page > 1) await Pause(cfg.IntervalNextPageMin, cfg.IntervalNextPageMax);
					var page = await Get($"/list?q={Uri.EscapeDataString(Session.SearchKeyword)}&page={Session.Page}");
					// Ids come from data-id, and each href is resolved against the base address,
					// so relative links become absolute urls.
					var targets = page.QuerySelectorAll("a.ad").Select(a => new LeadTarget { Id = a.GetAttribute("data-id"),
						Url = new Uri(Http.BaseAddress, a.GetAttribute("href")).ToString() }).ToList();
					AddLog($"Page {Session.Page}: {targets.Count} ads");
					if (targets.Count == 0) break;
					Session.Targets.AddRange(targets);
					foreach (var target in targets)
					{
						if (IsDone()) break;
						await Read(target, cfg);
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, such as an unreachable site, ends the run with one log line holding
				// its message.
				AddLog(ex.Message);
			}
			Session.IsProcessing = false;
		}

		async Task Read(LeadTarget target, AppSettings cfg)
		{
			// Lines are split on '\n' and trimmed, so "\r\n/item/2\r\n" leaves only "/item/2"; a
			// matching target is ignored with no pause or fetch.
			if (cfg.FilterUrls.Split('\n').Any(url => url.Trim() != "" && target.Url.Contains(url.Trim())))
			{
				Session.JmlIgnored++;
				ShowCount();
				return;
			}
			await Pause(cfg.IntervalDetailMin, cfg.IntervalDetailMax);
			var page = await Get(target.Url);
			var lead = new Lead
			{
				Id = target.Id,
				Name = page.QuerySelector(".name")?.TextContent.Trim() ?? "",
				Phone = page.QuerySelector(".phone")?.TextContent.Trim() ?? "",
				Url = target.Url
			};
			var initials = cfg.FilterPhoneInitial.Split(new[] { "䪵".SERT(6245006) }, StringSplitOptions.None).Where(i => i != "");
			// && binds before ||: the lead is ignored when a phone is required but empty, or when
			// initials are set and the phone starts with none of them, e.g. "11" rejects "+54 9 11
			// 1234-5678".
			if (cfg.IsSaveOnlyHasPhone && lead.Phone == "" || cfg.FilterPhoneInitial != "" && !initials.Any(i => lead.Phone.StartsWith(i)))
			{
				Session.JmlIgnored++;
			}
			else
			{
				// A known id counts as an update, yet the lead still joins Results.
				if (Session.ListIds.Contains(lead.Id))
				{
					Session.JmlUpdate++;
				}
				else
				{
					Session.JmlInsert++;
					Session.ListIds.Add(lead.Id);
				}
				Session.Results.Add(lead);
				List.Items.Add($"{lead.Name}  {lead.Phone}  {lead.Url}");
			}
			ShowCount();
		}

		async Task<IDocument> Get(string url)
		{
			return new HtmlParser().ParseDocument(await Http.GetStringAsync(url));
		}

		Task Pause(int min, int max)
		{
			// Next's upper bound is exclusive, hence max + 1; a min and max of 0 give no delay.
			return Task.Delay(Rnd.Next(min, max + 1) * 1000);
		}

		bool IsDone()
		{
			// A disposed form counts as done, so closing the worker ends the run at its next
			// check.
			return Session.Results.Count >= Session.TargetLimit || IsDisposed;
		}

		void AddLog(string message)
		{
			Session.Logs.Add(new Log { Message = message });
			List.Items.Add(message);
		}

		public void ResetCount()
		{
			Session.JmlInsert = 0;
			Session.JmlUpdate = 0;
			Session.JmlIgnored = 0;
			ShowCount();
		}

		void ShowCount()
		{
			Counts.Text = $"Inserted: {Session.JmlInsert}   Updated: {Session.JmlUpdate}   Ignored: {Session.JmlIgnored}";
		}
	}
}
