/*
 * Marks an object for saving, and ID becomes part of its save keys.
 */
using UnityEngine;

public class ObjectForSave : MonoBehaviour
{
public int ID;
public void Start () {

}

public void Update () {

}
}
