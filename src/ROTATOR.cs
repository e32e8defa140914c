using UnityEngine;

/// <summary>
/// Turns one degree per frame down to -360, then wraps to 0; speed depends on frame rate.
/// </summary>
public class ROTATOR : MonoBehaviour
{
    Rigidbody2D rb;
    int i;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (i > -360)
        {
            i--;
            rb.MoveRotation(i);
        }
        else { i = 0; }
    }
}
