/*
 * Drives the player's run, aim and jump launch. It combines Animator bools with direct transform
 * moves and Rigidbody2D forces. UI buttons call running, jumping, arrowInc and arrowDec, and the
 * D, Space, K and L keys do the same in LateUpdate. The arrow turns a direction vector whose range
 * widens with the "Range" pref, and "Speed" sets forceAbill. While Jumping the body drifts along
 * direction, scaled by ProgressForce's bar fill. When the Animator reaches the "Jump" state it is
 * disabled and two child rigidbodies get a single push.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAnimatorController : MonoBehaviour
{
    //Events call with UI buttons
    Animator playerAnimator;
    Rigidbody2D rigidbody, rigidbodyTwo;
    Animation jump;
    bool push = false;
    Vector2 direction = new Vector2(1, 0);
    [SerializeField] public GameObject arrow;
    [SerializeField] float forcePuch = 7500;
    [SerializeField] bool autoforce = true;
    public bool fadeInB, fadeOutB, jumpingB, runningB;
    private float tempArrow = 1, diapArrow;
    private float forceAbill;
    // Use this for initialization
    void Awake()
    {
        // Each Awake counts one more game in GAMES_COUNT.
        PlayerPrefs.SetInt("GAMES_COUNT", PlayerPrefs.GetInt("GAMES_COUNT") + 1);
        // With autoforce set, the inspector value of forcePuch is replaced.
        if(autoforce) forcePuch = 10000;
        playerAnimator = GetComponent<Animator>();
        // Children are fetched by index (2 and 1), so reordering the hierarchy changes which
        // bodies get pushed.
        rigidbody = transform.GetChild(2).GetComponent<Rigidbody2D>();
        rigidbodyTwo = transform.GetChild(1).GetComponent<Rigidbody2D>();
        // Range 0 gives no extra arrow range, and Range 4 widens both limits by 0.2.
        diapArrow = PlayerPrefs.GetInt("Range") * 0.05f;
        // Speed 4 gives 0.5 here. running later replaces this with an exponential formula.
        forceAbill = (PlayerPrefs.GetInt("Speed") + 1 )/ 10f;
        push = false;
    }

    // Update is called once per frame
    void LateUpdate()
    {

        if (Input.GetKey(KeyCode.D))
        {
            Debug.Log("FUCK");
            playerAnimator.SetBool("Running", true);
        }
        if (playerAnimator.GetBool("Running"))
        {
            if (!playerAnimator.GetBool("Jumping"))
            {
                // Moves 0.2 units per frame, scaled by timeScale, and stops while Jumping is set.
                transform.position += new Vector3(0.2f, 0, 0) * Time.timeScale;
            }

        }

        if (Input.GetKey(KeyCode.Space))
        {
            playerAnimator.SetBool("Jumping", true);
        }
        if (playerAnimator.GetBool("Jumping") && playerAnimator.enabled)
        {
            // Normalized in place, so later arrowInc and arrowDec steps act on the unit vector.
            direction.Normalize();
            transform.position += new Vector3(direction.x, direction.y, 0) * ProgressForce.instance.barImage.fillAmount * forceAbill;
            // rotation.z is a quaternion component, not degrees. At z = 0.2 the body turns by
            // (0.2-0.7)*5 = -2.5 degrees each frame.
            transform.Rotate(new Vector3(0, 0, (arrow.transform.rotation.z - 0.7f) * 5));
            fadeIn(arrow);
        }
        // Disabling the Animator freezes it in Jump and ends the drift block above. push makes
        // sure the launch force is added only once.
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Jump"))
        {
            if (playerAnimator.enabled)
            {
                playerAnimator.enabled = false;
                Debug.Log("OPA");
            }
            if (!push)
            {
                // For example, 10000 × 1.49 × 0.5 fill gives a force of about 7450 along the unit
                // direction.
                rigidbody.AddForce(direction.normalized * forcePuch * forceAbill * ProgressForce.instance.barImage.fillAmount * 1);
                rigidbodyTwo.AddForce(direction.normalized * forcePuch * forceAbill * ProgressForce.instance.barImage.fillAmount * 1);
                push = true;
            }



        }

        if (Input.GetKey(KeyCode.K))
        {
            arrowInc();
        }
        if (Input.GetKey(KeyCode.L))
        {
            arrowDec();
        }

    }


    public void running()
    {
        diapArrow = PlayerPrefs.GetInt("Range") * 0.05f;
        // Speed 4 gives 2.718^0.4 ≈ 1.49.
        forceAbill = Mathf.Pow(2.718f,PlayerPrefs.GetInt("Speed") / 10f);
        Debug.Log("ASPEED:" + forceAbill);
        if (playerAnimator != null)
        {
            playerAnimator.SetBool("Running", true);
        }
        else
        {
            playerAnimator = GetComponent<Animator>();
            playerAnimator.SetBool("Running", true);
        }
        runningB = true;
        Debug.Log("ASPEED:" + runningB);

    }

    public void jumping()
    {
        // The else branch also runs when jumpingB is already true. It fetches the Animator again
        // and sets Jumping again.
        if (!jumpingB && playerAnimator != null)
        {
            playerAnimator.SetBool("Jumping", true);
            jumpingB = true;
        }
        else
        {
            playerAnimator = GetComponent<Animator>();
            playerAnimator.SetBool("Jumping", true);
            jumpingB = true;
        }

    }

    public void arrowInc()
    {

        // Quaternion z bounds the aim. Each call turns the arrow 1 degree and moves 0.01 of
        // direction from x to y.
        if (arrow.transform.rotation.z < 0.4f + diapArrow)
        {
             Debug.Log(arrow.transform.rotation.z);
            direction.x -= tempArrow * 0.01f;
            direction.y  += tempArrow * 0.01f;
            arrow.transform.Rotate(new Vector3(0, 0, tempArrow));
        }
    }
    public void arrowDec()
    {

        // The lower bound is -diapArrow, so with Range 0 the arrow stops at z = 0.
        if (arrow.transform.rotation.z > 0 - diapArrow)
        {
            Debug.Log(arrow.transform.rotation.z);
            direction.x += tempArrow * 0.01f;
            direction.y  -= tempArrow * 0.01f;
            arrow.transform.Rotate(new Vector3(0, 0, -tempArrow));
        }
    }



    public void fadeIn(GameObject gameObject)
    {
        // Time scale goes back to 1 on every call, but fadeInB lets the coroutine start only once.
        Time.timeScale = 1.0f;
        if(!fadeInB) { 
            fadeInB = true;
            StartCoroutine(EfadeIn(gameObject));
        }
    }

    IEnumerator EfadeIn(GameObject gameObject)
    {
        SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
        // Alpha runs from 1 down to about -1, roughly 40 frames.
        for (float i = 1f; i >= -1f; i -= 0.05f)
        {
            sp.color = new Color(1, 0, 0, i);
            yield return null;
        }
        yield return null;
    }


    public void fadeOut(GameObject gameObject)
    {
        if(!fadeOutB) { 
            fadeOutB = true;
            // Slows the game to 0.3 speed. fadeIn later restores 1.
            Time.timeScale = 0.3f;
            StartCoroutine(EfadeOut(gameObject));
        }
    }

    IEnumerator EfadeOut(GameObject gameObject)
    {
        SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
        // Keeps the sprite's RGB and animates only its alpha, from 0 to 1.
        Color defColor = sp.color;
        for (float i = 0f; i <= 1f; i += 0.05f)
        {
            sp.color = new Color(defColor.r, defColor.g, defColor.b, i);
            yield return null;
        }
        yield return null;
    }

}
