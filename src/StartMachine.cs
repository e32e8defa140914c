using UnityEngine;

/// <summary>
/// The transport: once the player runs it drives right at the speed ChangePlayer chose.
/// </summary>
public class StartMachine : MonoBehaviour
{
    public static StartMachine instance;

    public float tempSpeed;

    Rigidbody2D rb;

    void Awake()
    {
        instance = this;
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        if (GameController.instance.currentController.runningB)
        {
            rb.velocity = new Vector2(tempSpeed, rb.velocity.y);
        }
    }
}
