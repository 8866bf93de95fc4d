/*
 * Plays crafting and gold purchases through HostTests.Play, and real-money purchases in-process
 * through Example.Program.Run, so that the test's AppStore.ApproveNextPurchase calls reach the
 * same process. The host tests set gold through the admin panel with Gold, then walk the craft and
 * shop tabs and compare the `show` screens, numbered by the order of their `show` commands. The
 * purchase test reads Console output captured in a StringWriter through HostTests.ScreenOf.
 */
using System;
using System.IO;
using Xunit;

/// <summary>Jobs 12 and 13: crafting and buying items for gold (HostTests).</summary>
public class ShopTests : HostTests
{
	private const string Craft = "Option/PanelOption/Craft/";
	private const string Shop = "Option/PanelOption/Shop/";

	/// <summary>
	/// Types the amount into the admin gold field and sets it, so gold becomes that amount whatever
	/// it was before.
	/// </summary>
	private static string Gold(int gold)
	{
		return Admin + "type Controller/PanelAdmin/Back/Gold " + gold + "\ntap Controller/PanelAdmin/Back/BtnSetGold\ntap Controller/PanelAdmin/Back/BtnClose\n";
	}

	/// <summary>Have/need follows +, max and crafting; water refuses; an ingredient jumps to its recipe or is bought;
	/// a station recipe needs its station.</summary>
	[Fact]
	public void Job12_CraftWithMultiplyIngredientLinksAndStations()
	{
		// Five of item 1 and 30 gold; BtnWater is tapped before the first craft attempt and again
		// after it. Screens: 0 and 1 ingredients after + and max, 2 the refusal, 3 the crafted
		// result, 4 the ingredients after crafting, 5 Rope's recipe reached from an ingredient, 6
		// that ingredient after buying it, 7 the buy dialog once gold is short, 8 a clothes
		// recipe, 9 the workbench panel.
		string output = Play(Start + Create(1, false) + AddItem(1, 5) + Gold(30) + "tap Controller/HUD/BtnWater\ntap Controller/HUD/BtnInventory\n"
			+ "tap Option/PanelOption/Tabs/TabCraft\ntap " + Craft + "Categories/Weapons\ntap " + Craft + "Recipes/Weapons0/Slot_2\ntap " + Craft + "Ingredients/BtnAdd\n"
			+ "show " + Craft + "Ingredients\ntap " + Craft + "Ingredients/BtnMax\nshow " + Craft + "Ingredients\ntap " + Craft + "Ingredients/BtnCraft\n"
			+ "show Controller/PanelBigSystemMsg\ntap Controller/PanelBigSystemMsg/BtnClose\ntap Controller/HUD/BtnWater\ntap " + Craft + "Ingredients/BtnCraft\n"
			+ "show " + Craft + "RecipeInfo\nshow " + Craft + "Ingredients/Content\ntap " + Craft + "Recipes/Weapons0/Slot_0\ntap " + Craft + "Ingredients/Content/Item_1\n"
			+ "show " + Craft + "RecipeInfo\ntap " + Craft + "Categories/Weapons\ntap " + Craft + "Ingredients/Content/Item_1/BtnBuy\ntap " + Craft + "BuyItem/BtnBuy\n"
			+ "tap Offer/RewardPanel/BtnOk\nshow " + Craft + "Ingredients/Content/Item_1\ntap " + Craft + "Ingredients/Content/Item_1/BtnBuy\nshow " + Craft + "BuyItem\n"
			+ "tap " + Craft + "BuyItem/BtnClose\ntap " + Craft + "Categories/Clothes\ntap " + Craft + "Recipes/Clothes0/Slot_1\nshow Option/PanelOption/Craft\ntap Option/PanelOption/BtnClose\n"
			+ "tap Controller/HUD/BtnWorkbench\nshow Option/PanelOption\n");
		// One + takes the multiplier to 10, where both ingredients need 2 and 5 are in hand.
		Assert.Matches(@"Text ""5/2""[\s\S]*Text ""5/2""[\s\S]*BtnCraft \[button\][\s\S]*Multiply ""10""\s+BtnDec \[button\]", Screen(output, 0));
		// Max takes it to 25, where the need reaches the 5 in hand, so + and max are disabled.
		Assert.Matches(@"Text ""5/5""[\s\S]*Multiply ""25""[\s\S]*BtnAdd \[button not interactable\][\s\S]*BtnMax \[button not interactable\]", Screen(output, 1));
		// Crafting after the first BtnWater tap is refused with this message.
		Assert.Contains("Text \"You cannot do it here\"", Screen(output, 2));
		// Crafting at 25 gives 25 arrows.
		Assert.Matches(@"Name ""Arrow""[\s\S]*Count ""25""", Screen(output, 3));
		// The craft used up the five wood, so the wood ingredient reads 0/5 in red.
		Assert.Matches(@"Count \[image count_red\]\s+Text ""0/5""\s+Icon \[image Wood\]", Screen(output, 4));
		Assert.Contains("Name \"Rope\"", Screen(output, 5));
		// Bought through the ingredient's buy button, Rope now has 5 against a need of 1, shown in
		// gray.
		Assert.Matches(@"Count \[image count_gray\]\s+Text ""5/1""\s+Icon \[image Rope\]", Screen(output, 6));
		// That purchase took 25 of the 30 gold, and 5 left is short of the 25 cost, so the second
		// buy dialog offers more gold.
		Assert.Matches(@"MoreGold ""Not enough gold""[\s\S]*Cost ""25""\s+BtnAddGold", Screen(output, 7));
		string clothes = Screen(output, 8);
		Assert.Contains("Text \"Crafting this needs a workbench\"", clothes);
		// Without a workbench the recipe shows the notice and lists no ingredient entries.
		Assert.DoesNotContain("Item_0", clothes.Substring(clothes.IndexOf("Ingredients")));
		string workbench = Screen(output, 9);
		Assert.DoesNotContain("TabInventory", workbench);
		// At the workbench the panel opens under its own header without the inventory tab; \r is
		// removed so the two-line match works with either line ending.
		Assert.Contains("PlaceHeader\n    Text \"Workbench\"", workbench.Replace("\r", ""));
		Assert.Matches(@"Icon \[image Leaf\]\s+Name ""Leaf""", workbench);
		// No NeedPanel is expected at the workbench.
		Assert.DoesNotContain("NeedPanel", workbench);
	}

