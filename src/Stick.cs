using UnityEngine;

/// <summary>
/// The on-screen joystick that CharacterController holds.
/// </summary>
public class Stick : MonoBehaviour
{
}
