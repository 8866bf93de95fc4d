using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Jobs 22 to 28: world objects, shooting, camera, sky, animals, editor helpers, game data (HostTests).</summary>
public class WorldTests : HostTests
{
	private const string Back = "Controller/PanelAdmin/Back/";
	private const string Shoot = "press Controller/HUD/BtnShoot\nrelease Controller/HUD/BtnShoot\n";
	private const string Walk = "press Controller/HUD/BtnWalk\nwait 2\nrelease Controller/HUD/BtnWalk\n";

	/// <summary>A gathered resource stays away through save, restart and load until its time is up, then comes back;
	/// buildings go when their lifetime is over (the bed's registration with it); the pool reuses what comes back.</summary>
	[Fact]
	public void Job22_WorldObjectsDespawnAndRespawn()
	{
		Play(Start + Create(1, false) + "tap Controller/HUD/BtnHit\n" + AddItem(17, 1) + "tap Controller/HUD/BtnBuild\n" + AddItem(18, 1)
			+ Admin + "tap " + Back + "BtnTeleportPosition\ntap " + Back + "BtnClose\ntap Controller/HUD/BtnBuild\ntap Controller/PanelSavePosition/BtnYes\n" + SaveExit);
		string output = Play(Start + "tap Menu/PanelMenu/BtnContinue\nwait 2.5\nshow Resources\nshow Buildings\nwait 310\nshow Resources\nshow Buildings\nwait 920\nshow Buildings\n"
			+ Settings + "tap Option/PanelOption/Settings/BtnMoveToBed\nshow Players\ntap Option/PanelOption/BtnClose\n" + AddItem(17, 1) + "tap Controller/HUD/BtnBuild\n"
			+ "show Buildings\nmenu PullObjects \"Print Stat\"\n");
		Assert.Matches(@"Resources\s+Rock at \(94, 0, 100\)\s+Bush", Screen(output, 0));
		Assert.Matches(@"Buildings\s+Bonfire at \(100, 0, 100\)\s+Bed at \(20, 0, 180\)", Screen(output, 1));
		Assert.Matches(@"Resources\s+Tree at \(101, 0, 100\)", Screen(output, 2));
		Assert.Matches(@"Buildings\s+Bed at \(20, 0, 180\)\s*$", Screen(output, 3));
		Assert.Matches(@"Buildings\s*$", Screen(output, 4));
		Assert.Contains("Player(Clone) at (100, 0, 100)", Screen(output, 5));
		Assert.Matches(@"Buildings\s+Bonfire at \(100, 0, 100\)", Screen(output, 6));
		Assert.Matches(@"Bonfire 1\s+Bed 1", output);
	}

	/// <summary>A shot draws, fires and wears the bow and uses an arrow of the quiver's stack, which stays equipped
	/// until its end equips the next stack; no arrows, no shot; the fireball flies and hits.</summary>
	[Fact]
	public void Job23_ShootingArrowsAndTheFireball()
	{
		string player = "Option/PanelOption/Player/";
		string output = Play(Start + Create(1, false) + AddItem(10, 1) + "wait 1\n" + Shoot + AddItem(11, 30) + AddItem(11, 3)
			+ "tap Controller/HUD/BtnInventory\ntap Option/PanelOption/Tabs/TabPlayer\ntap " + player + "Slots/Quiver\ntap " + player + "List/Content/Item_1\n"
			+ "tap Option/PanelOption/BtnClose\nwait 1\npress Controller/HUD/BtnShoot\nshow Players/Player(Clone)/ArrowHand\nrelease Controller/HUD/BtnShoot\n"
			+ Admin + "toggle " + Back + "ToggleSkillFireboll on\ntap " + Back + "BtnClose\ntap Controller/HUD/BtnFireball\nshow PullObjects\n"
			+ "tap Controller/HUD/BtnFireball\n" + Shoot + Inventory + Shoot + Inventory);
		Assert.Equal(3, Regex.Matches(output, "Sound: AttackBow").Count);
		Assert.Contains("ArrowHand\n  Arrow", Screen(output, 0).Replace("\r", ""));
		Assert.Matches(@"Item_4 \[toggle off\]\s+Icon \[image Arrow\]\s+Count ""30""\s+Item_5 \[toggle off\]\s+Equipped \[image equipped\]\s+Icon \[image Arrow\]\s+Count ""1""", Screen(output, 2));
		Assert.Matches(@"Icon \[image Bow\]\s+Durability \[slider 0.95\]\s+Item_4 \[toggle off\]\s+Equipped \[image equipped\]\s+Icon \[image Arrow\]\s+Count ""30""\s+Item_5 \[toggle off not", Screen(output, 3));
		Assert.Single(Regex.Matches(output, "popali: Dodo"));
		Assert.Matches(@"_Arrow\s+_Fireboll", Screen(output, 1));
	}

