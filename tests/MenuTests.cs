/*
 * Checks the main menu's level locks and the level selection through text commands that the Play
 * base class sends to the host (wait, click, call), then reads scene objects found by name, the
 * active scene name and the engine log. Play starts each test fresh and fails it on any logged
 * error, so these tests also check that a run logs no error.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void LevelsUpToLevelUnlockAreOpenAndTheRestLocked()
    {
        // The unlock value is set before MainMenu is loaded, so the buttons are built from it,
        // with Level3 as the last open level and Level4 as the first locked one.
        Preferences.Instance.LevelUnlock = 3;
        Engine.LoadNow("MainMenu");
        Do("wait 0.02", "click Play", "click Back");
        Assert.True(Find("Level3").GetComponent<Button>().enabled);
        Assert.False(Find("Lock3").activeSelf);
        Assert.False(Find("Level4").GetComponent<Button>().enabled);
        Assert.True(Find("Lock4").activeSelf);
        // Exactly two sound entries are expected, one per click, so the wait itself must log no
        // sound.
        Assert.Equal(new[] { "Sound Click", "Sound Click" }, Engine.Log.Where(l => l.StartsWith("Sound")));
        Assert.True(Find("mainMenu").activeSelf);
        Assert.False(Find("levelSelection").activeSelf);
    }

    [Fact]
    public void OnlyAButtonThatIsShownAndEnabledCanBePressed()
    {
        // Level2 should not respond here, so a second later the scene is still MainMenu.
        Do("click Play", "click Level2", "wait 1");
        Assert.Equal("MainMenu", Engine.SceneName);
        // Calling btnSelectLevel directly skips the button and its lock, which lets level 10 be
        // reached without unlocking it.
        Do("call LevelSelection btnSelectLevel 10", "wait 4.5", "call GameManager LevelComplete", "click Next", "wait 1");
        Assert.Equal(10, Preferences.Instance.Level);
        Assert.True(Complete);
        // Completing level 1 should make Level2 pressable on the next visit to the menu.
        Do("call GameManager btn_MainMenu", "wait 0.1", "click Play", "click Level1", "wait 4.5", "call GameManager LevelComplete");
        Do("call GameManager btn_MainMenu", "wait 0.1", "click Play", "click Level2", "wait 1");
        Assert.True(Find("Level2").activeSelf);
    }

    [Fact]
    public void MultipleLockModeShowsEachLockedButtonsOwnSprite()
    {
        Engine.LoadNow("MainMenu");
        // The flag is set before the short wait, so it is already in place when the menu scripts
        // next run.
        Find<LevelSelection>("LevelSelection").multipleLocks = true;
        Do("wait 0.02");
        Assert.Equal("Lock2", Find("Level2").transform.FindChild("lock").GetComponent<Image>().sprite.name);
        Assert.False(Find("Lock2").activeSelf);
        // An open level keeps no lock sprite.
        Assert.Null(Find("Level1").transform.FindChild("lock").GetComponent<Image>().sprite);
    }

    /// <summary>
    /// A distance of 0 means the RCC camera follows the vehicle, a mass of 0 skips the physics
    /// checks, and a null control skips the control check.
    /// </summary>
    [Theory]
    [InlineData(1, "WreckingCrane", "WreckingCrane", 40f, 0f, 0f, null)]
    [InlineData(2, "Ship", "Ship", 40f, 0f, 0f, "ShipSteer")]
    [InlineData(3, "Crane", "Crane", 24f, 5500f, 0.5f, "CraneTurn")]
    [InlineData(4, "Loader", "Loader", 20f, 5500f, 0.5f, "Drive1")]
    [InlineData(5, "CementCrane", "CementCrane", 20f, 5500f, 0.5f, "Drive1")]
    [InlineData(6, "PlateCrane", "PlateCrane", 20f, 5500f, 0.5f, "Drive1")]
    [InlineData(7, "TreeTruck", "TreeTruck", 20f, 5500f, 0.5f, "Drive1")]
    [InlineData(8, "DumpTruck", "DumpTruck", 20f, 5500f, 0.4f, "Drive1")]
    [InlineData(9, "MobileCrane", "CraneView", 18f, 5500f, 0.5f, "CraneBodyStick")]
    [InlineData(10, "Moblie Crane New", "TowerView", 40f, 5500f, 0.5f, "TowerTurn")]
    [InlineData(11, "Truck", "Truck", 0f, 7500f, 0.5f, "Drive1")]
    [InlineData(12, "Bus", "Bus", 0f, 7500f, 0.5f, "Drive1")]
    public void ChoosingALevelLoadsItWithItsVehicleCameraAndControls(int level, string vehicle, string target, float distance,
        float mass, float drag, string control)
    {
        Do("call LevelSelection btnSelectLevel " + level);
        Assert.Contains("Handheld spinner on", Engine.Log);
        Assert.Equal("LoadingScene", Engine.SceneName);
        Do("wait 1");
        Assert.Equal("GamePlay", Engine.SceneName);
        Assert.True(Find("Level" + level).activeSelf);
        Assert.True(Find("BlackScreen").activeSelf);
        // After 2.5 seconds in all, the black screen should be gone.
        Do("wait 1.5");
        Assert.False(Find("BlackScreen").activeSelf);
        Assert.True(Find(vehicle).activeInHierarchy);
        if (mass > 0)
        {
            Assert.Equal(mass, Find<Rigidbody>(vehicle).mass);
            Assert.Equal(drag, Find<Rigidbody>(vehicle).drag);
        }
        if (distance > 0)
        {
            Assert.Equal(distance, Find<ProtectCameraFromWallClip>("FreeLookCamera").closestDistance);
            Assert.Equal(Find(target).transform.position, Find("FreeLookCamera").transform.position);
        }
        else
        {
            // The camera sits at a fixed offset from the vehicle, so a vehicle at (10, 0, 20) puts
            // the camera at (10, 2, 14).
            Assert.Equal(Find(vehicle).transform.position + new Vector3(0, 2, -6), Find("RCCCamera").transform.position);
        }
        if (control != null)
        {
            Assert.True(Find(control).activeInHierarchy && Find<Image>(control).enabled);
        }
    }
}
