using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Launches layer-8 bodies away from the spring, then ignores further hits for 0.5 scaled seconds.
/// </summary>
public class SpringCollision : MonoBehaviour
{
    bool end;
    // Use this for initialization
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.layer == 8 && !end)
        {
            Debug.Log("CollisionSpring");
            gameObject.GetComponent<Animator>().Play("SpringAnim");
            // At z = 0 the push is straight up. At z = 90 it is (-0.5, 0), to the left. At z = 270
            // it is (0.5, 0), to the right. The third component is position z, so a non-zero
            // z shrinks the 2D push below 20000.
            if (transform.eulerAngles.z <= 180)
            {
                Debug.Log(transform.eulerAngles.z);
                col.rigidbody.AddForce(new Vector3(transform.eulerAngles.z / 180 * -1, 1 - System.Math.Abs(transform.eulerAngles.z) / 90, transform.position.z).normalized * 20000);
                end = true;
                StartCoroutine(IRestartSpring());
            }
            else
            {
                col.rigidbody.AddForce(new Vector3((360 - transform.eulerAngles.z) / 180, 1 - (360 - transform.eulerAngles.z) / 90, transform.position.z).normalized * 20000);
                end = true;
                StartCoroutine(IRestartSpring());
            }
        }
    }

    /// <summary>
    /// Plays the animation alone, with no force, from the Inspector menu.
    /// </summary>
    [ContextMenu("Test")]
    public void Test()
    {
        gameObject.GetComponent<Animator>().Play("SpringAnim");
    }

    IEnumerator IRestartSpring()
    {
        yield return new WaitForSeconds(0.5f);
        end = false;
        yield return null;
    }
}
