using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

public class OnlineTests
{
	const string UpdateText = "A new version is out: more worlds!";
	const string UpdateLink = "http://store.example/app/update";

	// The version page: the version on line 5, the message and its link on 6 and 7, a line to log on 8, the marker on 9.
	static string VersionPage(string version, string marker = "kelro_the_greatest_ever")
	{
		return "<html>\n<head><title>Version</title></head>\n<body>\n<pre>\n\n" + version + "\n" + UpdateText + "\n" + UpdateLink
			+ "\nversion page " + version + "\n" + marker + "\n</pre>\n</body></html>\n";
	}

	// The tuning page: the hearts timer limit, the hearts per charge and the charge time on lines 6, 8 and 10, the
	// marker third from the end.
	static string ValuesPage(int limit, int reward, int chargeTime, string marker = "casey_the_greatest_ever")
	{
		return "<html>\n<head><title>Values</title></head>\n<body>\n<pre>\n\nHeartsTimerStartLimit\n" + limit + "\nTimeReward\n" + reward
			+ "\nHeartsChargeTime\n" + chargeTime + "\n" + marker + "\n</pre></body></html>\n";
	}

	static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// Serves the two pages on 127.0.0.1 until disposed.
	sealed class PageServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		public readonly string Address;

		public PageServer(string version, string values)
		{
			var pages = new Dictionary<string, string> { ["/DC_Data/DC_Version.html"] = version, ["/DC_Data/DC_Values.html"] = values };
			Address = "http://127.0.0.1:" + FreePort();
			listener.Prefixes.Add(Address + "/");
			listener.Start();
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext c = listener.GetContext();
						byte[] body = Encoding.UTF8.GetBytes(pages.TryGetValue(c.Request.Url.AbsolutePath, out string p) ? p : "not found");
						c.Response.StatusCode = p != null ? 200 : 404;
						c.Response.OutputStream.Write(body, 0, body.Length);
						c.Response.Close();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
		}

