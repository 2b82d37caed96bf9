/*
 * Removes its own game object time seconds after Start, using Invoke.
 */
using UnityEngine;

public class CubePortalDestroyer : MonoBehaviour
{
public float time = 1;
public void Start () {
Invoke("destroyP",time);
}

public void Update () {

}
public void destroyP(){
Destroy(gameObject);
}
}
