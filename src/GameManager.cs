/*
 * Runs one round of first-person shooting from the object that carries this component and its
 * Camera. On each OnGUI event it draws the HUD, health bar and score, reads the fire button (mouse
 * on the Windows player, touches elsewhere) and lets BulletFire count rounds, reload and raycast
 * from the screen centre, where the collider's tag selects scoring, a death animation or a surface
 * effect. Health comes from the static MAX_HEALTH once that value leaves 1000; at zero OnGUI sets
 * playerDead, sends one ad message and draws the game-over screen, while Update moves heliInterier
 * away and lowers the view. isPause and isAdsPause2 decide which pause dialog OnGUI draws, and the
 * dialog buttons restore audio from the SoundOn preference or load scene 0 or 1. Start must run
 * before the first OnGUI because it caches the screen size and loads the textures that all drawing
 * relies on.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]
public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Counts OnGUI events while the ordinary pause dialog is open; its parity at the first event
    /// of a pause decides which ad message OnGUI sends.
    /// </summary>
    public int counters = 0;

    /// <summary>
    /// Static, so it survives a scene reload and other scripts can lower it; Start puts it back to
    /// INITIAL_HEALTH (1000). While it equals 1000, OnGUI uses its own currentHealth; once it
    /// differs, OnGUI copies it into currentHealth, so it becomes the health that decides death.
    /// </summary>
    public static float MAX_HEALTH = 1000;
    bool add2 = true;
    bool ishealthad = true;

    public GameObject prefebFireEffect;
    public GameObject prefebTerrain;
    public GameObject gunFireFlamePos;
    public GameObject gunFireFlame;
    public GameObject GunMachine;

    GameObject fireEffect;
    GameObject enemyRegdoll;

    public GameObject heliAudio;
    public GameObject explosion;
    public GameObject waterEffect;
    public GameObject woodEffect;
    public GameObject metalEffect;
    public GameObject concreteEffect;

    public GameObject enemyModel;
    Vector2 touchDeltaPosition;
    /// <summary>
    /// Rounds left in the current burst; BulletFire takes one per shot and ReloadWeapon refills it
    /// to 30.
    /// </summary>
    int playerGunBurst = 30;
    /// <summary>
    /// Whole-second time before which BulletFire will not shoot and the scope button will not
    /// toggle; it is 0 at start, so neither is blocked.
    /// </summary>
    int timeReload;
    /// <summary>
    /// Whole-second time before which the empty-gun sound may not play again, which limits it to
    /// about once a second.
    /// </summary>
    int DFireTime;
    /// <summary>
    /// Reserve rounds. Each reload takes 30, so 90 gives three reloads and, with the first burst,
    /// 120 shots in all.
    /// </summary>
    int countReload = 90;
    /// <summary>
    /// Also the divisor OnGUI uses to scale the health bar once MAX_HEALTH has changed.
    /// </summary>
    int INITIAL_HEALTH = 1000;


    public int[] enemyPower;

    /// <summary>
    /// Written by the raycast in OnColliderHit and read by the Hit* and Heli* methods it then
    /// calls, which assume it holds the current shot's hit.
    /// </summary>
    public RaycastHit hit;

    public AnimationClip DieAnim;
    public AnimationClip DieAnimSquat;
    public AnimationClip DieAnimRG;

    public AudioClip waterSound;
    public AudioClip buttonClick;
    bool istexFire = true;

    public bool isAnimPlaying1;
    public bool isAnimPlaying2;
    public bool isAnimPlayingRG;
    public bool enemyHit;

    /// <summary>
    /// Static, so other scripts can read it and it keeps its value across a scene reload; Start
    /// resets isPause but not this flag.
    /// </summary>
    public static bool isSnipper;
    /// <summary>
    /// Static. The pause button and the back key set it, Start and both dialogs' resume buttons
    /// clear it, and while it is true OnGUI skips the gameplay GUI.
    /// </summary>
    public static bool isPause;
    bool isReloadSec;

    /// <summary>
    /// True means the next pause-button pause may request an ad; OnGUI clears it after that
    /// request, and only Start and DrawPauseDialog's resume set it again.
    /// </summary>
    bool isAdsPause = true;
    /// <summary>
    /// Set by the back key; while it is true OnGUI draws DrawPauseDialog2 instead of the ordinary
    /// pause dialog.
    /// </summary>
    bool isAdsPause2 = false;

    /// <summary>
    /// Set by OnGUI once health reaches zero; Update then moves heliInterier away, disables camera
    /// rotation and lowers this object.
    /// </summary>
    public bool playerDead = false;

    public AudioClip ReloadSound;
    public AudioClip FireSound;
    public AudioClip playerBurstSound;
    public AudioClip metalSound;
    public AudioClip woodSound;
    public AudioClip concreteSound;
    public AudioClip shellSound;
    public AudioClip heliHitSound;
    public AudioClip playerGotHit;
    public AudioClip circleBackSound;

    public AudioClip ctAffirmSound;
    public AudioClip allQuietSound;
    public AudioClip anyoneSeeAnythingSound;
    public AudioClip nothingHappeningOverHereSound;
    public AudioClip ctEnemysSound;
    public AudioClip theresTooManyOfThemSound;
    public AudioClip ctInposSound;
    public AudioClip hit1EnemyDownSound;
    public AudioClip hit2GoodShotCommanderSound;
    public AudioClip hit3WellDoneSound;
    public AudioClip hit4TheActionsHereSound;
    public AudioClip hit5TheyWontGetAwaySound;
    public AudioClip powerThirtydownOhManSound;
    public AudioClip powerDownFityFireassisSound;
    public AudioClip powerDownSeventySound;
    public AudioClip powerDownNintyblowSound;

    private float SW;

    private float SH;
    public GUISkin guiSkin;
    /// <summary>
    /// SW and SH are read once in Start, as Unity allows no screen reads while it builds the
    /// object. A later resolution or orientation change does not update the layout.
    /// </summary>
    public GameManager()
    {
        // Field initializers have already run when this body executes, so WEAPON_GUN holds 1 here;
        // Unity's later deserialization of public fields can replace both values.
        SelWeapon = WEAPON_GUN;
    }

    Texture texsnipperPointer;
    public GUIStyle texPause;
    private Texture texFire;
    private Texture texFire1;
    public GUIStyle texSnipper;
    private Texture targetPointer;
    private Texture clockBG;
    private Texture clockFG;
    public GUIStyle texResume;
    public GUIStyle texRestart;
    public GUIStyle texMenu;
    private Texture texBG;
    private Texture texBGPause, texBGOver;
    private float clockFGMaxWidth;
    /// <summary>
    /// Set to 100 in Start. While MAX_HEALTH stays 1000 OnGUI treats it as a percentage; after that
    /// OnGUI overwrites it with MAX_HEALTH on every event. A value of zero or less triggers death.
    /// </summary>
    private float currentHealth;
    private int btnHealthX;
    private int btnHealthY;
    private int btnHealthWidth;
    private int btnHealthHeight;



    public int WEAPON_GUN = 1;
    public int SelWeapon;
    private Rect rectFire;


    private int score;
    private int bestScore;
    public int heliEnemyHealth;
    public GameObject Player_Gun;

    public CharacterController character;

    private float cameraShakeFactor = 0.2f;

    public Renderer muzzleFlash;
    /// <summary>
    /// Starts at -10 so it cannot equal Time.frameCount - 1 before the first shot, which keeps the
    /// flash hidden.
    /// </summary>
    private int m_LastFrameShot = -10;
    public MouseLock Script;

    public CameraRotation rotationScript;
    public Transform cameraPos;

    bool isDeathAds;

    public AudioClip explosionSound;

    /// <summary>
    /// Lets only one ad message go out per death in OnGUI; the dialog buttons clear it again.
    /// </summary>
    public bool forHeyzAds;

    public GameObject unityAds;

    bool isHealthFirstSoundPlay;
    bool isHealthSecondSoundPlay;
    bool isHealthThirdSoundPlay;
    bool isHealthForthSoundPlay;

    public virtual void Start()
    {
        // The screen size is cached here, and every layout rect below is a fraction of SW or SH.
        SW = Screen.width;
        SH = Screen.height;
        muzzleFlash.enabled = false;
        // Unlike GUI rects, this one is tested against Input.mousePosition and touch positions,
        // whose origin is the bottom-left. With SH = 720 it spans y 72 to 227.5 from the bottom,
        // which is GUI y 492.5 to 648, close to the fire texture that DrawGamePlayGUI draws at GUI
        // y 504 to 659.5.
        rectFire = new Rect(SW - SH * 0.237f, SH - SH * 0.9f, SH * 0.216f, SH * 0.216f);
        // Must run before clockFG.width is read below, because that read needs the texture loaded.
        loadResources();
        isAdsPause = true;

        clockFGMaxWidth = clockFG.width;
        // Health starts at 100, the percentage scale OnGUI uses while MAX_HEALTH equals
        // INITIAL_HEALTH.
        currentHealth = 100;
        btnHealthWidth = (int)(SH * 0.332f);
        btnHealthHeight = (int)(SH * 0.043f);
        btnHealthX = (int)(SH * 0.02f);
        btnHealthY = (int)(SH * 0.02f);
        // guiSkin must have at least three custom styles. Styles 0 and 1 scale with screen height,
        // and style 2, used for the score labels, scales with width.
        guiSkin.customStyles[0].fontSize = (int)(SH * 0.032f);
        guiSkin.customStyles[1].fontSize = (int)(SH * 0.052f);
        guiSkin.customStyles[2].fontSize = (int)(SW * 0.02f);
        isPause = false;

        // Resets the static health, which would otherwise keep the previous round's value after a
        // restart.
        MAX_HEALTH = INITIAL_HEALTH;
        bestScore = PlayerPrefs.GetInt("bestScore");

        // Only an explicit "False" mutes. Any other stored value, or a missing key, is rewritten
        // as "True", so the later checks for "True" succeed.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            AudioListener.volume = 0;
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1;
        }

        heliAudio.SetActive(PlayerPrefs.GetString("SoundOn") == "True");

        unityAds.SetActive(false);
        forHeyzAds = false;
    }

    public virtual void loadResources()
    {
        // Each button style gets a normal image plus a second image for hover and pressed.
        // Resources.Load returns null for a missing asset, and the cast then leaves a null
        // background or texture.
        texPause.normal.background = (Texture2D)Resources.Load("texPause");
        texPause.hover.background = (Texture2D)Resources.Load("texPause1");
        texPause.active.background = (Texture2D)Resources.Load("texPause1");

        texFire = (Texture)Resources.Load("texFire");
        texFire1 = (Texture)Resources.Load("texFire1");

        texSnipper.normal.background = (Texture2D)Resources.Load("texSnipper");
        texSnipper.hover.background = (Texture2D)Resources.Load("texSnipper1");
        texSnipper.active.background = (Texture2D)Resources.Load("texSnipper1");
        targetPointer = (Texture)Resources.Load("texTargetPointer", typeof(Texture));
        clockBG = (Texture)Resources.Load("clockBG", typeof(Texture));
        clockFG = (Texture)Resources.Load("clockFG", typeof(Texture));

        texResume.normal.background = (Texture2D)Resources.Load("texResume");
        texResume.hover.background = (Texture2D)Resources.Load("texResume1");
        texResume.active.background = (Texture2D)Resources.Load("texResume1");

        texRestart.normal.background = (Texture2D)Resources.Load("texRestart");
        texRestart.hover.background = (Texture2D)Resources.Load("texRestart1");
        texRestart.active.background = (Texture2D)Resources.Load("texRestart1");

        texMenu.normal.background = (Texture2D)Resources.Load("texMenu");
        texMenu.hover.background = (Texture2D)Resources.Load("texMenu1");
        texMenu.active.background = (Texture2D)Resources.Load("texMenu1");

        texBG = (Texture)Resources.Load("texBG", typeof(Texture));
        texBGPause = (Texture)Resources.Load("game-paused-bg", typeof(Texture));
        texBGOver = (Texture)Resources.Load("game-over-bg", typeof(Texture));

        texsnipperPointer = (Texture)Resources.Load("snipper", typeof(Texture));
    }

    public virtual void LateUpdate()
    {
        // m_LastFrameShot is stamped in BulletFire during OnGUI, after this frame's LateUpdate, so
        // the flash shows in the frame after a shot and is hidden again on the next LateUpdate.
        if (m_LastFrameShot == Time.frameCount - 1)
            muzzleFlash.enabled = true;
        else
            muzzleFlash.enabled = false;
    }

    bool isFireButtonTexture;

    public Rigidbody GOPos;

    public virtual void Update()
    {
        // The static flag is cleared as soon as it is seen, so each rocket fire plays the
        // explosion, sound and shake once.
        if (RocketSoldierAI.isRocketFire)
        {
            explosion.gameObject.SetActive(true);
            explosion.gameObject.particleSystem.Play();
            RocketSoldierAI.isRocketFire = false;
            AudioSource.PlayClipAtPoint(explosionSound, transform.position);

            // Shake raises the Player by 0.08 every 0.1 s until StopShake at 0.7 s resets its
            // height, which comes to about seven raises.
            InvokeRepeating("Shake", 0f, 0.1f);
            Invoke("StopShake", 0.7f);
        }

        if (playerDead)
        {
            // Runs every frame while dead; Find returns null if no object named heliInterier
            // exists, and the access then throws.
            GameObject.Find("heliInterier").transform.localPosition = new Vector3(100, 100, 100);
            rotationScript.enabled = false;

            // Lowers this object at 0.2 × 0.3 = 0.06 units per second while cameraPos's local y
            // stays above 0.15.
            if (cameraPos.localPosition.y > 0.15f)
            {
                transform.Translate(new Vector3(0, -0.2f, 0) * Time.deltaTime * 0.3f);
            }
        }

        // The back key opens the second pause dialog, which shows no ad of its own. Like the pause
        // button it sets isPause and mutes all audio, so gameplay stops underneath.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isAdsPause2 = true;
            isPause = true;
            AudioListener.volume = 0;
            // Needs an object named Admob in the scene, because Find returns null otherwise and
            // the SendMessage call throws.
            GameObject.Find("Admob").SendMessage("ShowInterstitial");
        }
    }

    public virtual void OnDeath()
    {
        if (!isDeathAds)
            isDeathAds = true;

        // OnDeath runs on every GUI event while dead, but after the first save score equals
        // bestScore, so the write happens once per new record.
        if (score > bestScore)
        {
            bestScore = score;
            PlayerPrefs.SetInt("bestScore", bestScore);
            PlayerPrefs.Save();
        }

        heliAudio.SetActive(false);
        Script.enabled = false;

        Player_Gun.SetActive(false);

        // IMGUI keeps no state, so the death screen exists only while OnGUI keeps calling this
        // method.
        GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);

        guiSkin.customStyles[0].fontSize = Screen.width / 10;
        GUI.DrawTexture(new Rect(SW * 0.15f, SH * 0.2f, SW * 0.7f, SH * 0.7f), texBGOver);

        // The buttons start the activity indicator and then load synchronously. Scene 0 is the
        // splash, which opens the menu, and scene 1 restarts the game.
        if (GUI.Button(new Rect(SW * 0.1f + SW * 0.105f, SH * 0.2f + SH * 0.45f, SW * 0.24f, SH * 0.14f), string.Empty, texMenu))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioListener.volume = 1;
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
            StartCoroutine(Load());
            Application.LoadLevel(0);
        }
        if (GUI.Button(new Rect(SW * 0.2f + SW * 0.37f, SH * 0.2f + SH * 0.45f, SW * 0.24f, SH * 0.14f), string.Empty, texRestart))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                heliAudio.SetActive(true);
                AudioListener.volume = 1;
            }
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
            StartCoroutine(Load());
            Application.LoadLevel(1);
        }
    }

    public virtual void OnGUI()
    {
        BreathSound();
        // The crosshair is drawn at half the texture's size; for a 256 px texture that is 128 px
        // wide with its left edge 69.2 px left of the centre.
        if (currentHealth > 0)
            if (isSnipper == false)
                GUI.DrawTexture(new Rect(SW / 2 - targetPointer.width / 3.7f, SH / 2 - targetPointer.height / 3.4f, targetPointer.width / 2, targetPointer.height / 2), targetPointer);


        // Gameplay controls, firing included, run only while unpaused and alive, so pausing also
        // stops shooting.
        if (isPause == false && currentHealth > 0)
            DrawGamePlayGUI();
        //progress bar
        float healthWidth;
        // Two scales. While MAX_HEALTH is untouched, currentHealth is a percentage and 100 fills
        // the bar. Once MAX_HEALTH changes, it replaces currentHealth and is measured against
        // 1000: MAX_HEALTH = 500 gives 500 / 1000 × btnHealthWidth / 1.23, half the full fill.
        if (MAX_HEALTH == INITIAL_HEALTH)
        {
            healthWidth = currentHealth / 100 * btnHealthWidth / 1.23f;
        }
        else
        {
            currentHealth = MAX_HEALTH;
            healthWidth = currentHealth / INITIAL_HEALTH * btnHealthWidth / 1.23f;
        }
        // The fill is drawn before the frame texture, so clockBG is drawn on top of it.
        GUI.DrawTexture(new Rect(SH * .059f, btnHealthY + btnHealthY * 1.8f, healthWidth, btnHealthHeight - btnHealthHeight * 1.6f), clockFG);

        GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);


        GUI.skin = guiSkin;
        GUI.Label(new Rect(SH * 0.01f, SH * 0.07f, SH * 0.2f, SH * 0.2f), "Score : " + score, guiSkin.customStyles[2]);
        // Reads PlayerPrefs directly on every event, so a record saved by OnDeath shows at once.
        GUI.Label(new Rect(SH * 0.01f, SH * 0.12f, SH * 0.2f, SH * 0.2f), "Best : " + PlayerPrefs.GetInt("bestScore"), guiSkin.customStyles[2]);

        // The back-key dialog takes priority over the ordinary pause dialog when both flags are
        // set.
        if (isAdsPause2)
            DrawPauseDialog2();
        else if (isPause == true && currentHealth > 0)
        {
            // Goes up on every OnGUI event during the pause, several per frame, not once per
            // pause.
            counters++;


            // Only the first event of a pause sends a message, because isAdsPause goes false
            // there. Tracing from 0, the first pause sees 1 (odd) and sends "adds". A later pause
            // that begins at 1 sees 2, sends ShowInterstitial and drops back to 0. How many events
            // a pause lasts sets the parity the next pause starts from.
            if (counters % 2 == 0)
            {
                if (isAdsPause == true)
                {
                    GameObject.Find("Admob").SendMessage("ShowInterstitial");

                    print("first counter");
                    counters -= 2;
                    isAdsPause = false;
                }
            }


            if (counters % 2 == 1)
            {
                if (isAdsPause == true)
                {
                    GameObject.Find("Admob").SendMessage("adds");
                    print("seconds counter");
                    isAdsPause = false;
                }
            }
            DrawPauseDialog();
        }

        // Evaluated on every GUI event while health is zero or less, so the death screen and its
        // buttons keep being drawn and handled.
        if (currentHealth <= 0)
        {
            playerDead = true;
            // Integer Random.Range excludes the upper bound, so randomAd is 0, 1 or 2: a
            // one-in-three chance of ShowInterstitial and two-in-three of heyz. forHeyzAds lets
            // only the first event after death send a message.
            int randomAd = Random.Range(0, 3);
            if (randomAd == 0 && !forHeyzAds)
            {
                GameObject.Find("Admob").SendMessage("ShowInterstitial");
                Debug.Log("Curent add: " + randomAd);
                forHeyzAds = true;
            }

            if (randomAd == 1 && !forHeyzAds)
            {
                GameObject.Find("Admob").SendMessage("heyz");
                Debug.Log("Curent add: " + randomAd);
                forHeyzAds = true;
            }


            if (randomAd == 2 && !forHeyzAds)
            {
                GameObject.Find("Admob").SendMessage("heyz");
                Debug.Log("Curent add: " + randomAd);
                forHeyzAds = true;
            }


            OnDeath();
        }
    }

    public virtual void DrawPauseDialog2()
    {
        guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
        guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
        guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth * 0.1f;
        guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;

        GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);

        guiSkin.customStyles[0].fontSize = Screen.width / 10;
        GUI.DrawTexture(new Rect(SW * 0.15f, SH * 0.2f, SW * 0.7f, SH * 0.7f), texBGPause);

        if (GUI.Button(new Rect(
            SW * 0.1f + SW * 0.1f,
            SH * 0.2f + SH * 0.45f,
            SW * 0.24f,
            SH * 0.14f), string.Empty, texMenu))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioListener.volume = 1;
            forHeyzAds = false;
            unityAds.SetActive(false);
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
            StartCoroutine(Load());
            Application.LoadLevel(0);


        }

        // Clears both pause flags but leaves isAdsPause as it is, unlike DrawPauseDialog's resume,
        // so the next pause-button pause requests an ad only if isAdsPause was still true.
        if (GUI.Button(new Rect(SW * 0.365f, SH * 0.4f, SW * 0.28f, SH * 0.17f), string.Empty, texResume))
        {
            isAdsPause2 = false;
            isPause = false;
            forHeyzAds = false;
            // With sound turned off, the volume that was set to 0 on pause stays 0.
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                heliAudio.SetActive(true);
                AudioListener.volume = 1;
            }
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
        }

        if (GUI.Button(new Rect(SW * 0.2f + SW * 0.37f, SH * 0.2f + SH * 0.45f, SW * 0.24f, SH * 0.14f), string.Empty, texRestart))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                heliAudio.SetActive(true);
                AudioListener.volume = 1;
            }
            forHeyzAds = false;
            isAdsPause2 = false;
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
            StartCoroutine(Load());
            Application.LoadLevel(1);
        }
    }

    public virtual void DrawPauseDialog()
    {
        guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
        guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
        guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth * 0.1f;
        guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;

        GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);

        guiSkin.customStyles[0].fontSize = Screen.width / 10;
        GUI.DrawTexture(new Rect(SW * 0.15f, SH * 0.2f, SW * 0.7f, SH * 0.7f), texBGPause);
        if (GUI.Button(new Rect(
            SW * 0.1f + SW * 0.1f,
            SH * 0.2f + SH * 0.45f,
            SW * 0.24f,
            SH * 0.14f), string.Empty, texMenu))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioListener.volume = 1;
            forHeyzAds = false;
            unityAds.SetActive(false);
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
            StartCoroutine(Load());
            Application.LoadLevel(0);

        }
        if (GUI.Button(new Rect(SW * 0.365f, SH * 0.4f, SW * 0.28f, SH * 0.17f), string.Empty, texResume))
        {
            isPause = false;
            // Re-arms the pause ad, so the next pause sends one of the two ad messages again.
            isAdsPause = true;
            forHeyzAds = false;
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                heliAudio.SetActive(true);
                AudioListener.volume = 1;
            }
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
        }

        if (GUI.Button(new Rect(SW * 0.2f + SW * 0.37f, SH * 0.2f + SH * 0.45f, SW * 0.24f, SH * 0.14f), string.Empty, texRestart))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                heliAudio.SetActive(true);
                AudioListener.volume = 1;
            }
            forHeyzAds = false;
            unityAds.SetActive(false);
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
            StartCoroutine(Load());
            Application.LoadLevel(1);
        }
    }

    public virtual void BreathSound()
    {
    }

    public virtual void DrawGamePlayGUI()
    {
        if (isPause == false && currentHealth > 0)
        {
            // The Camera on this same object is set to FOV 10 when scoped and 40 otherwise on
            // every event, so that object must have a Camera.
            if (isSnipper == true)
            {
                GetComponent<Camera>().fieldOfView = 10;
                GUI.DrawTexture(new Rect(0, 0, SW, SH), texsnipperPointer, ScaleMode.StretchToFill);
            }
            else
                GetComponent<Camera>().fieldOfView = 40;

            // GUI.Button is evaluated first, so the scope button is always drawn; the time check
            // only blocks the toggle while a reload runs.
            if (GUI.Button(new Rect(SW - SH * 0.146f, SH * .401f, SH * 0.128f, SH * 0.128f), string.Empty, texSnipper) && Time.time > timeReload)
            {
                isSnipper = !isSnipper;
            }

            // Only the Windows standalone player uses the mouse; every other platform, the editor
            // included, reads touches.
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                // Fires on every GUI event while the button is held; BulletFire's check on the gun
                // animation limits the actual rate.
                if (rectFire.Contains(Input.mousePosition) && Input.GetMouseButton(0))
                {
                    GUI.DrawTexture(new Rect(SW - SH * 0.237f - 5, SH * 0.7f - 5, SH * 0.236f, SH * 0.236f), texFire1);
                    BulletFire();
                }
                else
                    GUI.DrawTexture(new Rect(SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);

            }
            else
            {
                // Each touch inside rectFire calls BulletFire, so two touches on the button make
                // two attempts in one event.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (rectFire.Contains(Input.GetTouch(i).position) && (Input.touchCount > 0))
                    {
                        BulletFire();
                        isFireButtonTexture = false;
                    }
                }
                // A false flag means a touch fired in this event, so the pressed image is drawn
                // and the flag reset. The normal image returns on the next event without a touch.
                if (!(isFireButtonTexture))
                {
                    isFireButtonTexture = true;

                    GUI.DrawTexture(new Rect(SW - SH * 0.237f - 5, SH * 0.7f - 5, SH * 0.236f, SH * 0.236f), texFire1);
                }
                else
                    GUI.DrawTexture(new Rect(SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
            }

            // Pausing mutes all audio and stops the gameplay GUI; this class does not change
            // Time.timeScale.
            if (GUI.Button(new Rect(SW - SH * 0.119f, SH * .02f, SH * 0.108f, SH * 0.108f), string.Empty, texPause))
            {
                GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);

                isPause = true;
                AudioListener.volume = 0;
            }
        }
    }





    public virtual void BulletFire()
    {
        // timeReload is an int from (int)(Time.time + 4), so reload lasts between 3 and 4 seconds
        // depending on the fractional part of Time.time. Each reload takes 30 rounds from
        // countReload, which never drops below 0, so this check always passes.
        if (!(Time.time <= timeReload) && countReload >= 0)
        {
            // A new shot needs rounds in the burst and an idle gun model, so each shot waits for
            // the previous Fire or Reload animation to end.
            if (playerGunBurst > 0 && !(GunMachine.animation.isPlaying))
            {
                m_LastFrameShot = Time.frameCount;

                AudioSource.PlayClipAtPoint(FireSound, transform.position);
                GetComponent<AudioSource>().PlayOneShot(shellSound, 1);
                GunMachine.animation.Play("Fire");
                if (playerGunBurst > 0)
                    playerGunBurst = playerGunBurst - 1;

                // Reload runs right on the shot that empties the 30-round burst, so while the reserve
                // lasts playerGunBurst is back to 30 before the empty-click check below.
                if (!(Time.time <= timeReload))
                    if (playerGunBurst <= 0 && countReload > 0)
                    {
                        ReloadWeapon();

                    }
                // The ray is cast for every shot that passes, including the one that set off a
                // reload.
                OnColliderHit();
            }
        }
        // Reached only once the reserve is spent, after 120 shots from a fresh start, because a
        // reload refills the burst on the emptying shot.
        if (playerGunBurst <= 0)
        {
            if (!(Time.time <= DFireTime))
            {
                // At Time.time = 12.4 this stores (int)13.4 = 13, so the click can sound again
                // after 0.6 s.
                DFireTime = (int)(Time.time + 1);
                AudioSource.PlayClipAtPoint(playerBurstSound, transform.position);
            }
        }
    }



    public virtual void ReloadWeapon()
    {
        // BulletFire calls this only while countReload > 0, giving 90 → 60 → 30 → 0 over three
        // reloads. At Time.time = 12.7, (int)16.7 = 16, so shooting resumes after 3.3 s.
        AudioSource.PlayClipAtPoint(ReloadSound, transform.position);
        GunMachine.animation.Play("Reload");
        timeReload = (int)(Time.time + 4);
        isReloadSec = true;

        countReload -= 30;
        playerGunBurst = 30;
    }


    public virtual void OnColliderHit()
    {
        // Viewport (0.5, 0.5) is the screen centre, so shots follow the crosshair, not the touch
        // point. Camera.main needs a camera tagged MainCamera.
        Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));

        //if we hit an enemy
        if (Physics.Raycast(ray, out hit))
        {
            // Enemy tags call the matching method, which reads hit. Surface tags spawn an effect
            // at hit.point with this object's rotation, destroy it after 1 s and play a clip.
            if (hit.collider.tag == "Enemy1")
            {
                HitEnemy1();

            }
            else if (hit.collider.tag == "Enemy2")
            {
                HitEnemy2();

            }
            else if (hit.collider.tag == "Enemy3")
            {
                HitEnemy3();

            }
            else if (hit.collider.tag == "TopEnemy")
            {
                HitTopEnemy();

            }
            else if (hit.collider.tag == "HeliStandingEnemy")
            {
                HeliStandingEnemy();

            }

            else if (hit.collider.tag == "HeliSittingEnemy")
            {
                HeliSittingEnemy();

            }
            else if (hit.collider.tag == "Metal")
            {
                GameObject metal = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);

                Destroy(metal, 1);
                GetComponent<AudioSource>().PlayOneShot(metalSound, 2);
            }
            else if (hit.collider.tag == "Wood")
            {
                GameObject wood = (GameObject)Instantiate(woodEffect, hit.point, transform.rotation);

                Destroy(wood, 1);
                GetComponent<AudioSource>().PlayOneShot(woodSound, 2);
            }
            else if (hit.collider.tag == "Concrete")
            {
                GameObject concrete = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);

                Destroy(concrete, 1);
                GetComponent<AudioSource>().PlayOneShot(concreteSound, 2);
            }
            else if (hit.collider.tag == "Water")
            {
                GameObject water = (GameObject)Instantiate(waterEffect, hit.point, transform.rotation);

                Destroy(water, 1);
                GetComponent<AudioSource>().PlayOneShot(waterSound, 5);
            }
            else
            {
                print("Nothing");
            }


        }

    }



    public virtual IEnumerator Load()
    {
        // Code up to the yield runs inside StartCoroutine itself, so the indicator has already
        // started when the caller's LoadLevel runs.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);


    }

    public virtual void HitEnemy1()
    {
        fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);
        // Scores only if the death clip is not already playing, so more shots at a dying enemy
        // before its 2.5 s Destroy add nothing.
        if (!(hit.collider.animation.IsPlaying("Daying_on_belt")))
        {
            score = score + 10;
            PlayeHitSound();
        }
        // Layer 2 puts the death clip above lower-layer clips, so it overrides whatever the enemy
        // was playing.
        hit.collider.gameObject.animation["Daying_on_belt"].layer = 2;
        hit.collider.gameObject.animation.Play("Daying_on_belt");

        Destroy(hit.collider.gameObject, 2.5f);

    }

    public virtual void HitEnemy2()
    {
        fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);
        if (!(hit.collider.animation.IsPlaying("Daying_squat")))
        {
            PlayeHitSound();
            score = score + 10;
        }
        // Plays the clip at 0.7 speed on layer 3; this enemy is removed after 1.5 s, against 2.5 s
        // in HitEnemy1.
        hit.collider.gameObject.animation["Daying_squat"].speed = 0.7f;
        hit.collider.gameObject.animation["Daying_squat"].layer = 3;
        hit.collider.gameObject.animation.Play("Daying_squat");
        Destroy(hit.collider.gameObject, 1.5f);

    }

    public virtual void HitEnemy3()
    {
        fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);
        if (!(hit.collider.animation.IsPlaying("MRG_Daying_squat")))
        {
            PlayeHitSound();
            score = score + 10;
        }
        hit.collider.gameObject.animation["MRG_Daying_squat"].speed = 0.7f;
        hit.collider.gameObject.animation["MRG_Daying_squat"].layer = 4;
        hit.collider.gameObject.animation.Play("MRG_Daying_squat");

        Destroy(hit.collider.gameObject, 1.5f);

    }

    public virtual void HitTopEnemy()
    {
        fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);
        if (!(hit.collider.animation.IsPlaying("Daying_on_back")))
        {
            PlayeHitSound();
            score = score + 10;
        }
        hit.collider.gameObject.animation["Daying_on_back"].speed = 0.7f;
        hit.collider.gameObject.animation["Daying_on_back"].layer = 3;
        hit.collider.gameObject.animation.Play("Daying_on_back");

        Destroy(hit.collider.gameObject, 1.5f);
    }

    public virtual void HeliStandingEnemy()
    {
        fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);



        // One counter shared by every heli-tagged enemy, HeliSittingEnemy included, not a
        // per-enemy value. Hits on A, A, B, B, B kill B on the fifth hit, and the counter then
        // restarts at 0.
        heliEnemyHealth++;

        if (heliEnemyHealth == 5)
        {
            if (!(hit.collider.animation.IsPlaying("Daying_on_belt")))
            {
                // Worth 30 points, against 10 for the enemies that die on one hit.
                score = score + 30;
                PlayeHitSound();
            }
            hit.collider.gameObject.animation["Daying_on_belt"].layer = 2;
            hit.collider.gameObject.animation.Play("Daying_on_belt");

            Destroy(hit.collider.gameObject, 2.5f);
            heliEnemyHealth = 0;
        }

    }

    public virtual void HeliSittingEnemy()
    {
        fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);
        // Same shared counter as HeliStandingEnemy, so hits on either kind add up.
        heliEnemyHealth++;

        if (heliEnemyHealth == 5)
        {
            if (!(hit.collider.animation.IsPlaying("Daying_squat")))
            {
                PlayeHitSound();
                score = score + 30;
            }
            hit.collider.gameObject.animation["Daying_squat"].speed = 0.7f;
            hit.collider.gameObject.animation["Daying_squat"].layer = 3;
            hit.collider.gameObject.animation.Play("Daying_squat");

            Destroy(hit.collider.gameObject, 1.5f);
            heliEnemyHealth = 0;
        }
    }

    public virtual void PlayeHitSound()
    {
        // Integer Random.Range(0, 5) gives 0 to 4, so each of the five lines has a one-in-five
        // chance; the else branch handles 4.
        int hitAudio = Random.Range(0, 5);
        if (hitAudio == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(hit1EnemyDownSound, 1);
        }
        else if (hitAudio == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(hit2GoodShotCommanderSound, 1);
        }
        else if (hitAudio == 2)
        {
            GetComponent<AudioSource>().PlayOneShot(hit3WellDoneSound, 1);
        }
        else if (hitAudio == 3)
        {
            GetComponent<AudioSource>().PlayOneShot(hit4TheActionsHereSound, 1);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(hit5TheyWontGetAwaySound, 1);
        }

    }

    public virtual void Shake()
    {
        // Looks up Player by name on every call, which happens every 0.1 s while shaking; each
        // call adds to the height until StopShake.
        Vector3 playerPosition = GameObject.Find("Player").transform.localPosition;
        playerPosition.y += 0.08f;
        GameObject.Find("Player").transform.localPosition = playerPosition;

    }

    public virtual void CameraRepositioning()
    {
        print("Back to orignal position");
        // Fixed local positions. A heliInterier moved to (100, 100, 100) by Update on death comes
        // back to its position here.
        GameObject.Find("Main Camera").transform.localPosition = new Vector3(0f, 0.9070835f, 0f);
        GameObject.Find("heliInterier").transform.localPosition = new Vector3(-0.0170173f, 1.294332f, -0.1130926f);
    }

    public virtual void StopShake()
    {
        CancelInvoke("Shake");
        Vector3 playerPosition = GameObject.Find("Player").transform.localPosition;
        // Sets an absolute height instead of undoing the shake, so the Player ends at 0.392745
        // whatever height it started from.
        playerPosition.y = 0.392745f;
        GameObject.Find("Player").transform.localPosition = playerPosition;
    }

    public virtual void PlayerGotHit()
    {
        GetComponent<AudioSource>().PlayOneShot(playerGotHit, 5);
    }
}
