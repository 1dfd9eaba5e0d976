/*
 * Receives the shop item a slot uses, plus enemy type and endless sniper settings.
 */
using UnityEngine;
using static SFSM_Sniper_Zombie;

public interface IUIItemSlotCallback
{
    void OnUserItem (WeaponConfiguration.ShopItem item);
    StoryEnemyType enemyType { get; set; }
    bool isEndlessSniper { get; set; }
}
