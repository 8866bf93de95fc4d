/*
 * Shows one food type in the quick-food panel: its count in the player's inventory, greyed out at
 * zero, and a highlight that makes it PanelFood's current choice while the pointer is over it.
 * Counts refresh on enable and whenever PanelFood asks.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodIcons : MonoBehaviour 
{
	public string FoodName;
	public Image FoodImage;

	public int FoodCount;
	public Text textFoodCount;

	public GameObject Select;

	private Color disableColor = new Color(0.57f, 0.57f, 0.57f, 1f);
	private Color enableColor = Color.white;

	void OnEnable()
	{
		UpdateFoodIcon();
	}

	public void UpdateCount()
	{
        FoodCount = MyPlayer.instance.items.GetItemCountByTemplateId(FoodName);
	}

	public void UpdateFoodIcon() 
	{
		UpdateCount();

		textFoodCount.text = "" + FoodCount;
		if (FoodCount == 0) 
		{
			FoodImage.color = disableColor;	
		} else 
		{
			FoodImage.color = enableColor;
		}
	}

    public void FoodIconEnter()
    {
	    // Empty foods can't be highlighted or chosen, and FoodIconExit skips them too, so their
	    // Select object is left as it was.
	    if (FoodCount > 0)
	    {
		    Select.SetActive(true);
		    PanelFood.instance.CurrentFood = this;
	    }
    }

    public void FoodIconExit()
    {
	    if (FoodCount > 0)
	    {
		    Select.SetActive(false);
	    }
    }
}