	/// <summary>A drag orbits the camera with its pitch held between its limits; walking turns it behind the character.</summary>
	[Fact]
	public void Job24_CameraOrbitsWithinItsPitchAndFollowsTheWalk()
	{
		string drag = "press Controller/TouchArea\ndrag Controller/TouchArea {0}\nrelease Controller/TouchArea\nshow CameraRig\n";
		string output = Play(Start + Create(1, false) + string.Format(drag, "20 -200") + string.Format(drag, "20 500") + Walk + "show CameraRig\nshow Players\n");
		Assert.Contains("CameraRig at (100, 0, 100) turned (60, 100, 0)", Screen(output, 0));
		Assert.Contains("CameraRig at (100, 0, 100) turned (330, 100, 0)", Screen(output, 1));
		Assert.Matches(@"CameraRig at \(100, 0, 104\.\d+\) turned \(330, [1-9]?\d\.\d+, 0\)", Screen(output, 2));
		Assert.Matches(@"Player\(Clone\) at \(100, 0, 104\.\d+\)", Screen(output, 3));
	}

	/// <summary>The skybox's textures and blend follow the hour; the clock passing midnight counts a day.</summary>
	[Fact]
	public void Job25_SkyFollowsTheHourAndCountsTheDays()
	{
		string time = Admin + "type " + Back + "Time {0}\ntap " + Back + "BtnSetTime\ntap " + Back + "BtnClose\n";
		string output = Play(Start + Create(1, false) + "show\n" + string.Format(time, "18") + "show\nwait 15\nshow\n" + string.Format(time, "23.95") + "wait 3\nshow\n"
			+ "tap Controller/HUD/BtnShare\nshow Controller/PanelShare/Text\n");
		Assert.Contains("(sky day_front to evening_front, blend 0)", Screen(output, 0));
		Assert.Matches(@"\(sky day_front to evening_front, blend 0\.0\d+\)", Screen(output, 1));
		Assert.Matches(@"\(sky day_front to evening_front, blend 0\.[45]\d*\)", Screen(output, 2));
		Assert.Matches(@"\(sky night_front to evening_front, blend 0\.[89]\d*\)", Screen(output, 3));
		Assert.Contains("You have survived 1 days on the island!", Screen(output, 4));
	}

	/// <summary>A wild animal stands, fights back when hit and bites; called as a pet it walks after the player and
	/// stands again, and dismissed it is wild again in the pool.</summary>
	[Fact]
	public void Job26_AnimalsWildAndAsPets()
	{
		string output = Play(Start + Create(1, false) + "show Animals\n" + Admin + "toggle " + Back + "ToggleSkillFireboll on\ntap " + Back + "BtnAddPet\n"
			+ "tap " + Back + "BtnClose\ntap Controller/HUD/BtnFireball\nwait 2\nshow Animals\n" + Admin + "show " + Back + "SliderHP\ntap " + Back + "BtnClose\n"
			+ "press Controller/HUD/BtnWalk\nwait 2\nshow PullObjects\nrelease Controller/HUD/BtnWalk\nwait 2\nshow PullObjects\n"
			+ "tap Controller/HUD/BtnInventory\ntap Option/PanelOption/Tabs/TabPet\ntap Option/PanelOption/Pet/PetTame/Window/BtnDismiss\nshow PullObjects\n");
		Assert.Contains("Dodo at (100, 0, 103) [animator RandomMove 0, WalkSpeed 0]", Screen(output, 0));
		Assert.Matches(@"Dodo at \(100, 0, 103\) \[animator AttackType [01], RandomMove 0, State 5, WalkSpeed 0\]", Screen(output, 1));
		Assert.Contains("SliderHP [slider 0.92]", Screen(output, 2));
		Assert.Matches(@"_Dodo\s+Dodo at .* \[animator RandomMove 0, State 3, WalkSpeed 1\]", Screen(output, 3));
		Assert.Matches(@"_Dodo\s+Dodo at .* \[animator RandomMove 0, State 0, WalkSpeed 0\]", Screen(output, 4));
		Assert.Matches(@"_Dodo\s+_Fireboll", Screen(output, 5));
	}

