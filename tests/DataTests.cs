/*
 * These tests check the game's data files. The first loads the shop file directly and reads single
 * entries by template id. The second uses the collections held by ParseObjects.instance to check
 * that the shop, recipes and tameable NPCs name only items that exist, and that the shop and
 * recipe lookups return what the panels expect. The third checks that the English and Russian
 * localization files define the same keys, that GetText switches language with SetLanguage and
 * falls back to the key, and that each switch raises one EventSetLang.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

public class DataTests : IClassFixture<DataFolder>
{
	[Fact]
	public void ShopFileLoadsWithItsEntries()
	{
		ShopCollection shop = ShopCollection.LoadFromTextAsset("Data/shop");

		ShopTemplate wood = shop.GetTemplate("shop_wood");
		Assert.Equal(ShopCategory.Resources, wood.Category);
		Assert.Equal("Wood", wood.items.Single().name);
		// Wood has no stock limit, so InStock is null; the sapphire pack checked next has a limit
		// of 3.
		Assert.Null(wood.items[0].InStock);
		Assert.Equal(3, shop.GetTemplate("sapphire_60").money[0].InStock);
		Assert.Equal(Currency.REAL, shop.GetTemplate("gold_100").currency);
		Assert.Equal("Dodo", shop.GetTemplate("pack_dodo_red").pet[0].name);
		Assert.Same(wood, shop.GetTemplateWithItem("Wood"));
	}

	/// <summary>Shop, recipes and NPCs name only items that exist; the lookups the panels use.</summary>
	[Fact]
	public void DataRefersToKnownItemsAndLookupsFollowTheirRules()
	{
		ItemCollection items = ParseObjects.instance.items;
		ShopCollection shop = ParseObjects.instance.shop;
		RecipeCollection recipes = ParseObjects.instance.recipes;
		NPCCollection npcs = ParseObjects.instance.npcs;

		// The names gathered are every shop item, every recipe ingredient and recipe product, and
		// the tame item of each NPC that can be tamed; each must resolve in the item collection.
		var named = shop.Templates.SelectMany(t => t.items.Select(i => i.name))
			.Concat(recipes.Recipes.SelectMany(r => r.ingredient.Select(i => i.item_name).Append(r.recipe_name)))
			.Concat(npcs.NPCs.Where(n => n.tame != null).Select(n => n.tame.item));
		Assert.All(named, n => Assert.NotNull(items.GetTemplate(n)));
		Assert.All(shop.Templates.SelectMany(t => t.pet), p => Assert.NotNull(npcs.GetTemplateByName(p.name)));

		// Templates marked isIgnore show up in the Resources list only in debug builds, so the
		// flag must match BuildSettings.isDebug in either build.
		bool ignoredShown = shop.GetTemplatesType(ShopItemType.ITEM, ShopCategory.Resources).Any(t => t.isIgnore);
		Assert.Equal(BuildSettings.isDebug, ignoredShown);
		// Leaf is an item that no shop template sells, so the reverse lookup gives null rather
		// than throwing.
		Assert.Null(shop.GetTemplateWithItem("Leaf"));

		Assert.Equal(5, recipes.GetRecipe("Arrow").product_item_count);
		Assert.Equal("Workbench", recipes.GetRecipeTemplate("Workbench", "Clothes")[0].craft_place);
		// With an empty craft place, the Weapons recipes come back in this order, so the order of
		// the recipe data matters to this check.
		Assert.Equal(new[] { "Spear", "Bow", "Arrow" }, recipes.GetRecipeTemplate(string.Empty, "Weapons").Select(r => r.recipe_name));
	}

	[Fact]
	public void LocalizationFallsBackToTheKeyAndSwitchesLanguage()
	{
		XDocument en = XDocument.Load(System.AppContext.BaseDirectory + "Resources/Localization/English.xml");
		XDocument ru = XDocument.Load(System.AppContext.BaseDirectory + "Resources/Localization/Russian.xml");
		// Both key lists are sorted before comparing, so only the key sets must match and the
		// order in each file does not matter.
		Assert.Equal(en.Root.Elements().Select(e => (string)e.Attribute("key")).OrderBy(k => k),
			ru.Root.Elements().Select(e => (string)e.Attribute("key")).OrderBy(k => k));

		int raised = 0;
		System.Action<EventSetLang> count = e => raised++;
		Events.instance.AddListener(count);
		try
		{
			Localization.instance.SetLanguage("Russian", false);
			Assert.Equal(Language.Russian, Localization.instance.Lang);
			Assert.Equal("Дерево", Localization.GetText("Wood"));
			// A key missing from the table comes back unchanged.
			Assert.Equal("#NoSuchKey", Localization.GetText("#NoSuchKey"));
			Localization.instance.SetLanguage("English", false);
			Assert.Equal("Stone axe", Localization.GetText("Stone_Axe"));
			Assert.Equal("Low", Localization.GetText("#QualityLow"));
			// Each of the two SetLanguage calls raised one event, so the count is 2.
			Assert.Equal(2, raised);
		}
		finally
		{
			// The listener is removed even when an assertion fails, so the shared Events.instance
			// does not keep counting into other tests.
			Events.instance.RemoveListener(count);
		}
	}
}
