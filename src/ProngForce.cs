using UnityEngine;

/// <summary>
/// Pushes and damages only Player-layer bodies. Each one must carry a BodyPart component.
/// </summary>
public class ProngForce : MonoBehaviour
{
    // Use this for initialization
    [SerializeField] int damage = 10, force = 20000;
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            // Away from the prong, normalized, so the push always has magnitude force.
            col.rigidbody.AddForce(((col.transform.position - transform.position).normalized * force));
            col.gameObject.GetComponent<BodyPart>().health -= damage;
            GameController.instance.Score += damage;


        }
      
    }
}
