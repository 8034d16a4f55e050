// The start's levels: the objects that Unity's scenes would hold, with their components and inspector
// values. The order, 0 Splash, 1 Game, 2 Menu, is the one under which the scripts' level numbers hold.
using UnityEngine;

public static class Levels
{
    /// <summary>
    /// Every camera and target position starts from this point: the game camera is placed here, and
    /// Surface adds it to each offset, so every target sits 20 units from the camera rather than
    /// from the origin.
    /// </summary>
    static readonly Vector3 cameraPosition = new Vector3(0, 0.9070835f, 0);

    /// <summary>
    /// The list's index is the level number that Engine.LoadLevel and Application.LoadLevel take.
    /// Clearing first lets a second call rebuild the list without adding duplicates. Boot calls
    /// this before loading level 0.
    /// </summary>
    public static void Register()
    {
        Engine.levels.Clear();
        Engine.levels.Add(("Splash", BuildSplash));
        Engine.levels.Add(("Game", BuildGame));
        Engine.levels.Add(("Menu", BuildMenu));
    }

    static void BuildSplash()
    {
        // Resources.Load gives null when the PNG is missing, so splashTexture is then null.
        new GameObject("Splash").AddComponent<SplashScreen>().splashTexture = (Texture)Resources.Load("splash");
    }

    static void BuildMenu()
    {
        var music = new GameObject("MenuMusic");
        music.AddComponent<AudioSource>();
        var menuObject = new GameObject("Menu");
        menuObject.AddComponent<AudioSource>();
        var menu = menuObject.AddComponent<Menu>();
        menu.texMenu = (Texture)Resources.Load("menu");
        menu.buttonClick = new AudioClip { name = "buttonClick" };
        // MenuAudio is the separate MenuMusic object, not the AudioSource added to the Menu object
        // itself.
        menu.MenuAudio = music;

        var helicopter = new GameObject("Helicopter");
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        // SmoothLookAt follows the bare Helicopter object, which has no components of its own.
        camera.AddComponent<SmoothLookAt>().target = helicopter.transform;
    }

    static void BuildGame()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = cameraPosition;
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        var character = camera.AddComponent<CharacterController>();
        // GameManager, CameraRotation and MouseLock all sit on the camera object, so turning the
        // camera and firing along its view share one transform.
        var game = camera.AddComponent<GameManager>();
        game.character = character;
        game.rotationScript = camera.AddComponent<CameraRotation>();
        game.Script = camera.AddComponent<MouseLock>();
        game.cameraPos = camera.transform;
        // GUI.Button and GUI.Label print the style's name, so these three names show up in the
        // `show` output.
        game.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle { name = "small" }, new GUIStyle { name = "large" }, new GUIStyle { name = "score" } } };
        // Each public AudioClip field of GameManager gets a clip named after the field, so a
        // `sound` line names the field that was played.
        foreach (var field in typeof(GameManager).GetFields())
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(game, new AudioClip { name = field.Name });

        new GameObject("Player").transform.position = new Vector3(0, 0.392745f, 0);
        new GameObject("heliInterier").transform.position = new Vector3(-0.0170173f, 1.294332f, -0.1130926f);
        new GameObject("Admob").AddComponent<Admob>();
        game.unityAds = new GameObject("UnityAds");
        game.heliAudio = new GameObject("HeliSound");
        game.heliAudio.AddComponent<AudioSource>();
        game.explosion = new GameObject("Explosion");
        game.explosion.AddComponent<ParticleSystem>();
        // The explosion starts hidden. No `off` line is printed, because Engine.loading is set
        // while a level is built.
        game.explosion.SetActive(false);
        game.muzzleFlash = new GameObject("MuzzleFlash").AddComponent<Renderer>();
        game.GunMachine = new GameObject("GunMachine");
        var gun = game.GunMachine.AddComponent<Animation>();
        // Animation.Play keeps a clip playing until Time.time reaches its length. Fire's 0.09 s
        // stays true for two more frames at 1/30 s, and Reload's 2 s stays true for 60 frames.
        gun.AddClip(new AnimationClip { length = 0.09f }, "Fire");
        gun.AddClip(new AnimationClip { length = 2 }, "Reload");
        game.Player_Gun = new GameObject("Player_Gun");
        var follow = game.Player_Gun.AddComponent<FollowTransform>();
        follow.targetTransform = camera.transform;
        follow.faceForward = true;

        game.prefebFireEffect = Prefab("FireEffect");
        game.prefebFireEffect.AddComponent<AutoDestroy>().time = 0.1f;
        game.metalEffect = Prefab("MetalEffect");
        game.woodEffect = Prefab("WoodEffect");
        game.concreteEffect = Prefab("ConcreteEffect");
        game.waterEffect = Prefab("WaterEffect");

        // Bearings from the camera, in degrees: yaw to the right, pitch downwards (README).
        Enemy("Enemy1", "Daying_on_belt", 0, 0);
        Enemy("Enemy2", "Daying_squat", 30, 0);
        Enemy("Enemy3", "MRG_Daying_squat", -30, 0);
        Enemy("TopEnemy", "Daying_on_back", 0, -20);
        Enemy("HeliStandingEnemy", "Daying_on_belt", 60, 0);
        Enemy("HeliSittingEnemy", "Daying_squat", -60, 0);
        Surface("Water", 0, 20);
        Surface("Metal", 30, 20);
        Surface("Wood", -30, 20);
        Surface("Concrete", 60, 20);

        // Off the line of sight, to the right; he carries no tag that GameManager knows.
        Surface("Untagged", 90, 0, "RocketSoldier").AddComponent<RocketSoldierAI>().gameManager = game;
    }

    /// <summary>
    /// A prefab object is inactive, so Engine.Live skips it. Its behaviours never start, and
    /// Physics.Raycast never hits it.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>
    /// Puts a collider 20 units out along the bearing. Enemy2 at yaw 30 lands at (10, 0.91, 17.32),
    /// and Water at pitch 20 lands at (0, -5.93, 18.79). The collider keeps its default radius of
    /// 1.
    /// </summary>
    static GameObject Surface(string tag, float yaw, float pitch, string name = null)
    {
        // The name defaults to the tag, so for Enemy the tag doubles as the object's name.
        var surface = new GameObject(name ?? tag) { tag = tag };
        surface.transform.position = Quaternion.Euler(pitch, yaw, 0) * new Vector3(0, 0, 20) + cameraPosition;
        surface.AddComponent<Collider>();
        return surface;
    }

    static void Enemy(string tag, string deathClip, float yaw, float pitch)
    {
        // The death clip lasts 2 seconds under the name given, so the game can test it with
        // IsPlaying.
        Surface(tag, yaw, pitch).AddComponent<Animation>().AddClip(new AnimationClip { length = 2 }, deathClip);
    }
}
