/*
 * Runs one clickable box of a 3D main menu, with box selecting its role. Hovering greys the box
 * and shows a label, and a click starts a new game, resumes a save, quits or opens a web page. Box
 * 0 only randomises the shared boxM colour at start.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
public Material boxM;
public int box;
public GameObject lbl;
public void Start () {
Screen.showCursor = true;
Screen.lockCursor = false;
if(box==0)
{
var color = boxM.color;
color.r = Random.Range(0.0f,1.0f);
boxM.color = color;
color = boxM.color;
color.g = Random.Range(0.0f,1.0f);
boxM.color = color;
color = boxM.color;
color.b = Random.Range(0.0f,1.0f);
boxM.color = color;
lbl.renderer.material.color = Color.black;
}
}

public void Update () {
}
public void OnMouseEnter () {
// Boxes 1 to 3 tint their second material, while box 4 tints its first.
if(box!=0 && box!=4)renderer.materials[1].color = Color.gray;
if(box==1)lbl.GetComponent<TextMesh>().text = "New Game";
if(box==2)lbl.GetComponent<TextMesh>().text = "Continue Game";
if(box==3)lbl.GetComponent<TextMesh>().text = "Exit Game";
if(box==4)
{
lbl.GetComponent<TextMesh>().text = "www.studio.example";
renderer.material.color = Color.gray;
}
}
public void OnMouseExit () {
if(box!=0 && box!=4)
{
renderer.materials[1].color = Color.white;
lbl.GetComponent<TextMesh>().text="";
}
if(box==4)
{
renderer.material.color = Color.white;
lbl.GetComponent<TextMesh>().text="";
}
}
public void OnMouseDown () {
if(box==3)Application.Quit();
if(box==1)
{
// Loaded tells PlayerController in Map1 whether to restore the save.
PlayerPrefs.SetInt("Loaded",0);
Application.LoadLevel("Map1");
}
// Continue does nothing until gameSave has set Saved to 1.
if(box==2 && PlayerPrefs.GetInt("Saved")==1)
{
PlayerPrefs.SetInt("Loaded",1);
Application.LoadLevel("Map1");
}
if(box==4)Application.OpenURL("http://www.studio.example");
}
}
