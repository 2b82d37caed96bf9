/*
 * Xunit tests that load the two scenes and step them with Program.Frame, so the real scripts run
 * alongside Program's walking, camera-follow and cube carrying. Host, Input, Time and PlayerPrefs
 * are static, so the assembly attribute turns off parallel runs and the constructor clears prefs,
 * input and played sounds first. Each test presses and releases keys through Host, runs frames,
 * then reads positions, colours, drawn textures and played clips. A click that calls
 * Application.LoadLevel only sets a pending level, which is built at the end of the next frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Xunit builds a new instance for each test, so this reset runs before every one.
    /// </summary>
    public GameTests()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Input.ResetInputAxes();
        Host.played.Clear();
    }

    static GameObject Go(string name) => GameObject.Find(name);

    /// <summary>
    /// Program.Frame, not Host.Frame, so held "w" walks the player, the camera follows and a joined
    /// body follows the joint.
    /// </summary>
    static void Run(int frames = 1)
    {
        for (int i = 0; i < frames; i++) Program.Frame();
    }

    static void Load(string level)
    {
        // Builds the level at once; the one frame after it runs each script's Start.
        Host.Load(level);
        Run();
    }

    /// <summary>
    /// Two frames: the first sees the key down and held, the second sees it come up.
    /// </summary>
    static void Tap(KeyCode key)
    {
        Host.Press(key);
        Run();
        Host.Release(key);
        Run();
    }

    static BoxCollider Box(string name) => Go(name).GetComponent<BoxCollider>();

    [Fact]
    public void MenuBoxes()
    {
        Screen.lockCursor = true;
        Load("Menu");
        Assert.False(Screen.lockCursor);
        Assert.Equal(Color.black, Go("Label0").renderer.material.color);
        Assert.NotEqual(Color.white, Go("Box0").GetComponent<Menu>().boxM.color);
        var exit = Go("Box3");
        exit.SendMessage("OnMouseEnter");
        Assert.Equal("Exit Game", Go("Label3").GetComponent<TextMesh>().text);
        Assert.Equal(Color.gray, exit.renderer.materials[1].color);
        exit.SendMessage("OnMouseExit");
        Assert.Equal("", Go("Label3").GetComponent<TextMesh>().text);
        Assert.Equal(Color.white, exit.renderer.materials[1].color);
        exit.SendMessage("OnMouseDown");
        Assert.True(Host.quit);
        Go("Box4").SendMessage("OnMouseDown");
        Assert.Equal("http://www.studio.example", Host.url);
        // LoadLevel only sets the pending level, so Map1 exists after the next frame; a new game
        // leaves Loaded at 0.
        Go("Box1").SendMessage("OnMouseDown");
        Run();
        Assert.Equal("Map1", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("Loaded"));
    }

    [Fact]
    public void ContinueNeedsASave()
    {
        Load("Menu");
        Go("Box2").SendMessage("OnMouseDown");
        Run();
        Assert.Equal("Menu", Application.loadedLevelName);
        PlayerPrefs.SetInt("Saved", 1);
        Go("Box2").SendMessage("OnMouseDown");
        Run();
        Assert.Equal("Map1", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("Loaded"));
    }

    [Fact]
    public void MenuCameraFadesOnTheFiftiethStep()
    {
        Load("Menu");
        Go("Focus").SendMessage("OnMouseEnter");
        // At 0.02 s a frame, the fiftieth frame after the hover is one second on.
        Run(49);
        Assert.False(Camera.main.animation.IsPlaying("Camera1"));
        Run();
        Assert.True(Camera.main.animation.IsPlaying("Camera1"));
    }

    [Fact]
    public void CarryAndDrop()
    {
        Load("Map1");
        var dragger = Go("Player").GetComponent<CubeDragger>();
        Assert.Contains(dragger.point, Host.drawn);
        Assert.Contains(dragger.lmbTex, Host.drawn);
        // Mouse0 held for one frame is enough to join the first Cube; Program.Frame then moves it
        // to the Dragger, whose own position the assertion shows unchanged.
        Host.Press(KeyCode.Mouse0);
        Run();
        Assert.Same(Go("Cube").rigidbody, dragger.joint.connectedBody);
        Assert.Contains(dragger.rmbTex, Host.drawn);
        Assert.Equal(new Vector3(0, 1.6f, 8), Go("Dragger").transform.position);
        Host.Release(KeyCode.Mouse0);
        Run();
        Assert.Null(dragger.joint.connectedBody);
    }

    [Fact]
    public void GrabRules()
    {
        Load("Map1");
        var dragger = Go("Player").GetComponent<CubeDragger>();
        var cube = Go("Cube");
        void Grab(bool grabbed)
        {
            // Put back ahead of the player each time, since a held cube is carried off to the
            // Dragger; Mouse0 stays held from the press below.
            cube.transform.position = new Vector3(0, 1, 4);
            Run();
            Assert.Equal(grabbed ? cube.rigidbody : null, dragger.joint.connectedBody);
        }
        dragger.objname = new[] { "Crate" };
        Host.Press(KeyCode.Mouse0);
        Grab(false);
        dragger.objname = new[] { "Cube" };
        Grab(true);
        // A right click with the cube held throws it forward, and grabbing then fails on the next
        // frame but works again after 50 more.
        Tap(KeyCode.Mouse1);
        Assert.True(cube.rigidbody.velocity.z > 0);
        Grab(false);
        Run(50);
        Grab(true);
        // While the cube's collider is inside the player's trigger no grab happens; after it
        // leaves, grabbing works again.
        Go("Player").SendMessage("OnTriggerEnter", Box("Cube"));
        Grab(false);
        Go("Player").SendMessage("OnTriggerExit", Box("Cube"));
        Grab(true);
        // With its joint destroyed, the dragger is expected to make a new FixedJoint on the
        // Dragger with a breakTorque of 75.
        Object.Destroy(dragger.joint);
        Grab(true);
        Assert.Equal(75, Go("Dragger").GetComponent<FixedJoint>().breakTorque);
    }

    [Fact]
    public void FloorButtonAndGlass()
    {
        Load("Map1");
        var one = Go("FloorButton");
        // The copy keeps the name FloorButton, so Find still returns the original, which was added
        // to Host.objects first.
        var two = (GameObject)Object.Instantiate(one, Vector3.zero, default);
        var glass = Go("Glass").GetComponent<Glass>();
        glass.floorButton2 = two;
        // Rows run in order, each starting from the state the last one left: type 0 opens only
        // with both buttons down, type 1 opens with the first down, type 3 stays shut with both
        // down but opens with only the second. Open means a disabled collider and alpha 0, shut an
        // enabled one and alpha 0.5.
        foreach (var (type, down, down2, solid) in new[] { (0, true, false, true), (0, true, true, false), (1, true, false, false),
                                                          (1, false, false, true), (3, true, true, true), (3, false, true, false) })
        {
            glass.type = type;
            one.SendMessage(down ? "OnCollisionStay" : "OnCollisionExit", new Collision());
            two.SendMessage(down2 ? "OnTriggerStay" : "OnTriggerExit", null);
            Run();
            Assert.Equal(down ? Color.blue : new Color(1, 0, 0), one.renderer.material.color);
            Assert.Equal(solid, Box("Glass").enabled);
            Assert.Equal(solid ? 0.5f : 0, glass.renderer.material.color.a);
        }
    }

    [Fact]
    public void JumpPad()
    {
        Load("Map1");
        var pad = Go("Jumper");
        var cube = Go("Cube").rigidbody;
        pad.SendMessage("OnCollisionEnter", new Collision { collider = Box("Cube") });
        Run(2);
        // Nothing in this scene applies gravity or drag, so velocity.y keeps what the pad added;
        // setting a button alone changes nothing until that button is pressed, which lifts it to
        // 6.
        Assert.Equal(4, cube.velocity.y, 3);
        pad.GetComponent<Jumper>().floorButton = Go("FloorButton");
        Run();
        Assert.Equal(4, cube.velocity.y, 3);
        Go("FloorButton").SendMessage("OnTriggerStay", null);
        Run();
        Assert.Equal(6, cube.velocity.y, 3);
        pad.SendMessage("OnCollisionExit", new Collision());
        Run();
        Assert.Equal(6, cube.velocity.y, 3);
    }

    [Fact]
    public void Portals()
    {
        Load("Map1");
        var player = Go("Player");
        Host.Press(KeyCode.Mouse0);
        Run();
        // Entering the portal drops the carried cube; its x of 26 is 6 past Exit2's 20, along the
        // +x that the exit's 90° yaw faces.
        Go("Portal2").SendMessage("OnTriggerEnter", Box("Cube"));
        Assert.Null(player.GetComponent<CubeDragger>().joint.connectedBody);
        Assert.Equal(26, Go("Cube").transform.position.x, 3);
        Go("Portal2").SendMessage("OnTriggerEnter", Box("Player"));
        Assert.Equal(new Vector3(20, 1, -20), player.transform.position);
        Assert.Equal(90, player.transform.eulerAngles.y);
        // The exit's clip is played once for the cube and once for the player.
        Assert.Equal(new[] { Go("Exit2").audio.clip, Go("Exit2").audio.clip }, Host.played.Where(c => c == Go("Exit2").audio.clip));
        var portal = Go("Portal");
        Assert.Equal("Diffuse", portal.renderer.material.shader.name);
        portal.SendMessage("OnTriggerEnter", Box("Player"));
        Assert.Equal(new Vector3(20, 1, -20), player.transform.position);
        Go("FloorButton").SendMessage("OnCollisionStay", new Collision());
        Run();
        Assert.Same(Shader.Find("Self-Illumin/Diffuse"), portal.renderer.material.shader);
        Go("FloorButton").SendMessage("OnCollisionExit", new Collision());
        Run();
        Assert.Same(Shader.Find("Diffuse"), portal.renderer.material.shader);
    }

    [Fact]
    public void PortalFlashRemovesItself()
    {
        Load("Map1");
        // Copying the off-scene template puts a live CubePortal in Host.objects; it is still there
        // at 45 frames and gone by 55.
        Object.Instantiate(Go("WallButton").GetComponent<wallButton>().cubePortal, Vector3.zero, default);
        Run(45);
        Assert.NotNull(Go("CubePortal"));
        Run(10);
        Assert.Null(Go("CubePortal"));
    }

    [Fact]
    public void WallButtonResetsCubes()
    {
        Load("Map1");
        var wall = Go("WallButton").GetComponent<wallButton>();
        var cube = Go("Cube");
        void Move()
        {
            cube.transform.position = new Vector3(5, 5, 5);
            cube.transform.eulerAngles = new Vector3(10, 20, 30);
            cube.rigidbody.velocity = Vector3.up;
        }
        Move();
        // From the start position the click leaves the cube alone; standing at (3, 1, -2), one
        // unit from the button, draws lmbTex.
        Tap(KeyCode.Mouse0);
        Assert.Equal(new Vector3(5, 5, 5), cube.transform.position);
        Go("Player").transform.position = new Vector3(3, 1, -2);
        Run();
        Assert.Contains(wall.lmbTex, Host.drawn);
        // The click resets the cube to its CubePos spot with zero rotation and velocity, plays the
        // Press clip and the sound, and adds one CubePortal per cube.
        Tap(KeyCode.Mouse0);
        Assert.Equal(new Vector3(0, 1, 4), cube.transform.position);
        Assert.Equal(Vector3.zero, cube.transform.eulerAngles);
        Assert.Equal(Vector3.zero, cube.rigidbody.velocity);
        Assert.True(wall.animation.IsPlaying("Press"));
        Assert.Contains(wall.audio.clip, Host.played);
        Assert.Equal(3, Host.objects.Count(o => o.name == "CubePortal"));
        Move();
        Tap(KeyCode.Mouse0);
        Assert.Equal(new Vector3(5, 5, 5), cube.transform.position);
    }

    [Fact]
    public void FootstepsJumpAndSprint()
    {
        Screen.lockCursor = false;
        // Host.Load with no frame, so Start runs in the Tap's first frame; with the floor
        // untagged, the jump plays no sound.
        Host.Load("Map1");
        Go("Floor").tag = "Untagged";
        Tap(KeyCode.Space);
        Assert.True(Screen.lockCursor);
        Assert.Empty(Host.played);
        Go("Floor").tag = "Floor";
        var footsteps = Go("Player").GetComponent<FootstepController>();
        var motor = (CharacterMotor)Go("Player").GetComponent("CharacterMotor");
        var sound = footsteps.SoundTypes[0];
        // W stays held for the rest of the test; 45 frames of walking play each step sound once,
        // in turn.
        Host.Press(KeyCode.W);
        Run(45);
        Assert.Equal(new[] { sound.StepSound, sound.StepSoundTwo }, Host.played.Where(c => c == sound.StepSound || c == sound.StepSoundTwo));
        // After a shift tap the speed reads 15, holding shift raises it to 25, and 40 more frames
        // of holding bring it back to 15.
        footsteps.strength = 40;
        Tap(KeyCode.LeftShift);
        Assert.Equal(15, motor.movement.maxForwardSpeed);
        Host.Press(KeyCode.LeftShift);
        Run();
        Assert.Equal(25, motor.movement.maxForwardSpeed);
        Run(40);
        Assert.Equal(15, motor.movement.maxForwardSpeed);
        Tap(KeyCode.Space);
        Run(3);
        Assert.Equal(new[] { sound.FallSound, sound.JumpSound, sound.FallSound }, Host.played.Where(c => c == sound.JumpSound || c == sound.FallSound));
    }

    [Fact]
    public void CheckpointsCursorAndEnd()
    {
        Load("Map1");
        var player = Go("Player");
        foreach (var (trigger, start) in new[] { ("Trigger", "Start1"), ("Trigger2", "Start2"), ("Trigger3", "Start3") })
        {
            player.SendMessage("OnTriggerEnter", Box(trigger));
            Assert.Equal(Go(start).transform.position, player.transform.position);
        }
        Tap(KeyCode.Mouse2);
        Assert.False(Screen.lockCursor);
        player.SendMessage("OnTriggerEnter", Box("End"));
        // The white texture is drawn 90 frames (1.8 s) after the End trigger, and 15 frames later
        // the Menu is loaded.
        Run(90);
        Assert.Contains(player.GetComponent<PlayerController>().white, Host.drawn);
        Assert.Equal("Map1", Application.loadedLevelName);
        Run(15);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void SaveAndContinue()
    {
        Load("Map1");
        Go("Cube").transform.position = new Vector3(1, 2, 3);
        Go("Cube").transform.eulerAngles = new Vector3(0, 90, 0);
        Tap(KeyCode.Escape);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(3, PlayerPrefs.GetFloat("Cube1z", 0));
        Go("Box2").SendMessage("OnMouseDown");
        // Two frames: the first ends by building Map1, the second runs Start, after which the cube
        // is back where it was saved.
        Run(2);
        Assert.Equal(new Vector3(1, 2, 3), Go("Cube").transform.position);
        Assert.Equal(new Vector3(0, 90, 0), Go("Cube").transform.eulerAngles);
    }

    [Fact]
    public void LoadWithoutASave()
    {
        PlayerPrefs.SetInt("Loaded", 1);
        Load("Map1");
        // With Loaded set but nothing saved, the cube ends at the origin, as absent values read as
        // zero.
        Assert.Equal(Vector3.zero, Go("Cube").transform.position);
        PlayerPrefs.SetInt("Loaded", 0);
        Load("Map1");
        Assert.Equal(new Vector3(0, 1, 4), Go("Cube").transform.position);
    }
}
