using UnityEngine;

/// <summary>
/// Holds one rigidbody at a time by joining it to a FixedJoint on dragger, which is kept
/// minDistance ahead of the screen centre.
/// </summary>
public class CubeDragger : MonoBehaviour
{
public Texture point;
public float minDistance = 8;
public GameObject dragger;
public FixedJoint joint;
private RaycastHit ray;
private RaycastHit hit;
private bool canDrag = true;
private bool lmb = false;
// pick what we can hold in hands!
public string[] objname;
private int i;
private int j;
private int k;
// pick a skin for text
public GUISkin guiStyle;
// what to show when holding object
public Texture lmbTex;
public Texture rmbTex;
public void Start()
{
    joint=dragger.AddComponent("FixedJoint") as FixedJoint;
    joint.breakTorque=45;
    joint.breakForce=800;
}
public void Update()
{
// The joint's transform is dragger's transform, so moving it carries the held body along. This is
// skipped once the joint has broken and been removed.
if(dragger.GetComponent("FixedJoint") != null)joint.transform.position=Camera.main.ScreenPointToRay(new Vector2(Screen.width/2,Screen.height/2)).GetPoint(minDistance);
if(Input.GetMouseButton(0)==true && lmb==false)
{
//if we hit something
if(dragger.GetComponent("FixedJoint") == null){ //if joint is destroyed
// A joint pushed past its force or torque limit is destroyed, so the next click adds a new one
// before trying to grab.
joint=dragger.AddComponent("FixedJoint") as FixedJoint;
joint.breakTorque=75;
joint.breakForce=800;
}
if(Physics.Raycast(transform.position,Camera.main.transform.forward,out ray,minDistance)){
//get object name
//if it has the same name as object we are trying to hold
for(i = 0; i < objname.Length; i++){
// Only objects whose name is listed in objname can be held, and only while nothing is held and
// canDrag is set.
if(ray.transform.name==objname[i] && joint.connectedBody==null && canDrag==true){
if(joint.connectedBody==null)joint.connectedBody=ray.transform.rigidbody;
break;
}}}}
if(Input.GetMouseButtonUp(0) && dragger.GetComponent("FixedJoint") != null)joint.connectedBody=null;
//throw object if rmb pressed
if(Input.GetMouseButtonUp(1) && dragger.GetComponent("FixedJoint") != null && joint.connectedBody != null)
{
// For one second after a throw, lmb blocks new grabs, so a left button still held does not catch
// the thrown body again.
lmb=true;
Rigidbody body=joint.connectedBody;
joint.connectedBody=null;
body.AddForce(Camera.main.transform.forward*80);
Invoke("offLmb",1);
}
// Only OnGUI reads hit, to choose the hint icon.
Physics.Raycast(transform.position,Camera.main.transform.forward,out hit,minDistance);
}
// text about button
public void OnGUI(){
	GUI.skin = guiStyle;
	if(hit.rigidbody!=null) //if raycast hit a rigidbody
	{
    if(Input.GetMouseButton(0)==false)
    {
	GUI.DrawTexture(new Rect((Screen.width/2)-lmbTex.width/2,Screen.height/2-lmbTex.height-20,64,64),lmbTex);
		}
		else
		{
	GUI.DrawTexture(new Rect((Screen.width/2)-rmbTex.width/2,Screen.height/2-rmbTex.height-20,64,64),rmbTex);
		}
	
	}
		GUI.DrawTexture(new Rect((Screen.width/2)-8,Screen.height/2-8,16,16),point);
}

/// <summary>
/// A listed object entering this trigger is dropped, and grabbing stays off until it leaves again.
/// </summary>
public void OnTriggerEnter(Collider col){
    for(k = 0; k < objname.Length; k++){
	if(col.gameObject.name==objname[k] && dragger.GetComponent("FixedJoint") != null){
		joint.connectedBody=null;
		canDrag=false;
		break;
		}
	}
}
public void OnTriggerExit(Collider col){
    for(j = 0; j < objname.Length; j++){
	if(col.gameObject.name==objname[j] && dragger.GetComponent("FixedJoint") != null){
		canDrag=true;
		break;
		}
	}
}
public void offLmb()
{
	lmb=false;
}
}
