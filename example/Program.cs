// The start: loads the Menu and plays one short session through the player loop. It stands in for the player's
// hands, and for the engine's physics that the stand-in leaves out: the player walks forward while "w" is held,
// the camera stays at the player's eyes, and a body held by the dragger's joint goes where the dragger goes.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel("Menu");
        Frame();
        Say("start");
        var newGame = GameObject.Find("Box1");
        newGame.SendMessage("OnMouseEnter");
        Console.WriteLine("hovered: " + GameObject.Find("Label1").GetComponent<TextMesh>().text);
        newGame.SendMessage("OnMouseDown");
        Frame();
        Say("New Game clicked");
        Hold(KeyCode.W, 5);
        var cube = GameObject.Find("Cube");
        Console.WriteLine("walked to " + GameObject.Find("Player").transform.position + ", cube ahead at " + cube.transform.position);
        Host.Press(KeyCode.Mouse0);
        Frame();
        Console.WriteLine("holding the cube: " + (GameObject.Find("Player").GetComponent<CubeDragger>().joint.connectedBody == cube.rigidbody));
        Hold(KeyCode.W, 10);
        Console.WriteLine("carried the cube to " + cube.transform.position);
        Hold(KeyCode.Escape, 1);
        Host.Release(KeyCode.Mouse0);
        Say("Escape pressed");
        Console.WriteLine("saved cube: " + new Vector3(PlayerPrefs.GetFloat("Cube1x", 0), PlayerPrefs.GetFloat("Cube1y", 0), PlayerPrefs.GetFloat("Cube1z", 0)));
        GameObject.Find("Box2").SendMessage("OnMouseDown");
        Frame();
        Frame();
        Say("Continue clicked");
        Console.WriteLine("cube after Continue: " + GameObject.Find("Cube").transform.position);
    }

    static void Say(string step) => Console.WriteLine(step + ": level " + Application.loadedLevelName);

    static void Hold(KeyCode key, int frames)
    {
        Host.Press(key);
        for (int i = 0; i < frames; i++) Frame();
        Host.Release(key);
    }

    public static void Frame()
    {
        Host.Frame();
        var player = GameObject.Find("Player");
        if (player == null) return;
        if (Input.GetKey("w"))
            player.transform.position += player.transform.forward * (((CharacterMotor)player.GetComponent("CharacterMotor")).movement.maxForwardSpeed * Time.deltaTime);
        Camera.main.transform.position = player.transform.position + new Vector3(0, 0.6f, 0);
        var joint = player.GetComponent<CubeDragger>().joint;
        if (joint != null && joint.connectedBody != null) joint.connectedBody.transform.position = joint.transform.position;
    }
}
