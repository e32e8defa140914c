using UnityEngine;

/// <summary>
/// The rounded end caps of a body part; BodyPart tints them with the part.
/// </summary>
public class PartRounder : MonoBehaviour
{
    public SpriteRenderer upperSprite;
    public SpriteRenderer lowerSprite;
}
