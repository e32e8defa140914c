/*
 * Each frame shifts x scale by a random step, a random walk.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScaleXAdd : MonoBehaviour
{
	void Update()
	{
		this.transform.localScale += new Vector3(Random.Range(-0.5f, 0.5f), 0, 0);

	}
}
