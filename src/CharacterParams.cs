/*
 * Holds a ragdoll's size settings and its health. Start can randomize the sizes; then Resize
 * scales and places the CharacterParts limbs from them. AI characters get their health halved on
 * difficulty 0 and doubled on difficulty 2. BodyPart calls Damage for hits; at zero health, Damage
 * disables every hinge and spring joint in the hierarchy, deactivates all body parts, untags the
 * root and reports the death to GameController.
 */
using UnityEngine;

public class CharacterParams : MonoBehaviour 
{
	private CharacterParts charParts;

	[Header("Character Size:")]
	[Header("Hands:")]
	[Range(1, 5)]
	public float handLength = 2;
	[Range(0.1f, 5)]
	public float handSize = 1;
	[Header("Legs:")]
	[Range(1, 5)]
	public float legsLength = 2;
	[Range(0.1f, 5)]
	public float legsSize = 1;
	[Header("Body:")]
	[Range(1, 5)]
	public float bodyLength = 2;
	[Range(0.1f, 5)]
	public float bodySize = 1;
	[Range(1, 10)]
	public float headSize = 2;
	
	[Header("Character Params:")]
	public int health = 100;
    public int maxHealth = 100;
	public float movementSpeed = 100f;
    public bool randomize;
    /// <summary>
    /// Spread for Randomize: lengths shift by up to plus or minus this value, and width is drawn
    /// from 0.1 up to it.
    /// </summary>
    public float randomizePower = 2f;

    public LayerMask damagedLayers;
    public LayerMask worldLayer;

    /// <summary>
    /// Sampled at health / maxHealth, so 1 means full health and 0 means dead.
    /// </summary>
    public Gradient healthGradient;
	
	void Start () 
	{
		charParts = GetComponent<CharacterParts>();
		
		if(randomize)
		{
			Randomize();
		}
		Resize();
        if (tag == "AI")
        {
            switch (GameSettings.Instance.difficult)
            {
                case 0:
                    // Integer division: 75 health on difficulty 0 becomes 37.
                    health = health / 2;
                    maxHealth = maxHealth / 2;
                    break;
                case 2:
                    health = health * 2;
                    maxHealth = maxHealth * 2;
                    break;
                default:
                    break;
            }
        }
	}
	
	public void Randomize()
	{
		handLength += Random.Range (-randomizePower, randomizePower);
		legsLength += Random.Range (-randomizePower, randomizePower);
		bodyLength += Random.Range (-randomizePower, randomizePower);
		
		// The floor of 0.1 is below the inspector minimum of 1, so Randomize can produce lengths
		// the slider cannot.
		handLength = Mathf.Clamp (handLength, 0.1f, 5);
		legsLength = Mathf.Clamp (legsLength, 0.1f, 5);
		bodyLength = Mathf.Clamp (bodyLength, 0.1f, 5);
		
		// Body, legs and hands share one width. With power 2, the width is drawn from 0.1 to 2 and
		// the head from width + 0.21 up to 4.
		bodySize = Random.Range(0.1f, randomizePower);
		legsSize = bodySize;
		handSize = bodySize;
		headSize = Random.Range(bodySize + 0.21f, randomizePower * 2);
	}
	
