/*
 * Plays the carrying levels 2, 3, 4, 5, 6, 7, 9 and 10 from start to finish: each test calls
 * StartLevel, feeds command strings to Do, then reads scene objects back through Find and checks
 * them with xUnit asserts. Most parts go through the same four steps, which Carry bundles: the
 * hook takes the part, Attach is clicked, the part enters its spot and time is advanced. The
 * checks cover where parts settle, which marker and collider come on for the next part, the
 * briefing text, Preferences counters and that Complete turns true only with the last part. The
 * last three tests check that a part out of turn, a second part or an already placed part is
 * refused.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CarryingTests : Play
{
    /// <summary>
    /// Runs the usual sequence for one part: hook, Attach, target spot, then a wait of the given
    /// length, which must cover the part's travel (the tests use 1 up to 62). The part name is
    /// quoted, as the tests do elsewhere for names with a space such as "wall 2".
    /// </summary>
    void Carry(string part, string spot, float wait)
    {
        Do("enter Hook \"" + part + "\"", "click Attach", "enter " + spot + " \"" + part + "\"", "wait " + wait);
    }

    /// <summary>
    /// Checks that piece n rests on the spot with the same number by world position and world
    /// scale; for example OnItsPick("Beam", 2) compares Beam2 with BeamSpot2. Vector3 equality here
    /// accepts any distance under 1e-5.
    /// </summary>
    static void OnItsPick(string piece, int number)
    {
        Assert.Equal(Find(piece + "Spot" + number).transform.position, Find(piece + number).transform.position);
        Assert.Equal(Find(piece + "Spot" + number).transform.lossyScale, Find(piece + number).transform.lossyScale);
    }

    [Fact]
    public void LevelTwoPlacesThreeWallsAndCompletesAfterTheLast()
    {
        StartLevel(2);
        // At the start only place1 is live, so the hook takes it: place1 becomes a child of Hook
        // and the Attach button appears.
        Do("enter Hook place1");
        Assert.True(Find("Attach").activeSelf);
        Assert.Equal(Find("Hook").transform, Find("place1").transform.parent);
        // While a part is carried the markers swap: its part marker goes off and the spot marker
        // with the same index comes on.
        Assert.False(Find("PartMarker1").activeSelf);
        Assert.True(Find("SpotMarker1").activeSelf);
        Assert.Equal("Level 2, briefing page 2", Briefing);
        // Once place1 is on Spot1, place2 is tagged PlacingBody, Spot2's collider and PartMarker2
        // come on, SpotMarker1 goes off and the briefing goes back to page 1.
        Do("click Attach", "enter Spot1 place1", "wait 1.5");
        Assert.Equal(Find("Spot1").transform.position, Find("place1").transform.position);
        Assert.Equal("PlacingBody", Find("place2").tag);
        Assert.True(Find<BoxCollider>("Spot2").enabled && Find("PartMarker2").activeSelf);
        Assert.False(Find("SpotMarker1").activeSelf);
        Assert.Equal("Level 2, briefing page 1", Briefing);
        Carry("place2", "Spot2", 1.5f);
        // Complete stays false until the third wall is down, and the final BriCount of 3 is one
        // count per placed wall.
        Assert.False(Complete);
        Carry("place3", "Spot3", 1.5f);
        Assert.True(Complete);
        Assert.False(Find("Brush").activeSelf);
        Assert.Equal(3, Preferences.Instance.BriCount);
    }

    [Fact]
    public void LevelThreeSplitsTheBeamsBetweenItsTwoSpots()
    {
        StartLevel(3);
        Do("enter Hook place1");
        Assert.True(Find<MeshRenderer>("SpotMarker1").enabled);
        // The first run ends with Beam2 on BeamSpot2 while Beam3 is still off its spot, so the
        // second spot carries on from Beam3 and ends with Beam4 in place.
        Do("click Attach", "enter Spot1 place1", "wait 2.5");
        OnItsPick("Beam", 2);
        Assert.NotEqual(Find("BeamSpot3").transform.position, Find("Beam3").transform.position);
        Assert.True(Find<MeshRenderer>("SpotMarker2").enabled);
        // After the first run the FreeLookCamera is checked to sit exactly at the Crane's
        // position.
        Assert.Equal(Find("Crane").transform.position, Find("FreeLookCamera").transform.position);
        Assert.False(Complete);
        Carry("place2", "Spot2", 2.5f);
        OnItsPick("Beam", 4);
        Assert.True(Complete);
    }

    [Fact]
    public void LevelFourBuildsBrickClonesAndFreezesItsOwnLoader()
    {
        StartLevel(4);
        // Placing wall 1 hides it and freezes the Loader's Rigidbody on all axes while its bricks
        // go down; 9 of waiting later the constraints are back to None and the camera sits on the
        // Loader.
        Carry("wall 1", "Spot1", 1);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Find<Rigidbody>("Loader").constraints);
        Assert.False(Find("wall 1").activeInHierarchy);
        Do("wait 9");
        Assert.Equal(RigidbodyConstraints.None, Find<Rigidbody>("Loader").constraints);
        Assert.Equal(Find("Loader").transform.position, Find("FreeLookCamera").transform.position);
        // Worked count: wall 1 yields 52 brick clones, so its last child, index 51, sits on
        // BrickSpot52; wall 2 yields 42 more, so its last child, index 41, sits on BrickSpot94,
        // since 52 + 42 = 94.
        Assert.Equal(52, Find("Wall1Bricks").transform.childCount);
        var clone = Find("Wall1Bricks").transform.GetChild(51);
        Assert.Equal(Find("BrickSpot52").transform.position, clone.position);
        Assert.True(clone.gameObject.activeInHierarchy);
        Assert.Equal("PlacingBody", Find("wall 2").tag);
        // Attaching wall 2 already hides the Pallet, before the wall reaches Spot2.
        Do("enter Hook \"wall 2\"", "click Attach");
        Assert.False(Find("Pallet").activeSelf);
        Assert.False(Complete);
        Do("enter Spot2 \"wall 2\"", "wait 6");
        Assert.Equal(42, Find("Wall2Bricks").transform.childCount);
        Assert.Equal(Find("BrickSpot94").transform.position, Find("Wall2Bricks").transform.GetChild(41).position);
        Assert.True(Complete);
    }

    [Fact]
    public void LevelFiveTakesBothLoadsOfCementOntoTheirSpots()
    {
        StartLevel(5);
        Assert.True(Find("MixerDrum").activeSelf);
        // Each cement load ends exactly on its spot with its part marker off, and Complete needs
        // both loads.
        Carry("cement", "Spot1", 1.2f);
        Assert.Equal(Find("Spot1").transform.position, Find("cement").transform.position);
        Assert.False(Find("PartMarker1").activeSelf);
        Assert.False(Complete);
        Carry("cement2", "Spot2", 1.2f);
        Assert.False(Find("PartMarker2").activeSelf);
        Assert.True(Complete);
    }

    [Fact]
    public void LevelSixLaysSixtySevenPlatesThenTakesTheRoof()
    {
        StartLevel(6);
        Carry("Plates", "Spot1", 1);
        // While the plates are laid the GameManager's notallowgameover flag is set and the Drive1
        // image is off; the Roof is tagged PlacingBody and Spot2 is opened at once, before the 8
        // of waiting that lays the plates.
        Assert.True(Find<GameManager>("GameManager").notallowgameover);
        Assert.False(Find<Image>("Drive1").enabled);
        Assert.False(Find("PlateLoad").activeSelf);
        Assert.Equal("PlacingBody", Find("Roof").tag);
        Assert.True(Find<BoxCollider>("Spot2").enabled && Find("PartMarker2").activeSelf);
        Do("wait 8");
        // Plate67 is the last plate: it rests on PlateSpot67 and is parented to PlateStack.
        OnItsPick("Plate", 67);
        Assert.Equal(Find("PlateStack").transform, Find("Plate67").transform.parent);
        Assert.False(Complete);
        Carry("Roof", "Spot2", 1);
        Assert.True(Complete);
    }

    [Fact]
    public void LevelNineRaisesThePillarsInTwoRunsAndTakesTheDome()
    {
        StartLevel(9);
        // The first pillar run ends with Pillar4 on its spot, parented to Temple, while Pillar5 is
        // still off, so the second run covers pillars 5 to 8; the dome is the third and last part.
        Carry("PlacePillars", "Spot1", 2.5f);
        OnItsPick("Pillar", 4);
        Assert.NotEqual(Find("PillarSpot5").transform.position, Find("Pillar5").transform.position);
        Assert.Equal(Find("Temple").transform, Find("Pillar4").transform.parent);
        Assert.True(Find("SpotMarker2").activeSelf);
        Carry("PlacePillars 2", "Spot2", 2.5f);
        OnItsPick("Pillar", 8);
        Assert.False(Complete);
        Carry("dome", "Spot3", 1);
        Assert.True(Complete);
    }

    [Fact]
    public void LevelTenHandsTheSecondFloorToTheMobileCrane()
    {
        StartLevel(10);
        // Spot1 lays floors up to Floor6 and leaves Floor7 off its spot; place1 is then hidden,
        // the mobile crane's turn control replaces the tower's and the camera moves to MobileView.
        Carry("place1", "Spot1", 9);
        OnItsPick("Floor", 6);
        Assert.NotEqual(Find("FloorSpot7").transform.position, Find("Floor7").transform.position);
        Assert.False(Find("place1").activeSelf);
        Assert.True(Find("CraneTurn").activeSelf && !Find("TowerTurn").activeSelf);
        Assert.Equal(Find("MobileView").transform.position, Find("FreeLookCamera").transform.position);
        Assert.True(Find<BoxCollider>("Spot2").enabled && Find("SpotMarker2").activeSelf);
        Assert.Equal("Level 10, briefing page 1", Briefing);
        Assert.False(Complete);
        // The second run lays floors 7 to 66, which is why it gets a wait of 62 before Floor66 and
        // the completion are checked.
        Carry("place2", "Spot2", 62);
        Assert.False(Find("CraneTurn").activeSelf);
        OnItsPick("Floor", 66);
        Assert.True(Complete);
    }

    [Fact]
    public void LevelSevenTakesBothPartsOntoTheirSpotsAndOpensLevelEight()
    {
        // Makes level 7 the highest open level; the theory in GameManagerTests shows that
        // finishing a lower level leaves LevelUnlock unchanged, and the last assertion here
        // expects 8.
        Preferences.Instance.LevelUnlock = 7;
        StartLevel(7);
        Carry("place1", "Spot1", 1.2f);
        Assert.Equal(Find("Spot1").transform.position, Find("place1").transform.position);
        Assert.False(Find("PartMarker1").activeSelf);
        Assert.False(Complete);
        Carry("place2", "Spot2", 1.2f);
        Assert.True(Complete);
        Assert.Equal(8, Preferences.Instance.LevelUnlock);
    }

    [Fact]
    public void APartThatIsNotLiveIsNotTaken()
    {
        // On level 2 only place1 is live at first, so offering place2 to the hook does nothing: no
        // Attach button and no new parent.
        StartLevel(2);
        Do("enter Hook place2");
        Assert.False(Find("Attach").activeSelf);
        Assert.NotEqual(Find("Hook").transform, Find("place2").transform.parent);
    }

    [Fact]
    public void TheHookHoldsOnePartAtATime()
    {
        StartLevel(5);
        // With cement already on the hook, cement2 is not taken; once cement is attached and has
        // entered Spot1, the hook is free and takes cement2.
        Do("enter Hook cement", "enter Hook cement2");
        Assert.Equal(Find("Hook").transform, Find("cement").transform.parent);
        Assert.NotEqual(Find("Hook").transform, Find("cement2").transform.parent);
        Do("click Attach", "enter Spot1 cement", "enter Hook cement2");
        Assert.Equal(Find("Hook").transform, Find("cement2").transform.parent);
    }

    [Fact]
    public void APlacedPartIsNotDroppedAgain()
    {
        StartLevel(5);
        // The cement counts once in BriCount after reaching Spot1; entering Spot2 or the hook
        // afterwards neither counts it again nor takes it, so its parent stays null and the level
        // is not complete.
        Do("enter Hook cement", "click Attach", "enter Spot1 cement", "click Drop", "wait 1.2");
        Assert.Equal(1, Preferences.Instance.BriCount);
        Do("enter Spot2 cement", "enter Hook cement");
        Assert.Equal(1, Preferences.Instance.BriCount);
        Assert.Null(Find("cement").transform.parent);
        Assert.False(Complete);
    }
}
