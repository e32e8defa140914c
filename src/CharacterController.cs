/*
 * Caches the character's parts, its parameters and the GameController joystick in Awake;
 * FixedUpdate has an empty body.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour 
{
	private CharacterParts charParts;
	private CharacterParams charParams;
	private Stick androidJoystick;

	void Awake()
	{
		charParts = GetComponent<CharacterParts>();
		charParams = GetComponent<CharacterParams>();
		androidJoystick = GameController.instance.androidJoystick;
	}
	
    public void FixedUpdate ()
    {
	}
}
