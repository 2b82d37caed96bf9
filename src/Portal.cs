/*
 * Teleports entering objects to the linked portal transform, but only while its material uses the
 * Self-Illumin/Diffuse shader. A linked FloorButton switches between that shader and plain
 * Diffuse, and with no button the portal stays lit.
 */
using UnityEngine;

public class Portal : MonoBehaviour
{
public Transform portal;
public GameObject floorButton;
public void Start () {
if(floorButton!=null)
{
renderer.material.shader = Shader.Find("Diffuse");
}
else
{
renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
}
}

public void Update () {
if(floorButton!=null)
{
if(floorButton.GetComponent<FloorButton>().down==true && renderer.material.shader!=Shader.Find("Self-Illumin/Diffuse"))
{
renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
}
if(floorButton.GetComponent<FloorButton>().down==false && renderer.material.shader!=Shader.Find("Diffuse"))
{
renderer.material.shader = Shader.Find("Diffuse");
}
}
}

public void OnTriggerEnter(Collider col)
{
if(renderer.material.shader.name=="Self-Illumin/Diffuse")
{
// Non-cube objects also take the target's rotation, while a cube is only moved.
if(col.gameObject.name !="Cube")
{
col.gameObject.transform.position = portal.position;
col.gameObject.transform.rotation = portal.rotation;
}
else
{
// A cube the player is holding is dropped from the joint and placed six units along the target's
// forward axis.
if(GameObject.Find("Player").GetComponent<CubeDragger>().joint.connectedBody==col.gameObject.rigidbody)
{
GameObject.Find("Player").GetComponent<CubeDragger>().joint.connectedBody=null;
col.gameObject.transform.position = portal.position+(portal.forward*6);
}
else
{
col.gameObject.transform.position = portal.position;
}
}
portal.audio.Play();
}
}
}
