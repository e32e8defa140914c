/*
 * Removes the bullet on its first collision; when GameSettings effects are on and the hit object
 * is on layer 8, it first spawns a spark.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	void Start () {
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GetComponentInParent<Collider2D>());
    }

   
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (GameSettings.Instance.effects)
        {
            if (collision.gameObject.layer == 8)
            {
                GameObject spark = Instantiate(Resources.Load("Effects/Sparks")) as GameObject; 

                // The spark sits half a normal length off the contact point, faces along the
                // normal and is removed after 2 seconds.
                spark.transform.position = collision.contacts[0].point + collision.contacts[0].normal / 2;
                spark.transform.rotation = Quaternion.LookRotation(Vector3.forward, collision.contacts[0].normal);
                Destroy(spark, 2);
            }
        }

        Destroy(this.gameObject);
    }
}
