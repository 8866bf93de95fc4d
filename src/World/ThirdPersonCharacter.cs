using System.Collections;
using UnityEngine;

/// <summary>
/// The player character's movement and animation state. The hand animations are timed here and
/// end with the calls the animation events make in the editor: EquipmentManager's
/// HideWeaponEvent/TakeWeaponEvent, each followed by SwitchWeaponEnd.
/// </summary>
public class ThirdPersonCharacter : MonoBehaviour
{
	private const float SWITCH_TIME = 0.5f;
	private const float QUICK_SWITCH_TIME = 0.2f;

	public bool isMovig;
	public bool isStrafing;
	/// <summary>True while a hide or take weapon animation runs.</summary>
	public bool isSwitchingWeapon;
	public bool inWater;
	public bool onWater;

	private Animator m_Animator;
	private EquipmentManager equipment;
	private Coroutine switching;
	private bool hiding;

	private void Awake()
	{
		m_Animator = GetComponentInChildren<Animator>();
		equipment = GetComponentInChildren<EquipmentManager>();
	}

	/// <summary>Walking speed, metres a second.</summary>
	private const float WALK_SPEED = 2f;

	/// <summary>While moving, the character walks the way it faces.</summary>
	private void Update()
	{
		if (isMovig)
		{
			transform.position += transform.forward * WALK_SPEED * Time.deltaTime;
		}
	}

	/// <summary>Plays the hide animation for the item being taken off, then the take one.</summary>
	public void Hide(PlayerItemsTemplate item)
	{
		StartSwitch(true, SWITCH_TIME);
	}

	/// <summary>Plays the take animation for the item being put on.</summary>
	public void SetToTake(PlayerItemsTemplate item)
	{
		StartSwitch(false, SWITCH_TIME);
	}

	/// <summary>Hide without the full animation.</summary>
	public void QuickHide(PlayerItemsTemplate item)
	{
		StartSwitch(true, QUICK_SWITCH_TIME);
	}

	/// <summary>Take without the full animation.</summary>
	public void QuickTake(PlayerItemsTemplate item)
	{
		StartSwitch(false, QUICK_SWITCH_TIME);
	}

	/// <summary>Picks the movement set for what the hands now hold.</summary>
	public void SwitchMovementType()
	{
		PlayerItemsTemplate held = MyPlayer.instance.items.GetItemInSlot(EquipedSlot.BothArm);
		if (held == null)
		{
			held = MyPlayer.instance.items.GetItemInSlot(EquipedSlot.RightArm);
		}
		m_Animator.SetInteger("WeaponType", held != null ? (int)held.itemInfo.type : (int)WeaponType.None);
	}

	/// <summary>
	/// A new request restarts the animation, as a new state does in the animator; a take asked for
	/// while a hide still runs follows that hide, as the animator's next state.
	/// </summary>
	private void StartSwitch(bool hide, float time)
	{
		if (switching != null && hiding && !hide)
		{
			return;
		}
		if (switching != null)
		{
			StopCoroutine(switching);
		}
		switching = StartCoroutine(Switch(hide, time));
	}

	private IEnumerator Switch(bool hide, float time)
	{
		hiding = hide;
		if (hide)
		{
			m_Animator.CrossFade("HideWeapon", time);
			yield return new WaitForSeconds(time);
			hiding = false;
			equipment.HideWeaponEvent();
			equipment.SwitchWeaponEnd();
		}
		m_Animator.CrossFade("TakeWeapon", time);
		yield return new WaitForSeconds(time);
		equipment.TakeWeaponEvent();
		equipment.SwitchWeaponEnd();
		switching = null;
	}
}
