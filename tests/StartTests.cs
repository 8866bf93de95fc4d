/*
 * Plays scripted sessions of show, tap, wait and slide commands through Play and checks the
 * printed text, reading each screen by its index in the order of the script's show commands (an
 * Inventory or Settings step counts as one when it shows something). Play calls in one test share
 * the data folder, so a later call sees the slots and cloud files an earlier call wrote.
 */
using System;
using System.IO;
using Xunit;

/// <summary>Jobs 1 to 6 (HostTests).</summary>
public class StartTests : HostTests
{
	[Fact]
	public void Job1_StartShowsTheMenuAsTheSlotAllows()
	{
		// The tap on BtnContinue checks that a hidden button answers with an "is inactive" line
		// and does nothing else.
		string output = Play("show Canvas\n" + "wait 3.5\nshow Menu\nshow SceneLoading\n" + "tap Menu/PanelMenu/BtnContinue\n");
		Assert.Contains("LogoAndroid [image android]", Screen(output, 0));
		Assert.Contains("UiLoaded", output);
		string menu = Screen(output, 1);
		Assert.Contains("BtnLoad [button]", menu);
		Assert.Contains("BtnNew [button]", menu);
		Assert.DoesNotContain("BtnContinue", menu);
		Assert.DoesNotContain("Overlay", Screen(output, 2));
		Assert.Contains("Menu/PanelMenu/BtnContinue is inactive", output);

		// With the ios platform argument the load button is still listed, but it is not
		// interactable.
		output = Play(Start + "show Menu/PanelMenu\n", "ios");
		Assert.Contains("BtnLoad [button not interactable]", Screen(output, 0));
	}

	[Fact]
	public void Job2_NewGameInEmptyAndOccupiedSlotWithAndWithoutTutorial()
	{
		// Slot_1 is empty here, so no overwrite question comes up. The HUD and camera are shown
		// before and after the 2.5 second wait, so the game scene must appear only once loading
		// has run.
		string output = Play(Start + NewGame + "tap Menu/PanelNewGame/Slot_1\ntap Menu/PanelNewGame/PanelCloudSave/BtnNo\n"
			+ "tap Menu/PanelNewGame/TutorialWindow/BtnNo\nshow Controller\nshow CameraRig\nwait 2.5\nshow Controller\nshow CameraRig\n" + Inventory);
		Assert.DoesNotContain("PanelAccept", output);
		Assert.DoesNotContain("HUD", Screen(output, 0));
		Assert.DoesNotContain("Main Camera at (100, 1.3, 97.3)", Screen(output, 1));
		Assert.Contains("BtnGate [button]", Screen(output, 2));
		Assert.Contains("Main Camera at (100, 1.3, 97.3)", Screen(output, 3));
		Assert.Matches(@"Icon \[image Stone_Axe\][\s\S]*Icon \[image Apple\]\s+Count ""5""", Screen(output, 4));

		// Slot_1 now holds the previous run's game, so PanelAccept appears. Its screen is taken
		// before BtnYes, so the cloud panel is not up yet. With the tutorial on, the start
		// inventory is two Apples and a locked second item.
		output = Play(Start + NewGame + "tap Menu/PanelNewGame/Slot_1\nshow Menu/PanelNewGame\ntap Menu/PanelNewGame/PanelAccept/BtnYes\n"
			+ "tap Menu/PanelNewGame/ToggleHardcore\ntap Menu/PanelNewGame/PanelCloudSave/BtnNo\ntap Menu/PanelNewGame/TutorialWindow/BtnYes\nwait 2.5\n"
			+ Inventory + Settings + "show Option/PanelOption/Settings/ToggleHardcore\n");
		// Dropping "\r" lets the expected newline match on Windows line endings.
		Assert.Contains("PanelAccept\n    Text \"The slot holds a game. Overwrite it?\"", Screen(output, 0).Replace("\r", ""));
		Assert.DoesNotContain("PanelCloudSave", Screen(output, 0));
		Assert.Matches(@"Item_0 \[toggle off\]\s+Icon \[image Apple\]\s+Count ""2""\s+Item_1 \[toggle off not interactable\]", Screen(output, 1));
		Assert.Contains("ToggleHardcore [toggle on]", Screen(output, 2));
	}

	[Fact]
	public void Job3_LoadListsTheSlotsAndRestoresTheChosenGame()
	{
		// Slot_1 is saved after three seconds of play and Slot_3 right away, which leaves Slot_2
		// empty so a tap on it is refused.
		string output = Play(Start + Create(1, true) + "wait 3\n" + SaveExit + Create(3, false) + SaveExit
			+ "tap Menu/PanelMenu/BtnLoad\nshow Menu/PanelLoad\ntap Menu/PanelLoad/Slot_2\ntap Menu/PanelLoad/Slot_1\nwait 2.5\n" + Inventory + SaveExit
			+ "tap Menu/PanelMenu/BtnContinue\nwait 2.5\n" + Inventory);
		string load = Screen(output, 0);
		// SaveTime must read at least two seconds, which shows that the time played is stored.
		Assert.Matches(@"Slot_1 \[button\]\s+Texts\s+SaveTime ""00:00:0[2-9]""", load);
		Assert.Matches(@"Slot_2 \[button not interactable\]\s+SlotNumber ""Slot 2""\s+Empty ""Empty""", load);
		Assert.Contains("Menu/PanelLoad/Slot_2 is not interactable", output);
		Assert.DoesNotContain("Stone_Axe", Screen(output, 1));
		Assert.Contains("Apple", Screen(output, 1));
		// Continue reopens the game that was saved last, the reloaded Slot_1 game, so it still has
		// no Stone_Axe.
		Assert.DoesNotContain("Stone_Axe", Screen(output, 2));
	}

