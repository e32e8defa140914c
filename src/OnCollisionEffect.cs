/*
 * Explodes once on touching a collider in explodeLayer. It pushes each Rigidbody2D within radius
 * 100 away from this object, plays the particles, and disables its own sprite and box collider.
 */
using UnityEngine;

public class OnCollisionEffect : MonoBehaviour
{
	[SerializeField]
	ParticleSystem prs;
	bool end;

	[SerializeField]
	LayerMask explodeLayer;
	[SerializeField]
	float explosForce = 2000;

	void OnCollisionEnter2D(Collision2D col)
	{
		// Tests the layer's bit against the mask, e.g. layer 8 gives 256.
		if((1<<col.gameObject.layer & explodeLayer.value) != 0)
		{
			// Once end is set, every later hit does nothing.
			if (end) return;

			Collider2D[] cols =
				Physics2D.OverlapCircleAll(transform.position, 100);
			foreach (Collider2D c in cols)
			{
				float dist = Vector3.Distance(transform.position, c.transform.position);
				var dir = -(transform.position - c.transform.position).normalized;
				Rigidbody2D rb = c.attachedRigidbody;
				if(rb != null)
					rb.AddForce(dir * explosForce /
								Mathf.Clamp(dist, 1, 1000));
			}
			prs.Play();
			GetComponent<SpriteRenderer>().enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;
			end = true;
		}
	}
}
