/*
 * Drives level flow for the player. Escape saves and returns to the menu, and named triggers
 * teleport the player to checkpoint transforms. Touching End starts a white fade that loads the
 * menu when it finishes.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
public Transform startpos1;
public Transform startpos2;
public Transform startpos3;
public Texture white;
private bool end = false;
private float fadeAlpha;
public void Start () {
var colorAlpha = GUI.color;
		    colorAlpha.a = 0;
		    GUI.color = colorAlpha;
	// Set to 1 by the menu's Continue button, this restores the saved object transforms.
	if(PlayerPrefs.GetInt("Loaded")==1)
	{
        GameObject.Find("SaveGameSystem").GetComponent<SaveGameSystem>().gameLoad();
    }
}

public void Update () {
if(Input.GetKeyDown(KeyCode.Escape))
{
GameObject.Find("SaveGameSystem").GetComponent<SaveGameSystem>().gameSave();
Screen.showCursor = true;
Application.LoadLevel("Menu");
}
if(Input.GetMouseButtonDown(2))
{
Screen.lockCursor = false;
}
// fadeAlpha grows by 0.02 each fixed step, so it reaches 2 after 100 steps. The screen is fully
// white from 1, which is halfway through.
if(end==true && fadeAlpha>=2)
{
Application.LoadLevel("Menu");
}
}
public void OnTriggerEnter(Collider col)
{
if(col.gameObject.name == "Trigger")transform.position = startpos1.position;
if(col.gameObject.name == "Trigger2")transform.position = startpos2.position;
if(col.gameObject.name == "Trigger3")transform.position = startpos3.position;
if(col.gameObject.name == "End")end=true;
}
public void FixedUpdate()
{
if(end==true)fadeAlpha+=0.02f;
}
public void OnGUI()
{
if(end==true)
{
var colorAlpha = GUI.color;
		    colorAlpha.a = fadeAlpha;
		    GUI.color = colorAlpha;
		    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), white);
}
}
}