	[Fact]
	public void Job4_SaveAndExitWritesTheGameAndReturnsToTheMenu()
	{
		string output = Play(Start + Create(1, false) + "tap Controller/HUD/BtnGate\n" + SaveExit + "show Menu\nshow Option\nshow Controller\n");
		Assert.Contains("BtnContinue [button]", Screen(output, 0));
		Assert.DoesNotContain("PanelOption", Screen(output, 1));
		Assert.DoesNotContain("HUD", Screen(output, 2));
		// Slot_1 is written to disk as slot0.xml.
		Assert.True(File.Exists(Path.Combine(_data, "persistent/slots/slot0.xml")));

		// A new Play reads the file back, and the player stands where the gate trip left them.
		output = Play(Start + "show Players\ntap Menu/PanelMenu/BtnContinue\nwait 2.5\nshow Controller\n");
		Assert.Contains("Player(Clone) at (10, -10, 90)", Screen(output, 0));
		Assert.Contains("BtnGate [button]", Screen(output, 1));
	}

	[Fact]
	public void Job5_CloudSavesOnTheGoogleBuild()
	{
		// The cloud copy of Slot_1 shows up as a greyed Slot_2 until BtnCloudLoad fetches it.
		// After that it loads with its Stone_Axe.
		string output = Play(Start + Create(1, false, true) + SaveExit + "tap Menu/PanelMenu/BtnLoad\nshow Menu/PanelLoad/Slot_2\n"
			+ "tap Menu/PanelLoad/Slot_2/BtnCloudLoad\nshow Menu/PanelLoad/Slot_2\ntap Menu/PanelLoad/Slot_2\nwait 2.5\n" + Inventory);
		Assert.True(File.Exists(Path.Combine(_data, "cloud/Save 1")));
		Assert.Contains("Slot_2 [button not interactable]", Screen(output, 0));
		Assert.Contains("SelectSlotToLoadCallBack Save 1", output);
		Assert.Matches(@"Slot_2 \[button\]\s+Texts\s+SaveTime", Screen(output, 1));
		Assert.Contains("Stone_Axe", Screen(output, 2));

		// Once the cloud folder is gone, switching ToggleCloud off and on and then saving must
		// write the cloud file again.
		Directory.Delete(Path.Combine(_data, "cloud"), true);
		Play(Start + "tap Menu/PanelMenu/BtnContinue\nwait 2.5\n" + Settings + "tap Option/PanelOption/Settings/PanelCloud/ToggleCloud\n"
			+ "tap Option/PanelOption/Settings/PanelCloud/ToggleCloud\ntap Option/PanelOption/Settings/BtnSaveExit\n");
		Assert.True(File.Exists(Path.Combine(_data, "cloud/Save 1")));

		// On ios the tutorial question follows the slot choice directly, and load slots have no
		// cloud button.
		output = Play(Start + NewGame + "tap Menu/PanelNewGame/Slot_3\nshow Menu/PanelNewGame\ntap Menu/PanelMenu/BtnLoad\nshow Menu/PanelLoad/Slot_1\n", "ios");
		Assert.DoesNotContain("PanelCloudSave", Screen(output, 0));
		Assert.Contains("TutorialWindow", Screen(output, 0));
		Assert.DoesNotContain("BtnCloudLoad", Screen(output, 1));
	}

	[Fact]
	public void Job6_TravelThroughTheGateAndBack()
	{
		// A gate tap before any game is running is refused. Two taps go into the Island_2 cave and
		// back to the bed position, and quality 0 drops Island_1_Details.
		string output = Play(Start + "tap Controller/HUD/BtnGate\n" + Create(1, false) + "tap Controller/HUD/BtnGate\nshow\n"
			+ "tap Controller/HUD/BtnGate\nshow\n" + Settings + "slide Option/PanelOption/Settings/SliderQuality 0\nshow\n");
		Assert.Contains("Controller/HUD/BtnGate is inactive", output);
		string cave = Screen(output, 0);
		Assert.Contains("[Island_2]", cave);
		Assert.DoesNotContain("[Island_1", cave);
		Assert.Contains("CaveEffect [image cave]", cave);
		Assert.Contains("Player(Clone) at (10, -10, 90)", cave);
		string back = Screen(output, 1);
		Assert.Contains("[Island_1_Details]", back);
		Assert.DoesNotContain("CaveEffect", back);
		Assert.Contains("Player(Clone) at (20, 0, 180)", back);
		Assert.DoesNotContain("[Island_1_Details]", Screen(output, 2));
	}
}
