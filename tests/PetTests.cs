/*
 * Plays the pet-tab jobs through HostTests.Play, each in a new slot-1 game. Pets opens the
 * inventory on its pet tab, Tame taps the buy button of the open pet's window, and Close shuts the
 * panel. Kill drags the admin energy slider to 0, which the tests expect to kill a called pet.
 * Screens are numbered by the order of their `show` commands, and most checks read the status
 * image of a list entry or the pet window after each step.
 */
using Xunit;

/// <summary>Jobs 15 to 17: the pet list and details, taming and resurrection, calling and colours (HostTests).</summary>
public class PetTests : HostTests
{
	private const string Pets = "tap Controller/HUD/BtnInventory\ntap Option/PanelOption/Tabs/TabPet\n";
	private const string Pet = "Option/PanelOption/Pet/";
	private const string Window = Pet + "PetTame/Window/";
	private const string Tame = "tap " + Window + "PanelBuy/TameBuy/BtnTame\n";
	private const string Close = "tap Option/PanelOption/BtnClose\n";
	/// <summary>
	/// Kill ends by closing the admin panel with the inventory shut, so the scripts follow it with
	/// Pets to look at the pet again.
	/// </summary>
	private const string Kill = Admin + "slide Controller/PanelAdmin/Back/SliderEnergy 0\ntap Controller/PanelAdmin/Back/BtnClose\n";

	/// <summary>Each state shows on its entry; the details follow the chosen pet; a drag turns the preview.</summary>
	[Fact]
	public void Job15_PetListStatesDetailsAndPreview()
	{
		// Three units of item 6 are enough to tame the Dodo. Screens: 0 the list, 1 Galimim's
		// window, 2 and 3 the preview before and after a 50-pixel drag, then Item_0 after taming,
		// after calling and after Kill.
		string output = Play(Start + Create(1, false) + AddItem(6, 3) + Pets + "show " + Pet + "Content\ntap " + Pet + "Content/Item_1\nshow " + Pet + "PetTame/Window\nshow PetPreview\n"
			+ "press " + Window + "PreviewTouch\ndrag " + Window + "PreviewTouch 50 0\nrelease " + Window + "PreviewTouch\nshow PetPreview\n"
			+ "tap " + Pet + "Content/Item_0\n" + Tame + "show " + Pet + "Content/Item_0\ntap " + Window + "BtnCall\nshow " + Pet + "Content/Item_0\n" + Close + Kill + Pets
			+ "show " + Pet + "Content/Item_0\n");
		// Item_0 starts selected, and both pets start untamed.
		Assert.Matches(@"Item_0 \[button\]\s+Selected \[image select\]\s+Icon \[image Dodo\]\s+Status \[image pet_not_tame\]\s+Name ""Dodo""\s+"
			+ @"Item_1 \[button\]\s+Icon \[image Galimim\]\s+Status \[image pet_not_tame\]", Screen(output, 0));
		Assert.Matches(@"Name ""Galimim""\s+HP ""120""\s+Attack ""10""", Screen(output, 1));
		Assert.Contains("Galimim turned (0, 135, 0)", Screen(output, 2));
		// The 50-pixel drag turned the preview from 135 to 310 degrees.
		Assert.Contains("Galimim turned (0, 310, 0)", Screen(output, 3));
		Assert.Contains("Status [image pet_alive]", Screen(output, 4));
		Assert.Contains("Status [image pet_call]", Screen(output, 5));
		Assert.Contains("Status [image pet_die]", Screen(output, 6));
	}

