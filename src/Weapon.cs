/*
 * Base weapon component holding its type and the local positions CharacterWeaponsPlayer uses to
 * attach it: offset normally and offsetBug for a bugPerson.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{

    public enum WeaponType
    {
        Pistol,
        Stick,
        Katana,
        AK47, None, WaterGun, Wood, Pan

    }


    public Vector3 offset;
    public Vector3 offsetBug;

    public WeaponType weaponType = WeaponType.None;
}
