/*
 * Declares two movement-state enums with the same names and values, Idle 0 through Jumping 4.
 */
using UnityEngine;
using UnityEngine.UI;

public enum PickupCharacterState
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}

public enum CharacterState
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}
