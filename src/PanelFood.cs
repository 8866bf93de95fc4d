/*
 * Quick-eat food button with a hold-to-open selector. A short press eats the current food; holding
 * for about half a second opens panelFood, where each FoodIcons entry sets CurrentFood on hover,
 * and releasing selects it and closes the panel. A repeating 0.1 s tick measures the hold. Item
 * count and delete events keep the shown count current, switching to another food in the
 * inventory, or to an empty slot, when the current one runs out.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelFood : MonoBehaviour {

	/// <summary>
	/// Set in Awake; FoodIcons reaches the panel through it, and the last PanelFood to wake is the
	/// one used.
	/// </summary>
	public static PanelFood instance;
	
	private const float WAIT_TIME = 0.1f;
	/// <summary>
	/// With ticks of WAIT_TIME, holdTimer reaches this threshold after about five ticks (0.1 added
	/// five times).
	/// </summary>
	private const float HoldTime = 0.5f;

	// Стартовое состояние
	private float holdTimer = 0f;
	private bool btnFoodIsClick;
	private bool isPanelFoodActive;

	public GameObject panelFood;
	public FoodIcons CurrentFood;
    public Image imgCurrentFood;
    public GameObject textBack;

    public Text txtCurrentCount;
	public Sprite emptySprite;
    public FoodIcons[] AllFoodIcons;

    void Awake()
    {
		instance = this;
    }
	
	void OnEnable()
	{
		// Слушаем изменения
		Events.instance.AddListener<EventItemUpdateCount>(UpdateFoodCount);
		Events.instance.AddListener<EventItemDelete>(UpdateFoodCount);
        // The tick runs only while the panel is enabled; OnDisable cancels it and removes both
        // listeners, matching these subscriptions.
        InvokeRepeating("PanelFoodRepeating", WAIT_TIME, WAIT_TIME);
	}
	
	void OnDisable()
	{
		// Отписываемсо от событий
		Events.instance.RemoveListener<EventItemUpdateCount>(UpdateFoodCount);
		Events.instance.RemoveListener<EventItemDelete>(UpdateFoodCount);
        CancelInvoke("PanelFoodRepeating");
	}

	/// <summary>
	/// Only icons in AllFoodIcons can be chosen, so an unknown name leaves the selection unchanged.
	/// </summary>
	public void SetCurrentFoodByName(string name)
	{
		foreach (FoodIcons fi in AllFoodIcons)
        {
            if (fi.FoodName == name)
            {
				fi.UpdateCount();
				SetFood(fi);
				break;
            }
        }
	}

	public void FoodBtnDown()
	{
		holdTimer = 0;
		btnFoodIsClick = true;
	}

	public void FoodBtnUp()
	{
		// If the selector never opened, the release counts as a tap and eats; otherwise the
		// hovered icon, if any, becomes current.
		if (!isPanelFoodActive)
		{
			EatFood();
		}
		else
		{
            if (CurrentFood)
            {
                SetFood(CurrentFood);
            }
            isPanelFoodActive = false;
            panelFood.SetActive(false);
		}
		btnFoodIsClick = false;
	}

    private void PanelFoodRepeating()
    {
        if (!btnFoodIsClick)
        {
            return;
        }

        // Counts only while the button is pressed and the selector is still closed; FoodBtnDown
        // restarts holdTimer.
        if (!isPanelFoodActive)
        {
            holdTimer += WAIT_TIME;
            if (holdTimer >= HoldTime)
            {
                isPanelFoodActive = true;
                panelFood.SetActive(true);
            }
        }
    }

    private void EatFood()
    {
        if (CurrentFood == null)
        {
            return;
        }

        var playerItemsTemplate = MyPlayer.instance.items.GetItemWithName(CurrentFood.FoodName);
        if (playerItemsTemplate == null)
        {
	        return;
        }
        MyPlayer.instance.UseItem(playerItemsTemplate);
        
        // Checked again because UseItem may raise the item events handled below, which can clear
        // CurrentFood through UpdateFood.
        if (CurrentFood == null)
        {
            return;
        }
        CurrentFood.UpdateCount();
        // At zero, another food from the inventory is selected, or the slot is emptied.
        if (CurrentFood.FoodCount == 0)
        {
            UpdateFood();
        } else
        {
            txtCurrentCount.text = "" + CurrentFood.FoodCount;
        }
    }


    /// <summary>
    /// Both overloads react only to the current food's item: they recount it and, at zero, switch
    /// food as EatFood does.
    /// </summary>
    private void UpdateFoodCount(EventItemUpdateCount ev)
    {
        if (CurrentFood == null)
        {
            return;
        }

        if (ev.item.itemInfo.itemName == CurrentFood.FoodName)
        {
            CurrentFood.UpdateCount();
            if (CurrentFood.FoodCount == 0)
            {
                UpdateFood();
            }
            else
            {
                txtCurrentCount.text = "" + CurrentFood.FoodCount;
            }
        }
    }

    private void UpdateFoodCount(EventItemDelete ev)
    {
        if (CurrentFood == null)
        {
            return;
        }

        if (ev.item.itemInfo.itemName == CurrentFood.FoodName)
        {
            CurrentFood.UpdateCount();
            if (CurrentFood.FoodCount == 0)
            {
                UpdateFood();
            }
            else
            {
                txtCurrentCount.text = "" + CurrentFood.FoodCount;
            }
        }
    }

    /// <summary>
    /// Clears every icon's highlight once the choice is made; empty icons keep theirs, because
    /// FoodIconExit skips them.
    /// </summary>
    private void SetFood(FoodIcons food)
    {
        CurrentFood = food;
        textBack.SetActive(true);

        imgCurrentFood.sprite = food.FoodImage.sprite;
        txtCurrentCount.text = "" + food.FoodCount;

        foreach (FoodIcons fi in AllFoodIcons)
        {
            fi.FoodIconExit();
        }
    }

	private void UpdateFood()
	{
        // Takes the item GetItemType returns for the Food type and selects its icon by item name.
        PlayerItemsTemplate result = MyPlayer.instance.items.GetItemType(WeaponType.Food);

        if (result != null)
        {
	        SetCurrentFoodByName(result.itemInfo.itemName);
        }
        else
        {
	        CleanFood();
        }
	}

	private void CleanFood()
	{
		CurrentFood = null;
        imgCurrentFood.sprite = emptySprite;
        textBack.SetActive(false);
	}

    public string GetCurrentFoodName()
    {
        if (CurrentFood)
        {
            return CurrentFood.FoodName;
        }

        // Empty string means no food is selected.
        return string.Empty;
    }
}
