/*
 * Each test starts in GunSelection, adds scripts with add and drives them with taps, prefs and set
 * commands, giving a new scene command before each re-add.
 */
using UnityEngine;
using Xunit;

/// <summary>The scripts that no named scene holds, put in with the example's add.</summary>
public class OtherTests : Play
{
    [Fact]
    public void SecondLevelUi()
    {
        // The added Uimanager stops time until missionok, pausing stops it again, and the weapon
        // buttons swap pistol and shotgun.
        Run("scene GunSelection", "add Uimanager");
        Assert.Equal(0, Time.timeScale);
        More("tap missionok");
        Assert.Equal(1, Time.timeScale);
        More("tap pauseBtn");
        Assert.True(Shown("Pauaudialog") && Time.timeScale == 0);
        More("tap ResumeBtn", "tap Pistolweapon");
        Assert.True(Shown("pistol") && Shown("shotgunbtn") && !Shown("shotgun") && !Shown("pistolbtn"));
        More("tap shotGunweapon");
        Assert.True(!Shown("pistol") && Shown("shotgun") && Shown("pistolbtn"));
        // pref dead 1 shows DeadBlood and stops time, and pref levelComplete 1 with Levelno 4
        // shows CompleteDialog and sets unlock to 5.
        More("pref dead 1");
        Assert.True(Shown("DeadBlood") && Time.timeScale == 0);
        More("tap missionok", "pref Levelno 4", "pref levelComplete 1", "wait 0.1");
        Assert.True(Shown("CompleteDialog") && Time.timeScale == 0);
        Assert.Equal(5, PlayerPrefs.GetInt("unlock"));
        // Next from level 18 plays a video ad, reloads FirstPerson and sets Levelno to 1.
        var next = More("pref Levelno 18", "tap NextBtn");
        Assert.Contains("ad video", next);
        Assert.Contains("scene FirstPerson", next);
        Assert.Equal(1, PlayerPrefs.GetInt("Levelno"));
        Assert.Contains("scene MainMenu", More("scene GunSelection", "add Uimanager", "tap MainMenuBtn"));
        Assert.Contains("scene FirstPerson", More("scene GunSelection", "add Uimanager", "tap RestartBtn"));
    }

    [Fact]
    public void CameraSwitch()
    {
        // With canActiveScript set, the switch to the player camera is logged and shown by 1.9 s,
        // while isCheck turns true only between 1.9 and 2.0 s.
        var s = Run("scene GunSelection", "add CameraActive", "set CameraActive.canActiveScript true", "wait 1.9");
        Assert.Contains("log enter", s);
        Assert.True(Shown("playerCamera") && !Shown("animationCamera"));
        Assert.False(CameraActive.isCheck);
        More("wait 0.1");
        Assert.True(CameraActive.isCheck);
    }

    [Fact]
    public void SceneStarters()
    {
        // Neither S2 nor S3 loads FirstPerson until its canStart is set.
        Assert.DoesNotContain("scene FirstPerson", Run("scene GunSelection", "add S2", "add S3", "wait 0.1"));
        Assert.Contains("scene FirstPerson", More("set S2.canStart true"));
        Assert.Contains("scene FirstPerson", More("scene GunSelection", "add S3", "set S3.canStart true"));
    }
}
