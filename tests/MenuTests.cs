/*
 * Checks the splash, main menu and level selection scenes through typed commands: scene loads,
 * taps, printed sounds, URLs and analytics lines, and the music, Sound, Mode and Onetime prefs.
 * Again starts a new run that keeps the prefs file and resets static fields of types in no
 * namespace, so it tests what survives a restart, while Run also deletes the prefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// The full intro, which textBox is compared against in part and in whole.
    /// </summary>
    const string intro = "Terror broke all across the country after the rebels toppled the government. All that is left standing is a group of elite soldiers trying to restore order bit by bit. Your job is to free hostages from the terrorist strong hold and neutralise all threats.";

    [Fact]
    public void SplashLogsDownloadsOnTheFirstLaunchOnlyAndOpensTheMenuAfterTwoSeconds()
    {
        // The first launch logs Downloads before 1.9 s and loads MainMenu between 1.9 and 2.1 s.
        var first = Run("wait 1.9");
        Assert.Contains("analytics Downloads", first);
        Assert.DoesNotContain("scene MainMenu", first);
        Assert.Contains("scene MainMenu", More("wait 0.2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Onetime"));
        // A later launch, with Onetime saved as 1, logs no analytics at all.
        Assert.DoesNotContain("analytics", Again("wait 3"));
    }

    [Fact]
    public void IntroIsTypedOneFrameBehindUntilATouchShowsItAll()
    {
        // Two seconds in, textBox holds the first 9 characters of the intro, and a click then
        // fills it in within 1 s.
        Run("scene MainMenu", "wait 2");
        Assert.Equal(intro.Substring(0, 9), Part<Text>("textBox").text);
        More("click", "wait 1");
        Assert.Equal(intro, Part<Text>("textBox").text);
    }

    [Fact]
    public void AfterPlayATouchOnALaterVisitChangesNothing()
    {
        // Once Play has been tapped, textBox stays empty on a return visit even after a click.
        Run("scene MainMenu", "tap Play", "scene MainMenu", "wait 1", "click");
        Assert.Equal("", Part<Text>("textBox").text);
    }

    [Fact]
    public void MusicAndSoundChoicesMuteAndSurviveARestart()
    {
        // Tapping the On buttons turns music and sound off: the menu's AudioSource is muted and
        // each Off button shows in place of its On button.
        Run("scene MainMenu", "tap MusicOn", "tap SoundOn");
        Assert.True(Part<AudioSource>("MainMenu").mute);
        Assert.True(Shown("musicoffbtn") && !Shown("musiconbtn") && Shown("soundoffbtn") && !Shown("soundonbtn"));
        // The choice comes back after a restart, reaches the LevelSelection and Uimanager sources,
        // and sets the FirstPerson listener volume to 0.
        Again("scene MainMenu");
        Assert.True(Part<AudioSource>("MainMenu").mute && Shown("musicoffbtn") && Shown("soundoffbtn"));
        More("scene LevelSelection", "add Uimanager");
        Assert.True(Part<AudioSource>("LevelSelection").mute && Part<AudioSource>("Uimanager").mute);
        More("scene FirstPerson");
        Assert.Equal(0, AudioListener.volume);
        // Tapping the Off buttons turns both back on and stores 0 for music and Sound.
        More("scene MainMenu", "tap MusicOff", "tap SoundOff");
        Assert.False(Part<AudioSource>("MainMenu").mute);
        Assert.Equal(0, PlayerPrefs.GetInt("music") + PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void SettingsPanelOpensAndClosesWithTheTapSound()
    {
        // Opening the panel plays tapSound, and settingquit hides it.
        var s = Run("scene MainMenu", "tap settingdialog");
        Assert.True(Shown("SettingPanel"));
        Assert.Contains("sound tapSound", s);
        More("tap settingquit");
        Assert.False(Shown("SettingPanel"));
    }

    [Fact]
    public void PlayAndSkipLoadGunSelection()
    {
        // MissionSkip goes to GunSelection without setting textcheck, while Play, in a fresh run,
        // sets both textmission and textcheck.
        Assert.Contains("scene GunSelection", Run("scene MainMenu", "tap MissionSkip"));
        Assert.False(MainMenus.textcheck);
        Assert.Contains("scene GunSelection", Again("scene MainMenu", "tap Play"));
        Assert.True(MainMenus.textmission && MainMenus.textcheck);
    }

    [Fact]
    public void QuitDialogsShowHideAndQuitYesEndsTheProgram()
    {
        // Both scenes carry the same quit dialog: QuitNo hides it, and QuitYes prints quit and
        // sets Engine.quit.
        foreach (var scene in new[] { "MainMenu", "FirstPerson" })
        {
            Run("scene " + scene, "tap Quit");
            Assert.True(Shown("QuitDialog"));
            More("tap QuitNo");
            Assert.False(Shown("QuitDialog"));
            Assert.Contains("quit", More("tap QuitYes"));
            Assert.True(Engine.quit);
        }
    }

    [Fact]
    public void StoreLinksAndAnEscapedFeedbackMail()
    {
        // rateUs and MoreGames print store URLs, and EmailUs prints a mail link whose subject,
        // body and device details are percent-escaped, with spaces as %20.
        var s = Run("scene MainMenu", "tap rateUs", "tap MoreGames", "tap EmailUs");
        Assert.Contains("url https://play.google.com/store/apps/details?id=com.ElmeVex.commando", s);
        Assert.Contains("url https://play.google.com/store/apps/details?id=com.ElmeVex.SpecialForcesGroup.missions", s);
        Assert.Contains("?subject=FEEDBACK%2FSUGGESTION&body=Please%20Enter%20your%20message%20here%0A", s);
        // WebUtility.UrlEncode writes spaces as +, so they are turned into %20 to match the link.
        Assert.Contains(System.Net.WebUtility.UrlEncode(SystemInfo.operatingSystem).Replace("+", "%20"), s);
        Assert.Contains("Model%3A%20" + System.Net.WebUtility.UrlEncode(SystemInfo.deviceModel).Replace("+", "%20"), s);
    }

    [Fact]
    public void ModeIsStoredAndOkHidesTheMapsThatGoWithItUntilBack()
    {
        // ArabianCityMode stores Mode 2 and hides its own description while the snow one stays
        // shown.
        Run("scene LevelSelection", "tap ArabianCityMode");
        Assert.Equal(2, PlayerPrefs.GetInt("Mode"));
        Assert.True(!Shown("arabianCityDescription") && Shown("snowDescription"));
        // SnowMode then stores Mode 1, OkMethod hides the Snow and arabianCity maps and the mode
        // and description panels while leaving Dust, and BackButton shows them again.
        More("tap SnowMode", "tap OkMethod");
        Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
        Assert.True(!Shown("Snow") && !Shown("arabianCity") && Shown("Dust") && !Shown("mode") && !Shown("descriptions"));
        More("tap BackButton");
        Assert.True(Shown("Snow") && Shown("arabianCity") && Shown("mode") && Shown("descriptions"));
        Assert.Contains("scene GunSelection", More("tap BackToGunMode"));
    }
}