	public void Resize()
	{
		charParts.spineLower.transform.localScale = new Vector2(bodySize, bodyLength);
		charParts.spineUpper.transform.localScale = new Vector2(bodySize, bodyLength);
		
		// The upper spine sits half a body length above the lower one: bodyLength 2 puts it 1 unit
		// higher.
		charParts.spineUpper.transform.localPosition = new Vector2(0, charParts.spineLower.transform.localPosition.y + (bodyLength / 2));
		
		charParts.head.transform.localScale = new Vector2(headSize, headSize);
		// bodyLength 2 and headSize 2 give a head height of 1.4 + 0.42 = 1.82.
		charParts.head.transform.localPosition = new Vector3(0, (bodyLength * 0.7f) + ((0.21f) * headSize));
		
		charParts.leftHandLower.transform.localScale = new Vector2(handSize, handLength);
		charParts.leftHandUpper.transform.localScale = new Vector2(handSize, handLength);
		charParts.leftHandUpper.transform.localPosition = new Vector2(-handLength / 2, 0);
		// The arm root sits a quarter hand length to the side and bodyLength / 8 above the upper
		// spine.
		charParts.leftHand.transform.localPosition = new Vector2(-handLength / 4, charParts.spineUpper.transform.localPosition.y + (bodyLength / 8));
		
		charParts.rightHandLower.transform.localScale = new Vector2(handSize, handLength);
		charParts.rightHandUpper.transform.localScale = new Vector2(handSize, handLength);
		charParts.rightHandUpper.transform.localPosition = new Vector2(+handLength / 2, 0);
		charParts.rightHand.transform.localPosition = new Vector2(+handLength / 4, charParts.spineUpper.transform.localPosition.y + (bodyLength / 8));
		
		charParts.leftLegLower.transform.localScale = new Vector2(legsSize, legsLength);
		charParts.leftLegUpper.transform.localScale = new Vector2(legsSize, legsLength);
		charParts.leftLegUpper.transform.localPosition = new Vector2(-legsLength / 2, 0);
		// Rotation is reset before RotateAround, so repeated Resize calls do not stack the
		// 45-degree turn.
		charParts.leftLeg.transform.eulerAngles = Vector3.zero;
		charParts.leftLeg.transform.localPosition = new Vector3(-legsLength / 4, charParts.spineLower.transform.localPosition.y - (bodyLength / 4.5f));
		// The left leg turns +45 degrees and the right leg -45 degrees, each around a point a
		// quarter leg length beside its lower segment.
		charParts.leftLeg.transform.RotateAround(charParts.leftLegLower.transform.position + Vector3.right * (legsLength / 4), Vector3.forward, 45);
		
		charParts.rightLegLower.transform.localScale = new Vector2(legsSize, legsLength);
		charParts.rightLegUpper.transform.localScale = new Vector2(legsSize, legsLength);
		charParts.rightLegUpper.transform.localPosition = new Vector2(+legsLength / 2, 0);
		charParts.rightLeg.transform.eulerAngles = Vector3.zero;
		charParts.rightLeg.transform.localPosition = new Vector3(+legsLength / 4, charParts.spineLower.transform.localPosition.y - (bodyLength / 4.5f));
		charParts.rightLeg.transform.RotateAround(charParts.rightLegLower.transform.position - Vector3.right * (legsLength / 4), Vector3.forward, -45);
		
	}

	public void Damage(int damage)
	{
		health -= damage;
		if(health <= 0)
		{
			health = 0;
			
			HingeJoint2D[] hJoints = GetComponentsInChildren<HingeJoint2D>();
			SpringJoint2D[] sJoints = GetComponentsInChildren<SpringJoint2D>();
            foreach (HingeJoint2D hJoint in hJoints)
			{
				hJoint.enabled = false;
			}
			foreach (SpringJoint2D sJoint in sJoints)
			{
				sJoint.enabled = false;
			}

		    BodyPart[] bodyParts = GetComponentsInChildren<BodyPart>();
            foreach (BodyPart bodyPart in bodyParts)//оторвали руки и ноги
            {
                bodyPart.activedPart = false;
                // Default takes the parts off the layers that BodyPart checks, and activedPart
                // stops further damage from them.
                bodyPart.gameObject.layer = LayerMask.NameToLayer("Default");
            }

            if (tag == "AI")
			{
				GetComponent<CharacterAIController>().enabled = false;
			    // The check reads this object's tag, but the tag is cleared on the root.
			    transform.root.tag = "Untagged";
				GameController.instance.EnemyKilled();
			}
			if(tag == "Player")
			{
				GetComponent<CharacterController>().enabled = false;
                transform.root.tag = "Untagged";
				GameController.instance.PlayerKilled();
			}
		}

        // Runs on every call; the float cast avoids integer division, so 30 of 120 health samples
        // the gradient at 0.25.
        charParts.healthSprite.color = healthGradient.Evaluate((float)health / maxHealth);
	}
}
