/*
 * Checks the GameManager's buttons and game flow through Do("call GameManager ...") commands:
 * pause and resume, the scene loads for replay, next and main menu, the link buttons, skip, game
 * over, level completion and unlocking, the camera cycle and the action sounds. Outcomes are read
 * from panel activity, Time.timeScale, Preferences values and Engine.Log, where SDK calls and
 * sounds show up as lines, so Assert.Single can count how often a step ran.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameManagerTests : Play
{
    [Fact]
    public void PauseStopsTimeAndResumeRunsItAgain()
    {
        StartLevel(12);
        // allowtrain runs before the pause; Blocker1's z angle read here must be unchanged after a
        // paused second, and after resume it reaches 90 degrees to three decimal places.
        Do("call LevelManager allowtrain", "call GameManager btn_pause");
        float angle = Find("Blocker1").transform.localEulerAngles.z;
        Do("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("PausePanel").activeSelf);
        Assert.False(Find("GamePlayPanel").activeSelf);
        Assert.False(Find<Canvas>("Canvas").enabled);
        Assert.Equal(angle, Find("Blocker1").transform.localEulerAngles.z);
        Do("call GameManager btn_resume", "wait 1");
        Assert.False(Find("PausePanel").activeSelf);
        Assert.True(Find("GamePlayPanel").activeSelf && Find("Panel").activeSelf && Find<Canvas>("Canvas").enabled);
        Assert.Equal(90f, Find("Blocker1").transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void ReplayNextAndMainMenuLoadTheirScenes()
    {
        StartLevel(3);
        // Replay reloads the same level, so Level stays 3 and Level3 is active again; Next then
        // raises Level to 4 and MainMenu loads the MainMenu scene.
        Do("call GameManager btn_Replay", "wait 1");
        Assert.Equal(3, Preferences.Instance.Level);
        Assert.True(Find("Level3").activeSelf);
        Do("call GameManager btn_Next", "wait 1");
        Assert.Equal(4, Preferences.Instance.Level);
        Assert.True(Find("Level4").activeSelf);
        Do("call GameManager btn_MainMenu", "wait 0.1");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void NextOnTheLastLevelLoadsItAgain()
    {
        // Level 12 is the last level, so Next loads 12 again rather than going to 13.
        StartLevel(12);
        Do("call GameManager btn_Next", "wait 1");
        Assert.Equal(12, Preferences.Instance.Level);
    }

    [Fact]
    public void MoreGamesAndRateOpenTheirUrls()
    {
        StartLevel(1);
        // Both buttons are checked through the log: each opens the URL the SDK returns for it, and
        // the more-games button also logs a MoreGames event.
        Do("call GameManager btn_moreFun", "call GameManager btn_rate");
        Assert.Contains("OpenURL " + ZalrefenSdk.Instance.MoreFunURL(), Engine.Log);
        Assert.Contains(Engine.Log, l => l.StartsWith("Sdk LogEvent MoreGames"));
        Assert.Contains("OpenURL " + ZalrefenSdk.Instance.RateUsURL(), Engine.Log);
    }

    [Fact]
    public void SkipHurriesGameTimeForHalfAGameSecond()
    {
        StartLevel(1);
        // Skip sets the time scale to 10, and a wait of 0.1 is enough for it to go back to 1.
        Do("call GameManager Skip");
        Assert.Equal(10, Time.timeScale);
        Do("wait 0.1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GameOverShowsOnceAndThenBlocksCompletion()
    {
        StartLevel(1);
        // Two Gameover calls show the ad sequence only once, and a LevelComplete after game over
        // does nothing: no complete panel, and LevelUnlock stays at 1.
        Do("call GameManager Gameover", "call GameManager Gameover", "call GameManager LevelComplete", "wait 1.5");
        Assert.True(Find("GameOverPanel").activeSelf);
        Assert.False(Find<Canvas>("Canvas").enabled);
        Assert.Single(Engine.Log, "Sdk ShowSequence 2");
        Assert.False(Find("LevelCompletePanel").activeSelf);
        Assert.Equal(1, Preferences.Instance.LevelUnlock);
    }

    [Fact]
    public void CompletionAfterGameOverIsAllowedWhileGameOverIsDisallowed()
    {
        StartLevel(1);
        Do("call GameManager Gameover");
        // With notallowgameover set, LevelComplete goes through even though GameoverBool is true.
        Find<GameManager>("GameManager").GameoverBool = true;
        Find<GameManager>("GameManager").notallowgameover = true;
        Do("call GameManager LevelComplete");
        Assert.True(Find("LevelCompletePanel").activeSelf);
    }

    [Fact]
    public void LevelCompleteRunsOnceFillsItsSliderWhilePausedAndShowsTheAdASecondLater()
    {
        StartLevel(1);
        // The second LevelComplete is ignored: one "Level Complete Fun" line, one win sound, and
        // LevelUnlock moves from 1 to 2 only once.
        Do("call GameManager LevelComplete", "call GameManager LevelComplete");
        Assert.Single(Engine.Log, "Level Complete Fun");
        Assert.Equal(2, Preferences.Instance.LevelUnlock);
        Assert.Equal(new[] { "Sound Win" }, Engine.Log.Where(l => l.StartsWith("Sound")));
        Assert.False(Find("Panel").activeSelf);
        // The slider keeps filling while the game is paused: after 1 of waiting it reads about
        // half, so it fills in about 2 in all. The ad waits for it: HideBanner is still the last
        // SDK call at 1.5, and by 2.1 the slider is full and ShowSequence 2 has followed.
        Do("call GameManager btn_pause", "wait 1");
        float halfway = Find<Slider>("LevelCompleteSlider").value;
        Assert.InRange(halfway, 0.4f, 0.6f);
        Do("call GameManager btn_resume", "wait 0.5");
        Assert.Equal("Sdk HideBanner", Engine.Log.Last(l => l.StartsWith("Sdk")));
        Do("wait 0.6");
        Assert.Equal(1f, Find<Slider>("LevelCompleteSlider").value);
        Assert.Equal("Sdk ShowSequence 2", Engine.Log.Last(l => l.StartsWith("Sdk")));
    }

    [Theory]
    [InlineData(2, 2)]
    [InlineData(9, 10)]
    [InlineData(10, 10)]
    public void OnlyTheHighestOpenLevelUnlocksTheNextAndNeverPastTen(int unlocked, int expected)
    {
        // Cases: with LevelUnlock 2, level 1 is not the highest open level, so completing it
        // leaves 2; completing level 9 as the highest opens 10; completing 10 leaves 10, since
        // unlocking never goes past ten.
        Preferences.Instance.LevelUnlock = unlocked;
        StartLevel(unlocked == 2 ? 1 : unlocked);
        Do("call GameManager LevelComplete");
        Assert.Equal(expected, Preferences.Instance.LevelUnlock);
    }

    [Fact]
    public void OnLevelTenReplayTakesNextsPlace()
    {
        // Completing level 10 hides Next and moves Replay onto the position Next had.
        StartLevel(10);
        Do("call GameManager LevelComplete");
        Assert.False(Find("Next").activeSelf);
        Assert.Equal(Find("Next").transform.position, Find("Replay").transform.position);
    }

    [Theory]
    [InlineData(7, 3)]
    [InlineData(10, 0)]
    public void ChangeCameraCyclesThroughTheLevelsThreeCameras(int level, int first)
    {
        // Each of these levels has three cameras numbered from first: 3, 4, 5 on level 7 and 0, 1,
        // 2 on level 10. Each press hides FreeLookCamera and leaves just the next camera active,
        // and the fourth press (step 0 again) wraps back to the first.
        StartLevel(level);
        foreach (int step in new[] { 0, 1, 2, 0 })
        {
            Do("call GameManager ChangeCamera");
            Assert.False(Find("FreeLookCamera").activeSelf);
            Assert.Equal(new[] { first + step }, Enumerable.Range(first, 3).Where(i => Find("Camera" + i).activeSelf));
        }
    }

    [Fact]
    public void ChangeCameraLeavesOtherLevelsAlone()
    {
        // On level 3, ChangeCamera changes nothing: FreeLookCamera stays on and none of Camera0 to
        // Camera5 is active.
        StartLevel(3);
        Do("call GameManager ChangeCamera");
        Assert.True(Find("FreeLookCamera").activeSelf);
        Assert.DoesNotContain(Enumerable.Range(0, 6), i => Find("Camera" + i).activeSelf);
    }

    [Fact]
    public void ActionSoundsShareOneSourceAndTheHookMovesToTheRopeLayer()
    {
        StartLevel(9);
        // The three action sounds play in call order through the one AudioSource on GameManager,
        // which is still playing afterwards; LateRopeLayerSet then moves RopeHook and HookLatch to
        // layer 13.
        Do("call GameManager ExcevatorPlaySound", "call GameManager LiftPlaySound", "call GameManager CraneTurnSound");
        Assert.Equal(new[] { "Sound Excavator", "Sound Lift", "Sound CraneTurn" }, Engine.Log.Where(l => l.StartsWith("Sound")));
        Assert.True(Find<AudioSource>("GameManager").isPlaying);
        Do("call GameManager LateRopeLayerSet");
        Assert.Equal(13, Find("RopeHook").layer);
        Assert.Equal(13, Find("HookLatch").layer);
    }
}
