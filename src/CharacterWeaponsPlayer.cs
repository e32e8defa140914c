/*
 * Attaches weapon prefabs to the player's hands. Start loads a prefab for each hand that is not
 * None and parents it to the hand bones of GameController.instance.player, and NextWeapons later
 * replaces only the left-hand weapon. NextWeapons uses charParts, which is set in Start, so it
 * must not run before Start.
 */
using UnityEngine;

public class CharacterWeaponsPlayer : MonoBehaviour {

    public Weapon.WeaponType leftHand = Weapon.WeaponType.None;
    public Weapon.WeaponType rightHand = Weapon.WeaponType.None;
    private GameObject leftHandWeapon;

    public bool bugPerson = false;

    private CharacterParts charParts;

    void Start () {

        charParts = GameController.instance.player.GetComponent<CharacterParts>();
        if (leftHand != Weapon.WeaponType.None)
        {
            // The type name plus the digit 1 gives the resource path, e.g. Pistol loads
            // "Weapons/Pistol1".
            leftHandWeapon = Instantiate(Resources.Load("Weapons/" + leftHand.ToString()+1)) as GameObject;
            leftHandWeapon.transform.Rotate(new Vector3(0, 0, -90));
            leftHandWeapon.transform.SetParent(charParts.leftHandUpper.transform);
            // bugPerson selects the weapon's offsetBug position instead of its normal offset.
            if (!bugPerson)
            {
                leftHandWeapon.transform.localPosition = leftHandWeapon.GetComponent<Weapon>().offset;
            }
           else
            {
                leftHandWeapon.transform.localPosition = leftHandWeapon.GetComponent<Weapon>().offsetBug;
            }
            // Negating x mirrors the left-hand weapon so it faces the opposite way.
            leftHandWeapon.transform.localScale = new Vector3(-leftHandWeapon.transform.localScale.x, leftHandWeapon.transform.localScale.y, leftHandWeapon.transform.localScale.z);

        }

        if (rightHand != Weapon.WeaponType.None)
        {
            GameObject weapon = Instantiate(Resources.Load("Weapons/" + rightHand.ToString()+1)) as GameObject;
            weapon.transform.SetParent(charParts.rightHandUpper.transform);

            // The right hand reuses offset with y negated, e.g. (0.2, 0.1, 0) becomes (0.2, -0.1,
            // 0). This weapon is not rotated or mirrored.
            Vector3 difOffset = weapon.GetComponent<Weapon>().offset;
            difOffset.y *= -1;

            weapon.transform.localPosition = difOffset;
        }

        
    }
    public void NextWeapons(Weapon.WeaponType weaponType)
    {
        leftHand = weaponType;
        // Passing None only records it; the weapon already held stays attached.
        if (leftHand != Weapon.WeaponType.None)
        {

            Destroy(leftHandWeapon);

            leftHandWeapon = Instantiate(Resources.Load("Weapons/" + leftHand.ToString() + 1)) as GameObject;
            leftHandWeapon.transform.Rotate(new Vector3(0, 0, -90));
            leftHandWeapon.transform.SetParent(charParts.leftHandUpper.transform);
            if (!bugPerson)
            {
                leftHandWeapon.transform.localPosition = leftHandWeapon.GetComponent<Weapon>().offset;
            }
            else
            {
                leftHandWeapon.transform.localPosition = leftHandWeapon.GetComponent<Weapon>().offsetBug;
            }
            leftHandWeapon.transform.localScale = new Vector3(-leftHandWeapon.transform.localScale.x, leftHandWeapon.transform.localScale.y, leftHandWeapon.transform.localScale.z);

        }

    }

   
}