	/// <summary>The editor's context menu items: thinning close rocks, scattering by the colour map, the pool's
	/// statistics and preload, filling the resource list; an item a component lacks.</summary>
	[Fact]
	public void Job27_EditorHelpersFromTheContextMenu()
	{
		string output = Play(Start + "menu Details/Rocks Check\nshow Details/Rocks\nmenu Details/Scatter SwapPrefabOnIsland\nshow Details/Scattered\n"
			+ "menu PullObjects PreLoad\nmenu PullObjects \"Print Stat\"\nmenu Resources \"Fill Objects\"\nmenu Resources Check\n");
		Assert.Contains("Check end. Destroy: 2", output);
		Assert.Matches(@"Rocks\s+Rock at \(60, 0, 60\)\s+Rock at \(63, 0, 60\)\s+Rock at \(68, 0, 60\)\s*$", Screen(output, 0));
		float lastColumn = 0, lastRow = 0;
		foreach (Match m in Regex.Matches(Screen(output, 1), @"(palm2|bush) at \(([\d.]+), 0, ([\d.]+)\)"))
		{
			float x = float.Parse(m.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture);
			Assert.True(m.Groups[1].Value == "palm2" ? x < 130 : x >= 130, m.Value);
			lastColumn = Math.Max(lastColumn, x);
			lastRow = Math.Max(lastRow, float.Parse(m.Groups[3].Value, System.Globalization.CultureInfo.InvariantCulture));
		}
		// The third of three cells a side (past 136.67) is scattered too.
		Assert.True(lastColumn > 136.7 && lastRow > 136.7, Screen(output, 1));
		Assert.Contains("palm2", Screen(output, 1));
		Assert.Contains("bush", Screen(output, 1));
		Assert.Matches(@"Load item: 1\s+palm2 7", output);
		Assert.Contains("3 objects", output);
		Assert.Contains("Resources has no context menu item Check", output);
	}

	/// <summary>Defaults, test switches and scenes come from the data files: a change to them shows in the game.</summary>
	[Fact]
	public void Job28_GameDataFromTheXmlFiles()
	{
		string host = Path.Combine(Path.GetTempPath(), "data-host-" + Guid.NewGuid().ToString("N"));
		try
		{
			foreach (string file in Directory.GetFiles(AppContext.BaseDirectory))
			{
				File.Copy(file, Path.Combine(host, Path.GetFileName(file)).Replace(host, Directory.CreateDirectory(host).FullName));
			}
			foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), "*", SearchOption.AllDirectories))
			{
				string to = Path.Combine(host, Path.GetRelativePath(AppContext.BaseDirectory, file));
				Directory.CreateDirectory(Path.GetDirectoryName(to));
				File.Copy(file, to);
			}
			string data = Path.Combine(host, "Resources/Data/");
			File.WriteAllText(data + "default.xml", File.ReadAllText(data + "default.xml").Replace("<DEFAULT_HP>100</DEFAULT_HP>", "<DEFAULT_HP>150</DEFAULT_HP>"));
			File.WriteAllText(data + "test.xml", File.ReadAllText(data + "test.xml").Replace("<ATTACKED_RESOURCE>true", "<ATTACKED_RESOURCE>false"));
			File.WriteAllText(data + "scenes.xml", File.ReadAllText(data + "scenes.xml").Replace("quality_levels_string=\"1,2\"", "quality_levels_string=\"0,1,2\""));
			string output = Play(Start + Create(1, false) + "tap Controller/HUD/BtnHit\nshow Resources\n" + Settings + "slide Option/PanelOption/Settings/SliderQuality 0\n"
				+ "tap Option/PanelOption/Tabs/TabPlayer\nshow Option/PanelOption/Player/Statistics\nshow\n", "google", Path.Combine(host, "example.dll"));
			Assert.Contains("Tree at (101, 0, 100)", Screen(output, 0));
			Assert.Matches(@"Name_0 ""Health""\s+Value "" 150 / 150""", Screen(output, 1));
			Assert.Contains("[Island_1_Details]", Screen(output, 2));
		}
		finally
		{
			Directory.Delete(host, true);
		}
	}
}
