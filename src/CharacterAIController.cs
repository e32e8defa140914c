/*
 * Picks a wander point for an AI ragdoll and keeps pushing its left upper arm upward. RandomMove
 * aims near the target, which defaults to the Player's Head, or at the origin when goToCenter is
 * set. It waits 1 to 3 s, sets moveToTarget for 4 to 7 s, then starts itself again. movePos and
 * moveToTarget are read only by OnDrawGizmos.
 */
using UnityEngine;
using System.Collections;

public class CharacterAIController : MonoBehaviour 
{
	public Transform target;
	private CharacterParts charParts;
	private CharacterParams charParams;
	
	private Vector3 movePos;

    private bool moveToTarget;

    public bool goToCenter;

	void Awake()
	{
		charParts = GetComponent<CharacterParts>();
		charParams = GetComponent<CharacterParams>();
		if(target == null)
		{
			target = GameObject.FindGameObjectWithTag("Player").transform.Find("Head");
		}
		StartCoroutine(RandomMove());
	}
	
	IEnumerator RandomMove()
	{
        moveToTarget = false;
        if (!goToCenter)
        {
            // The int overload of Random.Range gives whole offsets: x from -15 to 14 and y from 0
            // to 14.
            movePos = target.transform.position + new Vector3(Random.Range(-15, 15), Random.Range(0, 15));
        }
        else
        {
            movePos = Vector3.zero;
        }
        yield return new WaitForSeconds (Random.Range (1f, 3f));
		moveToTarget = true;
        yield return new WaitForSeconds(Random.Range(4, 7f));
        StartCoroutine(RandomMove ());
	}

    public void FixedUpdate()
    {
        charParts.leftHandUpper.AddForce(Vector2.up * 10f);
    }

    public void OnDrawGizmos()
    {
        if (!moveToTarget)
        {
            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(movePos, 0.5f);
        }
        else if(target != null)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(target.transform.position, 0.5f);
        }
    }
}
