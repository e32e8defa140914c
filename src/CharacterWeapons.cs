using UnityEngine;

/// <summary>
/// Puts the weapon prefabs "Weapons/&lt;WeaponType&gt;1" into this character's own hands, as
/// CharacterWeaponsPlayer does for the player. Arena sets the types on each spawned enemy.
/// </summary>
public class CharacterWeapons : MonoBehaviour
{
    public Weapon.WeaponType leftHand = Weapon.WeaponType.None;
    public Weapon.WeaponType rightHand = Weapon.WeaponType.None;

    void Start()
    {
        CharacterParts charParts = GetComponent<CharacterParts>();
        TakeWeapon(leftHand, charParts.leftHandUpper.transform, true);
        TakeWeapon(rightHand, charParts.rightHandUpper.transform, false);
    }

    void TakeWeapon(Weapon.WeaponType weaponType, Transform hand, bool left)
    {
        if (weaponType == Weapon.WeaponType.None)
        {
            return;
        }
        GameObject weapon = Instantiate(Resources.Load("Weapons/" + weaponType.ToString() + 1)) as GameObject;
        Vector3 offset = weapon.GetComponent<Weapon>().offset;
        if (left)
        {
            // The left weapon is turned and mirrored; Automatic reads the mirror to fire the other way.
            weapon.transform.Rotate(new Vector3(0, 0, -90));
            weapon.transform.SetParent(hand);
            weapon.transform.localPosition = offset;
            weapon.transform.localScale = new Vector3(-weapon.transform.localScale.x, weapon.transform.localScale.y, weapon.transform.localScale.z);
        }
        else
        {
            weapon.transform.SetParent(hand);
            offset.y *= -1;
            weapon.transform.localPosition = offset;
        }
    }
}