	/// <summary>Short of the tame item the code's source opens; the item tames; a dead pet revives by hand or when its
	/// timer ends (simulated time), and the tamed pet stays with the slot.</summary>
	[Fact]
	public void Job16_TameResurrectByHandAndByTimer()
	{
		// Screens: 0 after taming with no meat, 1 after trying the Galimim, 2 the resurrect panel
		// of the dead Dodo, 3 its window after a hand resurrection, 4 the timer after 300 s, 5 the
		// entry after 301 s more, 6 the window after save, exit and continue, 7 the bag.
		string output = Play(Start + Create(1, false) + Pets + Tame + "show RewardedChest\ntap RewardedChest/PanelRoulette/BtnClose\ntap " + Pet + "Content/Item_1\n" + Tame
			+ "show Offer/PanelOffer\ntap Offer/PanelOffer/BtnClose\n" + Close + AddItem(6, 5) + Pets + "tap " + Pet + "Content/Item_0\n" + Tame + "tap " + Window + "BtnCall\n"
			+ Close + Kill + Pets + "show " + Window + "PanelBuy\n" + Tame + "show " + Pet + "PetTame/Window\ntap " + Window + "BtnCall\n" + Close + Kill + Pets
			+ "tap " + Window + "BtnCall\n" + Close + "wait 300\n" + Pets + "show " + Window + "PanelBuy/ResTimer\n" + Close + "wait 301\n" + Pets + "show " + Pet + "Content/Item_0\n"
			+ SaveExit + "tap Menu/PanelMenu/BtnContinue\nwait 2.5\n" + Pets + "show " + Pet + "PetTame/Window\n" + Inventory);
		// With no meat, taming the Dodo opens the rewarded roulette.
		Assert.Contains("Gold \"Gold roulette\"", Screen(output, 0));
		// Short of it for the Galimim, the starter-pack offer opens instead.
		Assert.Contains("Name \"Starter pack\"", Screen(output, 1));
		// Right after death: two resurrections left and a timer between 9:50 and 9:59.
		Assert.Matches(@"Text ""Resurrect""\s+Count ""2/2""[\s\S]*ResTimer\s+Time ""00:09:5\d""", Screen(output, 2));
		Assert.Matches(@"HP ""60/60""", Screen(output, 3));
		// Tame on a dead pet resurrects it at full HP and hides the buy panel.
		Assert.DoesNotContain("PanelBuy", Screen(output, 3));
		// Checked on the whole log, since a tap on an inactive button only logs it; a dead pet
		// can't be called.
		Assert.Contains(Window + "BtnCall is inactive", output);
		// Five simulated minutes later the timer reads four-something, with 05 allowed for slack.
		Assert.Matches(@"Time ""00:0[45]:\d\d""", Screen(output, 4));
		// 601 s after the death the timer has run out and the pet is alive.
		Assert.Contains("Status [image pet_alive]", Screen(output, 5));
		Assert.Matches(@"HP ""60/60""\s+Attack ""4""", Screen(output, 6));
		// Taming and the hand resurrection are expected to use up all five meat.
		Assert.DoesNotContain("Meat", Screen(output, 7));
	}

	/// <summary>A called pet stands beside the player until dismissed; a colour costs its gold (short of it, the gold
	/// tab opens) and the pet is called in it.</summary>
	[Fact]
	public void Job17_CallDismissAndBuyColours()
	{
		// Gold is set to 120. Screens: 0 and 1 the pooled objects while called and after dismiss,
		// 2 the tabs after tapping a colour's price, 3 the window with Item_1 chosen, 4 the
		// colours and 5 the window after buying it and calling.
		string output = Play(Start + Create(1, false) + AddItem(6, 3) + Admin + "type Controller/PanelAdmin/Back/Gold 120\ntap Controller/PanelAdmin/Back/BtnSetGold\n"
			+ "tap Controller/PanelAdmin/Back/BtnClose\n" + Pets + Tame + "tap " + Window + "BtnCall\nshow PullObjects\ntap " + Window + "BtnDismiss\nshow PullObjects\n"
			+ "tap " + Window + "Colors/Item_2/Cost\nshow Option/PanelOption/Tabs\ntap Option/PanelOption/Tabs/TabPet\ntap " + Window + "Colors/Item_1\nshow " + Pet + "PetTame/Window\n"
			+ "tap " + Window + "Colors/Item_1/Cost\ntap " + Window + "BtnCall\nshow " + Window + "Colors\nshow " + Pet + "PetTame/Window\n" + Close + Admin
			+ "show Controller/PanelAdmin/Back/Gold\n");
		// The called Dodo is expected 1.5 units beside the player's start at (100, 0, 100).
		Assert.Contains("Dodo at (101.5, 0, 100)", Screen(output, 0));
		Assert.DoesNotContain("Dodo at", Screen(output, 1));
		// Item_2 costs more than the 120 gold, so the shop tab opens.
		Assert.Contains("TabShop [toggle on]", Screen(output, 2));
		string red = Screen(output, 3);
		// A colour not yet bought shows its cost of 100, and the window hides the call button.
		Assert.Matches(@"Item_1 \[image Dodo_RED\] \[button\]\s+Cost ""100"" \[button\]\s+Selected", red);
		Assert.DoesNotContain("BtnCall", red);
		Assert.Matches(@"Item_1 \[image Dodo_RED\] \[button\]\s+Selected \[image select\]\s+Item_2", Screen(output, 4));
		Assert.Contains("BtnDismiss [button]", Screen(output, 5));
		// 120 − 100 = 20 gold left after buying the red colour.
		Assert.Contains("Gold [input \"20\"]", Screen(output, 6));
	}
}