	/// <summary>Buying takes the gold and gives the items; short of gold or of room nothing changes hands.</summary>
	[Fact]
	public void Job13_BuyItemsForGold()
	{
		// 100 gold and a bag of 4. Screens: 0 the arrow entry, 1 the reward after buying it, 2 the
		// full-bag notice on a second buy, 3 a resources bundle, 4 the tabs after BtnAddCoin, 5
		// the gold, 6 the bag.
		string output = Play(Start + Create(1, false) + Gold(100) + Admin + "type Controller/PanelAdmin/Back/BagSize 4\ntap Controller/PanelAdmin/Back/BtnBagSize\n"
			+ "tap Controller/PanelAdmin/Back/BtnClose\ntap Controller/HUD/BtnInventory\ntap Option/PanelOption/Tabs/TabShop\ntap " + Shop + "ShopItem/Categories/Weapons\n"
			+ "tap " + Shop + "ShopItem/Select/Entries/Item_1\nshow " + Shop + "ShopItem/Select\ntap " + Shop + "ShopItem/Select/BtnBuy\nshow Offer/RewardPanel\n"
			+ "tap Offer/RewardPanel/BtnOk\ntap " + Shop + "ShopItem/Select/BtnBuy\nshow " + Shop + "ShopItem/InventoryIsFull\ntap " + Shop + "ShopItem/InventoryIsFull/BtnOk\n"
			+ "tap " + Shop + "ShopItem/Select/Entries/Item_0\ntap " + Shop + "ShopItem/Select/BtnBuy\ntap " + Shop + "ShopItem/Categories/Resources\n"
			+ "tap " + Shop + "ShopItem/Select/Entries/Item_4\nshow " + Shop + "ShopItem/Select\ntap " + Shop + "ShopItem/BtnAddCoin\nshow " + Shop + "Tabs\n"
			+ Admin + "show Controller/PanelAdmin/Back/Gold\ntap Controller/PanelAdmin/Back/BtnClose\n" + Inventory);
		// Twenty arrows for 40 gold.
		Assert.Matches(@"Item_1 \[toggle on\]\s+Icon \[image Arrow\]\s+Count ""20""[\s\S]*Name ""Arrow""[\s\S]*Cost ""40""", Screen(output, 0));
		Assert.Matches(@"Icon \[image Arrow\]\s+Count ""20""", Screen(output, 1));
		// The second arrow purchase finds the four-slot bag full.
		Assert.Contains("Text \"The inventory is full\"", Screen(output, 2));
		string bundle = Screen(output, 3);
		// A bundle lists its contents with counts and no description.
		Assert.Matches(@"Bundle\s+Content\s+Item_0\s+Icon \[image Apple\]\s+Name ""Apple""\s+Count ""50""\s+Item_1\s+Icon \[image Meat\]", bundle);
		Assert.DoesNotContain("Description", bundle);
		// BtnAddCoin switches to the gold tab.
		Assert.Contains("Gold [toggle on]", Screen(output, 4));
		// 100 − 40 = 60: only the first arrow purchase was paid, while the full-bag purchase and
		// the Item_0 purchase took nothing.
		Assert.Contains("Gold [input \"60\"]", Screen(output, 5));
		string bag = Screen(output, 6);
		Assert.Matches(@"Icon \[image Arrow\]\s+Count ""20""", bag);
		// Nothing from the Item_0 purchase reached the bag.
		Assert.DoesNotContain("Spear", bag);
	}
}

/// <summary>
/// Job 14: the store stand-in's purchases, approved by this test's own call (AppStore.ApproveNextPurchase), which
/// reaches only the host played in this process (Example.Program.Run on the data folder of the run's in-process tests).
/// </summary>
public class PurchaseTests : IClassFixture<DataFolder>
{
	/// <summary>
	/// The fixture's folder, the same one DataFolder set as the engine's data path.
	/// </summary>
	private readonly DataFolder _data;

