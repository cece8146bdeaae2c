/*
 * Plays the FirstPerson scene through typed commands and checks what the level scripts leave
 * behind: shown or hidden objects, UI text and fill amounts, saved prefs, Time.timeScale and the
 * lines the run prints. Each test opens with Run, which deletes the prefs file and starts over,
 * then continues the same run with More. The text that More returns holds only what those commands
 * printed, so asserts on sounds, animations, scenes and ads see just that stretch.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Reads the health bar's fill, which the Image stub clamps to 0..1, so any set or gain past
    /// full reads as 1.
    /// </summary>
    static float Health => Part<Image>("HealthBar").fillAmount;

    [Fact]
    public void ObjectiveFollowsLevelnoAndHidesAfterSixSeconds()
    {
        // With Levelno 3 set before the scene starts, the objective reads as the 8-enemy rifle
        // task.
        Run("pref Levelno 3", "scene FirstPerson");
        Assert.StartsWith("Search and kill 8 enemies with assault rifles, be careful", Part<Text>("objective").text);
        // Changing Levelno to 19 mid-run does not rewrite the text within the first 5.8 s, and the
        // dialogue is still up.
        More("pref Levelno 19", "wait 5.8");
        Assert.True(Shown("objectiveDialogue"));
        Assert.StartsWith("Search and kill 8", Part<Text>("objective").text);
        // At the 6.0 s mark (5.8 + 0.2) the dialogue is hidden and the text now follows Levelno
        // 18, reading 7 enemies.
        More("pref Levelno 18", "wait 0.2");
        Assert.False(Shown("objectiveDialogue"));
        Assert.Equal("Search and kill 7 enemies", Part<Text>("objective").text);
    }

    [Fact]
    public void VehiclePicksTheRifleAndSwitchweaponAlternatesWithThePistol()
    {
        // Vehicle 1 starts with the sniperguns2 rifle and its UI, with the firerate pref at 1.
        Run("pref vehicle 1", "scene FirstPerson");
        Assert.True(Shown("sniperguns2") && Shown("RifleUI1") && !Shown("sniperguns"));
        Assert.Equal(1, PlayerPrefs.GetInt("firerate"));
        // Each switch flips between rifle (firerate 1) and pistol (firerate 3) and saves the rate
        // in prefs.
        More("tap switchweapon");
        Assert.True(Shown("pistol") && Shown("pistolUI") && !Shown("sniperguns2"));
        Assert.Equal(3, PlayerPrefs.GetInt("firerate"));
        More("tap switchweapon");
        Assert.True(!Shown("pistol") && Shown("sniperguns2"));
        Assert.Equal(1, PlayerPrefs.GetInt("firerate"));
    }

    [Fact]
    public void MagazineRifleCountsRoundsAndReloadsFromSpareMagazines()
    {
        // Two back-to-back taps leave the counter at 5, and the five shots after that, each 2 s
        // apart, bring it to 0.
        Run("scene FirstPerson", "aim Door", "tap ShootButton", "tap ShootButton");
        Assert.Equal("5", Part<Text>("MP5BuiletText").text);
        for (int i = 0; i < 5; i++) More("wait 2", "tap ShootButton");
        Assert.Equal("0", Part<Text>("MP5BuiletText").text);
        // A tap with 0 rounds left prints the reloadgun sound.
        Assert.Contains("sound reloadgun", More("wait 2", "tap ShootButton"));
        // After reloading and shooting, one spare magazine remains and the counter reads 5 again.
        More("tap Reloadguns", "tap Reloadguns", "tap ShootButton", "wait 2.5", "tap ShootButton");
        Assert.Equal("1", Part<Text>("MP5maqzineText").text);
        Assert.Equal("5", Part<Text>("MP5BuiletText").text);
        // A second reload, 2.5 s after the first, uses the last spare magazine, and the shot that
        // follows shows 5 rounds again.
        More("wait 2", "tap Reloadguns", "wait 2.5", "tap Reloadguns");
        Assert.Equal("0", Part<Text>("MP5maqzineText").text);
        More("wait 2.5", "tap ShootButton");
        Assert.Equal("5", Part<Text>("MP5BuiletText").text);
    }

    [Fact]
    public void SniperShootsOncePerRateAndScopesIn()
    {
        // The first sniper shot plays the Shoot animation at once.
        Assert.Contains("animation Shoot", Run("pref vehicle 1", "scene FirstPerson", "aim Bombs", "tap ShootButton"));
        // A shot 1.7 s later is refused but one at 1.8 s goes through, so the sniper's interval
        // lies between the two.
        Assert.DoesNotContain("animation Shoot", More("wait 1.7", "tap ShootButton"));
        Assert.Contains("animation Shoot", More("wait 0.1", "tap ShootButton"));
        // firehit is 1 right after a shot and back to 0 within 0.1 s.
        Assert.Equal(1, PlayerPrefs.GetInt("firehit"));
        More("wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("firehit"));
        Assert.Contains("animation scopin on sniperguns2", More("tap scopein2"));
    }

    [Fact]
    public void EnemyTakesFirerateHitsThenFallsAsARagdollPushedWhereHit()
    {
        // Aiming at an enemy turns the ScopePlus crosshair red and 15 wide, and aiming at the Door
        // later turns it white again.
        Run("scene FirstPerson", "aim Enemy1");
        Assert.Equal(Color.red, Part<Image>("ScopePlus").color);
        Assert.Equal(15, Part<Image>("ScopePlus").rectTransform.sizeDelta.x);
        // Two hits 2 s apart count as firecount 2 and leave a blood effect, but the enemy stays.
        More("tap ShootButton", "wait 2", "tap ShootButton", "wait 2");
        Assert.Equal(2, Part<EnemyRagdoll>("Enemy1").firecount);
        Assert.NotNull(Named("bloods(Clone)"));
        // The third hit removes Enemy1 and puts a Ragdoll clone in its place at (0, 0, 10).
        More("tap ShootButton", "wait 0.1");
        Assert.Null(Named("Enemy1"));
        // Only the part that was hit, Head, gets a z velocity of -100, while Spine in the same
        // ragdoll stays at 0.
        Assert.Equal(-100, Part<Rigidbody>("Head").velocity.z);
        var ragdoll = Named("Ragdoll(Clone)").transform;
        Assert.Equal(new Vector3(0, 0, 10), ragdoll.position);
        Assert.Equal(0, ragdoll.Find("Spine").GetComponent<Rigidbody>().velocity.z);
        More("aim Door");
        Assert.Equal(Color.white, Part<Image>("ScopePlus").color);
    }

    [Fact]
    public void HostageShotPushesItsRagdollAndFailsTheLevel()
    {
        Run("scene FirstPerson", "aim Hostage", "tap ShootButton");
        // Shooting the hostage pushes its Arm along negative x, shows FailedDialog and stops time.
        Assert.True(Part<Rigidbody>("Arm").velocity.x < 0);
        Assert.True(Shown("FailedDialog"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ScopeZoomAndShotResetTheFieldOfView()
    {
        // Scope-in takes effect between 0.3 s and 0.5 s, and at 0.5 s the field of view narrows to
        // 50.
        Run("scene FirstPerson", "tap scopein", "wait 0.3");
        Assert.False(Shown("scope"));
        More("wait 0.2");
        Assert.True(Shown("scope") && Shown("scroller") && Shown("scopeoutbtn"));
        Assert.Equal(50, Part<Camera>("MainCamera").fieldOfView);
        // A scroller value of 0.5, applied by the scrollervalue tap, gives a field of view of 26.
        More("set scroller.value 0.5", "tap scrollervalue");
        Assert.Equal(26, Part<Camera>("MainCamera").fieldOfView);
        // Firing puts the field of view back to 60, and scopeout then hides the scope and shows
        // the scope-in button.
        More("tap ShootButton");
        Assert.Equal(60, Part<Camera>("MainCamera").fieldOfView);
        More("tap scopeout");
        Assert.True(!Shown("scope") && Shown("scopeinbtn"));
    }

    [Fact]
    public void LastEnemyDownCompletesTheLevel()
    {
        // In Mode 1 at level 7 with the rifle, killing Enemy1 and then Enemy2 finishes the level.
        var s = Run("pref Mode 1", "pref Levelno 7", "pref unlock 3", "pref vehicle 1", "scene FirstPerson",
            "aim Enemy1", "tap ShootButton", "wait 2", "aim Enemy2", "tap ShootButton", "wait 0.1");
        Assert.True(Shown("CompleteDialog"));
        // unlock becomes 8, one past Levelno 7, in place of the saved 3, and earning is 200.
        Assert.Equal(8, PlayerPrefs.GetInt("unlock"));
        Assert.Equal(200, PlayerPrefs.GetInt("earning"));
        Assert.Contains("ad interstitial", s);
        // The interstitial is printed once, in the run that completed the level, and 1.8 s later
        // none has followed and time still runs.
        Assert.DoesNotContain("ad interstitial", More("wait 1.8"));
        Assert.Equal(1, Time.timeScale);
        // Time is stopped 2 s after completion, and tapping Levelcomplete with Levelno now 2
        // changes neither earning nor unlock.
        More("wait 0.2", "pref Levelno 2", "tap Levelcomplete");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(200, PlayerPrefs.GetInt("earning"));
        Assert.Equal(8, PlayerPrefs.GetInt("unlock"));
    }

    [Fact]
    public void FinishedRewardedVideoContinuesAfterFailing()
    {
        // After a failure on the hostage at 0.3 health, a finished rewarded ad refills health
        // within 1 s, hides FailedDialog and restores time and volume.
        Run("scene FirstPerson", "aim Hostage", "tap ShootButton", "set HealthBar.fillAmount 0.3", "tap ShowRewardedAd", "wait 1");
        Assert.Equal(1, Health);
        Assert.False(Shown("FailedDialog"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void LevelButtons()
    {
        Run("scene FirstPerson", "tap Pause");
        Assert.True(Shown("PauseDialog"));
        Assert.Equal(0, Time.timeScale);
        More("tap Resume");
        Assert.Equal(1, Time.timeScale);
        // Where Next leads depends on Mode: in Mode 1 level 12 goes back to 7, in Mode 2 level 18
        // goes back to 13, and in Mode 0 level 4 goes on to 5.
        Assert.Contains("scene FirstPerson", More("pref Mode 1", "pref Levelno 12", "tap NextBtn"));
        Assert.Equal(7, PlayerPrefs.GetInt("Levelno"));
        More("pref Mode 2", "pref Levelno 18", "tap NextBtn");
        Assert.Equal(13, PlayerPrefs.GetInt("Levelno"));
        More("pref Mode 0", "pref Levelno 4", "tap NextBtn");
        Assert.Equal(5, PlayerPrefs.GetInt("Levelno"));
        Assert.Contains("scene FirstPerson", More("tap RestartBtn"));
        Assert.Contains("scene LevelSelection", More("tap levelselection"));
        Assert.Contains("scene MainMenu", More("scene FirstPerson", "tap MainMenuBtn"));
    }

    [Fact]
    public void EnemyBulletsTakeHealthUntilDeath()
    {
        // Each enemy bullet takes 0.05 of health, shows BloodOverlay for under 2 s and is
        // destroyed.
        Run("scene FirstPerson", "put Bullet1 Player");
        Assert.Equal(0.95f, Health);
        Assert.True(Shown("BloodOverlay"));
        Assert.Null(Named("Bullet1"));
        More("wait 2");
        Assert.False(Shown("BloodOverlay"));
        // At 0.05 health one more bullet is fatal: the death sound plays and FailedDialog shows.
        var s = More("set HealthBar.fillAmount 0.05", "put Bullet2 Player");
        Assert.Contains("sound death", s);
        Assert.True(Shown("FailedDialog"));
    }

    [Fact]
    public void BombAndDoorWaitForTheStageToBeComplete()
    {
        // Visiting Bombs, leaving and coming back shows the Massage notice, not the defuse bar,
        // while enemies remain.
        Run("pref vehicle 1", "pref Levelno 6", "scene FirstPerson", "put Player Bombs", "put Player PlayerPosition", "put Player Bombs");
        Assert.True(Shown("Massage") && !Shown("bombdifus"));
        More("tap MessageOkBTN", "wait 1", "put Player PlayerPosition");
        Assert.False(Shown("Massage"));
        // Shooting the Door before the stage is done also brings up the notice.
        More("aim Door", "tap ShootButton");
        Assert.True(Shown("Massage"));
        // With both enemies killed 2 s apart, completecheck is set, yet the level still waits for
        // the door and the bomb.
        More("wait 2", "aim Enemy1", "tap ShootButton", "wait 2", "aim Enemy2", "tap ShootButton", "wait 2", "aim Door");
        Assert.True(UIMange.completecheck && !Shown("CompleteDialog"));
        // Now the Door shot plays its default animation and sets Hostagerun.
        Assert.Contains("animation default on Door", More("tap ShootButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("Hostagerun"));
        // Leaving the bomb pauses the defuse: 10 s at the bomb fills the bar to about 0.5, so a
        // full defuse takes about 20 s.
        More("put Player Bombs", "wait 10", "put Player PlayerPosition");
        Assert.False(Shown("bombdifus"));
        Assert.InRange(Part<Image>("bombdifus").fillAmount, 0.49f, 0.51f);
        // Returning keeps that progress, so 9.9 s more is not enough but 10.1 s is, and the
        // finished bomb shows CompleteDialog.
        More("put Player Bombs", "wait 9.9");
        Assert.False(Shown("CompleteDialog"));
        More("wait 0.2");
        Assert.True(Shown("CompleteDialog"));
    }

    [Fact]
    public void HealthPackAddsAFifthAndIsGone()
    {
        var s = Run("scene FirstPerson", "set HealthBar.fillAmount 0.5", "put Player HealthPack");
        // 0.5 + 0.2 = 0.7, so a pack adds a fifth of the full bar (compared to 3 decimal places),
        // and the pack is then removed.
        Assert.Equal(0.7f, Health, 3);
        Assert.Null(Named("HealthPack"));
        Assert.Contains("sound packageGain", s);
    }

    [Fact]
    public void BulletCameraFliesToTheLastHitAndKills()
    {
        // With no aim set, the added bulletsc object lives through 0.5 s and is gone by 1 s,
        // having killed the zombie, spawned blood and completed the level.
        Run("scene FirstPerson", "tap ShootButton", "add bulletsc", "wait 0.5");
        Assert.NotNull(Named("bulletsc"));
        var s = More("wait 0.5");
        Assert.Null(Named("bulletsc"));
        Assert.Contains("animation death on zombie", s);
        Assert.NotNull(Named("blood(Clone)"));
        Assert.True(Shown("CompleteDialog"));
    }

    [Fact]
    public void BulletIsGoneAfterFiveSeconds()
    {
        // Aimed at the Door, no kill ends the flight, so bulletsc lasts until somewhere between
        // 4.9 and 5.1 s and the level stays incomplete.
        Run("scene FirstPerson", "aim Door", "tap ShootButton", "add bulletsc", "wait 4.9");
        Assert.NotNull(Named("bulletsc"));
        More("wait 0.2");
        Assert.Null(Named("bulletsc"));
        Assert.False(Shown("CompleteDialog"));
    }
}
