/*
 * After the mouse first enters this collider, cross-fades the main camera to the Camera1 animation
 * on the 50th fixed step.
 */
using UnityEngine;

public class Focus : MonoBehaviour
{
public bool ok;
public int tik;
public void Start () {
}

public void FixedUpdate () {
if(ok==true)
{
tik++;
if(tik==50)Camera.main.animation.CrossFade("Camera1",0.2f);
}
}
public void OnMouseEnter () {
ok=true;
}
public void OnMouseExit () {
}
}
