/*
 * Resets a set of cubes to fixed spots when the player clicks within 2 units; Update sets the
 * reach flag each frame and OnGUI reads it to draw a click prompt.
 */
using UnityEngine;

[System.Serializable]
public class wallButton : MonoBehaviour {
    public GameObject[] cubes;
    public Transform[] pos;
    public GameObject Player;
    public Texture lmbTex;
    public GameObject cubePortal;
    public string anim;
    private bool inReach;
    
    public virtual void Start () {
    
    }
    
    public virtual void Update () {
        if (Vector3.Distance(transform.position, Player.transform.position) <= 2) {
            inReach = true;
            // The isPlaying check ignores clicks until the current button animation ends.
            if (Input.GetMouseButtonDown(0) && !animation.isPlaying) {
                animation.Play(anim);
                audio.Play();
                // pos is indexed alongside cubes, so it needs at least as many entries.
                for (int i = 0; (i < cubes.Length); i++) {
                    cubes[i].transform.position = pos[i].position;
                    cubes[i].transform.eulerAngles = Vector3.zero;
                    cubes[i].rigidbody.velocity = Vector3.zero;
                    Object.Instantiate(cubePortal, cubes[i].transform.position, pos[i].rotation);
                }
            }
        }
        else {
            inReach = false;
        }
    }
    
    public virtual void OnGUI () {
        if (inReach == true) {
            // Centred by the texture's width and raised its height plus 20 pixels above centre,
            // but drawn at a fixed 64 by 64.
            GUI.DrawTexture(new Rect((Screen.width / 2) - (lmbTex.width / 2), ((Screen.height / 2) - lmbTex.height) - 20, 64, 64), lmbTex);
        }
    }
}
