/*
 * Editor menu tool that destroys every later child lying within one unit of an earlier child, then
 * logs how many were removed.
 */
using UnityEngine;

public class ChechPosition : MonoBehaviour
{
	[ContextMenu("Check")]
	public void Check()
	{
		int destroy = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Vector3 pos = transform.GetChild(i).position;
			for (int j = i + 1; j < transform.childCount; j++)
			{
				Transform ch = transform.GetChild(j);
				Vector3 pos2 = ch.position;
				float dist = Vector3.Distance(pos, pos2);
				if (dist < 1.0f)
				{
					destroy++;
					DestroyImmediate(ch.gameObject);
					// Destroying shifts the later children down one index, so j steps back to test
					// the child that moved into this slot.
					j--;
				}
			}
		}

		Debug.Log("Check end. Destroy: " + destroy);
	}
}
