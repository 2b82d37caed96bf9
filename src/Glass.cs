/*
 * Each frame, shows or hides a glass barrier based on the down state of one or two FloorButton
 * objects. Solid means alpha 0.5 with the box collider on, and hidden means alpha 0 with it off.
 * type picks the rule, and with no floorButton assigned nothing changes.
 */
using UnityEngine;

public class Glass : MonoBehaviour
{
public GameObject floorButton;
public GameObject floorButton2;
public int type;
public void Start () {

}
public void Update () {
if(floorButton!=null)
{
float alpha;
Color color;
// type 0 is solid only while the first button is pressed and the second is not, so floorButton2
// must be assigned.
if(type==0)
{
if(floorButton.GetComponent<FloorButton>().down==true && floorButton2.GetComponent<FloorButton>().down==false){
alpha = 0.5f;
color = GetComponent<Renderer>().material.color;
color.a = alpha;
GetComponent<Renderer>().material.color = color;
GetComponent<BoxCollider>().enabled = true;
}
else
{
alpha = 0;
color = GetComponent<Renderer>().material.color;
color.a = alpha;
GetComponent<Renderer>().material.color = color;
GetComponent<BoxCollider>().enabled = false;
}
}
// type 1 inverts the single button, so pressing it opens the glass.
if(type==1)
{
if(floorButton.GetComponent<FloorButton>().down==true){
alpha = 0;
color = GetComponent<Renderer>().material.color;
color.a = alpha;
GetComponent<Renderer>().material.color = color;
GetComponent<BoxCollider>().enabled = false;
}
else
{
alpha = 0.5f;
color = GetComponent<Renderer>().material.color;
color.a = alpha;
GetComponent<Renderer>().material.color = color;
GetComponent<BoxCollider>().enabled = true;
}
}
// type 3 needs both buttons held at once; any other type value leaves the glass as it is.
if(type==3)
{
if(floorButton.GetComponent<FloorButton>().down==true && floorButton2.GetComponent<FloorButton>().down==true){
alpha = 0.5f;
color = GetComponent<Renderer>().material.color;
color.a = alpha;
GetComponent<Renderer>().material.color = color;
GetComponent<BoxCollider>().enabled = true;
}
else
{
alpha = 0;
color = GetComponent<Renderer>().material.color;
color.a = alpha;
GetComponent<Renderer>().material.color = color;
GetComponent<BoxCollider>().enabled = false;
}
}
}
}
}
