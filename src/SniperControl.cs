/*
 * Runs one sniper level. On load it reads the saved level number, places the camera, activates the
 * matching child of the level container, and sets the enemy count and the countdown. Shots arrive
 * through the static UI.Fire event into FireMoment, which hides one of six bullet icons and calls
 * Reload after the sixth shot. Aiming toggles an Animator flag and, for one gun choice, zooms the
 * camera and swaps the gun model for scope overlays. Update counts the timer down, shows an
 * interstitial at most once, and loads the fail scene when time runs out, while Pause, Resume,
 * Restart and MainMenu drive Time.timeScale and global audio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Expects this object to carry a Camera, an AudioSource and an AimPoint. The bullet spawn point
/// must be at child 0/0 and the animated gun at child 1/0. A "Canvas" object must exist, and its
/// children are reached only by sibling index, so reordering either hierarchy changes which objects
/// these lookups bind to.
/// </summary>
public class SniperControl : MonoBehaviour
{

    public AudioClip fireSound;
    public AudioClip reloadingSound;
    public AudioClip startSound;
    /// <summary>
    /// Start overwrites this with the Resources asset "Button Click", so an inspector value is
    /// replaced once the level starts.
    /// </summary>
    public AudioClip clickSound;
    public AudioClip startSound2;
    /// <summary>
    /// Parent of the per-level setups. Start activates child (level - 1), so level 3 activates
    /// child 2, and leaves the other children as they are.
    /// </summary>
    public Transform level;
    /// <summary>
    /// Parent of the bullet icons. FireMoment hides them by index 0 to 5, so it needs at least six
    /// children.
    /// </summary>
    public Transform bullets;
    public Text totallEnemiesText;
    public Text killedEnemiesText;
    /// <summary>
    /// Enemy count for the current level, set by Start and TimeIncrease. A level outside 1 to 25
    /// keeps the inspector value.
    /// </summary>
    public int totallEnemies;

    /// <summary>
    /// Static, so it is shared by all instances and keeps its value across scene loads. Start
    /// clears it and Update sets it when the time runs out.
    /// </summary>
    public static bool timeover;
    /// <summary>
    /// Remaining time in seconds. Update subtracts Time.deltaTime each frame, and that is zero
    /// while Time.timeScale is 0, so the countdown stops during a pause.
    /// </summary>
    public float Timer;
    public Text TimerLabel;
    /// <summary>
    /// Found by name in Start. It stays null when no such object exists, and the show calls check
    /// for that.
    /// </summary>
    AdmobMIRETRA_Interstitial interstitialobj;
    int interstitialState;

    /// <summary>
    /// sniper, sniperAnim and bulletInsPosition are public, but Start reassigns them from fixed
    /// child indexes, so inspector values are replaced.
    /// </summary>
    public GameObject sniper;
    /// <summary>
    /// Its "Aiming" bool is the only aiming state that Aiming reads, so any other change to that
    /// bool changes what the next toggle does.
    /// </summary>
    public Animator sniperAnim;
    public GameObject sniperHand;
    /// <summary>
    /// Assigned only when the saved SniperGun value is not 1. Reload reads it only in its SniperGun
    /// == 0 branch.
    /// </summary>
    public GameObject sniperMk12;
    public GameObject bulletInsPosition;
    public AudioSource aud;
    /// <summary>
    /// Found by the name "Canvas" in Start. Every UI lookup in this class goes through its child
    /// indexes.
    /// </summary>
    public GameObject can;
    public Camera cam;
    /// <summary>
    /// Both sprites are loaded from Resources in Start. The aim button shows regularMode while
    /// aiming and aimMode otherwise.
    /// </summary>
    public Sprite regularMode;
    public Sprite aimMode;
    /// <summary>
    /// Index of the next bullet icon to hide, kept between 0 and 5. FireMoment resets it to 0 on
    /// the sixth shot.
    /// </summary>
    int fireCounter=0;



	/// <summary>
	/// Subscribes to the static UI.Fire event each time the object is enabled. The matching removal
	/// in OnDisable stops the static event from holding and calling a disabled or destroyed
	/// instance. Each enable also resets the saved TotallEnemiesFlag to 0.
	/// </summary>
	void OnEnable(){
		UI.Fire+= FireMoment;
        PlayerPrefs.SetInt("TotallEnemiesFlag", 0);
    }
	void OnDisable(){
		UI.Fire -= FireMoment;
	}
	void Awake(){
      
	}
    /// <summary>
    /// Order matters here. TimeIncrease runs first and sets the extended Timer when
    /// GameOver.timeincrease is true. Each level branch below then assigns its base Timer only when
    /// that flag is false, so the extended value is not overwritten. For example, level 3 gets 80
    /// seconds with the flag set and 60 without it.
    /// </summary>
    void Start()
    {
        

        // Cleared on each level start, because the static value survives from the previous run.
        timeover = false;
        TimeIncrease();
        // Child 1/0 is the gun object with the Animator, and child 0/0 marks where bullets spawn.
        sniper = transform.GetChild(1).transform.GetChild(0).gameObject;
        sniperAnim = sniper.GetComponent<Animator>();
        bulletInsPosition = transform.GetChild(0).transform.GetChild(0).gameObject;
        sniperAnim.SetTrigger("ShowGun");
        // With SniperGun 1 the hand is child 0 of the gun object and no Mk12 is assigned. Any
        // other value, including 0 when the key was never saved, uses child 1 as the hand and
        // child 2 as the Mk12 model.
        if (PlayerPrefs.GetInt("SniperGun") == 1)
        {
            sniperHand = gameObject.transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).gameObject;
        }
        else
        {
            sniperHand = gameObject.transform.GetChild(1).transform.GetChild(0).transform.GetChild(1).gameObject;
            sniperMk12 = gameObject.transform.GetChild(1).transform.GetChild(0).transform.GetChild(2).gameObject;
        }
        aud = GetComponent<AudioSource>();
        can = GameObject.Find("Canvas");
        // cam is this object's own Camera. Aiming, AimingOn, AimingOf and Reload switch its field
        // of view between 25 and 65.
        cam = GetComponent<Camera>();
        // Resources.Load returns null for a missing asset, so these fields would be null if the
        // named resources are absent.
        regularMode = Resources.Load<Sprite>("Regular");
        aimMode = Resources.Load<Sprite>("Aim");
        clickSound =Resources.Load("Button Click") as AudioClip;
        // Buttons are wired by sibling index: child 1 toggles aiming, children 0 to 2 of child 13
        // are main menu, restart and resume, and child 14 pauses. The lambdas capture this
        // instance.
        can.transform.GetChild(1).gameObject.GetComponent<Button>().onClick.AddListener(() => { Aiming(); });
        can.transform.GetChild(13).transform.GetChild(0).gameObject.GetComponent<Button>().onClick.AddListener(() => { MainMenu(); });
        can.transform.GetChild(13).transform.GetChild(1).gameObject.GetComponent<Button>().onClick.AddListener(() => { Restart(); });
        can.transform.GetChild(13).transform.GetChild(2).gameObject.GetComponent<Button>().onClick.AddListener(() => { Resume(); });
        can.transform.GetChild(14).gameObject.GetComponent<Button>().onClick.AddListener(() => { Pause();});
        // Both counters live under Canvas child 4. The child itself shows one number and its child
        // 0 shows the total.
        killedEnemiesText = can.transform.GetChild(4).gameObject.GetComponent<Text>();
        totallEnemiesText = can.transform.GetChild(4).transform.GetChild(0).gameObject.GetComponent<Text>();
        // AimPoint's rotation speed and the Canvas child 8 slider are set to the same 485, so the
        // slider starts in step with the actual speed.
        GetComponent<AimPoint>().speedToRotate = 485;
        can.transform.GetChild(8).GetComponent<Slider>().value = 485;
        // The chain reads PlayerPrefs "Level" again in every condition. Each branch sets the
        // camera position and rotation, activates level child (level - 1) and sets the enemy
        // count. Only when GameOver.timeincrease is false does it also set the base Timer. That
        // timer is 20 seconds per level up to 300 at level 15, then 340 rising by 20 to 520 at
        // level 25.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            transform.position = new Vector3(191.870026f, 5.47f, 153.440018f);
            transform.localRotation = Quaternion.Euler(0, 290, 0);
            level.GetChild(0).gameObject.SetActive(true);
            totallEnemies = 1;
            Debug.Log("level complete for enemy dead");
            if (GameOver.timeincrease == false)
            {
                Timer = 20;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            transform.position = new Vector3(193.489f, 5.04f, 177.8f);
            transform.localRotation = Quaternion.Euler(0, 253.91f, 0);
            level.GetChild(1).gameObject.SetActive(true);
            totallEnemies = 2;
            if (GameOver.timeincrease == false)
            {
                Timer = 40;
            }

        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            transform.position = new Vector3(159.899994f, 5.15f, 186.300003f);
            transform.localRotation = Quaternion.Euler(0, 200, 0);
            level.GetChild(2).gameObject.SetActive(true);
            totallEnemies = 3;
            if (GameOver.timeincrease == false)
            {
                Timer = 60;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            transform.position = new Vector3(159.899994f, 5.15f, 186.300003f);
            transform.localRotation = Quaternion.Euler(0, 200, 0);
            level.GetChild(3).gameObject.SetActive(true);
            totallEnemies = 4;
            if (GameOver.timeincrease == false)
            {
                Timer = 80;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            transform.position = new Vector3(191.870026f, 5.47f, 153.440018f);
            transform.localRotation = Quaternion.Euler(0, 290, 0);
            level.GetChild(4).gameObject.SetActive(true);
            totallEnemies = 5;
            if (GameOver.timeincrease == false)
            {
                Timer = 100;
            }
            // Shows Canvas child 7 only the first time level 5 is reached. The saved flag stays 1
            // afterwards, so replays skip it. Level 15 does the same with its own flag.
            if (PlayerPrefs.GetInt("GunUnlockedDialouge") == 0)
            {
                PlayerPrefs.SetInt("GunUnlockedDialouge", 1);
                can.transform.GetChild(7).gameObject.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 6)
        {
            transform.position = new Vector3(191.870026f, 5.47f, 153.440018f);
            transform.localRotation = Quaternion.Euler(7.891585f, 342.3824f, -1.077421f);
            level.GetChild(5).gameObject.SetActive(true);
            totallEnemies = 1;
            if (GameOver.timeincrease == false)
            {
                Timer = 120;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            transform.position = new Vector3(191.870026f, 5.47f, 153.440018f);
            transform.localRotation = Quaternion.Euler(7.891585f, 342.3824f, -1.077421f);
            level.GetChild(6).gameObject.SetActive(true);
            totallEnemies = 2;
            if (GameOver.timeincrease == false)
            {
                Timer = 140;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            transform.position = new Vector3(135.580002f, 6.21f, 169.160004f);
            transform.localRotation = Quaternion.Euler(0, 72.03f, 0);
            level.GetChild(7).gameObject.SetActive(true);
            totallEnemies = 3;
            if (GameOver.timeincrease == false)
            {
                Timer = 160f;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            transform.position = new Vector3(154.009995f, 4.94f, 186.399994f);
            transform.localRotation = Quaternion.Euler(0, 110.67f, 0);
            level.GetChild(8).gameObject.SetActive(true);
            totallEnemies = 4;
            if (GameOver.timeincrease == false)
            {
                Timer = 180;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
            transform.position = new Vector3(265f, 3.1f, 173.5f);
            transform.localRotation = Quaternion.Euler(0, 257.2f, 0);
            level.GetChild(9).gameObject.SetActive(true);
            totallEnemies = 3;
            if (GameOver.timeincrease == false)
            {
                Timer = 200;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 11)
        {
            transform.position = new Vector3(275.5965f, 3.466072f, 133.3723f);
            transform.localRotation = Quaternion.Euler(0.1719666f, 291.5537f, 0);
            level.GetChild(10).gameObject.SetActive(true);
            totallEnemies = 3;
            if (GameOver.timeincrease == false)
            {
                Timer = 220;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 12)
        {
            transform.position = new Vector3(175.699997f, 22.1f, 208.630005f);
            transform.localRotation = Quaternion.Euler(37.74623f, 245.1114f, 3.051758e-05f);
            level.GetChild(11).gameObject.SetActive(true);
            totallEnemies = 3;
            if (GameOver.timeincrease == false)
            {
                Timer = 240;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 13)
        {
            transform.position = new Vector3(175.699997f, 22.1f, 208.630005f);
            transform.localRotation = Quaternion.Euler(37.74623f, 245.1114f, 3.051758e-05f);
            level.GetChild(12).gameObject.SetActive(true);
            totallEnemies = 4;
            if (GameOver.timeincrease == false)
            {
                Timer = 260;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 14)
        {
            transform.position = new Vector3(201.9481f, 4.987078f, 164.298f);
            transform.localRotation = Quaternion.Euler(7.494202f, 7.219269f, 0);
            level.GetChild(13).gameObject.SetActive(true);
            totallEnemies = 5;
            if (GameOver.timeincrease == false)
            {
                Timer = 280;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 15)
        {
            transform.position = new Vector3(207.6095f, 16.75141f, 180.9558f);
            transform.localRotation = Quaternion.Euler(22.72466f, 211.6606f, -1.525879e-05f);
            level.GetChild(14).gameObject.SetActive(true);
            totallEnemies = 7;
            if (GameOver.timeincrease == false)
            {
                Timer = 300;
            }
            if (PlayerPrefs.GetInt("GunUnlockedDialouge2") == 0)
            {
                PlayerPrefs.SetInt("GunUnlockedDialouge2", 1);
                can.transform.GetChild(7).gameObject.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 16)
        {
            transform.position = new Vector3(174.309998f, 21.26f, 207.600006f);
            transform.localRotation = Quaternion.Euler(22.72466f, 193.717f, -1.525879e-05f);
            level.GetChild(15).gameObject.SetActive(true);
            totallEnemies = 5;
            if (GameOver.timeincrease == false)
            {
                Timer = 340;
            }

        }
        else if (PlayerPrefs.GetInt("Level") == 17)
        {
            transform.position = new Vector3(174.309998f, 21.26f, 207.600006f);
            transform.localRotation = Quaternion.Euler(22.72466f, 193.717f, -1.525879e-05f);
            level.GetChild(16).gameObject.SetActive(true);
            totallEnemies = 6;
            if (GameOver.timeincrease == false)
            {
                Timer = 360;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 18)
        {
            transform.position = new Vector3(174.309998f, 21.26f, 207.600006f);
            transform.localRotation = Quaternion.Euler(22.72466f, 193.717f, -1.525879e-05f);
            level.GetChild(17).gameObject.SetActive(true);
            totallEnemies = 7;
            if (GameOver.timeincrease == false)
            {
                Timer = 380;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 19)
        {
            transform.position = new Vector3(187.199997f, 21.64f, 177.570007f);
            transform.localRotation = Quaternion.Euler(22.72466f, 230.2251f, -1.525879e-05f);
            level.GetChild(18).gameObject.SetActive(true);
            totallEnemies = 8;
            if (GameOver.timeincrease == false)
            {
                Timer = 400;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 20)
        {
            transform.position = new Vector3(232.089996f, 9.3f, 235.110001f);
            transform.localRotation = Quaternion.Euler(4.400101f, 235.5536f, -1.525879e-05f);
            level.GetChild(19).gameObject.SetActive(true);
            totallEnemies = 5;
            if (GameOver.timeincrease == false)
            {
                Timer = 420;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 21)
        {
            transform.position = new Vector3(232.089996f, 9.3f, 235.110001f);
            transform.localRotation = Quaternion.Euler(4.400101f, 235.5536f, -1.525879e-05f);
            level.GetChild(20).gameObject.SetActive(true);
            totallEnemies = 7;
            if (GameOver.timeincrease == false)
            {
                Timer = 440;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 22)
        {
            transform.position = new Vector3(176.720001f, 9.27f, 233.919998f);
            transform.localRotation = Quaternion.Euler(22.72466f, 230.2251f, -1.525879e-05f);
            level.GetChild(21).gameObject.SetActive(true);
            totallEnemies = 7;
            if (GameOver.timeincrease == false)
            {
                Timer = 460;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 23)
        {
            transform.position = new Vector3(232.089996f, 9.3f, 235.110001f);
            transform.localRotation = Quaternion.Euler(4.400101f, 235.5536f, -1.525879e-05f);
            level.GetChild(22).gameObject.SetActive(true);
            totallEnemies = 10;
            if (GameOver.timeincrease == false)
            {
                Timer = 480;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 24)
        {
            transform.position = new Vector3(175.699997f, 22.1f, 208.630005f);
            transform.localRotation = Quaternion.Euler(17.81787f, 195.5008f, 0);
            level.GetChild(23).gameObject.SetActive(true);
            totallEnemies = 11;
            if (GameOver.timeincrease == false)
            {
                Timer = 500;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 25)
        {
            transform.position = new Vector3(232.089996f, 9.3f, 235.110001f);
            transform.localRotation = Quaternion.Euler(4.400101f, 235.5536f, -1.525879e-05f);
            level.GetChild(24).gameObject.SetActive(true);
            totallEnemies = 11;
            if (GameOver.timeincrease == false)
            {
                Timer = 520;
            }
            // Level 25 also hides child 0 of the pause button object.
            can.transform.GetChild(14).transform.GetChild(0).gameObject.SetActive(false);
        }
        else
        {
            // Any level value outside 1 to 25, including 0 when the key was never saved, only
            // moves the camera. No level child is activated, and totallEnemies and Timer keep
            // their inspector values.
            transform.position = new Vector3(177, 2.47f, 152f);
        }
        // Both texts start from the total, so 4 enemies shows "4" and " / 4".
        totallEnemiesText.text = " / " + totallEnemies.ToString();
        killedEnemiesText.text = totallEnemies.ToString();

        // Find is called twice with the same name. When the object is absent, interstitialobj
        // stays null and the ad calls are skipped.
        if (GameObject.Find("AdmobMIRETRAInterstitialObject") != null)
        {
            interstitialobj = GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent<AdmobMIRETRA_Interstitial>();
        }
        interstitialState = 1;
    }
    /// <summary>
    /// Sets the extended countdown, camera pose, active level child and enemy count when
    /// GameOver.timeincrease is true, and does nothing otherwise. The checks are separate ifs, but
    /// at most one can match because each tests a different level value. Level 1 sets only Timer,
    /// to 40 seconds; its pose and child come from Start's branch, which runs regardless of the
    /// flag. Extended times are mostly the base plus 20, so level 8 gets 180 instead of 160. Some
    /// differ: level 14 gets 330 against 280, and level 23 gets 550 against 480.
    /// </summary>
    public void TimeIncrease()
    {
        if (PlayerPrefs.GetInt("Level") == 1 && GameOver.timeincrease == true)
        {
            Timer = 40;
        }
        if (PlayerPrefs.GetInt("Level") == 2 && GameOver.timeincrease == true)
        {
            Timer = 60;
            transform.position = new Vector3(193.489f, 5.04f, 177.8f);
            transform.localRotation = Quaternion.Euler(0, 253.91f, 0);
            level.GetChild(1).gameObject.SetActive(true);
            totallEnemies = 2;
        }
        if (PlayerPrefs.GetInt("Level") == 3 && GameOver.timeincrease == true)
        {
            Timer = 80;
            transform.position = new Vector3(159.899994f, 5.15f, 186.300003f);
            transform.localRotation = Quaternion.Euler(0, 200, 0);
            level.GetChild(2).gameObject.SetActive(true);
            totallEnemies = 3;
        }
        if (PlayerPrefs.GetInt("Level") == 4 && GameOver.timeincrease == true)
        {
            Timer = 100;
            transform.position = new Vector3(159.899994f, 5.15f, 186.300003f);
            transform.localRotation = Quaternion.Euler(0, 200, 0);
            level.GetChild(3).gameObject.SetActive(true);
            totallEnemies = 4;
        }
        if (PlayerPrefs.GetInt("Level") == 5 && GameOver.timeincrease == true)
        {
            Timer = 120;
            transform.position = new Vector3(191.870026f, 5.47f, 153.440018f);
            transform.localRotation = Quaternion.Euler(0, 290, 0);
            level.GetChild(4).gameObject.SetActive(true);
            totallEnemies = 5;
        }
        if (PlayerPrefs.GetInt("Level") == 6 && GameOver.timeincrease == true)
        {
            Timer = 140;
            transform.position = new Vector3(191.870026f, 5.47f, 153.440018f);
            transform.localRotation = Quaternion.Euler(7.891585f, 342.3824f, -1.077421f);
            level.GetChild(5).gameObject.SetActive(true);
            totallEnemies = 1;

        }
        if (PlayerPrefs.GetInt("Level") == 7 && GameOver.timeincrease == true)
        {
            Timer = 160;
            transform.position = new Vector3(191.870026f, 5.47f, 153.440018f);
            transform.localRotation = Quaternion.Euler(7.891585f, 342.3824f, -1.077421f);
            level.GetChild(6).gameObject.SetActive(true);
            totallEnemies = 2;
        }
        if (PlayerPrefs.GetInt("Level") == 8 && GameOver.timeincrease == true)
        {
            Timer = 180;
            transform.position = new Vector3(135.580002f, 6.21f, 169.160004f);
            transform.localRotation = Quaternion.Euler(0, 72.03f, 0);
            level.GetChild(7).gameObject.SetActive(true);
            totallEnemies = 3;
        }
        if (PlayerPrefs.GetInt("Level") == 9 && GameOver.timeincrease == true)
        {
            Timer = 200;
            transform.position = new Vector3(154.009995f, 4.94f, 186.399994f);
            transform.localRotation = Quaternion.Euler(0, 110.67f, 0);
            level.GetChild(8).gameObject.SetActive(true);
            totallEnemies = 4;
        }
        if (PlayerPrefs.GetInt("Level") == 10 && GameOver.timeincrease == true)
        {
            Timer = 220;
            transform.position = new Vector3(265f, 3.1f, 173.5f);
            transform.localRotation = Quaternion.Euler(0, 257.2f, 0);
            level.GetChild(9).gameObject.SetActive(true);
            totallEnemies = 3;
        }
        if (PlayerPrefs.GetInt("Level") == 11 && GameOver.timeincrease == true)
        {
            Timer = 240;
            transform.position = new Vector3(275.5965f, 3.466072f, 133.3723f);
            transform.localRotation = Quaternion.Euler(0.1719666f, 291.5537f, 0);
            level.GetChild(10).gameObject.SetActive(true);
            totallEnemies = 3;
        }
        if (PlayerPrefs.GetInt("Level") == 12 && GameOver.timeincrease == true)
        {
            Timer = 260;
            transform.position = new Vector3(175.699997f, 22.1f, 208.630005f);
            transform.localRotation = Quaternion.Euler(37.74623f, 245.1114f, 3.051758e-05f);
            level.GetChild(11).gameObject.SetActive(true);
            totallEnemies = 3;
        }
        if (PlayerPrefs.GetInt("Level") == 13 && GameOver.timeincrease == true)
        {
            Timer = 280;
            transform.position = new Vector3(175.699997f, 22.1f, 208.630005f);
            transform.localRotation = Quaternion.Euler(37.74623f, 245.1114f, 3.051758e-05f);
            level.GetChild(12).gameObject.SetActive(true);
            totallEnemies = 4;
        }
        if (PlayerPrefs.GetInt("Level") == 14 && GameOver.timeincrease == true)
        {
            Timer = 330;
            transform.position = new Vector3(201.9481f, 4.987078f, 164.298f);
            transform.localRotation = Quaternion.Euler(7.494202f, 7.219269f, 0);
            level.GetChild(13).gameObject.SetActive(true);
            totallEnemies = 5;
        }
        if (PlayerPrefs.GetInt("Level") == 15 && GameOver.timeincrease == true)
        {
            Timer = 320;
            transform.position = new Vector3(207.6095f, 16.75141f, 180.9558f);
            transform.localRotation = Quaternion.Euler(22.72466f, 211.6606f, -1.525879e-05f);
            level.GetChild(14).gameObject.SetActive(true);
            totallEnemies = 7;
        }
        if (PlayerPrefs.GetInt("Level") == 16 && GameOver.timeincrease == true)
        {
            Timer = 360;
            transform.position = new Vector3(174.309998f, 21.26f, 207.600006f);
            transform.localRotation = Quaternion.Euler(22.72466f, 193.717f, -1.525879e-05f);
            level.GetChild(15).gameObject.SetActive(true);
            totallEnemies = 5;

        }
        if (PlayerPrefs.GetInt("Level") == 17 && GameOver.timeincrease == true)
        {
            Timer = 380;
            transform.position = new Vector3(174.309998f, 21.26f, 207.600006f);
            transform.localRotation = Quaternion.Euler(22.72466f, 193.717f, -1.525879e-05f);
            level.GetChild(16).gameObject.SetActive(true);
            totallEnemies = 6;
        }
        if (PlayerPrefs.GetInt("Level") == 18 && GameOver.timeincrease == true)
        {
            Timer = 440;
            transform.position = new Vector3(174.309998f, 21.26f, 207.600006f);
            transform.localRotation = Quaternion.Euler(22.72466f, 193.717f, -1.525879e-05f);
            level.GetChild(17).gameObject.SetActive(true);
            totallEnemies = 7;
        }
        if (PlayerPrefs.GetInt("Level") == 19 && GameOver.timeincrease == true)
        {
            Timer = 420;
            transform.position = new Vector3(187.199997f, 21.64f, 177.570007f);
            transform.localRotation = Quaternion.Euler(22.72466f, 230.2251f, -1.525879e-05f);
            level.GetChild(18).gameObject.SetActive(true);
            totallEnemies = 8;
        }
        if (PlayerPrefs.GetInt("Level") == 20 && GameOver.timeincrease == true)
        {
            Timer = 440;
            transform.position = new Vector3(232.089996f, 9.3f, 235.110001f);
            transform.localRotation = Quaternion.Euler(4.400101f, 235.5536f, -1.525879e-05f);
            level.GetChild(19).gameObject.SetActive(true);
            totallEnemies = 5;
        }
        if (PlayerPrefs.GetInt("Level") == 21 && GameOver.timeincrease == true)
        {
            Timer = 460;
            transform.position = new Vector3(232.089996f, 9.3f, 235.110001f);
            transform.localRotation = Quaternion.Euler(4.400101f, 235.5536f, -1.525879e-05f);
            level.GetChild(20).gameObject.SetActive(true);
            totallEnemies = 7;
        }
        if (PlayerPrefs.GetInt("Level") == 22 && GameOver.timeincrease == true)
        {
            Timer = 480;
            transform.position = new Vector3(176.720001f, 9.27f, 233.919998f);
            transform.localRotation = Quaternion.Euler(22.72466f, 230.2251f, -1.525879e-05f);
            level.GetChild(21).gameObject.SetActive(true);
            totallEnemies = 7;
        }
        if (PlayerPrefs.GetInt("Level") == 23 && GameOver.timeincrease == true)
        {
            Timer = 550;
            transform.position = new Vector3(232.089996f, 9.3f, 235.110001f);
            transform.localRotation = Quaternion.Euler(4.400101f, 235.5536f, -1.525879e-05f);
            level.GetChild(22).gameObject.SetActive(true);
            totallEnemies = 10;
        }
        if (PlayerPrefs.GetInt("Level") == 24 && GameOver.timeincrease == true)
        {
            Timer = 520;
            transform.position = new Vector3(175.699997f, 22.1f, 208.630005f);
            transform.localRotation = Quaternion.Euler(17.81787f, 195.5008f, 0);
            level.GetChild(23).gameObject.SetActive(true);
            totallEnemies = 11;
        }
        if (PlayerPrefs.GetInt("Level") == 25 && GameOver.timeincrease == true)
        {
            Timer = 540;
            transform.position = new Vector3(232.089996f, 9.3f, 235.110001f);
            transform.localRotation = Quaternion.Euler(4.400101f, 235.5536f, -1.525879e-05f);
            level.GetChild(24).gameObject.SetActive(true);
            totallEnemies = 11;
        }
    }
	/// <summary>
	/// The toggle reads the Animator bool "Aiming", so the aiming state lives in the Animator
	/// rather than in a field. Entering aim sets the Canvas child 1 sprite to regularMode and
	/// leaving sets aimMode. Zoom and gun hiding happen only when the saved SniperGun is 1.
	/// </summary>
	public void Aiming(){
        
		if(!sniperAnim.GetBool("Aiming")){
			sniperAnim.SetBool("Aiming",true);
			can.transform.GetChild(1).GetComponent<Image>().overrideSprite=regularMode;
			if(PlayerPrefs.GetInt("SniperGun")==1){
				AimingOn();
			}
		}else{
			sniperAnim.SetBool("Aiming",false);
			can.transform.GetChild(1).GetComponent<Image>().overrideSprite=aimMode;
			if(PlayerPrefs.GetInt("SniperGun")==1){
				AimingOf();
			}
		}
	}
	/// <summary>
	/// Sets the field of view to 25, shows the scope overlays at Canvas children 0 and 2, saves
	/// Aiming as 1 and hides the gun's direct children. GetComponentInChildren&lt;Transform&gt;()
	/// returns the gun's own Transform, because the search starts on the object itself. Enumerating
	/// a Transform yields its direct children.
	/// </summary>
	public void AimingOn(){
        PlayerPrefs.SetInt("Aiming", 1);
        cam.fieldOfView = 25;
		can.transform.GetChild(0).gameObject.SetActive(true);
		can.transform.GetChild(2).gameObject.SetActive(true);
		foreach (Transform child in gameObject.transform.GetChild(1).transform.GetChild (0).GetComponentInChildren<Transform> ()) {
			child.gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Reverses AimingOn. It sets the field of view back to 65, hides both overlays, saves Aiming
	/// as 0 and shows the gun's direct children again.
	/// </summary>
	public void AimingOf(){
        PlayerPrefs.SetInt("Aiming", 0);
        cam.fieldOfView = 65;
		can.transform.GetChild(0).gameObject.SetActive(false);
		can.transform.GetChild(2).gameObject.SetActive(false);
		foreach (Transform child in gameObject.transform.GetChild(1).transform.GetChild (0).GetComponentInChildren<Transform> ()) {
			child.gameObject.SetActive (true);
		}
	}
    /// <summary>
    /// Time.timeScale 0 freezes scaled time, so Update's countdown and any pending Invoke stop. The
    /// audio listener is both paused and muted. The method shows panels 6 and 13, hides the slider
    /// and child 0 of the pause button, and saves "ac" under the key "Pause".
    /// </summary>
    public void  Pause()
    {
        Click();
        Time.timeScale = 0;
        AudioListener.pause = true;
        AudioListener.volume = 0;
        can.transform.GetChild(6).gameObject.SetActive(true);
        can.transform.GetChild(13).gameObject.SetActive(true);
        can.transform.GetChild(14).transform.GetChild(0).gameObject.SetActive(false);
        can.transform.GetChild(8).gameObject.SetActive(false);
        PlayerPrefs.SetString("Pause", "ac");
        // The first pause in a scene shows the interstitial. The interstitialState flag, shared
        // with the timeout, prevents a second showing.
        if (interstitialState == 1)
        {
            if (interstitialobj != null)
            {
                interstitialobj.showInterstitial();
            }
            interstitialState = 2;
        }
    }
    /// <summary>
    /// Undoes Pause's panel changes and restores time. Audio comes back only when the saved Sound
    /// value is 0; otherwise the listener stays paused and muted.
    /// </summary>
    public void Resume()
    {
        Click();
        Time.timeScale = 1;
        can.transform.GetChild(6).gameObject.SetActive(false);
        can.transform.GetChild(13).gameObject.SetActive(false);
        can.transform.GetChild(8).gameObject.SetActive(true);
        can.transform.GetChild(14).transform.GetChild(0).gameObject.SetActive(true);
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = false;
            AudioListener.volume = 1;
        }
     }

	/// <summary>
	/// Time.timeScale must be back at 1 before the Invoke, because Invoke waits in scaled time and
	/// would not fire at scale 0 after a pause. Canvas child 15 is shown during the three-second
	/// wait, and then DelayRestart loads the scene.
	/// </summary>
	public void Restart(){
		Click ();
		Time.timeScale = 1;
		can.transform.GetChild (15).gameObject.SetActive (true);
		if(PlayerPrefs.GetInt("Sound")==0){
			AudioListener.pause = false;
			AudioListener.volume=1;
		}

		Invoke ("DelayRestart",3);
	}
	/// <summary>
	/// Resets Time.timeScale before loading, because the scale is global and would otherwise carry
	/// a pause into the main menu. Audio is restored under the same Sound == 0 rule as Resume.
	/// </summary>
	public void MainMenu(){
		Click ();
		Time.timeScale = 1;
		can.transform.GetChild (15).gameObject.SetActive (true);
		if(PlayerPrefs.GetInt("Sound")==0){
			AudioListener.pause = false;
			AudioListener.volume=1;
		}
		Application.LoadLevel ("MainMenu");
	}
	/// <summary>
	/// Called from FireMoment after the sixth shot. Both branches drop the zoom to a field of view
	/// of 65, hide Canvas child 0, trigger the Reload animation and play the reload clip. With
	/// SniperGun 0 it then shows the hand and Mk12 objects. Any other value shows every direct
	/// child of the gun object, which undoes AimingOn's hiding.
	/// </summary>
	public void Reload(){
		if(PlayerPrefs.GetInt("SniperGun")==0){
            can.transform.GetChild(0).gameObject.SetActive(false);
            cam.fieldOfView = 65;
            sniperAnim.SetTrigger("Reload");
			aud.PlayOneShot (reloadingSound);
			sniperHand.SetActive(true);
			sniperMk12.SetActive(true);
		}else{
            can.transform.GetChild(0).gameObject.SetActive(false);
            cam.fieldOfView = 65;
            sniperAnim.SetTrigger("Reload");
			aud.PlayOneShot (reloadingSound);
			foreach (Transform child in gameObject.transform.GetChild(1).transform.GetChild (0).GetComponentInChildren<Transform> ()) {
				child.gameObject.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Handler for UI.Fire. It hides the icon at fireCounter before incrementing, so shots 1 to 6
	/// hide icons 0 to 5. For example, at fireCounter 5 the sixth shot hides icon 5 and the counter
	/// reaches 6. The reload branch then hides the scope overlay, calls Reload, resets the counter
	/// and shows every icon again.
	/// </summary>
	public void FireMoment(){
		bullets.GetChild (fireCounter).gameObject.SetActive(false);
		fireCounter++;
		aud.PlayOneShot (fireSound);

        
        // Spawns the "Bullet" resource at the spawn point with this camera's rotation rather than
        // the spawn point's.
        Instantiate(Resources.Load("Bullet"),bulletInsPosition.transform.position,transform.rotation);
        if (fireCounter == 6)
        {
            can.transform.GetChild(2).gameObject.SetActive(false);
            Reload();
            fireCounter = 0;
            foreach (Transform bulletIcon in bullets)
            {
                bulletIcon.gameObject.SetActive(true);
            }
        }
	}
	/// <summary>
	/// StartMoment and StartMoment2 only play their clips as one-shots on the shared AudioSource,
	/// so each overlaps any sound already playing.
	/// </summary>
	public void StartMoment(){
		print ("Start load");
		aud.PlayOneShot (startSound);
	}
    public void StartMoment2()
    {
        print("Start load");
        aud.PlayOneShot(startSound2);
    }
    /// <summary>
    /// Plays the clip that Start loaded from Resources as a one-shot, so repeated clicks overlap
    /// instead of cutting each other off.
    /// </summary>
    void Click(){
		aud.PlayOneShot(clickSound);
	}
	/// <summary>
	/// Loads the scene named "Level1" by name, whatever the current level number is.
	/// </summary>
	void DelayRestart(){
    Application.LoadLevel ("Level1");
	}
	// Update is called once per frame
	void Update () {
        // Timer keeps falling below zero, and Time.deltaTime is 0 while paused. For 75.456 seconds
        // the int cast applies before the division: minutes = 75 / 60 = 1, seconds = 75 % 60 = 15
        // and fraction = 7545 % 100 = 45, shown as "01:15:45".
        Timer -= Time.deltaTime;
        int minutes = (int) Timer / 60;
        int seconds = (int) Timer % 60;
        int fraction = (int) (Timer * 100) % 100;
        if (Timer > 0)
        {
            TimerLabel.text = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
        }else
        {
            // This covers Timer at exactly 0 as well as negative values, so the label never shows
            // a negative time.
            TimerLabel.text = "00:00:00";
            // interstitialState starts at 1 in Start and becomes 2 after the first show. Pause
            // shares the same flag, so the interstitial appears at most once per scene load,
            // whichever happens first.
            if (interstitialState == 1)
            {
                if (interstitialobj != null)
                {
                    interstitialobj.showInterstitial();
                }
                interstitialState = 2;
            }
        }
        // && binds tighter than ||, so Timer < 0 is enough on its own. Once Timer goes below zero,
        // this branch sets the static timeover flag and loads scene build index 3 in that same
        // frame.
        if (PlayerPrefs.GetInt("Level") == 1 && PlayerPrefs.GetInt("Level") == 2 && PlayerPrefs.GetInt("Level") == 3 && PlayerPrefs.GetInt("Level") == 4 && PlayerPrefs.GetInt("Level") == 5 && PlayerPrefs.GetInt("Level") == 6 && PlayerPrefs.GetInt("Level") == 7 && PlayerPrefs.GetInt("Level") == 8 && PlayerPrefs.GetInt("Level") == 9 && PlayerPrefs.GetInt("Level") == 10 && PlayerPrefs.GetInt("Level") == 11 && PlayerPrefs.GetInt("Level") == 12 && PlayerPrefs.GetInt("Level") == 13 && PlayerPrefs.GetInt("Level") == 14 && PlayerPrefs.GetInt("Level") == 15 && PlayerPrefs.GetInt("Level") == 16 && PlayerPrefs.GetInt("Level") == 17 && PlayerPrefs.GetInt("Level") == 18 && PlayerPrefs.GetInt("Level") == 19 && PlayerPrefs.GetInt("Level") == 20 && PlayerPrefs.GetInt("Level") == 21 && PlayerPrefs.GetInt("Level") == 22 && PlayerPrefs.GetInt("Level") == 23 && PlayerPrefs.GetInt("Level") == 24 && PlayerPrefs.GetInt("Level") == 25 && PlayerPrefs.GetInt("Level") == 26|| Timer < 0)
        {
            timeover = true;
            Application.LoadLevel(3);
            Debug.Log("level fail");
        }
    }
}
