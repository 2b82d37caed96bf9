/*
 * Acts as a pressure plate that other scripts poll through down: any collision or trigger contact
 * tints the material blue and sets down, and losing contact restores the colour saved in Start.
 */
using UnityEngine;

public class FloorButton : MonoBehaviour
{
public string animDown;
public string animUp;
public Color color;
public bool down = false;
public void Start () {
color = renderer.material.color;
}

public void Update () {
}
public void OnCollisionStay(Collision col) 
{
	if(down==false)
	{
	renderer.material.color=Color.blue;
	down = true;
	}

}
public void OnCollisionExit(Collision col) 
{
	if(down==true)
	{
	renderer.material.color = color;
	down = false;
	}
}
public void OnTriggerStay(Collider col) 
{
	if(down==false)
	{
	renderer.material.color=Color.blue;
	down = true;
	}

}
public void OnTriggerExit(Collider col) 
{
	if(down==true)
	{
	renderer.material.color = color;
	down = false;
	}
}
}
