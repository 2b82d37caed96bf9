/*
 * Saves and restores the position and Euler rotation of each object in objects through
 * PlayerPrefs. gameSave marks Saved and writes six floats per object. Each key is built from the
 * object's name, its ObjectForSave ID and a suffix. gameLoad reads the same keys back, so names
 * and IDs must match between save and load, and every element needs an ObjectForSave.
 */
using UnityEngine;

public class SaveGameSystem : MonoBehaviour
{
public GameObject[] objects;
private int i;
public void Start () {

}

public void Update () {

}
public void gameSave () {
PlayerPrefs.SetInt("Saved",1);
for(i = 0; i < objects.Length; i++){
// For example, an object named Box with ID 3 gets the keys Box3x through Box3rz, and two objects
// sharing both name and ID overwrite each other.
PlayerPrefs.SetFloat(objects[i].name+objects[i].GetComponent<ObjectForSave>().ID+"x", objects[i].transform.position.x);
PlayerPrefs.SetFloat(objects[i].name+objects[i].GetComponent<ObjectForSave>().ID+"y", objects[i].transform.position.y);
PlayerPrefs.SetFloat(objects[i].name+objects[i].GetComponent<ObjectForSave>().ID+"z", objects[i].transform.position.z);
PlayerPrefs.SetFloat(objects[i].name+objects[i].GetComponent<ObjectForSave>().ID+"rx", objects[i].transform.eulerAngles.x);
PlayerPrefs.SetFloat(objects[i].name+objects[i].GetComponent<ObjectForSave>().ID+"ry", objects[i].transform.eulerAngles.y);
PlayerPrefs.SetFloat(objects[i].name+objects[i].GetComponent<ObjectForSave>().ID+"rz", objects[i].transform.eulerAngles.z);
}
}

public void gameLoad () {
for(i = 0; i < objects.Length; i++){
Vector3 position = objects[i].transform.position;
// Each axis is copied out, changed and written back. Missing keys fall back to 0, so loading
// without a save moves objects to the origin with zero rotation.
position.x=PlayerPrefs.GetFloat(objects[i].name+objects[i].GetComponent<ObjectForSave>().ID+"x", 0.0f);
objects[i].transform.position = position;
position = objects[i].transform.position;
position.y=PlayerPrefs.GetFloat(objects[i].name+objects[i].GetComponent<ObjectForSave>().ID+"y", 0.0f);
objects[i].transform.position = position;
position = objects[i].transform.position;
position.z=PlayerPrefs.GetFloat(objects[i].name+objects[i].GetComponent<ObjectForSave>().ID+"z", 0.0f);
objects[i].transform.position = position;
Vector3 angles = objects[i].transform.eulerAngles;
angles.x=PlayerPrefs.GetFloat(objects[i].name+objects[i].GetComponent<ObjectForSave>().ID+"rx", 0.0f);
objects[i].transform.eulerAngles = angles;
angles = objects[i].transform.eulerAngles;
angles.y=PlayerPrefs.GetFloat(objects[i].name+objects[i].GetComponent<ObjectForSave>().ID+"ry", 0.0f);
objects[i].transform.eulerAngles = angles;
angles = objects[i].transform.eulerAngles;
angles.z=PlayerPrefs.GetFloat(objects[i].name+objects[i].GetComponent<ObjectForSave>().ID+"rz", 0.0f);
objects[i].transform.eulerAngles = angles;
}
}
}
