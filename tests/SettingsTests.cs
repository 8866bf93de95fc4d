/*
 * Plays the settings, interface, banner and admin-panel jobs through HostTests.Play. Several run
 * two or three times on the same data folder, so a later run reads back what an earlier one saved
 * or cached. Checks read the `show` screens and the log lines the host prints for calls out of the
 * game, such as opened links, analytics, sounds, ads, share intents and banner requests. Job21
 * also reads the saved playerprefs file, sets the host's culture for one run and plays one run on
 * a release build made by ReleaseHost.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Jobs 18 to 21: settings, messages and the rest of the interface, banner ads, the admin panel (HostTests).</summary>
public class SettingsTests : HostTests
{
	private const string Panel = "Option/PanelOption/Settings/";
	private const string Back = "Controller/PanelAdmin/Back/";
	private const string Continue = "tap Menu/PanelMenu/BtnContinue\nwait 2.5\n";
	/// <summary>
	/// Admin HP slider to 0, then the death panel's respawn.
	/// </summary>
	private const string Die = Admin + "slide " + Back + "SliderHP 0\ntap " + Back + "BtnClose\ntap Controller/PanelDie/BtnRespawn\n";

	/// <summary>Every control reaches the game and shows its stored value again, after a reopen and a restart.</summary>
	[Fact]
	public void Job18_SettingsReachTheGameAndAreKept()
	{
		// Screens: 0 the camera rig after a 10-pixel drag, 1 music, 2 the whole scene, 3 Players
		// after moving to bed before building, 4 the settings, 5 Players after placing item 18 and
		// moving to bed. The run ends with save and exit so the next Play can continue it.
		string output = Play(Start + Create(1, false) + Settings + "slide " + Panel + "SliderMusic 0.3\nslide " + Panel + "SliderSound 0.5\n"
			+ "slide " + Panel + "SliderSensitivity 0\ntoggle " + Panel + "ToggleFog off\ntoggle " + Panel + "ToggleAutoTarget off\nslide " + Panel + "SliderAutoDistance 1\n"
			+ "tap " + Panel + "ToggleHardcore\ntap " + Panel + "BtnLanguage\ntap " + Panel + "BtnYoutube\ntap Option/PanelOption/BtnClose\n"
			+ "press Controller/TouchArea\ndrag Controller/TouchArea 10 0\nrelease Controller/TouchArea\nshow CameraRig\nshow Music\nshow\n"
			+ Admin + "type " + Back + "Gold 5\ntap " + Back + "BtnSetGold\ntap " + Back + "BtnTeleportPosition\ntap " + Back + "BtnClose\n"
			+ Settings + "tap " + Panel + "BtnMoveToBed\nshow Players\nshow Option/PanelOption/Settings\n" + Admin + "tap " + Back + "BtnTeleportPosition\ntap " + Back + "BtnClose\n"
			+ AddItem(18, 1) + "tap Controller/HUD/BtnBuild\ntap Controller/PanelSavePosition/BtnYes\n" + Admin + "pick " + Back + "PositionDropDown 1\n"
			+ "tap " + Back + "BtnTeleportPosition\ntap " + Back + "BtnClose\n" + Settings + "tap " + Panel + "BtnMoveToBed\nshow Players\ntap " + Panel + "BtnSaveExit\n");
		Assert.Contains("OpenURL: https://www.youtube.com/", output);
		Assert.Contains("Analytics: set_difficult HARD", output);
		// At sensitivity 0 the 10-pixel drag is expected to leave the rig at yaw 10.
		Assert.Contains("CameraRig at (100, 0, 100) turned (0, 10, 0)", Screen(output, 0));
		Assert.Contains("Music [audio 0.3]", Screen(output, 1));
		// A bare show dumps the whole scene, and its first line after the command reads (no fog)
		// once fog is off; \r is dropped so the check holds with either line ending.
		Assert.StartsWith("show\n(no fog)", Screen(output, 2).Replace("\r", ""));
		// A later step plays BuyItem, logged at the sound slider's 0.5.
		Assert.Contains("Sound: BuyItem at 0.5", output);
		// Moving to bed before building anything is expected to leave the player at (100, 0, 100).
		Assert.Contains("Player(Clone) at (100, 0, 100)", Screen(output, 3));
		// Shared by both runs: every control keeps the value set above, listed in dump order.
		const string Kept = @"BtnLanguage \[image Russian\][\s\S]*ToggleHardcore \[toggle on\][\s\S]*SliderAutoDistance \[slider 1\][\s\S]*SliderMusic \[slider 0.3\]\s+"
			+ @"SliderSound \[slider 0.5\]\s+SliderSensitivity \[slider 0\]\s+ToggleFog \[toggle off\][\s\S]*ToggleAutoTarget \[toggle off\][\s\S]*QualityText ""Среднее""";
		Assert.Matches(Kept, Screen(output, 4));
		// After building item 18, saving the position and teleporting to position 1, moving to bed
		// is expected to put the player at (20, 0, 180).
		Assert.Contains("Player(Clone) at (20, 0, 180)", Screen(output, 5));

		// A second process on the same data folder continues the saved game; the settings must
		// come back unchanged, and the statistics name is shown in the language picked by
		// BtnLanguage.
		output = Play(Start + Continue + Settings + "show Option/PanelOption/Settings\ntap Option/PanelOption/Tabs/TabPlayer\nshow Option/PanelOption/Player/Statistics\n");
		Assert.Matches(Kept, Screen(output, 0));
		Assert.Contains("Name_0 \"Здоровье\"", Screen(output, 1));
	}

	/// <summary>The after-resurrect notice until "don't show again"; share, news, offers, the rewarded-ad timer, the
	/// blinking hint and the tame button that faces the camera.</summary>
	[Fact]
	public void Job19_MessagesAndTheRestOfTheInterface()
	{
		// Screens: 0 the after-resurrect notice, 1 the HUD after a second death with the notice
		// turned off, 2 the share text, 3 and 4 news before and after opening, 5 the offer, 6 and
		// 7 the rewarded chest 1 s and 301 s after the ad, 8 the animals, 9 to 20 the inventory
		// button every half second.
		string output = Play(Start + Create(1, false) + Die + "show Controller/PanelAfterResurrect\ntoggle Controller/PanelAfterResurrect/ToggleNotShow on\n"
			+ "tap Controller/PanelAfterResurrect/BtnClose\n" + Die + "show Controller\ntap Controller/HUD/BtnShare\nshow Controller/PanelShare/Text\n"
			+ "tap Controller/PanelShare/BtnShare\nshow News/NewsIndicator\ntap News/BtnNews\nshow News\ntap News/PanelNews/BtnClose\ntap Offer/BtnOffer\nshow Offer/PanelOffer\n"
			+ "tap RewardedChest/BtnRewardedAd\nwait 1\nshow RewardedChest\nwait 300\nshow RewardedChest\nshow Animals\n"
			+ string.Concat(System.Linq.Enumerable.Repeat("wait 0.5\nshow Controller/HUD/BtnInventory\n", 12)));
		Assert.Contains("Text \"Your things stay in a box where you fell.\"", Screen(output, 0));
		Assert.DoesNotContain("PanelAfterResurrect", Screen(output, 1));
		// Zero days, since the game was just created.
		Assert.Contains("Text \"You have survived 0 days on the island!\"", Screen(output, 2));
		Assert.Contains("Share intent: subject \"Share\", text \"I have survived 0 days in Survival Island!", output);
		Assert.Contains("NewsIndicator [image dot]", Screen(output, 3));
		string news = Screen(output, 4);
		Assert.Contains("Text \"Pets\\nDodos and galimims", news);
		// Opening the news clears its indicator.
		Assert.DoesNotContain("NewsIndicator", news);
		Assert.Contains("Name \"Starter pack\"", Screen(output, 5));
		Assert.Contains("Ad: rewarded at RewardedChest", output);
		// One second after the ad the button is locked, with a timer just under five minutes.
		Assert.Matches(@"BtnRewardedAd \[button not interactable\]\s+Time ""04:5\d""", Screen(output, 6));
		// Three hundred seconds on, the timer has run out and the button works again.
		Assert.Matches(@"BtnRewardedAd \[button\]\s+Watch ""Watch an ad""", Screen(output, 7));
		// The tame button stands at (100, 2, 103), turned 180 degrees around y toward the camera.
		Assert.Contains("BtnTame at (100, 2, 103) turned (7.001, 180, 0)", Screen(output, 8));
		// Twelve samples half a second apart cover 6 s; the hint has to glow in at least one and
		// at most three of them, which leaves room for where the samples fall in its blink.
		int on = 0;
		for (int i = 9; i < 21; i++)
		{
			on += Screen(output, i).Contains("Hint [image glow]") ? 1 : 0;
		}
		Assert.InRange(on, 1, 3);
	}

	/// <summary>The banner: small, large, its link, closed; a restart takes it from the disk cache; no server, no banner.</summary>
	[Fact]
	public void Job20_BannerFromTheServerThenFromTheCache()
	{
		const string Banner = "QuariTo/BannerCanvas/";
		// Screens: 0 the small banner, 1 after tapping it twice, 2 after tapping the big image and
		// closing it.
		string output = Play(Start + "show QuariTo\ntap " + Banner + "SmallImageBack/SmallImage\ntap " + Banner + "SmallImageBack/SmallImage\nshow QuariTo\n"
			+ "tap " + Banner + "BigImageBack/BigImage\ntap " + Banner + "BigImageBack/Close\nshow QuariTo\n");
		// The first run fetches the image from the banner server.
		Assert.Contains("BannerServer: GET /img/b2.png", output);
		Assert.Matches(@"SmallImageBack\s+SmallImage \[image\] \[button\]", Screen(output, 0));
		// Checked on the whole log: the second tap on the small image finds it inactive, since the
		// big one has replaced it.
		Assert.Contains(Banner + "SmallImageBack/SmallImage is inactive", output);
		Assert.Matches(@"BigImageBack\s+BigImage \[image\] \[button\]", Screen(output, 1));
		Assert.Contains("Banner clicked\nOpenURL: https://apps.example/racing", output.Replace("\r", ""));
		Assert.DoesNotContain("BannerCanvas", Screen(output, 2));

		// The first run left the banner in this cache file; its link is rewritten so the next run
		// shows whether the link comes from the cache or the server.
		string cache = Path.Combine(_data, "persistent/data/cachedBanners.xml");
		File.WriteAllText(cache, File.ReadAllText(cache).Replace("apps.example/racing", "apps.example/old"));
		output = Play(Start + "show QuariTo\ntap " + Banner + "SmallImageBack/SmallImage\ntap " + Banner + "BigImageBack/BigImage\n");
		// The second run still posts to the server but takes the image from the cache with no GET,
		// and opens the server's link rather than the edited one.
		Assert.Contains("BannerServer: POST /", output);
		Assert.DoesNotContain("BannerServer: GET", output);
		Assert.Contains("SmallImage [image] [button]", Screen(output, 0));
		Assert.Contains("OpenURL: https://apps.example/racing", output);

		// --no-banner-server runs with no server, so the host logs the failure and shows no
		// banner.
		output = Play(Start + "show QuariTo\n", "google", null, "--no-banner-server");
		Assert.Contains("Banner failed to load", output);
		Assert.DoesNotContain("BannerCanvas", Screen(output, 0));
	}

	/// <summary>The admin panel's controls on the screen and in the saved game; a release build has none.</summary>
	[Fact]
	public void Job21_AdminPanelInDebugOnly()
	{
		// Sets the admin controls; screens 0 to 2 check the console, FPS and the added pet, and 3
		// the reopened admin panel, before save and exit writes the preferences.
		string output = Play(Start + Create(1, false) + Admin + "toggle " + Back + "ToggleUseConsole on\ntoggle " + Back + "ToggleUseFPS on\n"
			+ "type " + Back + "Time 18.5\ntap " + Back + "BtnSetTime\ntoggle " + Back + "ToggleRainNow on\ntoggle " + Back + "ToggleSkillFireboll on\n"
			+ "toggle " + Back + "ToggleNoAds on\ntap " + Back + "BtnTestPush\ntap " + Back + "BtnTestEvent\ntap " + Back + "BtnAddPet\ntype " + Back + "BagSize 3\n"
			+ "tap " + Back + "BtnBagSize\ntoggle " + Back + "Quest_Bonfire/Toggle on\ntap " + Back + "BtnClose\n"
			+ "show Console\nshow FPS\nshow PullObjects\n" + Admin + "show Controller/PanelAdmin/Back\ntap " + Back + "BtnClose\n" + SaveExit);
		Assert.Contains("Console", Screen(output, 0));
		Assert.Contains("FPS", Screen(output, 1));
		Assert.Contains("Dodo at (101.5, 0, 100)", Screen(output, 2));
		string admin = Screen(output, 3);
		// The trailing \d* tolerates more digits after 18.5.
		Assert.Matches(@"BagSize \[input ""3""\][\s\S]*Time \[input ""18\.5\d*""\][\s\S]*ToggleRainNow \[toggle on\]", admin);
		Assert.Matches(@"ToggleSkillFireboll \[toggle on\][\s\S]*SliderEnergy \[slider 1\][\s\S]*ToggleNoAds \[toggle on\]", admin);
		Assert.Contains("Notification 10 at", output);
		Assert.Contains("Analytics: test_event", output);
		// With no-ads on, no interstitial is logged.
		Assert.DoesNotContain("Ad: interstitial", output);
		// The prefs file is URL-escaped, so it is unescaped before looking for the quest key.
		Assert.Contains("Quest_Bonfire", Uri.UnescapeDataString(File.ReadAllText(Path.Combine(_data, "playerprefs.txt"))));

		// Under the German culture the host is expected to take 13,5 with a comma and show it back
		// the same way; the field is reset afterwards so later runs in this test use the machine's
		// culture.
		_culture = "de_DE.UTF-8";
		output = Play(Start + Create(3, false) + Admin + "type " + Back + "Time 13,5\ntap " + Back + "BtnSetTime\ntap " + Back + "BtnClose\n" + Admin + "show " + Back + "Time\n");
		Assert.Matches(@"Time \[input ""13,5\d*""\]", Screen(output, 0));
		_culture = null;

		// Slot 2 on the release build: the HUD dumps before and after tapping BtnAdmin must hold
		// no admin panel, and the host's first line names the build.
		output = Play(Start + Create(2, false) + "show Controller\ntap Controller/HUD/BtnAdmin\nshow Controller\n", "google", ReleaseHost());
		Assert.StartsWith("example: market google, release build", output);
		Assert.DoesNotContain("PanelAdmin", Screen(output, 0) + Screen(output, 1));
	}

	/// <summary>The host built in the Release configuration (once a run), in a folder of its own.</summary>
	private static string ReleaseHost()
	{
		// Builds once per test process; later calls find the dll in this folder and skip the
		// build.
		string folder = Path.Combine(Path.GetTempPath(), "release-host-" + Environment.ProcessId);
		string dll = Path.Combine(folder, "example.dll");
		if (!File.Exists(dll))
		{
			// Four levels up from the test output folder, then into the example project.
			string project = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../example/Example.csproj"));
			var info = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
			foreach (string arg in new[] { "build", project, "-c", "Release", "-o", folder, "-nologo", "-v", "q" })
			{
				info.ArgumentList.Add(arg);
			}
			using Process p = Process.Start(info);
			string log = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			// The build's log becomes the failure message, so a broken build shows why.
			Assert.True(p.ExitCode == 0, log);
		}
		return dll;
	}
}
