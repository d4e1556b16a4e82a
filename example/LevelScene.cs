/*
 * Builds one level's objects in memory and returns the player's SniperControl, ready for the
 * caller to step. The canvas gets sixteen children in a fixed order, and Program and the tests
 * click and read them by index: 1 aim, 3 fire, 5 timer, 9 bullet icons, 13 pause menu, 14 pause. A
 * level object holds 25 hidden level children. The player carries the camera, audio and gun
 * children, and last the SniperControl, whose fields are filled in after it is added.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The level scene as the engine would load it, laid out by the child indices that SniperControl
/// looks up. Its behaviours start on the first frame that the caller steps.
/// </summary>
public static class LevelScene
{
    public static SniperControl Build()
    {
        // Cleared first because SceneManager.Step runs no behaviour while a scene name is set, and
        // Program.SceneAsked would rebuild again on seeing Level1.
        SceneManager.loading = null;
        GameObject canvas = new GameObject("Canvas");
        // Moving any name shifts every index after it; Spare 10 to 12 only keep Pause Menu at 13.
        string[] canvasChildren = { "Scope", "Aim", "Scope Overlay", "Fire", "Killed Enemies", "Timer", "Pause Overlay", "Gun Unlocked", "Sensitivity", "Bullets", "Spare 10", "Spare 11", "Spare 12", "Pause Menu", "Pause", "Loading" };
        foreach (string name in canvasChildren)
        {
            // Hidden at start: indices 0, 2, 6, 7, 13 and 15; Fire, for one, passes every test and
            // starts shown.
            Child(canvas, name).SetActive(name != "Scope" && name != "Scope Overlay" && name != "Pause Overlay" && name != "Gun Unlocked" && name != "Pause Menu" && name != "Loading");
        }
        canvas.transform.GetChild(1).gameObject.AddComponent<Button>();
        canvas.transform.GetChild(1).gameObject.AddComponent<Image>();
        canvas.transform.GetChild(3).gameObject.AddComponent<Button>();
        canvas.transform.GetChild(3).gameObject.AddComponent<UI>();
        canvas.transform.GetChild(4).gameObject.AddComponent<Text>();
        Child(canvas.transform.GetChild(4).gameObject, "Total Enemies").AddComponent<Text>();
        canvas.transform.GetChild(8).gameObject.AddComponent<Slider>();
        foreach (string name in new[] { "Main Menu", "Restart", "Resume" })
        {
            Child(canvas.transform.GetChild(13).gameObject, name).AddComponent<Button>();
        }
        canvas.transform.GetChild(14).gameObject.AddComponent<Button>();
        Child(canvas.transform.GetChild(14).gameObject, "Pause Icon");
        for (int i = 1; i <= 6; i++)
        {
            Child(canvas.transform.GetChild(9).gameObject, "Bullet Icon " + i);
        }
        GameObject level = new GameObject("Level");
        for (int i = 1; i <= 25; i++)
        {
            Child(level, "Level " + i).SetActive(false);
        }
        new GameObject("AdmobMIRETRAInterstitialObject").AddComponent<AdmobMIRETRA_Interstitial>();

        GameObject player = new GameObject("Player");
        player.AddComponent<AudioSource>();
        player.AddComponent<Camera>();
        player.AddComponent<AimPoint>();
        Child(Child(player, "Muzzle Holder"), "Muzzle");
        GameObject gun = Child(Child(player, "Gun Holder"), "Gun");
        gun.AddComponent<Animator>();
        Child(gun, "Hands");
        Child(gun, "Mk12 Hands");
        Child(gun, "Mk12");
        // AddComponent sends Awake and OnEnable at once, so those see the fields below still
        // unset, while Start, run on the first step, sees them filled.
        SniperControl sniper = player.AddComponent<SniperControl>();
        sniper.level = level.transform;
        sniper.bullets = canvas.transform.GetChild(9);
        sniper.TimerLabel = canvas.transform.GetChild(5).gameObject.AddComponent<Text>();
        sniper.fireSound = new AudioClip { name = "Fire" };
        sniper.reloadingSound = new AudioClip { name = "Reloading" };
        sniper.startSound = new AudioClip { name = "Start" };
        sniper.startSound2 = new AudioClip { name = "Start 2" };
        return sniper;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }
}
