/*
 * Plays surface-dependent footstep, jump and landing clips for a first-person player and switches
 * between walking and sprinting speed. Update reads the movement keys, casts a ray 4.5 units down
 * and matches the hit object's tag against SoundTypes to set soundindex. FixedUpdate then uses
 * soundindex to time alternating step clips. The strength value falls while not running and rises
 * while sprinting, and sprinting is allowed only below maxStrength - 5. Both methods set
 * CharacterMotor's maxForwardSpeed.
 */
using UnityEngine;

[System.Serializable]
public class sounds
{
 public string TagName = "Noname";
 public AudioClip StepSound;
 public AudioClip StepSoundTwo;
 public AudioClip JumpSound;
 public AudioClip FallSound;
}

[System.Serializable]
public class FootstepController : MonoBehaviour {

    public float StepLength = 2;
	
 
    public float maxStep = 2;
    public float RunLength = 1.5f;
	
    public float strength = 50;
    public float maxStrength = 50;

    public KeyCode runKey;
	
    public sounds[] SoundTypes;

    float interval;
    /// <summary>
    /// Stays -1 until a tagged surface is hit, so the jump check never indexes SoundTypes with it.
    /// </summary>
    int soundindex = -1;
    int i;
    bool ismove;
    RaycastHit rayc;
	
    bool Step;
    bool Jump;
    bool CanJump = true;
    bool run;
	
    void  Start ()
    {
		Screen.lockCursor = true;
		
	}
	
    void  Update ()
    {
    	if (Input.GetKey("w") || Input.GetKey("a") || Input.GetKey("s") || Input.GetKey("d") || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) )
        {
			ismove = true;
		}
		
        if (Input.GetKeyUp("w") || Input.GetKeyUp("a") || Input.GetKeyUp("s") || Input.GetKeyUp("d") || Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.LeftArrow) )
        {
			ismove = false;
			run = false;
		}
				
		// When strength rises past maxStrength - 5, speed and step length go back to their walking
		// values.
		if (strength > maxStrength - 5)
        {
			////This stop Running in this Game
			
			((CharacterMotor)GetComponent("CharacterMotor")).movement.maxForwardSpeed = 15;
	
			StepLength = maxStep;
		}
		
        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
			////This stop Running in this Game
			
			((CharacterMotor)GetComponent("CharacterMotor")).movement.maxForwardSpeed = 15;
			
			StepLength = maxStep;
			run = false;
		}
            		
        // Lock Cursor in Game
		if (Input.GetMouseButtonDown(0) && Time.timeScale > 0)
			Screen.lockCursor = true;
		
		if (Physics.Raycast (transform.position, new Vector3 (0, -1, 0), out rayc, 4.5f))
		{
     		 for (i = 0; i < SoundTypes.Length; i++)
       		 {
          		if (rayc.transform.tag == SoundTypes[i].TagName)
         	 	{
              		soundindex = i;

					if (Jump == true && ((CharacterMotor)GetComponent("CharacterMotor")).grounded)
					{
						Camera.main.audio.clip = SoundTypes[soundindex].FallSound;
						Camera.main.audio.Play();
						
						Jump = false;
					}
					
					if (ismove == true)
					{
						Step = true;
					}
					
              		break;
        		}
       		 }
		}
		
		else
		{
			Step = false;
		}
		
		
		if(Input.GetKeyDown (KeyCode.Space) && CanJump == true && Jump == false)
		{
			if (soundindex >= 0)
			{
				audio.clip = SoundTypes[soundindex].JumpSound;
				audio.Play();
			}
			// Jump is set after the delay; the next raycast that hits a tagged surface once the
			// motor is grounded again plays the landing sound.
			Invoke("Fall",  0.05f);
		}
		
		
    }
	
    void  FixedUpdate ()
    {
		if (Step == true && ismove == true)
		{
			interval += 0.1f;
			
			// Interval grows 0.1 per fixed step; with StepLength 2 the first clip plays near 2.0,
			// the extra 0.2 pushes it past the window so it plays once, and the second clip plays
			// at 4.0 before the reset to 0.
			if(interval >= StepLength && interval <= StepLength+0.2f)
			{
				audio.clip = SoundTypes[soundindex].StepSound;
				audio.Play();
				
				interval += 0.2f;
			}
			
			
			if(interval >= StepLength * 2)
			{
				audio.clip = SoundTypes[soundindex].StepSoundTwo;
				audio.Play();

				interval = 0;
			}
		}
		
		
		// With no run, strength drains 0.1 per step; while sprinting it instead gains 0.15, which
		// ends the sprint once it passes maxStrength - 5.
		if (strength > 0 && run == false)
			strength -= 0.1f;
		
		
		
		   if (ismove == true && Input.GetKey (runKey) && strength < maxStrength - 5)
	  {
			///This Is Sprint for player
			
			((CharacterMotor)GetComponent("CharacterMotor")).movement.maxForwardSpeed = 25;
			
			StepLength = RunLength;
            strength += 0.15f;
			run = true;
		}
	}
	
	void Fall()
	{
		Jump = true;
	}
	
}
