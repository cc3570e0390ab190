/*
 * Level scenes are built from the example's build list, and GameController is checked through what
 * its frames print, the statics it resets and the PlayerPrefs it writes. Engine state,
 * GameController's statics and PlayerPrefs are static and outlive each test, so each test first
 * sets the values it reads. Load builds a scene and wakes its components, but Start only runs in
 * the next Frame; that is why every test steps once after loading before it asserts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Frames;

public class LevelTests
{
    static readonly string[] Weapon = { "Gun", "Shoot", "Bullet" };

    /// <summary>Does what the enemy scripts would: all enemies but one die, then the last one's kill().</summary>
    static void KillAll()
    {
        // Skip(1) spares the first enemy. Destroy with no delay queues a timer due at the current
        // game time, so the enemies only leave during the following Step.
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy").Skip(1))
            UnityEngine.Object.Destroy(enemy);
        Step();
        Game.kill();
    }

    [Fact]
    public void LevelStartResetsTheStaticsAndCountsEnemies()
    {
        // These values are set before the load so that the assertions show that the level's Start
        // resets them.
        GameController.Score = 5;
        GameController.playerHealth = 0;
        GameController.isPause = true;
        Time.timeScale = 0;
        PlayerPrefs.SetInt("Levelclr_ads", 1);
        PlayerPrefs.SetInt("Gameover_ads", 1);
        Engine.scenes = Example.Scenes;
        // Index 2 is Zombie_Level1, after MainMenu and Empty. Load is called directly rather than
        // through Open, so Controls can be switched off before the first frame runs Start.
        Engine.Load(2);
        Find("Controls").SetActive(false);
        Step();
        Assert.Equal(0, GameController.Score);
        Assert.Equal(1000, GameController.playerHealth);
        Assert.False(GameController.isPause);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("Levelclr_ads"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gameover_ads"));
        Assert.True(Find("Controls").activeSelf);
        Assert.Equal(3, Game.EnemiesLeft);
    }

    [Fact]
    public void HudDrawsTheHealthBarScoresAndPauseButton()
    {
        Open(2);
        // Open has already stepped once, so this frame draws the HUD with Start done.
        string hud = Step();
        Assert.Contains("texture clockBG at (183, 70, 358, 46)", hud);
        Assert.Contains("texture clockFG at (226.8, 108.5, 291.1, -27.6)", hud);
        Assert.Contains("label \"Score: 0\" HUD size 48", hud);
        Assert.Contains("label \"BestScore : ", hud);
        Assert.Contains("button \"\" Pause", hud);
        GameController.playerHealth = 500;
        // At half health the bar is about half its full width of 291.1.
        Assert.Contains("texture clockFG at (226.8, 108.5, 145.5, -27.6)", Step());
    }

    [Fact]
    public void EscapePausesAndResumesWithTheControlsShown()
    {
        Open(2);
        Assert.Contains("texture pause", Step("Escape"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Game.audio.enabled);
        Assert.False(Find("Controls").activeSelf);
        Step("Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.audio.enabled);
        Assert.True(Find("Controls").activeSelf);
    }

    [Fact]
    public void PauseButtonOffersResumeRestartAndMainMenu()
    {
        Open(2);
        GameController first = Game;
        Step("click 100 100");
        Assert.True(GameController.isPause);
        Step("click 900 400");
        Assert.False(GameController.isPause);
        Assert.True(Find("Controls").activeSelf);
        Step("click 100 100");
        Step("click 900 600");
        // A restart reloads the scene at the end of the frame, so Game finds a new component.
        Assert.NotSame(first, Game);
        Assert.Equal(2, Application.loadedLevel);
        Step("click 100 100");
        Step("click 900 750");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void BestScoreKeepsTheSavedBestAndSavesAHigherScore()
    {
        // PlayerPrefs is static and persisted, so the saved best is set here.
        PlayerPrefs.SetInt("BestScore", 7);
        Open(2);
        GameController.Score = 3;
        Step();
        Assert.Equal(7, PlayerPrefs.GetInt("BestScore"));
        GameController.Score = 8;
        Assert.Contains("BestScore : 8", Step());
        Assert.Equal(8, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void GameOverAtZeroHealthStopsTimeAndOffersRetryAndMainMenu()
    {
        Open(2);
        GameController first = Game;
        GameController.playerHealth = 0;
        // Escape is pressed here so the test can check that game over is drawn instead of the
        // pause screen.
        string shown = Step("Escape");
        Assert.Contains("texture gameOver", shown);
        Assert.DoesNotContain("texture pause", shown);
        Assert.Equal(1, PlayerPrefs.GetInt("Gameover_ads"));
        Assert.Equal(0, Time.timeScale);
        Step("click 900 500");
        Assert.NotSame(first, Game);
        // The reloaded level's Start puts health back to 1000, so the test sets it to 0 again to
        // reach game over a second time.
        Step();
        GameController.playerHealth = 0;
        Step("click 900 650");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void KillingTheLastEnemyCompletesTheLevel()
    {
        // level1_clr may already hold 1 from an earlier run, so it is cleared.
        PlayerPrefs.SetInt("level1_clr", 0);
        Open(2);
        // With three enemies, one kill leaves 2 and the level stays incomplete.
        Game.kill();
        Assert.Equal(2, Game.EnemiesLeft);
        Assert.DoesNotContain("Level_Complete", Step());
        KillAll();
        string shown = Step();
        Assert.Contains("texture Level_Complete", shown);
        Assert.DoesNotContain("clockBG", shown);
        Assert.Equal(1, PlayerPrefs.GetInt("Levelclr_ads"));
        Assert.Equal(1, PlayerPrefs.GetInt("level1_clr"));
        Step("click 900 400");
        Assert.Equal("Zombie_Level2", Application.loadedLevelName);
        // The new level needs a frame to run Start and count its enemies before KillAll.
        Step();
        KillAll();
        GameController second = Game;
        Step("click 900 600");
        Assert.NotSame(second, Game);
        Assert.Equal(3, Application.loadedLevel);
        Step();
        KillAll();
        Step("click 900 750");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void BloodOverlayClearsAfterPointThreeSecondsOfGameTime()
    {
        Open(2);
        StaticEnemyAI.isDrawBloodTexture = true;
        // Escape pauses, so the time scale becomes 0 and these frames add no game time.
        Assert.Contains("texture Blood", Step("Escape"));
        Step();
        Step();
        Step();
        Assert.True(StaticEnemyAI.isDrawBloodTexture);
        Step("Escape");
        // After resuming, each frame adds 0.1 seconds. The overlay is still set after 0.2 seconds
        // and is cleared once 0.3 seconds have passed.
        Step();
        Assert.True(StaticEnemyAI.isDrawBloodTexture);
        Step();
        Assert.False(StaticEnemyAI.isDrawBloodTexture);
    }

    [Fact]
    public void PickupShowsTheWeaponToThePlayerAndLeavesHalfASecondLater()
    {
        Open(2);
        Assert.All(Weapon, name => Assert.False(Find(name).activeSelf));
        Step("trigger Enemy");
        Assert.All(Weapon, name => Assert.False(Find(name).activeSelf));
        // The trigger is sent before the frame, and that frame adds 0.1 seconds. Three more frames
        // bring it to 0.4 and the pickup stays. The fourth reaches 0.5 and the pickup leaves.
        Step("trigger Player1");
        Assert.All(Weapon, name => Assert.True(Find(name).activeSelf));
        Step();
        Step();
        Step();
        Assert.Contains(Engine.objects, o => o.name == "Pickup");
        Step();
        Assert.DoesNotContain(Engine.objects, o => o.name == "Pickup");
        Assert.All(Weapon, name => Assert.True(Find(name).activeSelf));
    }
}
