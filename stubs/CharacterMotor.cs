// Stand-in for the character-motor script that moves the player: only the speed FootstepController sets.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    public CharacterMotorMovement movement = new CharacterMotorMovement();
}

public class CharacterMotorMovement
{
    public float maxForwardSpeed = 10;
}
