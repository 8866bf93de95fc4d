/*
 * Drives the player's ranged attack in two steps tied to the equipped quiver. ShootStart takes a
 * pooled bullet named after the quivered item, caches it and sets isShoot. ShootEvent then
 * launches that cached bullet, uses up one item and may equip another stack of the same name.
 * Because isShoot links the two calls, ShootEvent does nothing unless ShootStart succeeded first.
 */
using UnityEngine;
using Survival.Items;

public class ShootController : MonoBehaviour
{
    static ShootController _instance;

    public static ShootController instance
    {
        get
        {
            // Found once with FindObjectOfType and then cached; the search runs again only while
            // the cached reference is null or destroyed.
            if (_instance == null)
                _instance = FindObjectOfType<ShootController>();

            return _instance;
        }
    }

    /// <summary>
    /// Стрела игрока
    /// </summary>
    Transform arrowPlayer
    {
        get
        {
            // Picks the hand model by matching a child name in arrowsT to the quivered item's
            // name, and returns null when none matches.
            var quiver = MyPlayer.instance.items.GetItemInSlot(EquipedSlot.Quiver);

            foreach (var item in arrowsT)
            {
                if (item.name.CompareTo(quiver.itemInfo.itemName) == 0)
                {
                    return item;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Позиция с которой создавать стрелу
    /// </summary>
    /// 
    Transform arrowPoint
    {
        get
        {
                return arrowPointT;
        }
    }

    public Transform arrowPointF;
    public Transform arrowPointT;

    public Transform[] arrowsF;
    public Transform[] arrowsT;

    GameObject bulletObj;
    Bullet bulletCmp;

    public bool isShoot;
        
    /// <summary>  
    /// Проверяет может ли персонаж атаковать в данный момент  
    /// </summary>  
    /// <returns></returns>  
    public bool CanAttack()
    {
        // Without a shooting weapon the character can always attack. With one, it needs an
        // equipped quiver whose item has a positive inventory count.
        if (MyPlayer.instance.items.ShootingWeaponIsEqiped() == false)
        {
            return true;
        }

        var quiver = MyPlayer.instance.items.GetItemInSlot(EquipedSlot.Quiver);
        if (quiver == null)
        {
            return false;
        }

        int count = MyPlayer.instance.items.GetItemCountByTemplateId(quiver.itemInfo.itemName);

        return count > 0;
    }

    public void ShootStart()
    {
        // A second call before ShootEvent is ignored, so the cached bullet is not replaced
        // mid-shot.
        if (isShoot == true)
        {
            return;
        }
        if (MyPlayer.instance.items.ShootingWeaponIsEqiped() == false)
        {
            return;
        }

        var quiver = MyPlayer.instance.items.GetItemInSlot(EquipedSlot.Quiver);
        if (quiver == null)
        {
            return;
        }

        // Пуля
        bulletObj = PullObjects.Get(quiver.itemInfo.itemName);
        // Any early return leaves isShoot false, so the following ShootEvent returns without
        // firing.
        if (bulletObj == null)
        {
            return;
        }

        bulletCmp = bulletObj.GetComponent<Bullet>();
        if (bulletCmp == null)
        {
            return;
        }

        // Armed only with a bullet to fire; without an arrow model named after the quivered item
        // none shows in the hand.
        isShoot = true;
        if (arrowPlayer != null)
            arrowPlayer.gameObject.SetActive(true);
    }

    public void ShootEvent()
    {
        if (isShoot == false)
        {
            return;
        }

        PlayerSound.PlayerAttackBow();
        MyPlayer.instance.statistic.AddShoot();

        var quiver = MyPlayer.instance.items.GetItemInSlot(EquipedSlot.Quiver);
        string item_id = quiver.itemInfo.itemName;

        // isShoot is cleared and the hand model hidden before launch, so the next ShootStart can
        // prepare a new bullet.
        isShoot = false;
        if (arrowPlayer != null)
            arrowPlayer.gameObject.SetActive(false);

        bulletCmp.StartMove(arrowPoint, item_id);
        MyPlayer.instance.UpdateDurabilityShoot();
        // Removes one item of the quivered name from the inventory after the bullet is already
        // moving.
        MyPlayer.instance.DeleteItem(quiver.itemInfo.itemName, 1);

        // если стрел стало меньше 
        if (quiver.itemCount == 1)
        {
            // если не эта же стрела
            quiver = MyPlayer.instance.items.GetItemWithName(item_id);
            if (quiver != null)
            {
                MyPlayer.instance.EquipItem(quiver, true);
            }
        }
    }

}
