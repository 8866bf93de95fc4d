/*
 * One row of the admin quest list: Name feeds the label, Complete mirrors the toggle, and flipping
 * the toggle edits the current save slot's incident lists. Checking it adds the incident as both
 * started and completed, while unchecking removes it from the completed list only. Incendent must
 * be assigned before the toggle changes.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Incendent;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class PanelAdminQuestPrefab : MonoBehaviour
{
	public Text QuestNameText;
	public Toggle QuestToggle;
	public StringReactiveProperty Name;
	public BoolReactiveProperty Complete;
	
	public Incendent Incendent;

	void Awake()
	{
		Name = new StringReactiveProperty();
		Name.SubscribeToText(QuestNameText);

		Complete = new BoolReactiveProperty();
		Complete.Subscribe(x =>
		{
			QuestToggle.isOn = x;
		});
		
		QuestToggle.OnValueChangedAsObservable().Subscribe(x =>
		{
			Complete.Value = x;

			if (x)
			{
				// Membership is tested by name through IncendentNameComparer. If the incident
				// isn't completed yet, every action in its complete and start conditions is
				// checked before it is added to both lists.
				if (!ParseObjects.instance.CurrentUserIncendents.Completed[SaveController.CurrentSlot].ToList().Contains(Incendent, new IncendentNameComparer()))
				{
					foreach (var c in Incendent.Completes)
					{
						foreach (var a in c.Actions)
						{
							a.Check = true;
						}
					}
					foreach (var c in Incendent.Starts)
					{
						foreach (var a in c.Actions)
						{
							a.Check = true;
						}
					}
					ParseObjects.instance.CurrentUserIncendents.Started[SaveController.CurrentSlot].Add(Incendent);
					ParseObjects.instance.CurrentUserIncendents.Completed[SaveController.CurrentSlot].Add(Incendent);					
				}
			}
			else
			{
				if (ParseObjects.instance.CurrentUserIncendents.Completed[SaveController.CurrentSlot].ToList()
					.Contains(Incendent, new IncendentNameComparer()))
				{
					// The stored entry is found by name because it may be a different object from
					// this row's Incendent; the Started list keeps it.
					Incendent incendent = ParseObjects.instance.CurrentUserIncendents.Completed[SaveController.CurrentSlot].ToList()
						.Find(y => y.Name == Incendent.Name);
					ParseObjects.instance.CurrentUserIncendents.Completed[SaveController.CurrentSlot].Remove(incendent);
				}
			}
		});

	}
	
	void Update()
	{
		
	}
}
