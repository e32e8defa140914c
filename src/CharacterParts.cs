using UnityEngine;

/// <summary>
/// The ragdoll's parts, set in the scene or the prefab.
/// </summary>
public class CharacterParts : MonoBehaviour
{
    public Rigidbody2D head;
    public Rigidbody2D spineUpper;
    public Rigidbody2D spineLower;
    public Rigidbody2D leftHandUpper;
    public Rigidbody2D leftHandLower;
    public Rigidbody2D rightHandUpper;
    public Rigidbody2D rightHandLower;
    public Rigidbody2D leftLegUpper;
    public Rigidbody2D leftLegLower;
    public Rigidbody2D rightLegUpper;
    public Rigidbody2D rightLegLower;

    [Header("Limb roots:")]
    public Transform leftHand;
    public Transform rightHand;
    public Transform leftLeg;
    public Transform rightLeg;

    public SpriteRenderer healthSprite;
}
