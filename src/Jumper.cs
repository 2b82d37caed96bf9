/*
 * Every frame while contact lasts, pushes the touching rigidbody up with jumpStrength force, but
 * only while the optional FloorButton is down.
 */
using UnityEngine;

public class Jumper : MonoBehaviour
{
private Rigidbody cube;
private bool touching = false;
public GameObject floorButton;
public int jumpStrength = 100;
public void Start () {

}

public void Update () {
	if(touching==true && cube!=null){
	if(floorButton!=null)
	{
	if(floorButton.GetComponent<FloorButton>().down==true)
	{
	cube.AddForce(Vector3.up*jumpStrength);
	}
	}
	else
	{
	cube.AddForce(Vector3.up*jumpStrength);
	}
	}
}

public void OnCollisionEnter(Collision col){
cube=col.collider.rigidbody;
touching=true;
}
public void OnCollisionExit(Collision col){
// Any contact ending stops the push until a new collision begins.
touching=false;
cube=null;
}
}
