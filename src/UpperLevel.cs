/*
 * Pushes the parent Rigidbody2D upward each frame while a leftward ray of length lenght hits
 * worldMask and both upper legs report activedPart. Start collects the rigidbody and legs from the
 * parents, and if target is unset it takes the Head child of the object tagged Player.
 */
using UnityEngine;

public class UpperLevel : MonoBehaviour
{
    [SerializeField]
    LayerMask worldMask;
    CharacterParts charParts;
    public Transform target;

    BodyPart leftLeg;
    BodyPart rightLeg;
    Rigidbody2D rb;

    [SerializeField]
    float forceAmount = 5000;
    [SerializeField]
    float lenght = 5;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponentInParent<Rigidbody2D>();
        charParts = GetComponentInParent<CharacterParts>();

        // Both upper legs must carry a BodyPart, since Update reads activedPart from each every
        // frame.
        leftLeg =  charParts.leftLegUpper.GetComponent<BodyPart>();
        rightLeg = charParts.rightLegUpper.GetComponent<BodyPart>();

        if (target == null)
            target = GameObject.FindGameObjectWithTag("Player").transform.Find("Head");
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit2D hit = Physics2D.Raycast(transform.position, 
            Vector2.left, lenght, worldMask);

        // Both legs must be active; with either one inactive, a hit alone gives no lift.
        if (hit.collider && 
            leftLeg.activedPart && 
            rightLeg.activedPart)
        {
            rb.AddForce(Vector2.up * forceAmount);
            Debug.DrawLine(transform.position, hit.point);
        }
            
    }
}
