/*
 * The main menu scene is driven with key and click lines. The tests check its saved settings,
 * sounds, dialogs and scene loads through what each frame prints and through PlayerPrefs and its
 * file.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Frames;

public class MenuTests
{
    [Fact]
    public void StartKeepsFalseRewritesTheRestAsTrueAndLoadsTextures()
    {
        PlayerPrefs.SetString("MusicOn", "False");
        PlayerPrefs.SetString("SoundOn", "");
        // Open's frame runs Start. The check on PlayerPrefs.txt shows that Start also saves the
        // values to disk.
        Open(0);
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Contains("SoundOn\tTrue", File.ReadAllText("PlayerPrefs.txt"));
        Assert.Contains("texture texQuit", Step("Escape"));
    }

    [Theory]
    [InlineData("True", true)]
    [InlineData("False", false)]
    public void PlayClicksOnlyWithSoundOnAndLoadsTheFirstLevel(string soundOn, bool click)
    {
        PlayerPrefs.SetString("SoundOn", soundOn);
        Open(0);
        // The click plays the sound and requests the load in the same frame. The load is applied
        // at the end of that frame, so loadedLevel is already 2 here.
        string shown = Step("click 900 640");
        Assert.Equal(click, shown.Contains("sound buttonClick"));
        Assert.Contains("activity indicator Large", shown);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Zombie_Level1", Application.loadedLevelName);
    }

    [Fact]
    public void HelpShowsUntilAKeyOrAClick()
    {
        Open(0);
        // The loop checks that a key and a click outside every button each close the help screen.
        foreach (string close in new[] { "Space", "click 10 10" })
        {
            Step("click 400 640");
            Assert.Contains("texture texHelp", Step());
            string shown = Step(close);
            Assert.DoesNotContain("texHelp", shown);
            Assert.Contains("button \"\" Play", shown);
        }
    }

    [Fact]
    public void SettingsFlipMusicAndSoundAndCancelCloses()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        PlayerPrefs.SetString("SoundOn", "True");
        Open(0);
        Step("click 1300 640");
        // The first frame opens settings; this click flips music off. The volume of 0 is checked
        // one frame later, together with the Off button.
        Step("click 700 560");
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Contains("Music_Off_Btn", Step());
        Assert.Equal(0, AudioListener.volume);
        Step("click 700 560");
        Step();
        Assert.Equal(1, AudioListener.volume);
        Step("click 1100 560");
        Assert.Contains("SoundOn\tFalse", File.ReadAllText("PlayerPrefs.txt"));
        Step("click 1420 320");
        // The click at the dialog's corner closes it, so the next frame no longer draws the
        // dialog.
        Assert.DoesNotContain("Dialogue", Step());
    }

    [Fact]
    public void EscapeTogglesTheQuitPromptWhoseButtonsCloseItOrQuit()
    {
        Open(0);
        Assert.Contains("texture texQuit", Step("Escape"));
        Assert.DoesNotContain("texQuit", Step("Escape"));
        Step("Escape");
        // Escape opens the prompt. This button closes it without quitting, and the other one sets
        // Engine.quit.
        Step("click 1300 700");
        Assert.DoesNotContain("texQuit", Step());
        Assert.False(Engine.quit);
        Step("Escape");
        Step("click 590 700");
        Assert.True(Engine.quit);
    }
}
