/*
 * Builds each scene from code and then drives it one frame per line of console input. Register
 * fills Engine.BuildList with a name and a builder per scene, in build order. Main asks for the
 * start scene, builds it through LoadAsked, and then reads lines until input ends or Quitting is
 * set. Most builders are made from the small helpers at the end. Obj places an object relative to
 * an optional parent. Solid, Hidden, Sound and Text build on Obj. Scene changes asked for by
 * scripts are carried out at the end of each Engine.Frame.
 */
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays Unity's part: builds each scene of the build list out of GameObjects in code, with the
/// project's scripts on them and their fields wired, then runs one frame a line of typed input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Register();
        // The start scene is the first argument, or else the first build entry's name. A name not
        // in the build list only prints a message and records no request.
        SceneManager.LoadScene(args.Length > 0 ? args[0] : Engine.BuildList[0].name);
        // LoadScene only records the request, and the scene is built here. If nothing was
        // recorded, Main ends without reading input.
        if (!Engine.LoadAsked())
            return;
        string line;
        // Application.Quit sets Quitting, which ends the loop even while input remains.
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
        {
            // The line splits into at most two parts, the command and the rest: "wait 1,W" gives
            // "wait" and "1,W". The click and wait commands read that second part.
            var words = line.Trim().Split(' ', 2);
            if (words[0] == "show")
                foreach (var o in Engine.Objects)
                    Console.WriteLine($"{o.name} at {o.transform.position} turned {o.transform.eulerAngles}");
            else if (words[0] == "gizmos")
                Engine.DrawGizmos();
            else if (words[0] == "click")
                Engine.Frame(Array.Empty<string>(), words[1]);
            else if (words[0] == "wait")
            {
                // The wait argument is a duration and then optional held inputs, so
                // "1.5,W,LeftShift" waits 1.5 seconds with W and LeftShift held.
                var parts = words[1].Split(',', 2);
                // The invariant culture makes "1.5" parse the same whatever the machine's locale
                // is.
                float seconds = float.Parse(parts[0], CultureInfo.InvariantCulture);
                // The frame count is the seconds divided by the 0.02 s frame time and rounded, so
                // 1 second gives 50 frames. Each frame holds the same inputs, so a GetKeyDown
                // check is true only in the first frame.
                for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0 && !Engine.Quitting; n--)
                    Engine.Frame(Tokens(parts.ElementAtOrDefault(1)));
            }
            else
                Engine.Frame(Tokens(line));
        }
    }

    /// <summary>
    /// Splits on commas, trims each token and drops empty ones, so " W , ,E" gives "W" and "E". A
    /// null argument gives no tokens.
    /// </summary>
    static IEnumerable<string> Tokens(string line) =>
        (line ?? "").Split(',').Select(t => t.Trim()).Where(t => t != "");

    /// <summary>The Build Settings list, in order.</summary>
    public static void Register()
    {
        // Clearing first keeps a second call from appending duplicates. LoadScene by name finds
        // the first matching entry.
        Engine.BuildList.Clear();
        // The builder runs during LoadAsked, which suppresses printing, so the assignments inside
        // make no output.
        Engine.BuildList.Add(("Menu", () =>
        {
            var menu = Obj("Menu");
            menu.AddComponent<MouseLocking>();
            menu.AddComponent<MenuManager>().fadeout = Hidden("fadeout");
        }));
        Engine.BuildList.Add(("Intro", () =>
        {
            var slides = Obj("Slideshow");
            slides.AddComponent<MouseLocking>();
            var intro = slides.AddComponent<IntrManager>();
            (intro.image1, intro.image2, intro.image3, intro.image4, intro.image5, intro.image6, intro.fadeout) =
                (Hidden("image1"), Hidden("image2"), Hidden("image3"), Hidden("image4"), Hidden("image5"), Hidden("image6"), Hidden("fadeout"));
            intro.introText = Text("introText");
        }));
        // The name here is the one LoadScene by name must match exactly.
        Engine.BuildList.Add(("MainAreaa", MainArea));
        Engine.BuildList.Add(("Outro", () =>
        {
            var slides = Obj("Slideshow");
            slides.AddComponent<MouseLocking>();
            var outro = slides.AddComponent<OutroManager>();
            (outro.image1, outro.image2, outro.image3, outro.image4, outro.image6, outro.fadeout) =
                (Hidden("image1"), Hidden("image2"), Hidden("image3"), Hidden("image4"), Hidden("image6"), Hidden("fadeout"));
            outro.introText = Text("introText");
        }));
        Engine.BuildList.Add(("SampleScene", () => Room<ChangeScene1>(Player(true))));
        Engine.BuildList.Add(("JiansRoom", () =>
        {
            var player = Player(false);
            // This player does not walk. Only its camera gets cameraRotate.
            player.transform.GetComponentInChildren<Camera>().gameObject.AddComponent<cameraRotate>();
            Room<JiansInteraction>(player);
        }));
        Engine.BuildList.Add(("AlisRoom", () => Room<AlisInteraction>(Player(true))));
        Engine.BuildList.Add(("IntroText", () =>
        {
            var dialogue = Obj("Dialogue").AddComponent<IntroText>();
            (dialogue.image1, dialogue.image2, dialogue.image3, dialogue.image4, dialogue.fadeout) =
                (Obj("image1"), Hidden("image2"), Hidden("image3"), Hidden("image4"), Hidden("fadeout"));
            // The TextManager goes on the same Dialogue object as the script that uses it.
            dialogue.textmanager = Faces(dialogue.gameObject);
        }));
        Engine.BuildList.Add(("OutroText", () =>
        {
            var dialogue = Obj("Dialogue").AddComponent<OutroText>();
            (dialogue.image1, dialogue.image2, dialogue.image3, dialogue.image4, dialogue.fadeout) =
                (Obj("image1"), Hidden("image2"), Hidden("image3"), Hidden("image4"), Hidden("fadeout"));
            dialogue.textmanager = Faces(dialogue.gameObject);
            dialogue.continueButtonText = Text("Continue button");
            dialogue.continueButtonText.text = "Continue";
        }));
    }

    /// <summary>The player faces north (+Z) from the origin; each station stands in its own direction.</summary>
    static void MainArea()
    {
        var player = Player(true);
        var camera = player.transform.GetComponentInChildren<Camera>().gameObject;
        player.AddComponent<PlayerInteraction>().interactableLayer = LayerMask.GetMask("Interactable");
        player.AddComponent<ItemCollector>().Collect = Sound("Collect", player);

        // The position is relative to the camera at eye height, so the gun starts at world (0.3,
        // 1.3, 0.5).
        var weapon = Obj("gun", 0.3f, -0.3f, 0.5f, camera);
        weapon.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
        var shooter = weapon.AddComponent<gun>();
        shooter.bulletSpawnPoint = Obj("muzzle", parent: weapon).transform;
        // The prefab sits under an inactive parent, so its behaviours and collider never run.
        // Instantiate makes parentless copies, and those are active.
        shooter.bulletPrefab = Obj("bullet", parent: Hidden("prefabs"));
        shooter.bulletPrefab.AddComponent<SphereCollider>().radius = 0.1f;
        shooter.bulletPrefab.AddComponent<Rigidbody>();
        shooter.bulletPrefab.AddComponent<bullet>();

        Item("Item1", 6f);
        Item("Item2", 10f);
        Solid("crate", 4f, 1.6f, 0f, "Interactable").AddComponent<InteractableObjects>();
        // The wall stands 6 units behind the player, with a collider of radius 1.
        Solid("wall", 0f, 1.6f, -6f).GetComponent<SphereCollider>().radius = 1f;
        var lever = Solid("lever", -4f, 1.6f, 0f, "YourObjectLayer");
        lever.AddComponent<Animator>();
        lever.AddComponent<ObjectInteraction>();
        var windmill = Solid("windmill", 0f, 5.6f, 4f);
        windmill.AddComponent<AnimationControl>().animator = windmill.AddComponent<Animator>();

        var pad = Solid("Tp pad", 0f, 0f, -3f);
        // As a trigger, an overlap sends OnTriggerEnter instead of OnCollisionEnter to both
        // objects.
        pad.GetComponent<SphereCollider>().isTrigger = true;
        var target = Obj("Tp target", 20f, 0f, 20f);
        // A yaw of 270 degrees turns forward (0, 0, 1) into (-1, 0, 0), so the teleport target
        // faces west.
        target.transform.rotation = Quaternion.Euler(0f, 270f, 0f);
        pad.AddComponent<Tp>().teleportTo = target;

        // The clown stands 20 west, the devil 20 east and the portal 30 north, all on the ground.
        Talker<interactionText>("Clown", -20f, 0f, player);
        Talker<InteractionText>("Devil", 20f, 0f, player);
        Talker<PortalInteract>("portal", 0f, 30f, player);

        Obj("sign", -10f, 2f, 10f).AddComponent<Billboarding>();
        Obj("spinner", 10f, 2f, 10f).AddComponent<Rotate>();
        var platform = Obj("platform", 0f, 0f, -20f);
        platform.AddComponent<Move>();
        // As a child of the platform, the rider moves with it. Its 1 unit height is relative to
        // the platform.
        Obj("rider", 0f, 1f, 0f, platform).AddComponent<PlayerPlatformMover>();
    }

    /// <summary>The player: a camera child at eye height tagged MainCamera; one that walks has PlayerMovement and its sounds.</summary>
    static GameObject Player(bool walks)
    {
        var player = Obj("Player");
        player.tag = "Player";
        player.layer = LayerMask.NameToLayer("Player");
        // The camera child is at eye height 1.6, and the player itself stays at the origin.
        var camera = Obj("Camera", 0f, 1.6f, 0f, player);
        camera.tag = "MainCamera";
        if (!walks)
            camera.AddComponent<Camera>();
        else
        {
            var movement = player.AddComponent<PlayerMovement>();
            movement.playerCamera = camera.AddComponent<Camera>();
            (movement.walkAudioSource, movement.runAudioSource, movement.jumpAudioSource) =
                (Sound("walk", player), Sound("run", player), Sound("jump", player));
        }
        return player;
    }

    /// <summary>A room with one collector on the player and an Item 10 units ahead.</summary>
    static void Room<T>(GameObject player) where T : MonoBehaviour
    {
        // The room scripts share no base type with a Collect field, so dynamic binds the field at
        // run time. A T without a settable Collect member throws RuntimeBinderException while the
        // scene builds.
        dynamic collector = player.AddComponent<T>();
        collector.Collect = Sound("Collect", player);
        Item("Item", 10f);
    }

    /// <summary>
    /// An item is a sphere at eye height on the Default layer, tagged "Item".
    /// </summary>
    static void Item(string name, float ahead) => Solid(name, 0f, 1.6f, ahead).tag = "Item";

    /// <summary>A character, or the portal, whose dialog shows when the player is within 5 units.</summary>
    static void Talker<T>(string name, float x, float z, GameObject player) where T : MonoBehaviour
    {
        var o = Obj(name, x, 0f, z);
        // Each talker's members are bound at run time, as in Room. The controller is null when the
        // player has no CharacterController.
        dynamic talker = o.AddComponent<T>();
        talker.textTrigger = o.transform;
        talker.textMask = (LayerMask)LayerMask.GetMask("Player");
        talker.controller = player.GetComponent<CharacterController>();
        // The prompt and dialogs are hidden objects named after the talker, for example "Clown
        // prompt".
        talker.interactButton = Hidden(name + " prompt");
        talker.dialog1 = Hidden(name + " dialog1");
        talker.dialog2 = Hidden(name + " dialog2");
    }

    static TextManager Faces(GameObject o)
    {
        var text = o.AddComponent<TextManager>();
        text.dialogueText = Text("dialogue");
        (text.face1, text.face2, text.face3, text.face4) = (Hidden("face1"), Hidden("face2"), Hidden("face3"), Hidden("face4"));
        return text;
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to the parent, or world
    /// coordinates without one.
    /// </summary>
    static GameObject Obj(string name, float x = 0f, float y = 0f, float z = 0f, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// A Solid is always parentless, with the default SphereCollider radius of 0.5. The layer comes
    /// from its name.
    /// </summary>
    static GameObject Solid(string name, float x, float y, float z, string layer = "Default")
    {
        var o = Obj(name, x, y, z);
        o.layer = LayerMask.NameToLayer(layer);
        o.AddComponent<SphereCollider>();
        return o;
    }

    /// <summary>
    /// The object is deactivated at the origin. During a build its "Hidden" message is suppressed.
    /// </summary>
    static GameObject Hidden(string name)
    {
        var o = Obj(name);
        o.SetActive(false);
        return o;
    }

    /// <summary>
    /// The sound object is a child at the parent's own position.
    /// </summary>
    static AudioSource Sound(string name, GameObject parent) => Obj(name, parent: parent).AddComponent<AudioSource>();

    static TMP_Text Text(string name) => Obj(name).AddComponent<TMP_Text>();
}