	public PurchaseTests(DataFolder data)
	{
		_data = data;
	}

	[Fact]
	public void Job14_RealMoneyPacksAndOffersOnlyWhenPaid()
	{
		const string gold = "Option/PanelOption/Shop/ShopGold/Content/";
		const string admin = "tap Controller/HUD/BtnAdmin\nshow Controller/PanelAdmin/Back\ntap Controller/PanelAdmin/Back/BtnClose\n";
		// Approves two gold_100 purchases and one starter offer ahead of the run; the Item_1 pack
		// gets no approval.
		AppStore.ApproveNextPurchase("gold_100");
		AppStore.ApproveNextPurchase("gold_100");
		AppStore.ApproveNextPurchase("offer_starter");
		// The same steps as Start and Create(1, false), then gold set to 0. Screens: 0 the gold
		// packs, 1 the offer after the unapproved Item_1 purchase, 2 gold, 3 and 4 the rewards of
		// the two Item_0 purchases, 5 gold, 6 the starter offer, 7 after buying it, 8 gold.
		string input = "tap Canvas\nwait 1\ntap Menu/PanelMenu/BtnNew\ntap Menu/PanelNewGame/Slot_1\ntap Menu/PanelNewGame/PanelCloudSave/BtnNo\n"
			+ "tap Menu/PanelNewGame/TutorialWindow/BtnNo\nwait 2.5\ntap Controller/HUD/BtnAdmin\ntype Controller/PanelAdmin/Back/Gold 0\n"
			+ "tap Controller/PanelAdmin/Back/BtnSetGold\ntap Controller/PanelAdmin/Back/BtnClose\ntap Controller/HUD/BtnInventory\ntap Option/PanelOption/Tabs/TabShop\n"
			+ "tap Option/PanelOption/Shop/Tabs/Gold\nshow Option/PanelOption/Shop\ntap " + gold + "Item_1/BtnBuy\nshow Offer\n" + admin
			+ "tap " + gold + "Item_0/BtnBuy\nshow Offer/RewardPanel\ntap Offer/RewardPanel/BtnOk\ntap " + gold + "Item_0/BtnBuy\nshow Offer/RewardPanel\n"
			+ "tap Offer/RewardPanel/BtnOk\n" + admin + "tap Offer/BtnOffer\nshow Offer/PanelOffer\ntap Offer/PanelOffer/BtnBuy\nshow Offer\n" + admin;
		TextWriter stdout = Console.Out;
		var output = new StringWriter();
		// Run writes its log to Console, so output is redirected here and put back in finally even
		// if Run throws.
		Console.SetOut(output);
		try
		{
			// Runs in this process, so the approvals above reach its store.
			Example.Program.Run(new[] { "--data", _data.folder }, new StringReader(input), true);
		}
		finally
		{
			Console.SetOut(stdout);
		}
		string text = output.ToString();
		Assert.DoesNotContain("Exception:", text);
		string packs = Screen(text, 0);
		// Item_0 is the 100-gold pack at 0.99 USD, shown with a +50% bonus text.
		Assert.Matches(@"Icon \[image gold_100\]\s+Name ""100 gold""\s+Cost ""0.99 USD""", packs);
		Assert.Contains("Text \"GOLD +50%\\n\"", packs);
		// The Item_1 pack had no approval, so no reward appears and gold stays 0.
		Assert.DoesNotContain("RewardPanel", Screen(text, 1));
		Assert.Contains("Gold [input \"0\"]", Screen(text, 2));
		// Each approved pack pays 150: its 100 gold plus 50%.
		Assert.Matches(@"Icon \[image GOLD\]\s+Count ""150""", Screen(text, 3));
		Assert.Matches(@"Icon \[image GOLD\]\s+Count ""150""", Screen(text, 4));
		// Two packs give 0 + 150 + 150 = 300, and buying gold alone leaves no-ads off.
		Assert.Matches(@"Gold \[input ""300""\][\s\S]*ToggleNoAds \[toggle off\]", Screen(text, 5));
		Assert.Contains("Name \"Starter pack\"", Screen(text, 6));
		string offer = Screen(text, 7);
		// The starter offer gives a bow, 20 arrows and 300 gold, and closes its panel.
		Assert.Matches(@"Icon \[image Bow\]\s+Count ""1""\s+Item_1\s+Icon \[image Arrow\]\s+Count ""20""\s+Item_2\s+Icon \[image GOLD\]\s+Count ""300""", offer);
		Assert.DoesNotContain("PanelOffer", offer);
		// 300 + 300 = 600, and the offer turned no-ads on.
		Assert.Matches(@"Gold \[input ""600""\][\s\S]*ToggleNoAds \[toggle on\]", Screen(text, 8));
	}

	/// <summary>
	/// PurchaseTests does not derive from HostTests, so it reaches the screen splitter through the
	/// public ScreenOf.
	/// </summary>
	private static string Screen(string output, int n)
	{
		return HostTests.ScreenOf(output, n);
	}
}
