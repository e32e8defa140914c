/*
 * An empty component whose Start and Update hooks contain no code.
 */
using UnityEngine;
using garlavio.ad;
public class DeactivateShopBtn : MonoBehaviour
{

	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
}
