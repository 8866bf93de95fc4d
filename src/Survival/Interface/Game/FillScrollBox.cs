using System.Collections.Generic;
using UnityEngine;

namespace Survival.Interface.Game
{
	/// <summary>
	/// Base of scroll lists: entries are clones of a template under the content, made as needed
	/// and reused; the content is sized to itemCountAll rows.
	/// </summary>
	public class FillScrollBox : MonoBehaviour
	{
		public RectTransform panelContentRectTransform;
		public RectTransform panelTemplateRectTransform;
		public float itemHeight = 100f;

		/// <summary>Entries the list shows.</summary>
		protected int itemCountAll;
		/// <summary>Entries that hold an item; the rest of the shown ones are empty.</summary>
		protected int itemCountFill;

		protected List<GameObject> childObject = new List<GameObject>();

		/// <summary>
		/// Makes sure itemCountAll entries exist from index start on and shows exactly those.
		/// </summary>
		protected void FillItems(int start)
		{
			while (childObject.Count < start + itemCountAll)
			{
				GameObject obj = Instantiate(panelTemplateRectTransform.gameObject);
				obj.name = "Item_" + childObject.Count;
				obj.transform.SetParent(panelContentRectTransform);
				obj.transform.localScale = Vector3.one;
				childObject.Add(obj);
			}

			for (int i = 0; i < childObject.Count; i++)
			{
				childObject[i].SetActive(i >= start && i < start + itemCountAll);
			}

			panelContentRectTransform.sizeDelta = new Vector2(panelContentRectTransform.sizeDelta.x, itemHeight * itemCountAll);
		}
	}
}
