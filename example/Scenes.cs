// The engine's part that the scripts never see: the Menu and Map1 scenes, built from the real scripts with blank
// placeholder textures and sounds, and registered so that Application.LoadLevel builds them.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Assigning through the indexer replaces earlier entries, so Main and each test constructor
    /// can register again.
    /// </summary>
    public static void Register()
    {
        Host.levels["Menu"] = Menu;
        Host.levels["Map1"] = Map1;
    }

    /// <summary>
    /// The GameObject constructor adds the object to Host.objects, so it joins the scene being
    /// built and Find reaches it by name.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    /// <summary>
    /// The BoxCollider is what Physics.Raycast tests; a Renderer comes only with a material count
    /// above zero.
    /// </summary>
    static GameObject Solid(string name, float x, float y, float z, int materials = 0)
    {
        var made = Make(name, x, y, z);
        made.AddComponent<BoxCollider>();
        if (materials > 0) Paint(made, materials);
        return made;
    }

    /// <summary>
    /// Each slot gets its own Material sharing the single Diffuse shader, so one slot can be
    /// recoloured alone.
    /// </summary>
    static void Paint(GameObject target, int materials)
    {
        target.AddComponent<Renderer>().materials = new Material[materials];
        for (int i = 0; i < materials; i++) target.renderer.materials[i] = new Material(Shader.Find("Diffuse"));
    }

    /// <summary>
    /// Tests find textures in Host.drawn by reference, so each call returns a new one.
    /// </summary>
    static Texture Blank() => new Texture { width = 64, height = 64 };

    /// <summary>
    /// A new clip per source lets Host.played show which source sounded.
    /// </summary>
    static AudioSource Sound(GameObject target)
    {
        var source = target.AddComponent<AudioSource>();
        source.clip = new AudioClip();
        return source;
    }

    static GameObject MainCamera(float x, float y, float z)
    {
        var camera = Make("Main Camera", x, y, z);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    /// <summary>
    /// Box0 to Box4 sit at x = i * 2 - 4, so -4 to 4 in steps of 2, each with a label one unit
    /// lower.
    /// </summary>
    static void Menu()
    {
        MainCamera(0, 1, -10).AddComponent<Animation>().clips["Camera1"] = 2;
        Make("Focus", 0, 0, 0).AddComponent<Focus>();
        var boxM = new Material(Shader.Find("Diffuse"));
        for (int i = 0; i < 5; i++)
        {
            var menu = Make("Box" + i, i * 2 - 4, 0, 0).AddComponent<Menu>();
            Paint(menu.gameObject, 2);
            menu.box = i;
            menu.lbl = Make("Label" + i, i * 2 - 4, -1, 0);
            menu.lbl.AddComponent<TextMesh>();
            Paint(menu.lbl, 1);
            // The chain puts one Material both in Box0's first slot and in its boxM field, so a
            // colour set through one shows in the other.
            if (i == 0) menu.boxM = menu.renderer.materials[0] = boxM;
        }
    }

    static void Map1()
    {
        var floor = Solid("Floor", 0, 0, 0);
        // Matches the TagName of the only SoundTypes entry, so steps on the floor have sounds.
        floor.tag = "Floor";
        floor.GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        var player = Solid("Player", 0, 1, 0);
        player.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        Sound(player);
        player.AddComponent<CharacterMotor>();
        var dragger = player.AddComponent<CubeDragger>();
        // Eight units ahead at the camera's 1.6 eye height; Program.Frame moves a held cube onto
        // the joint's object.
        dragger.dragger = Make("Dragger", 0, 1.6f, 8);
        dragger.objname = new[] { "Cube" };
        dragger.point = Blank();
        dragger.lmbTex = Blank();
        dragger.rmbTex = Blank();
        dragger.guiStyle = new GUISkin();
        var controller = player.AddComponent<PlayerController>();
        controller.startpos1 = Make("Start1", 0, 1, 10).transform;
        controller.startpos2 = Make("Start2", 0, 1, 20).transform;
        controller.startpos3 = Make("Start3", 0, 1, 30).transform;
        controller.white = Blank();
        var footsteps = player.AddComponent<FootstepController>();
        footsteps.runKey = KeyCode.LeftShift;
        footsteps.SoundTypes = new[] { new sounds { TagName = "Floor", StepSound = new AudioClip(), StepSoundTwo = new AudioClip(), JumpSound = new AudioClip(), FallSound = new AudioClip() } };
        Sound(MainCamera(0, 1.6f, 0));

        var cubes = new GameObject[3];
        var spots = new Transform[3];
        var save = Make("SaveGameSystem", 0, 0, 0).AddComponent<SaveGameSystem>();
        save.objects = new GameObject[4];
        save.objects[0] = player;
        player.AddComponent<ObjectForSave>();
        for (int i = 0; i < 3; i++)
        {
            // i = 0 gives (0, 1, 4), straight ahead of the player; i = 1 and 2 give x = -4 and 4
            // at z = 8. All are named Cube, so Find returns the first.
            float x = i == 0 ? 0 : i * 8 - 12;
            save.objects[i + 1] = cubes[i] = Solid("Cube", x, 1, i == 0 ? 4 : 8);
            cubes[i].AddComponent<Rigidbody>();
            // IDs 1 to 3 follow save.objects slots 1 to 3; the first cube's values are saved under
            // the Cube1 keys.
            cubes[i].AddComponent<ObjectForSave>().ID = i + 1;
            spots[i] = Make("CubePos", x, 1, i == 0 ? 4 : 8).transform;
        }

        var button = Solid("FloorButton", 8, 0.5f, 0, 1).AddComponent<FloorButton>();
        button.renderer.material.color = new Color(1, 0, 0);
        var glass = Solid("Glass", 8, 1, 6, 1).AddComponent<Glass>();
        glass.floorButton = button.gameObject;
        glass.type = 1;
        var portal = Solid("Portal", -8, 1, 0, 1).AddComponent<Portal>();
        portal.floorButton = button.gameObject;
        // Sound returns the new AudioSource, so this is the Exit object's transform.
        portal.portal = Sound(Make("Exit", -8, 1, 30)).transform;
        portal = Solid("Portal2", -8, 1, -8, 1).AddComponent<Portal>();
        portal.portal = Sound(Make("Exit2", 20, 1, -20)).transform;
        portal.portal.eulerAngles = new Vector3(0, 90, 0);
        Solid("Jumper", 8, 0.5f, -8).AddComponent<Jumper>();

        var wall = Solid("WallButton", 3, 1, -3).AddComponent<wallButton>();
        wall.gameObject.AddComponent<Animation>().clips["Press"] = 1;
        Sound(wall.gameObject);
        wall.anim = "Press";
        wall.cubes = cubes;
        wall.pos = spots;
        wall.Player = player;
        wall.lmbTex = Blank();
        wall.cubePortal = Make("CubePortal", 0, 0, 0);
        wall.cubePortal.AddComponent<CubePortalDestroyer>();
        // Out of Host.objects the CubePortal never updates and Find misses it; copies made by
        // Instantiate join the scene.
        Host.objects.Remove(wall.cubePortal);

        Solid("Trigger", 30, 1, 0);
        Solid("Trigger2", 30, 1, 10);
        Solid("Trigger3", 30, 1, 20);
        Solid("End", 30, 1, 30);
    }
}
