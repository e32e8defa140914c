/*
 * Handles the physics contacts of one ragdoll part. It attaches 'Connect' parts through a spare
 * hinge joint, stops the parent Animator on some hits, and lowers the part's health on impacts
 * with a relative speed of 10 or more, or on any hit from a 'ProngerDamage' object. This only
 * happens while the part is not immune and no X-ray effect is playing. Above speed 80, a part with
 * allowXRay plays the X-ray effect and fades its sprite in IXRay; otherwise the Damage coroutine
 * flashes it red and holds immunity. At zero health the part's joints are disabled and it joins
 * the Enemy layer, while each hit that lowers health also calls the root CharacterParams.Damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class BodyPart : MonoBehaviour {

    /// <summary>
    /// Fixed amount passed to CharacterParams.Damage on every hit that lowers this part's health,
    /// whatever the impact speed.
    /// </summary>
    public int damage = 1;

    /// <summary>
    /// Taken from the hierarchy root in Awake; when null, hits change only this part's own health.
    /// </summary>
    private CharacterParams charParams;

    [HideInInspector]
    public bool lifeCheker;

    /// <summary>
    /// When set, hard impacts do not start bullet time.
    /// </summary>
    [SerializeField]
    private bool menu;

    public bool allowBulletTime = true;

    /// <summary>
    /// Chooses between the red flash in Damage and a plain one-second immunity, and also gates the
    /// blood effect after a hit.
    /// </summary>
    public bool allowDamage = true;

    [SerializeField]
    private bool makeSmoke;

    /// <summary>
    /// Cleared when the part or its character dies; after that, collisions can still attach joints
    /// and stop animators but deal no damage.
    /// </summary>
    public bool activedPart = true;

    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// Original sprite color captured in Start; the flash blends from it and the X-ray fade
    /// restores it exactly.
    /// </summary>
    private Color spriteColor;

    private float a = 5000;

    /// <summary>
    /// For layer-8 parts, Start replaces this from the saved "Health" preference.
    /// </summary>
    public float health = 100;

    private PartRounder partRounder;

    /// <summary>
    /// Cleared while Damage runs, so contacts in the following frames deal no damage.
    /// </summary>
    private bool allowGetDamage = true;

    [SerializeField]
    private bool startStateDynamic = true;

    [Header("XRay")]
    public bool allowXRay = false;
    public SpriteRenderer xRaySprite;

    private Rigidbody2D rb;

    internal GameObject player;
    /// <summary>
    /// Set when the X-ray branch handled the hit, so the ordinary damage branch is skipped.
    /// </summary>
    bool XRayCompl;

    void Awake()
    {
        // Looked up on the hierarchy root, so every part of one character shares the same
        // CharacterParams.
        charParams = transform.root.GetComponent<CharacterParams>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        partRounder = GetComponent<PartRounder>();
        rb = GetComponent<Rigidbody2D>();
        player = GameObject.FindGameObjectWithTag("Player");
        
	}

    private void Start()
    {
        spriteColor = GetComponent<SpriteRenderer>().color;
        if (gameObject.layer == 8)
        {
            // A stored value of 3 gives 3 * 10 + 150 = 180 health.
            health = PlayerPrefs.GetInt("Health") * 10 + 150;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Parts on layer 9 ignore bullets completely, including joint attachment.
        if (gameObject.layer == 9 && collision.gameObject.tag == "Bullet")
        {
            return;
        }
        // Attaches unless a release cooldown is running, the other object is on the Enemy layer,
        // or it is named Hand_Upper.
        if (gameObject.tag == "Connect" && collision.gameObject.tag == "Connect" && !flagConnect && collision.gameObject.layer != LayerMask.NameToLayer("Enemy") && collision.gameObject.name != "Hand_Upper")
        {
            HingeJoint2D[] hJoin = GetComponents<HingeJoint2D>();
            // Uses the first disabled hinge joint; if every joint is already enabled, nothing
            // attaches.
            foreach (HingeJoint2D h in hJoin)
            {
                if (!h.enabled)
                {
                    connectJoint = h;
                    connectJoint.enabled = true;
                    connectJoint.connectedBody = collision.gameObject.GetComponent<Rigidbody2D>();
                    Zacep.instance.fadeOutImage();
                    break;
                }
            }
        }
        
        // A 'Start' object only fades the current controller's arrow and skips all damage
        // handling.
        if (collision.gameObject.tag == "Start")
        {
            GameController.instance.currentController.fadeOut(GameController.instance.currentController.arrow);
            return;
        }
        if (collision.gameObject.layer == 8)
        {
            transform.GetComponentInParent<Animator>().enabled = false;
        }
        if (!activedPart)
            return;

        if (gameObject.layer == 9)
        {
            // This threshold of 8 is checked before the damage threshold of 10 below.
            if (collision.relativeVelocity.magnitude > 8)
            {
                Debug.Log(collision.gameObject.layer + "|" + collision.relativeVelocity.magnitude);
                transform.GetComponentInParent<Animator>().enabled = false;                    
            }
        }
        // Slower hits end here, except hits from 'ProngerDamage' objects, which always go on.
        if (collision.relativeVelocity.magnitude < 10 && collision.gameObject.tag != "ProngerDamage")
            return;
        Debug.Log("2SOS");
        if (allowGetDamage && GameController.instance.xRay.currentState == XRay.state.off)
        {
            // Kept so the loss can be measured for the score and for CharacterParams.
            float healthBefore = health;
            XRayCompl = false;
            if (allowXRay)
            {
                // Speed 90 from a plain object removes 180 + 90 = 270 on each of the next two
                // lines, 540 in all; from a 'VeryDamage' object the first line removes 450.
                if ((collision.relativeVelocity.magnitude > 80) && GameController.instance.xRay.currentState == XRay.state.off)
                {
                    if (GameSettings.Instance.blood && GameSettings.Instance.effects)
                    {
                        GameObject g = PoolManager.SpawnObject(Resources.Load("Effects/Damage") as GameObject);
                        g.transform.position = collision.contacts[0].point;
                    }

                    health -= ((int)collision.relativeVelocity.magnitude * 2) + ((int)collision.relativeVelocity.magnitude * (collision.gameObject.CompareTag("VeryDamage") ? 3 : 1));
                    health -= ((int)collision.relativeVelocity.magnitude * 2) + ((int)collision.relativeVelocity.magnitude * (collision.gameObject.CompareTag("ProngerDamage") ? 5 : 1));//effect
                    GameController.instance.xRay.PlayXRay(transform);
                    // This also cancels a running ICooldownConnect, so the cooldown is restarted
                    // below when flagConnect is set; otherwise it would stay set.
                    StopAllCoroutines();
                    StartCoroutine(IXRay());
                    if (flagConnect) StartCoroutine(ICooldownConnect());
                    XRayCompl = true;
                }
            }
            if (!XRayCompl)
            {
                // Cancels earlier coroutines before starting Damage, and restarts the connect
                // cooldown for the same reason as in the X-ray branch.
                StopAllCoroutines();
                StartCoroutine(Damage());
                if (flagConnect) StartCoroutine(ICooldownConnect());
                int smag = ((int)collision.relativeVelocity.magnitude * (collision.gameObject.CompareTag("VeryDamage") ? 3 : 1));
                smag = ((int)collision.relativeVelocity.magnitude * (collision.gameObject.CompareTag("ProngerDamage") ? 5 : 1));//effect
                // Speed is truncated to int: an impact at 25.7 from a 'ProngerDamage' object costs
                // 125, and from anything else 25.
                health -= smag;
            }

            // The player's lost health is the level's score.
            bool hurt = health < healthBefore;
            if (hurt && gameObject.layer == 8)
                GameController.instance.Score += (int)(healthBefore - health);


            if (health <= 0)
            {
                // The score above was taken before this clamp, so it counts the full loss even
                // past zero.
                health = 0;

                // Disabling this object's joints detaches the part from the body.
                Joint2D[] joints = GetComponents<Joint2D>();
                foreach (Joint2D j in joints)
                {
                    j.enabled = false;
                }
                activedPart = false;

                // If the parent holds at most two children and this part is not the first, the
                // parent and both children move to Enemy; in every other case only this part does.
                if (transform.parent.childCount <= 2)
                {
                    if (transform.parent.GetChild(0).gameObject == gameObject )
                    {
                        gameObject.layer = LayerMask.NameToLayer("Enemy");

                    }
                    else
                    {
                        transform.parent.gameObject.layer = LayerMask.NameToLayer("Enemy");
                        transform.parent.GetChild(0).gameObject.layer = LayerMask.NameToLayer("Enemy");
                        transform.parent.GetChild(1).gameObject.layer = LayerMask.NameToLayer("Enemy");
                    }
                }
                else
                {
                    gameObject.layer = LayerMask.NameToLayer("Enemy");
                }


            }

            // A character's own health falls too, after the break-off, so a dead one's parts leave layer 9.
            if (hurt && charParams != null)
                charParams.Damage(damage);

            // Hits faster than 30 start bullet time.
            if (collision.relativeVelocity.magnitude > 30 && !menu)
            {
                GameController.instance.bulletTime.Bullet();
            }

            // Needs both the effects and blood settings; the effect is spawned from PoolManager at
            // the first contact point.
            if (GameSettings.Instance.effects && allowDamage && GameSettings.Instance.blood)
            {
                GameObject g = PoolManager.SpawnObject(Resources.Load("Effects/Damage") as GameObject);
                g.transform.position = collision.contacts[0].point;
            }
        }
    }

    /// <summary>
    /// Steps the alpha from 1 down to about 0.5 by 0.01 per frame, then raises the X-ray material's
    /// _Cutout from 0 to about 1.1, and fades the alpha back afterwards.
    /// </summary>
    IEnumerator IXRay()
    {
        for (float i = 1f; i > 0.5f; i -= 0.01f)
        {
            spriteRenderer.color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, i);
            yield return new WaitForEndOfFrame();
        }
        for (float i = 0; i < 1.1f; i += 0.01f)
        {
            xRaySprite.material.SetFloat("_Cutout", i);
           
            yield return new WaitForEndOfFrame();
        }
        // Realtime wait, so the pause still lasts one real second if the time scale has been
        // changed.
        yield return new WaitForSecondsRealtime(1f);
        for (float i = 0.5f; i < 1f; i += 0.01f)
        {
            spriteRenderer.color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, i);
            yield return new WaitForEndOfFrame();
        }
        spriteRenderer.color = spriteColor;
    }

    /// <summary>
    /// Blends from red at i = 1 to the original color at i = 0 over about 100 physics steps,
    /// tinting PartRounder's upper and lower sprites too.
    /// </summary>
    IEnumerator Damage()
    {
        allowGetDamage = false;
        if (allowDamage)
        {
            Gradient g = new Gradient();
            g.colorKeys =  new GradientColorKey[] {
                new GradientColorKey(Color.red, 1),
                new GradientColorKey(spriteColor, 0)
            };

            for (float i = 1f; i > 0f; i -= 0.01f)
            {
                spriteRenderer.color = g.Evaluate(i);
                if (partRounder != null)
                {
                    if (partRounder.upperSprite != null)
                    {
                        partRounder.upperSprite.color = g.Evaluate(i);
                    }
                    if (partRounder.lowerSprite != null)
                    {
                        partRounder.lowerSprite.color = g.Evaluate(i);
                    }
                }
                yield return new WaitForFixedUpdate();
                // Immunity ends once i drops below 0.1, a few steps before the blend finishes.
                if(i < 0.1f)
                {
                    allowGetDamage = true;
                }
            }
        }
        else
        {
            // Without the flash, immunity lasts one scaled second.
            yield return new WaitForSeconds(1f);
            allowGetDamage = true;
        }
    }

    public void ActiveCharacter()
    {
    }

    /// <summary>
    /// Hinge joint enabled by the last attachment; disconnectHingeJoint disables it.
    /// </summary>
    HingeJoint2D connectJoint;
    /// <summary>
    /// True for half a second after a release, and blocks new attachments during that time.
    /// </summary>
    bool flagConnect;

    /// <summary>
    /// Acts only when a joint is attached and enabled; it shows the Zacep image again and starts
    /// the cooldown.
    /// </summary>
    public void disconnectHingeJoint()
    {
        if (connectJoint != null)
            if (connectJoint.enabled)
            {
                flagConnect = true;
                connectJoint.enabled = false;
                Zacep.instance.fadeInImage();
                StartCoroutine(ICooldownConnect());
            }
    }

    IEnumerator ICooldownConnect()
    {
        yield return new WaitForSeconds(0.5f);
        flagConnect = false;
        Debug.Log("COOLDOWN");
        yield return null;
    }

    /// <summary>
    /// Entering an 'End' trigger calls jumping on the current controller.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "End")
        {
            GameController.instance.currentController.jumping();
        }
    }
}
