/*
 * Checks SniperControl through the same path the console host takes: load, step frames, click
 * canvas children by index, then read labels, active flags, the camera and captured console lines.
 * xUnit makes a new instance per test, so the constructor resets the static state that outlives a
 * test and sends Console output to a fresh writer. Because all that state is static, the assembly
 * attribute turns off parallel runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SniperControlTests
{
    StringWriter output = new StringWriter();
    SniperControl sniper;

    public SniperControlTests()
    {
        PlayerPrefs.DeleteAll();
        GameOver.timeincrease = false;
        Time.timeScale = 1;
        AudioListener.pause = false;
        AudioListener.volume = 1;
        Console.SetOut(output);
    }

    SniperControl Load()
    {
        // Dropping the previous scene first empties SceneManager.objects and pending invokes, so
        // Find and bullet counts see only this scene; Step(0) then runs Start.
        SceneManager.LoadScene("Level1");
        sniper = LevelScene.Build();
        SceneManager.Step(0);
        return sniper;
    }

    Transform Canvas(int index)
    {
        return sniper.can.transform.GetChild(index);
    }

    bool Shown(int index)
    {
        return Canvas(index).gameObject.activeSelf;
    }

    /// <summary>
    /// Unlike the host's Click, this presses a button even when it is hidden.
    /// </summary>
    static void Click(Transform button)
    {
        button.GetComponent<Button>().onClick.Invoke();
    }

    void Fire(int shots)
    {
        for (int i = 0; i < shots; i++) Click(Canvas(3));
    }

    int Lines(string text)
    {
        // Counts whole lines equal to text, allowing a Windows line end; the anchors keep Sound:
        // Start from also matching Sound: Start 2.
        return Regex.Matches(output.ToString(), "^" + text + "\r?$", RegexOptions.Multiline).Count;
    }

    static int ShownChildren(Transform parent)
    {
        return parent.Cast<Transform>().Count(child => child.gameObject.activeSelf);
    }

    [Fact]
    public void LevelSetUpPlacesPlayerShowsLevelAndSetsLabelsAndTimer()
    {
        PlayerPrefs.SetInt("Level", 2);
        Load();
        // Vector3 and Quaternion declare no Equals, so these compare every field exactly.
        Assert.Equal(new Vector3(193.489f, 5.04f, 177.8f), sniper.transform.position);
        Assert.Equal(Quaternion.Euler(0, 253.91f, 0), sniper.transform.rotation);
        Assert.True(sniper.level.GetChild(1).gameObject.activeSelf);
        Assert.Equal(1, ShownChildren(sniper.level));
        Assert.Equal(" / 2", sniper.totallEnemiesText.text);
        Assert.Equal("2", sniper.killedEnemiesText.text);
        Assert.Equal("00:40:00", sniper.TimerLabel.text);
    }

    [Fact]
    public void ExtraTimeGivesTheLongerTimer()
    {
        PlayerPrefs.SetInt("Level", 2);
        GameOver.timeincrease = true;
        Load();
        Assert.Equal("01:00:00", sniper.TimerLabel.text);
    }

    [Fact]
    public void AimWithSniperGun1TogglesTheScope()
    {
        PlayerPrefs.SetInt("SniperGun", 1);
        Load();
        // Player child 1 is Gun Holder and its child 0 the gun, with three children: Hands, Mk12
        // Hands and Mk12.
        Transform gun = sniper.transform.GetChild(1).GetChild(0);
        // The first click is expected to aim: scope and overlay (0 and 2) shown, field of view 25,
        // every gun child hidden; the second undoes it but leaves 65, not the starting 60.
        Click(Canvas(1));
        Assert.True(sniper.sniperAnim.GetBool("Aiming"));
        Assert.Equal("Regular", Canvas(1).GetComponent<Image>().overrideSprite.name);
        Assert.Equal(25, sniper.cam.fieldOfView);
        Assert.True(Shown(0) && Shown(2));
        Assert.Equal(0, ShownChildren(gun));

        Click(Canvas(1));
        Assert.False(sniper.sniperAnim.GetBool("Aiming"));
        Assert.Equal("Aim", Canvas(1).GetComponent<Image>().overrideSprite.name);
        Assert.Equal(65, sniper.cam.fieldOfView);
        Assert.False(Shown(0) || Shown(2));
        Assert.Equal(3, ShownChildren(gun));
    }

    [Fact]
    public void FireSpawnsBulletsAndReloadsAfterSixShots()
    {
        PlayerPrefs.SetInt("SniperGun", 1);
        PlayerPrefs.SetInt("Level", 1);
        Load();
        Click(Canvas(1));
        Fire(1);
        Assert.False(sniper.bullets.GetChild(0).gameObject.activeSelf);
        GameObject bullet = GameObject.Find("Bullet(Clone)");
        Assert.Equal(sniper.bulletInsPosition.transform.position, bullet.transform.position);
        Assert.Equal(sniper.transform.rotation, bullet.transform.rotation);

        // The sixth shot is expected to reload: six bullets exist, all six icons return, the aim
        // is dropped and one reloading sound plays.
        Fire(5);
        Assert.Equal(6, SceneManager.objects.Count(spawned => spawned.name == "Bullet(Clone)"));
        Assert.Equal(6, ShownChildren(sniper.bullets));
        Assert.Equal(65, sniper.cam.fieldOfView);
        Assert.False(Shown(0) || Shown(2));
        Assert.Equal(3, ShownChildren(sniper.transform.GetChild(1).GetChild(0)));
        Assert.Equal(6, Lines("Sound: Fire"));
        Assert.Equal(1, Lines("Sound: Reloading"));
    }

    [Fact]
    public void PauseFreezesTimeMutesAudioAndShowsTheInterstitial()
    {
        PlayerPrefs.SetInt("Level", 1);
        Load();
        Click(Canvas(14));
        // With timeScale 0, Step sets deltaTime to 1 × 0, so the level 1 timer stays at 00:20:00.
        SceneManager.Step(1);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("00:20:00", sniper.TimerLabel.text);
        Assert.True(AudioListener.pause);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Shown(6) && Shown(13));
        Assert.False(Shown(8) || Canvas(14).GetChild(0).gameObject.activeSelf);
        Assert.Equal(1, Lines("Interstitial shown"));
    }

    [Fact]
    public void ResumeRestoresTimeAudioAndControls()
    {
        Load();
        Click(Canvas(14));
        Click(Canvas(13).GetChild(2));
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.Equal(1, AudioListener.volume);
        Assert.False(Shown(6) || Shown(13));
        Assert.True(Shown(8) && Canvas(14).GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void RestartReloadsLevel1AfterThreeSecondsAndFireReachesOnlyTheNewController()
    {
        PlayerPrefs.SetInt("Level", 1);
        SniperControl old = Load();
        Click(Canvas(14));
        // Restart is expected to unfreeze time, show Loading (15) and ask for Level1 three seconds
        // later: 2.9 seconds falls short and the further 0.1 reaches it.
        Click(Canvas(13).GetChild(1));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown(15));
        SceneManager.Step(2.9f);
        Assert.Null(SceneManager.loading);
        SceneManager.Step(0.1f);
        Assert.Equal("Level1", SceneManager.loading);

        // After the reload, one shot takes an icon only from the new controller; the old one keeps
        // all six.
        Load();
        Fire(1);
        Assert.Equal(6, ShownChildren(old.bullets));
        Assert.Equal(5, ShownChildren(sniper.bullets));
    }

    [Fact]
    public void MainMenuLoadsTheMenuUnfrozen()
    {
        Load();
        Click(Canvas(14));
        Click(Canvas(13).GetChild(0));
        Assert.Equal("MainMenu", SceneManager.loading);
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.True(Shown(15));
    }

    [Fact]
    public void CountdownFormatsTheLabelAndFailsTheLevelBelowZero()
    {
        PlayerPrefs.SetInt("Level", 1);
        Load();
        // 75.4 seconds shows as 01:15:40, that is minutes, seconds and hundredths; Step(0) redraws
        // the label without spending time.
        sniper.Timer = 75.4f;
        SceneManager.Step(0);
        Assert.Equal("01:15:40", sniper.TimerLabel.text);

        // Zero itself does not fail the level; the 0.1-second step makes the timer negative, which
        // sets timeover and asks for scene 3, the build index turned into its name.
        sniper.Timer = 0;
        SceneManager.Step(0);
        Assert.Equal("00:00:00", sniper.TimerLabel.text);
        Assert.Null(SceneManager.loading);
        Assert.False(SniperControl.timeover);

        SceneManager.Step(0.1f);
        Assert.True(SniperControl.timeover);
        Assert.Equal("3", SceneManager.loading);
    }

    [Fact]
    public void StartMomentsPlayTheStartSounds()
    {
        Load();
        sniper.gameObject.SendMessage("StartMoment");
        sniper.gameObject.SendMessage("StartMoment2");
        Assert.Equal(1, Lines("Sound: Start"));
        Assert.Equal(1, Lines("Sound: Start 2"));
    }

    [Fact]
    public void UnlockDialogAppearsOnceAtLevel5AndOnceAtLevel15()
    {
        // Preferences persist between the two loads, since only the constructor clears them; the
        // dialog is expected only on the first.
        foreach (int level in new[] { 5, 15 })
        {
            PlayerPrefs.SetInt("Level", level);
            Load();
            Assert.True(Shown(7));
            Load();
            Assert.False(Shown(7));
        }
    }

    [Fact]
    public void LevelWithNoBranchKeepsTheDefaultPlace()
    {
        // With no Level stored, GetInt gives 0, which is expected to keep the default place and
        // show no level child.
        Load();
        Assert.Equal(new Vector3(177, 2.47f, 152f), sniper.transform.position);
        Assert.Equal(0, ShownChildren(sniper.level));
        Assert.Equal(" / 0", sniper.totallEnemiesText.text);
    }

    [Fact]
    public void Level25HidesThePauseIcon()
    {
        PlayerPrefs.SetInt("Level", 25);
        Load();
        Assert.False(Canvas(14).GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void ResumeKeepsAudioMutedWhenSoundIsOff()
    {
        PlayerPrefs.SetInt("Sound", 1);
        Load();
        Click(Canvas(14));
        Click(Canvas(13).GetChild(2));
        Assert.True(AudioListener.pause);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void InterstitialShowsAtMostOnceAScene()
    {
        PlayerPrefs.SetInt("Level", 1);
        Load();
        Click(Canvas(14));
        Click(Canvas(13).GetChild(2));
        // Two pauses and a timer at zero in one scene give a single interstitial line.
        Click(Canvas(14));
        sniper.Timer = 0;
        SceneManager.Step(0);
        Assert.Equal(1, Lines("Interstitial shown"));

        Load();
        // In a fresh scene, a timer at zero is expected to show it once more, bringing the count
        // to 2.
        sniper.Timer = 0;
        SceneManager.Step(0);
        Assert.Equal(2, Lines("Interstitial shown"));

        // Loaded by hand so the ad object can be hidden between Build and Step; it is found before
        // hiding, since Find skips inactive objects.
        SceneManager.LoadScene("Level1");
        sniper = LevelScene.Build();
        GameObject.Find("AdmobMIRETRAInterstitialObject").SetActive(false);
        SceneManager.Step(0);
        Click(Canvas(14));
        Assert.Equal(2, Lines("Interstitial shown"));
    }

    [Fact]
    public void ReloadWithSniperGun0ShowsHandAndMk12Again()
    {
        // With SniperGun left at 0, aiming is expected to change neither the field of view nor the
        // scope.
        Load();
        Click(Canvas(1));
        Assert.Equal(60, sniper.cam.fieldOfView);
        Assert.False(Shown(0));
        Assert.Same(sniper.sniper.transform.GetChild(2).gameObject, sniper.sniperMk12);
        // Hiding the hand and Mk12 beforehand shows that the reload after six shots turns them
        // back on.
        sniper.sniperHand.SetActive(false);
        sniper.sniperMk12.SetActive(false);
        Fire(6);
        Assert.True(sniper.sniperHand.activeSelf && sniper.sniperMk12.activeSelf);
        Assert.Equal(65, sniper.cam.fieldOfView);
    }
}