		public void Dispose() { listener.Close(); }
	}

	static string Pref(GameSession game, string key)
	{
		Match m = Regex.Match(game.Do("prefs"), "^" + key + " = (.*)$", RegexOptions.Multiline);
		return m.Success ? m.Groups[1].Value : null;
	}

	static string ServerValues(GameSession game) { return Encoding.UTF8.GetString(Convert.FromBase64String(Pref(game, "ServerValues"))); }

	// J26: at boot the version page gives the update message for a newer version, and the tuning page's values are
	// used and saved.
	[Fact]
	public void NewerVersionShowsTheUpdateMessageAndTuningValuesAreUsedAndSaved()
	{
		using (var server = new PageServer(VersionPage("1.2"), ValuesPage(20, 2, 600)))
		using (var game = new GameSession(null, server.Address))
		{
			game.Do("wait 5");
			Assert.Contains("Alert: " + UpdateText + "\nAlert link: " + UpdateLink, game.Output);
			Assert.Equal(20, game.Get("Game_Controller_Script", "HeartsTimerStartLimit"));
			Assert.Equal(600, game.Get("Game_Controller_Script", "HeartsChargeTime"));
			Assert.Equal("20|2|600|", ServerValues(game));
		}
	}

	// J27: the like invitation's Like logs in and opens the partner page; back in the game a confirmed like gives the
	// three free costume pieces and the notice.
	[Fact]
	public void LikeLogsInOpensThePartnerPageAndAConfirmedLikeGivesTheGift()
	{
		using (var game = new GameSession())
		{
			string liked = game.Do("wait 5", "tap FacebookLike_Menu(Clone)/Like_Button");
			Assert.Contains("Facebook login dialog (email,user_likes): logged in", liked);
			Assert.Contains("OpenURL http://www.studio.example/DR/partner.html", liked);
			game.Call("Facebook", "setPageLikedForTest", true);
			game.Do("pause", "resume");
			Assert.Equal("1", Pref(game, "giftGiven"));
			Assert.DoesNotContain("tap: no", game.Do("tap PaidGamePopup_Menu(Clone)/OK_Button"));
			string shop = game.Do("tap MainMenu/MM_Shop", "wait 3", "show Item_20", "show Item_23", "show Item_26");
			foreach (string piece in new[] { "Item_20", "Item_23", "Item_26" })
				Assert.Contains(piece + "/FreeCross/FreeItem_text: ", shop);
		}
	}

	// The update check: a page without its marker line is ignored, and so is the tuning page without its own.
	[Fact]
	public void PagesWithAWrongMarkerAreIgnored()
	{
		using (var server = new PageServer(VersionPage("1.2", "someone_else"), ValuesPage(20, 2, 600, "someone_else")))
		using (var game = new GameSession(null, server.Address))
		{
			game.Do("wait 5");
			Assert.DoesNotContain("Alert:", game.Output);
			Assert.Contains("File Not Found!!!", game.Output);
			Assert.Equal("15|3|900|", ServerValues(game));
		}
	}

	// A version page that names the game's own version gives no message.
	[Fact]
	public void SameVersionGivesNoMessage()
	{
		using (var server = new PageServer(VersionPage("1.1"), ValuesPage(20, 2, 600)))
		using (var game = new GameSession(null, server.Address))
		{
			game.Do("wait 5");
			Assert.Contains("version page 1.1", game.Output);
			Assert.DoesNotContain("Alert:", game.Output);
		}
	}

	// An older version gives no message on a phone whose language writes decimals with a comma and groups with a dot.
	[Fact]
	public void OlderVersionGivesNoMessageInACommaDecimalLanguage()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			using (var server = new PageServer(VersionPage("1.0.5"), ValuesPage(20, 2, 600)))
			using (var game = new GameSession(null, server.Address))
			{
				game.Do("wait 5");
				Assert.Contains("version page 1.0.5", game.Output);
				Assert.DoesNotContain("Alert:", game.Output);
			}
		}
		finally { CultureInfo.CurrentCulture = culture; }
	}

	// With the server gone both reads log their error, the saved tuning values stay in use and the menu works.
	[Fact]
	public void ServerErrorIsLoggedAndPlayGoesOnWithTheSavedValues()
	{
		string prefs = GameSession.NewPrefsFile();
		using (var server = new PageServer(VersionPage("1.1"), ValuesPage(20, 2, 600)))
		using (var game = new GameSession(prefs, server.Address))
			game.Do("wait 5", "key Escape", "quit");
		using (var game = new GameSession(prefs, "http://127.0.0.1:" + FreePort()))
		{
			string boot = game.Do("wait 5");
			Assert.Contains("UpdateVariablesFromServer Error: ", boot);
			Assert.Contains("Update Checker Error: ", boot);
			Assert.Equal(600, game.Get("Game_Controller_Script", "HeartsChargeTime"));
			Assert.Contains("Flurry event: Shop opened", game.Do("tap MainMenu/MM_Shop"));
		}
	}

	static bool Invited(GameSession game) { return !game.Do("show FacebookLike_Menu(Clone)").Contains("show: no"); }

	// The like invitation shows at the first menu visit and again 4 to 7 visits later; OK and Escape close it.
	[Fact]
	public void LikeInvitationComesBackAfterAFewMenuVisits()
	{
		string prefs = GameSession.NewPrefsFile();
		using (var game = new GameSession(prefs))
		{
			game.Do("wait 5");
			Assert.True(Invited(game));
			// A tap away from its buttons presses neither.
			Assert.DoesNotContain("login", game.Do("tap 480 320", "tap 860 80"));
			Assert.True(Invited(game));
			game.Do("tap FacebookLike_Menu(Clone)/OK_Button");
			Assert.False(Invited(game));
			Assert.Contains("Flurry event: Shop opened", game.Do("tap MainMenu/MM_Shop"));
		}
		int next = int.Parse(Regex.Match(File.ReadAllText(prefs), @"showFrequancy\t(\d+)").Groups[1].Value);
		Assert.InRange(next, 4, 7);
		for (int visit = 1; visit <= next; visit++)
			using (var game = new GameSession(prefs))
			{
				game.Do("wait 5");
				Assert.Equal(visit == next, Invited(game));
				game.Do("key Escape");
				Assert.False(Invited(game));
			}
	}

	// A confirmed like gives the gift once: a later like check gives no second notice, and the invitation is not
	// shown again.
	[Fact]
	public void TheGiftIsGivenOnce()
	{
		string prefs = GameSession.NewPrefsFile();
		using (var game = new GameSession(prefs))
		{
			game.Do("wait 5", "tap FacebookLike_Menu(Clone)/Like_Button");
			game.Call("Facebook", "setPageLikedForTest", true);
			Assert.DoesNotContain("tap: no", game.Do("resume", "tap PaidGamePopup_Menu(Clone)/OK_Button"));
			Assert.Contains("tap: no", game.Do("resume", "tap PaidGamePopup_Menu(Clone)/OK_Button"));
		}
		for (int visit = 1; visit <= 8; visit++)
			using (var game = new GameSession(prefs))
			{
				game.Do("wait 5");
				Assert.False(Invited(game));
			}
	}
}
