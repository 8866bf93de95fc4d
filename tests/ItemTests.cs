/*
 * Plays the inventory, equipment, notice, quick-food and loot jobs through HostTests.Play. Each
 * test joins the shared step constants and the Create, AddItem and Admin helpers into one input
 * script and starts a fresh slot-1 game without the tutorial on its own data folder. It then
 * checks the n-th `show` block through Screen, or the whole log for lines no `show` prints.
 * Screens are numbered by the order of their `show` commands in the script, so adding a `show`
 * shifts every later index in that test.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Jobs 7 to 11: inventory, equipment, item notices, quick food and loot (HostTests).</summary>
public class ItemTests : HostTests
{
	private const string Bag = "Option/PanelOption/Inventory/";
	private const string Player = "Option/PanelOption/Player/";
	private const string Food = "Controller/HUD/PanelFood/";
	/// <summary>
	/// Press and a 0.6 s wait with no release: Job10 expects the food picker on screen after this,
	/// and the later release over a picker entry picks that food.
	/// </summary>
	private const string HoldFood = "press " + Food + "BtnFood\nwait 0.6\n";
	/// <summary>
	/// Press and release at once, a plain tap on the food button, which eats one unit of the picked
	/// food.
	/// </summary>
	private const string EatFood = "press " + Food + "BtnFood\nrelease " + Food + "BtnFood\n";

	[Fact]
	public void Job7_InventorySlotsSelectionAndDrag()
	{
		// Screen 0 is the selected axe's info, screen 1 is taken mid-drag while Item_1 is still
		// held, and screen 2 comes after the release over Item_2; tapping Item_3 first only has to
		// log that it is not interactable.
		string output = Play(Start + Create(1, false) + "tap Controller/HUD/BtnInventory\ntap " + Bag + "Content/Item_3\ntap " + Bag + "Content/Item_0\n"
			+ "show " + Bag + "Info\npress " + Bag + "Content/Item_1\ndrag " + Bag + "Content/Item_1 300 200\nshow " + Bag + "DragProxy\n"
			+ "release " + Bag + "Content/Item_2\nshow Option/PanelOption/Inventory\n");
		Assert.Contains(Bag + "Content/Item_3 is not interactable", output);
		// The doubled backslash in this verbatim regex matches a literal backslash followed by n,
		// so the printed description is expected to hold its line break as those two characters.
		Assert.Matches(@"Name ""Stone axe""\s+Description "".*Attack 8\\nDurability 100 / 100", Screen(output, 0));
		// Taken while the drag is held: a proxy carrying the apple's image is on screen.
		Assert.Contains("DragProxy [image Apple]", Screen(output, 1));
		string bag = Screen(output, 2);
		// Once released, the drag proxy is expected to be gone from the whole bag dump.
		Assert.DoesNotContain("DragProxy", bag);
		// After the drop the apple stack of 5 is still expected in Item_1, now the selected slot,
		// with the axe slot turned off.
		Assert.Matches(@"Item_0 \[toggle off\]\s+Icon \[image Stone_Axe\]\s+Durability \[slider 1\]\s+Item_1 \[toggle on\]\s+Icon \[image Apple\]\s+Count ""5""", bag);
		Assert.Contains("Name \"Apple\"", bag);
	}

	/// <summary>Arm slots list two-handed items; a two-handed item takes both hands off and a one-handed one the
	/// two-handed item; the empty entry unequips.</summary>
	[Fact]
	public void Job8_EquipAndUnequipInTheArmsAndTheStatistics()
	{
		// Items 9 and 10 of the admin list end up as Stone_Axe and Bow in the RightArm list.
		// Screens in order: 0 Players before any change, 1 the RightArm list, 2 after the axe, 3
		// statistics, 4 after the left arm's Item_0, 5 after the bow, 6 the slots, 7 after Empty,
		// 8 the bag.
		string output = Play(Start + Create(1, false) + AddItem(9, 1) + AddItem(10, 1) + "wait 1\nshow Players\n"
			+ "tap Controller/HUD/BtnInventory\ntap Option/PanelOption/Tabs/TabPlayer\ntap " + Player + "Slots/RightArm\nshow " + Player + "List\n"
			+ "tap " + Player + "List/Content/Item_0\nwait 1\nshow Players\ntap " + Player + "Slots/RightArm\nshow " + Player + "Statistics\n"
			+ "tap " + Player + "Slots/LeftArm\ntap " + Player + "List/Content/Item_0\nwait 1\nshow Players\ntap " + Player + "List/Content/Item_1\nwait 1\n"
			+ "show Players\nshow " + Player + "Slots\ntap " + Player + "List/Empty\nwait 1\nshow Players\n" + Inventory);
		// Players lists each mount point with what hangs under it, so a mount name followed
		// directly by the next one is empty; the Bow is expected on BothArm before anything is
		// tapped.
		Assert.Matches(@"RightArm\s+LeftArm\s+BothArm\s+Bow\s+Quiver", Screen(output, 0));
		// The RightArm list holds the empty entry first, then the one-handed axe and the
		// two-handed bow, with the bow marked as worn.
		Assert.Matches(@"Empty \[toggle off\][\s\S]*Item_0 \[toggle off\]\s+Icon \[image Stone_Axe\][\s\S]*Item_1 \[toggle on\]\s+Icon \[image Bow\]", Screen(output, 1));
		Assert.Matches(@"RightArm\s+Stone_Axe\s+LeftArm\s+BothArm\s+Quiver", Screen(output, 2));
		// The value text carries a leading space, matched as is.
		Assert.Matches(@"Name_2 ""Attack""\s+Value "" 13""", Screen(output, 3));
		// The left arm's list has its own order: its Item_0 is expected to be a shield, worn
		// beside the axe.
		Assert.Matches(@"RightArm\s+Stone_Axe\s+LeftArm\s+Shield\s+BothArm\s+Quiver", Screen(output, 4));
		// Picking the bow, Item_1 of the same list, clears both hands and puts it on BothArm.
		Assert.Matches(@"RightArm\s+LeftArm\s+BothArm\s+Bow\s+Quiver", Screen(output, 5));
		// A two-handed item shows its icon in both arm slots.
		Assert.Matches(@"RightArm \[toggle off\]\s+Label ""RightArm""\s+Icon \[image Bow\][\s\S]*LeftArm \[toggle on\]\s+Label ""LeftArm""\s+Icon \[image Bow\]", Screen(output, 6));
		Assert.Matches(@"RightArm\s+LeftArm\s+BothArm\s+Quiver", Screen(output, 7));
		// After the Empty entry the bag dump is expected to mark nothing as equipped.
		Assert.DoesNotContain("Equipped", Screen(output, 8));
	}

	/// <summary>One notice a change, at most three at once, each gone after its time.</summary>
	[Fact]
	public void Job9_ItemNoticesForCountsDeletionsAndCurrency()
	{
		string admin = "Controller/PanelAdmin/Back/";
		// Picks entry 4 once, then taps BtnAddItem four times with the dialog still open. Screens:
		// 0 right after, 1 after 2 s, 2 after gold is set to 250, 3 after gold is set to 30, 4
		// after BtnRemoveAll.
		string output = Play(Start + Create(1, false) + Admin + "pick " + admin + "ItemDropDown 4\n" + string.Concat(System.Linq.Enumerable.Repeat("tap " + admin + "BtnAddItem\n", 4))
			+ "show Controller/PanelNewItem\nwait 2\nshow Controller/PanelNewItem\ntype " + admin + "Gold 250\ntap " + admin + "BtnSetGold\nshow Controller/PanelNewItem\n"
			+ "wait 2\ntype " + admin + "Gold 30\ntap " + admin + "BtnSetGold\nshow Controller/PanelNewItem\n"
			+ "wait 2\ntap " + admin + "BtnRemoveAll\nshow Controller/PanelNewItem\n");
		// Four adds are expected to show only three notices, each for 20 apples.
		Assert.Equal(3, Regex.Matches(Screen(output, 0), @"Notice\(Clone\)\s+Icon \[image Apple\]\s+Count ""20""").Count);
		// Two seconds later every notice has timed out.
		Assert.DoesNotContain("Notice", Screen(output, 1));
		Assert.Matches(@"Icon \[image GOLD\]\s+Count ""250""", Screen(output, 2));
		// The gold notice shows the change, not the new total: 30 − 250 = −220.
		Assert.Matches(@"Icon \[image GOLD\]\s+Count ""-220""", Screen(output, 3));
		// Removing everything is expected to show three deletion notices, the same cap as above.
		Assert.Equal(3, Regex.Matches(Screen(output, 4), @"Deleted \[image delete\]").Count);
	}

	/// <summary>A food with none left can't be picked; eating the last unit moves to another food, then clears.</summary>
	[Fact]
	public void Job10_QuickFoodPickEatAndTheLastUnit()
	{
		// Sets food to 0.5 before item 5 is added. Screens: 0 the picker, 1 the button after
		// releasing on the empty Meat, 2 after picking Berries, 3 after eating the last berry, 4
		// the food slider, 5 after five more eats.
		string output = Play(Start + Create(1, false) + Admin + "slide Controller/PanelAdmin/Back/SliderFood 0.5\ntap Controller/PanelAdmin/Back/BtnClose\n" + AddItem(5, 1)
			+ HoldFood + "show " + Food + "Picker\nrelease " + Food + "Picker/Meat\n" + EatFood + "show " + Food + "BtnFood\n"
			+ HoldFood + "release " + Food + "Picker/Berries\nshow " + Food + "BtnFood\n" + EatFood + "show " + Food + "BtnFood\n"
			+ Admin + "show Controller/PanelAdmin/Back/SliderFood\ntap Controller/PanelAdmin/Back/BtnClose\n"
			+ EatFood + EatFood + EatFood + EatFood + EatFood + "show " + Food + "BtnFood\n");
		// Meat is still listed, with a count of 0.
		Assert.Matches(@"Apple \[image Apple\]\s+Count ""5""\s+Berries \[image Berries\]\s+Count ""1""\s+Meat \[image Meat\]\s+Count ""0""", Screen(output, 0));
		Assert.Equal("BtnFood [image food_empty]", Screen(output, 1).Split('\n')[1].Trim());
		Assert.Matches(@"BtnFood \[image Berries\]\s+TextBack\s+Count ""1""", Screen(output, 2));
		// Eating the single berry moves the button on to the apples.
		Assert.Matches(@"BtnFood \[image Apple\]\s+TextBack\s+Count ""5""", Screen(output, 3));
		// Food is expected at 0.55 after starting at 0.5 and eating the one berry.
		Assert.Contains("SliderFood [slider 0.55]", Screen(output, 4));
		// Five eats use up the five apples and leave the button empty again.
		Assert.Equal("BtnFood [image food_empty]", Screen(output, 5).Split('\n')[1].Trim());
	}

	/// <summary>The loot window opens on the box within reach, one entry a stack; entries toggle on their own.</summary>
	[Fact]
	public void Job11_LootWindowOnADroppedBox()
	{
		string loot = "Controller/PanelLoot";
		// Screens: 0 the box tapped before anything is dropped, 1 the loot after BtnDropAll with
		// Loot_1 and Loot_6 toggled on and Loot_2 toggled twice, 2 after teleporting away.
		string output = Play(Start + Create(1, false) + AddItem(10, 1) + AddItem(11, 20) + AddItem(5, 3) + AddItem(6, 4)
			+ "tap Controller/HUD/BtnBox\nshow " + loot + "\n" + Admin + "tap Controller/PanelAdmin/Back/BtnDropAll\n"
			+ "tap Controller/PanelAdmin/Back/BtnClose\ntap Controller/HUD/BtnBox\ntap " + loot + "/Loot_1\ntap " + loot + "/Loot_2\ntap " + loot + "/Loot_2\ntap " + loot + "/Loot_6\nshow " + loot
			+ "\ntap " + loot + "/BtnClose\n" + Admin + "tap Controller/PanelAdmin/Back/BtnTeleportPosition\ntap Controller/PanelAdmin/Back/BtnClose\n"
			+ "tap Controller/HUD/BtnBox\nshow " + loot + "\n");
		Assert.Contains("Controller/PanelLoot is inactive", Screen(output, 0));
		// Loot_2 was tapped twice and is back off while Loot_1 stays on, so each entry toggles
		// alone.
		Assert.Matches(@"Loot_0 \[toggle off\]\s+Icon \[image Stone_Axe\]\s+Durability \[slider 1\]\s+Count ""1""\s+"
			+ @"Loot_1 \[toggle on\]\s+Selected \[image select\]\s+Icon \[image Apple\]\s+Count ""5""\s+Loot_2 \[toggle off\]\s+Icon \[image Wood\]\s+Count ""5""", Screen(output, 1));
		Assert.Matches(@"Loot_6 \[toggle on\]\s+Selected \[image select\]\s+Icon \[image Meat\]\s+Count ""4""", Screen(output, 1));
		// After the teleport the box is out of reach, so the loot panel stays closed.
		Assert.Contains("Controller/PanelLoot is inactive", Screen(output, 2));
	}
}
