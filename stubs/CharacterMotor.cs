// Stand-in for the character-motor script that moves the player: only the speed FootstepController sets, and
// whether the player stands on the ground, which it always does here, as the stand-in has no jumps.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    public CharacterMotorMovement movement = new CharacterMotorMovement();
    public bool grounded = true;
}

public class CharacterMotorMovement
{
    public float maxForwardSpeed = 10;
}
