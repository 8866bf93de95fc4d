using PelteTra.Unity.Common;
using Survival.Incendent;
using Survival.Save;
using UnityEngine;

/// <summary>
/// The game's data, each part loaded on first use: templates from Resources "Data/*" and the
/// files of persistentDataPath/data (temp, statistics, cached banners); pet timers and quests
/// in PlayerPrefs.
/// </summary>
public class ParseObjects
{
	private static ParseObjects _instance;

	public static ParseObjects instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ParseObjects();
			}
			return _instance;
		}
	}

	private ItemCollection _items;
	private RecipeCollection _recipes;
	private ShopCollection _shop;
	private NPCCollection _npcs;
	private ResourceCollection _resources;
	private SceneCollection _scene;
	private TestCollection _test;
	private SaveTemp _temp;
	private SavePlayerStatistic _playerStatistic;
	private PetResurrectionTimersCollection _timerResPetCollection;
	private ImageCacheCollection _cachedBannerCollection;
	private UserIncendents _currentUserIncendents;

	public ItemCollection items
	{
		get
		{
			if (_items == null)
			{
				_items = ItemCollection.LoadFromTextAsset("Data/items");
			}
			return _items;
		}
	}

	public RecipeCollection recipes
	{
		get
		{
			if (_recipes == null)
			{
				_recipes = RecipeCollection.LoadFromTextAsset("Data/recipes");
			}
			return _recipes;
		}
	}

	public ShopCollection shop
	{
		get
		{
			if (_shop == null)
			{
				_shop = ShopCollection.LoadFromTextAsset("Data/shop");
				// XmlSerializer leaves an absent add_item/add_money/add_pet list null; the templates
				// read them as arrays (a gold pack has no items).
				foreach (ShopTemplate t in _shop.Templates)
				{
					t.items = t.items ?? new ShopTemplateActionsItems[0];
					t.money = t.money ?? new ShopTemplateActionsMoney[0];
					t.pet = t.pet ?? new ShopTemplateActionsPet[0];
				}
			}
			return _shop;
		}
	}

	public NPCCollection npcs
	{
		get
		{
			if (_npcs == null)
			{
				_npcs = NPCCollection.LoadFromTextAsset("Data/npcs");
			}
			return _npcs;
		}
	}

	/// <summary>The test switches, Resources "Data/test".</summary>
	public TestCollection test
	{
		get
		{
			if (_test == null)
			{
				_test = TestCollection.LoadFromTextAsset("Data/test");
			}
			return _test;
		}
	}

	public ResourceCollection resources
	{
		get
		{
			if (_resources == null)
			{
				_resources = ResourceCollection.LoadFromTextAsset("Data/resources");
			}
			return _resources;
		}
	}

	public SceneCollection scene
	{
		get
		{
			if (_scene == null)
			{
				_scene = SceneCollection.LoadFromTextAsset("Data/scenes");
				// The quality lists arrive as strings; LoadAdditiveScene reads the parsed ints.
				foreach (SceneTemplate s in _scene.Scenes)
				{
					// A scene without additional scenes has null here.
					foreach (AdditionalScene a in s.additional_scene ?? new AdditionalScene[0])
					{
						if (!string.IsNullOrEmpty(a.quality_levels_string))
						{
							a.ConvertQualityLevels();
						}
					}
				}
			}
			return _scene;
		}
	}

	/// <summary>
	/// The loaded temp file of the current game (region, bed, weather, pet); set by saving and
	/// loading.
	/// </summary>
	public SaveTemp Temp
	{
		get
		{
			if (_temp == null)
			{
				_temp = SaveTemp.LoadFromPersistentData();
			}
			return _temp;
		}
		set { _temp = value; }
	}

	/// <summary>
	/// The loaded statistics file of the current game; SavePlayerStatistic.GetStatistic reads it.
	/// </summary>
	public SavePlayerStatistic PlayerStatistic
	{
		get
		{
			if (_playerStatistic == null)
			{
				_playerStatistic = SavePlayerStatistic.LoadFromPersistentData();
				if (_playerStatistic == null)
				{
					_playerStatistic = new SavePlayerStatistic();
				}
			}
			return _playerStatistic;
		}
		set { _playerStatistic = value; }
	}

	/// <summary>
	/// Pet resurrection timers of all three slots, kept in PlayerPrefs "PetTimers"; saved whenever
	/// set.
	/// </summary>
	public PetResurrectionTimersCollection TimerResPetCollection
	{
		get
		{
			if (_timerResPetCollection == null)
			{
				_timerResPetCollection = LoadPrefs<PetResurrectionTimersCollection>("PetTimers");
			}
			return _timerResPetCollection;
		}
		set
		{
			_timerResPetCollection = value;
			SavePrefs("PetTimers", value);
		}
	}

	/// <summary>
	/// Cached banner list, persistentDataPath/data/cachedBanners.xml; saved whenever set.
	/// </summary>
	public ImageCacheCollection CachedBannerCollection
	{
		get
		{
			if (_cachedBannerCollection == null)
			{
				_cachedBannerCollection = ImageCacheCollection.LoadFromPersistentData(Application.persistentDataPath + "/data");
			}
			return _cachedBannerCollection;
		}
		set
		{
			_cachedBannerCollection = value;
			ImageCacheCollection.SaveCurrentCachedBanners(value);
		}
	}

	/// <summary>
	/// Quests started and completed, per save slot, kept in PlayerPrefs "UserIncendents"; written
	/// by SaveUserIncendents.
	/// </summary>
	public UserIncendents CurrentUserIncendents
	{
		get
		{
			if (_currentUserIncendents == null)
			{
				_currentUserIncendents = LoadPrefs<UserIncendents>("UserIncendents") ?? new UserIncendents();
			}
			return _currentUserIncendents;
		}
	}

	public void SaveUserIncendents()
	{
		SavePrefs("UserIncendents", CurrentUserIncendents);
	}

	/// <summary>Null when nothing is stored under key.</summary>
	private static T LoadPrefs<T>(string key) where T : class
	{
		return PlayerPrefs.HasKey(key) ? JsonUtility.FromJson<T>(PlayerPrefs.GetString(key)) : null;
	}

	private static void SavePrefs(string key, object value)
	{
		PlayerPrefs.SetString(key, JsonUtility.ToJson(value));
		PlayerPrefs.Save();
	}

	/// <summary>The recipes are read again on their next use.</summary>
	public void ClearRecipes()
	{
		_recipes = null;
	}

	/// <summary>The shop is read again on its next use.</summary>
	public void ClearShop()
	{
		_shop = null;
	}
}
