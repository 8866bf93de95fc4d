/*
 * Debug-only admin panel that reads live game state into its controls on Show and writes control
 * changes straight back to the player, balance, sky, weather and scene objects. Outside debug
 * builds Start destroys it and Show does nothing. Item and pet lists are built once from
 * ParseObjects, while the teleport list is rebuilt on every Show and after each add or delete.
 * Each Update* method pulls state into a control, and each OnValueChanged or Btn method pushes a
 * control's value out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelAdmin : MonoBehaviour
{
	/// <summary>
	/// Static, so the choice outlives this panel and is read back into its toggle by
	/// UpdateToggleInfinitySkill each time the panel is shown.
	/// </summary>
	[Header("Skills")]
	public static bool InfinitySkill = false;

	public GameObject Back;

	[Header("Items")]
	public Dropdown itemDropDown;
    public InputField itemInputField;
	public Toggle ToggleInfinitySkill;
	public Toggle ToggleSkillFireboll;
	public Toggle ToggleSkillHeal;
	public Toggle ToggleSkillSpeed;

	[Header("Stats")]
	public static bool InfinityStat = false;
	public Toggle ToggleInfinityStat;
	public Slider sliderHP;
	public Slider sliderFood;
	public Slider sliderEnergy;

	[Header("Set gold")]
	public InputField goldInputField;
	public InputField eggInputField;

    [Header("Bag size")]
    public InputField bagSizeInputField;

	[Header("Time")]
    public InputField timeInputField;

	[Header("Weather")]
	public Toggle ToggleUseCustomWeather;
	public Toggle ToggleRainNow;
	public Dropdown weatherDropDown;
	public Dropdown cloudDropDown;

	[Header("Console")]
	public Toggle ToggleUseConsole;
	
	[Header("MemoryLoad")]
	public Toggle ToggleMemoryLoad;
	/// <summary>
	/// Holds every texture LoadMemory creates, so they all stay referenced while the memory load
	/// runs.
	/// </summary>
	private List<Texture> textureToLoad = new List<Texture>();
		
	[Header("FPS")]
	public Toggle ToggleUseFPS;

	[Header("Pets")]
	public Dropdown petDropDown;
	/// <summary>
	/// These flags make FillItemDropDown and FillPetDropDown build their lists only once per panel
	/// instance, however often Show is called.
	/// </summary>
	private bool FillItemDropDownIsinit = false;
	private bool FillPetDropDownIsinit = false;
	/// <summary>
	/// Parallel to petDropDown's options: entry i is the template shown at option i, which is
	/// needed because NPCs without a tame entry are skipped.
	/// </summary>
	private List<NPCTemplate> petTemplates = new List<NPCTemplate>();

	[Header("Teleport")]
	private const string ARRAY_NAME = "AdminPlayerPosition";
	public Text textPosition;
	public Dropdown positionDropDown;
	/// <summary>
	/// Built-in teleport points; they fill the first points.Length dropdown entries, and
	/// BtnDeletePosition leaves them in place.
	/// </summary>
	public Vector3[] points;

	[Header("NoAds")]
	public Toggle ToggleNoAds;
	
	public Toggle ToggleNoAdsAB;


	/// <summary>
	/// The lists are filled before the panel is activated, and UpdateAll then syncs every control,
	/// so the panel opens showing the current state.
	/// </summary>
	public void Show()
	{
		if (BuildSettings.isDebug)
		{
			FillItemDropDown();
            FillPetDropDown();
            FillPositionDropDown();
            Back.SetActive(true);
            gameObject.SetActive(true);
            UpdateAll();
		}
	}

	public void Hide()
	{
		Back.SetActive(false);
		gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start ()
	{
		// Removes the panel entirely in non-debug builds.
		if (!BuildSettings.isDebug)
		{
			GameObject.Destroy(gameObject);
		}
	}

	/// <summary>
	/// The weather toggles are only refreshed when the current scene uses weather, so otherwise
	/// they keep whatever state they had.
	/// </summary>
	private void UpdateAll()
	{
		UpdateToggleSkill();
		UpdateSliderStat();
        UpdateGold();
        UpdateBag();
        UpdateTime();
        
        UpdateToggleUseCustomWeather();
        UpdateToggleRainNow();
        UpdateToggleConsole();
        UpdateToggleFPS();
        
		UpdateToggleNoAds();
		
		UpdateToggleNoAdsAB();
		
        UpdateToggleInfinitySkill();
        UpdateToggleInfinityStat();
	}
	
    private void FillItemDropDown()
    {
	    if (FillItemDropDownIsinit)
	    {
		    return;
	    }
	    
	    FillItemDropDownIsinit = true;
        itemDropDown.ClearOptions();
        foreach (ItemTemplate itemTemplate in ParseObjects.instance.items.Items)
        {
            // Заполняем
            Dropdown.OptionData optionData = new Dropdown.OptionData();
            optionData.text = itemTemplate.GetNameLocalization();
            optionData.image = itemTemplate.GetIcon();

            itemDropDown.options.Add(optionData);
        }

        // RefreshShownValue is needed because the options were edited directly in the list.
        itemDropDown.value = 0;
        itemDropDown.RefreshShownValue();
    }

    /// <summary>
    /// Items is indexed directly because FillItemDropDown adds every item in order, so option i is
    /// Items[i]; the count field is prefilled with that item's max stack.
    /// </summary>
    public void ItemDropDownOnValueChanged()
    {
        int maxStack = ParseObjects.instance.items.Items[itemDropDown.value].max_stack;
        itemInputField.text = maxStack.ToString();
    }

    /// <summary>
    /// int.Parse throws on text that isn't a whole number. After adding, an equippable item is put
    /// on only when its slot is empty, so gear that is already worn is not replaced.
    /// </summary>
    public void BtnAddItem()
    {
        string itemName = ParseObjects.instance.items.Items[itemDropDown.value].itemName;
        int count = int.Parse(itemInputField.text);

        MyPlayer.instance.AddItem(PlayerItemsColection.ItemFoSave(itemName, count), false);

        PlayerItemsTemplate addedItem = MyPlayer.instance.items.GetItemWithName(itemName);
        if (addedItem != null)
        {
	        if (addedItem.itemInfo.is_for_equip)
	        {
		        if (!MyPlayer.instance.items.GetItemInSlotEqiped(addedItem.itemInfo.slot))
		        {
			        MyPlayer.instance.EquipItem(addedItem, true);
		        }
	        }
        }
    }

    public void BtnDropAll()
    {
        MyPlayer.instance.DropAll();
    }

    public void BtnRemoveAll()
    {
        MyPlayer.instance.DeleteItems();
    }
	
	private void UpdateToggleSkill()
	{
		ToggleSkillFireboll.isOn = MyPlayer.instance.skills.GetSkillActive(SkillsEnum.Fireboll);
		ToggleSkillHeal.isOn = MyPlayer.instance.skills.GetSkillActive(SkillsEnum.Heal);
		ToggleSkillSpeed.isOn = MyPlayer.instance.skills.GetSkillActive(SkillsEnum.Speed);
	}
	
	private void UpdateToggleInfinitySkill()
	{
		ToggleInfinitySkill.isOn = InfinitySkill;
	}

	public void ToggleInfinitySkillOnValueChanged()
	{
		InfinitySkill = ToggleInfinitySkill.isOn;
	}
	
	/// <summary>
	/// Each skill toggle sets its skill's active state and then raises NewSkill for that skill.
	/// </summary>
	public void ToggleSkillFirebollOnValueChanged()
	{
		MyPlayer.instance.skills.SetSkillActive(SkillsEnum.Fireboll, ToggleSkillFireboll.isOn);
		
		// Меняем кнопки
		WorldEvents.NewSkill(SkillsEnum.Fireboll);
	}

	public void ToggleSkillHealOnValueChanged()
	{
		MyPlayer.instance.skills.SetSkillActive(SkillsEnum.Heal, ToggleSkillHeal.isOn);
		
		// Меняем кнопки
		WorldEvents.NewSkill(SkillsEnum.Heal);
	}

	public void ToggleSkillSpeedOnValueChanged()
	{
		MyPlayer.instance.skills.SetSkillActive(SkillsEnum.Speed, ToggleSkillSpeed.isOn);
		
		// Меняем кнопки
		WorldEvents.NewSkill(SkillsEnum.Speed);
	}

	/// <summary>
	/// Sets the time of each of the three skills to its full cooldown value, one skill after
	/// another.
	/// </summary>
	public void ResetSkillCD()
	{
		float cd = 0;
		SkillsEnum skillsEnum = SkillsEnum.Fireboll;
		cd = MyPlayer.instance.skills.GetSkillCoolDown(skillsEnum);
		MyPlayer.instance.skills.SetSkillTime(skillsEnum, cd);
		
		skillsEnum = SkillsEnum.Heal;
		cd = MyPlayer.instance.skills.GetSkillCoolDown(skillsEnum);
		MyPlayer.instance.skills.SetSkillTime(skillsEnum, cd);
		
		skillsEnum = SkillsEnum.Speed;
		cd = MyPlayer.instance.skills.GetSkillCoolDown(skillsEnum);
		MyPlayer.instance.skills.SetSkillTime(skillsEnum, cd);
	}
	
	/// <summary>
	/// Sliders show fractions of the maximum: for example, HP 50 with MAX_HP 200 gives 0.25. The
	/// energy slider shows the pet's HP and is left untouched when pet.id is 0.
	/// </summary>
	private void UpdateSliderStat()
	{
		sliderHP.value = MyPlayer.instance.stats.GetStatValue(StatEnum.HP) / MyPlayer.instance.stats.GetStatValue(StatEnum.MAX_HP);
		
		sliderFood.value = MyPlayer.instance.stats.GetStatValue(StatEnum.FOOD) / MyPlayer.instance.stats.GetStatValue(StatEnum.MAX_FOOD);

		if (MyPlayer.instance.pet.id != 0)
		{
			sliderEnergy.value = MyPlayer.instance.pet.HP / MyPlayer.instance.pet.MAX_HP;
		}
	}
	
	private void UpdateToggleInfinityStat()
	{
		ToggleInfinityStat.isOn = InfinityStat;
	}

	public void ToggleInfinityStatOnValueChanged()
	{
		InfinityStat = ToggleInfinityStat.isOn;
	}
	
	/// <summary>
	/// Reverses UpdateSliderStat: 0.25 with MAX_HP 200 writes HP 50. AddHP is then called with 0,
	/// so it runs on the new value without adding to it.
	/// </summary>
	public void SliderHPOnValueChanged()
	{
		MyPlayer.instance.stats.SetStatValue(StatEnum.HP, sliderHP.value * MyPlayer.instance.stats.GetStatValue(StatEnum.MAX_HP));
		MyPlayer.instance.AddHP(0, false);
	}
	public void SliderFoodOnValueChanged()
	{
		MyPlayer.instance.stats.SetStatValue(StatEnum.FOOD, sliderFood.value * MyPlayer.instance.stats.GetStatValue(StatEnum.MAX_FOOD));
		MyPlayer.instance.AddFood(0);
	}
	
	public void SliderEnergyOnValueChanged()
	{
		if (MyPlayer.instance.pet.id != 0)
		{
			MyPlayer.instance.pet.HP = sliderEnergy.value * MyPlayer.instance.pet.MAX_HP;
			MyPlayer.instance.pet.AddHP(0);
		}
	}

    private void UpdateGold()
    {
        goldInputField.text = Balance.golds.ToString();
        eggInputField.text = Balance.crystalEgg.ToString();
    }

	/// <summary>
	/// int.Parse throws on non-integer text, and the parsed value is written to the balance as it
	/// is.
	/// </summary>
	public void BtnSetGold()
	{
		Balance.golds = int.Parse(goldInputField.text);
	}

	public void BtnSetEgg()
	{
		Balance.crystalEgg = int.Parse(eggInputField.text);
	}

    private void UpdateBag()
    {
        bagSizeInputField.text = MyPlayer.instance.bag.size.ToString();
    }

    public void BtnBagSize()
    {
        // Same parse rule as BtnSetGold: the parsed value becomes the bag size directly.
        MyPlayer.instance.bag.size = int.Parse(bagSizeInputField.text);
    }

	private void UpdateTime()
	{
        // With no TOD_Sky instance, the time field keeps its previous text.
        if (TOD_Sky.Instance)
        {
            timeInputField.text = TOD_Sky.Instance.Cycle.Hour.ToString();
        }
	}

	/// <summary>
	/// float.Parse throws on non-numeric text, and if no sky exists, the parsed hour is discarded.
	/// </summary>
	public void BtnSetTime()
	{
		string txt = timeInputField.text;
		txt = txt.Replace(",", ".");
		// Commas are turned into dots so "13,5" parses as 13.5 whatever the device's culture.
		float hour = float.Parse(txt, System.Globalization.CultureInfo.InvariantCulture);
        if (TOD_Sky.Instance)
        {
            TOD_Sky.Instance.Cycle.Hour = hour;
        }
	}

	private void UpdateToggleUseCustomWeather()
	{
		if (SceneIsland.instance.CurrentScene.useWeather)
		{
			ToggleUseCustomWeather.isOn = SceneIsland.instance.weatherUpdater.use;
		}
	}
	private void UpdateToggleRainNow()
	{
		if (SceneIsland.instance.CurrentScene.useWeather)
		{
			ToggleRainNow.isOn = SceneIsland.instance.weatherUpdater.isRainNow;
		}
	}

	/// <summary>
	/// Turning custom weather on pushes the current rain, weather and cloud controls into the
	/// updater, so it starts from what the panel shows.
	/// </summary>
	public void ToggleUseCustomWeatherOnValueChanged()
	{
		SceneIsland.instance.weatherUpdater.use = ToggleUseCustomWeather.isOn;
		if (SceneIsland.instance.weatherUpdater.use)
		{
			ToggleRainNowOnValueChanged();
			WeatherDropDownOnValueChanged();
			CloudDropDownOnValueChanged();
		}
	}

	public void ToggleRainNowOnValueChanged()
	{
		SceneIsland.instance.weatherUpdater.isRainNow = ToggleRainNow.isOn;
	}

	public void WeatherDropDownOnValueChanged()
	{
		// The dropdown index selects an entry of TOD_Weather.weathers, so the option order must
		// match that array.
		SceneIsland.instance.weatherUpdater.Weather = TOD_Weather.weathers[weatherDropDown.value].Weather;
	}

	public void CloudDropDownOnValueChanged()
	{
		// Option i maps to cloud type value i + 1; for example, option 0 gives 1, so the enum's
		// zero value is never chosen.
		SceneIsland.instance.weatherUpdater.Clouds = 1 + (TOD_CloudType) cloudDropDown.value;
	}
	
	private void UpdateToggleConsole()
	{
		ToggleUseConsole.isOn = SceneIsland.instance.consoleObj.activeSelf;
	}

	public void ToggleConsoleOnValueChanged()
	{
		SceneIsland.instance.consoleObj.SetActive(ToggleUseConsole.isOn);
	}
	
	private void UpdateToggleFPS()
	{
		ToggleUseFPS.isOn = SceneIsland.instance.fpsObj.activeSelf;
	}
	
	public void ToggleFPSOnValueChanged()
	{
		SceneIsland.instance.fpsObj.SetActive(ToggleUseFPS.isOn);
	}

    /// <summary>
    /// Lists only NPCs that have a tame entry, and keeps their templates in petTemplates at the
    /// same indices.
    /// </summary>
    private void FillPetDropDown()
    {
	    if (FillPetDropDownIsinit)
	    {
		    return;
	    }
	    
	    FillPetDropDownIsinit = true;
        petDropDown.ClearOptions();
        petTemplates.Clear();
        foreach (NPCTemplate npcTemplate in ParseObjects.instance.npcs.NPCs)
        {
            if (npcTemplate.tame == null)
            {
                continue;
            }
            
            // Заполняем
            Dropdown.OptionData optionData = new Dropdown.OptionData();
            optionData.text = npcTemplate.GetNameLocalization();
            optionData.image = npcTemplate.GetIcon();

            petDropDown.options.Add(optionData);
            petTemplates.Add(npcTemplate);
        }

        petDropDown.value = 0;
        petDropDown.RefreshShownValue();
    }

    /// <summary>
    /// Returns early on an empty list or an out-of-range index. A dead pet of this kind is
    /// resurrected first, and then it is bought and called with the NORMAL color.
    /// </summary>
    public void BtnAddPet()
    {
        if (petDropDown.value >= petTemplates.Count)
        {
            return;
        }

        NPCTemplate npcTemplate = petTemplates[petDropDown.value];
        if (npcTemplate == null)
        {
            return;
        }

        if (MyPlayer.instance.petCollection.isDie(npcTemplate.name))
        {
            MyPlayer.instance.petCollection.Resurrect(npcTemplate);
        }
        
        MyPlayer.instance.petCollection.BuyPet(npcTemplate, NPCColorEnum.NORMAL);
        MyPlayer.instance.petCollection.CallPet(npcTemplate.name, NPCColorEnum.NORMAL);
    }
	   
	private void FillPositionDropDown()
	{
		textPosition.text = UserControlPerson.instance.transform.position.ToString();
		positionDropDown.ClearOptions();
		// The built-in points come first, then those saved in PlayerPrefs under ARRAY_NAME, as
		// BtnTeleportPosition and BtnDeletePosition index them.
		Vector3[] savedPositions = PlayerPrefsX.GetVector3Array(ARRAY_NAME);
		List<Vector3> list = new List<Vector3>(points);
		list.AddRange(savedPositions);
		foreach (Vector3 vector3 in list)
		{
			// Заполняем
			Dropdown.OptionData optionData = new Dropdown.OptionData();
			optionData.text = vector3.ToString();

			positionDropDown.options.Add(optionData);
		}

		positionDropDown.value = 0;
		positionDropDown.RefreshShownValue();
	}

	/// <summary>
	/// Appends the player's current position to the saved array and rebuilds the dropdown, so the
	/// new point appears last.
	/// </summary>
	public void BtnAddPosition()
	{
		Vector3[] savedPositions = PlayerPrefsX.GetVector3Array(ARRAY_NAME);
		List<Vector3> list = new List<Vector3>(savedPositions);
		list.Add(UserControlPerson.instance.transform.position);
		PlayerPrefsX.SetVector3Array(ARRAY_NAME, list.ToArray());
		FillPositionDropDown();
	}

	/// <summary>
	/// Only saved entries are removed. With 3 built-in points, option 4 removes saved index 1, and
	/// options 0 to 2 just trigger a rebuild.
	/// </summary>
	public void BtnDeletePosition()
	{
		int index = positionDropDown.value;

		if (index >= points.Length)
		{
			index = index - points.Length;
			Vector3[] savedPositions = PlayerPrefsX.GetVector3Array(ARRAY_NAME);
			List<Vector3> list = new List<Vector3>(savedPositions);
			list.RemoveAt(index);
			PlayerPrefsX.SetVector3Array(ARRAY_NAME, list.ToArray());
		}

		FillPositionDropDown();
	}

	/// <summary>
	/// Indices below points.Length pick a built-in point, and later ones map into the saved array
	/// as in BtnDeletePosition. PlayerTP is raised after the move.
	/// </summary>
	public void BtnTeleportPosition()
	{
		int index = positionDropDown.value;
		Vector3 vector3 = UserControlPerson.instance.position;
		if (index < points.Length)
		{
			vector3 = points[index];
		}
		else
		{
			index = index - points.Length;
			Vector3[] savedPositions = PlayerPrefsX.GetVector3Array(ARRAY_NAME);
			vector3 = savedPositions[index];
		}

		UserControlPerson.instance.position = vector3;
		
		WorldEvents.PlayerTP();
	}
	
    private void UpdateToggleNoAds()
    {
        ToggleNoAds.isOn = Balance.noAds;
    }

    /// <summary>
    /// Also raises BuyItemEnd, so the change reaches that event's listeners; the A/B toggle below
    /// does the same.
    /// </summary>
    public void ToggleNoAdsOnValueChanged()
    {
        Balance.noAds = ToggleNoAds.isOn;
        
        WorldEvents.BuyItemEnd();
    }
	
	private void UpdateToggleNoAdsAB()
	{
		ToggleNoAdsAB.isOn = Balance.noAdsTestAB;
	}

	public void ToggleNoAdsABOnValueChanged()
	{
		Balance.noAdsTestAB = ToggleNoAdsAB.isOn;
        
		WorldEvents.BuyItemEnd();
	}

    /// <summary>
    /// Schedules a local notification with a time argument of 5 and two localized texts.
    /// </summary>
    public void GenerateTestPush()
    {
	    var time = 5;
	    var daily = Localization.GetText("#DinoPushTextDailyReward");
	    var morning = Localization.GetText("#DinoPushTextMorning");

	    PushController.ScheduleLocalNotification(time, daily, morning, 10, 0);
    }

    public void GenerateTestEvent()
    {
	    Analytics.TestEvent();
    }

    /// <summary>
    /// LoadMemory checks the toggle every frame, so its loop ends by itself once the toggle is off.
    /// </summary>
    public void ToggleMemoryLoadOnValueChanged()
    {
	    if (ToggleMemoryLoad.isOn)
	    {
		    StartCoroutine(LoadMemory());
	    }
	    else
	    {
		    StopCoroutine(LoadMemory());
	    }
    }

    /// <summary>
    /// Adds a new 1024x1024 texture each frame while the toggle is on; because every texture is
    /// kept in textureToLoad, memory use keeps growing.
    /// </summary>
    private IEnumerator LoadMemory()
    {
	    while (ToggleMemoryLoad.isOn)
	    {
		    textureToLoad.Add(new Texture2D(1024,1024));
		    yield return new WaitForEndOfFrame();
	    }
    }

}
