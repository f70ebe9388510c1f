/*
 * Covers the mechanics outside carrying on several levels: demolition hits, road cleaning, grass
 * cutting, tree planting, stone loading, bridge breaking, racks, smart parking, the mobile crane's
 * controls, the gate and the props that keep moving. Tests drive them with Do commands (triggers
 * entered, methods called, axis input, waits) and read back positions, angles, texts and activity,
 * often at several points of a timed chain to pin down when each step happens. Counting mechanics
 * are checked to ignore a second hit on the same object and to complete only on the last one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MechanicsTests : Play
{
    /// <summary>
    /// Enters the trigger once for each numbered object from `from` to `to`, both included; for
    /// example ("RoadCleaner", "Dirt", 2, 70) sends Dirt2 through Dirt70, 69 commands.
    /// </summary>
    void EnterEach(string trigger, string prefix, int from, int to)
    {
        for (int i = from; i <= to; i++) Do("enter " + trigger + " " + prefix + i);
    }

    [Fact]
    public void EachHandHitBlowsATargetUpAndTheTenthCompletesTheLevelASecondLater()
    {
        StartLevel(1);
        // The collapse chain in the next test reaches briefing page 4 after about 20.1 of waiting,
        // so 21 lets it finish before the hand reaches the targets.
        Do("call LevelManager distructionScene", "wait 21");
        // Hitting Target1 twice counts once: with ten targets at 10% each, a double count would
        // show 20%. After all ten the text reads 100%, yet completion arrives only between 0.5 and
        // 1.1 later, and only once.
        Do("enter Target1 Hand", "enter Target1 Hand", "wait 0.3");
        Assert.False(Find("House1").activeSelf);
        Assert.True(Find("Blast1").activeSelf);
        Assert.Equal("10%", Find<Text>("BlastPercent").text);
        for (int i = 2; i <= 10; i++) Do("enter Target" + i + " Hand");
        Do("wait 0.5");
        Assert.Equal("100%", Find<Text>("BlastPercent").text);
        Assert.False(Complete);
        Do("wait 0.6");
        Assert.True(Complete);
        Assert.Single(Engine.Log, "Level Complete Fun");
    }

    [Fact]
    public void TheCollapseTiltsTalksFadesAndBringsInTheExcavator()
    {
        StartLevel(1);
        Do("call LevelManager distructionScene", "wait 1.1");
        // 350.1 is 9.9 degrees short of 360, so after 1.1 the building leans 9.9 degrees the
        // negative way about z; by then the column masses are down to 0.1 and the debris, dust and
        // collapse sound are on.
        Assert.Equal(350.1f, Find("Building").transform.localEulerAngles.z, 3);
        Assert.Equal(0.1f, Find<Rigidbody>("Column1").mass);
        Assert.True(Find<AudioSource>("CollapseSound").enabled && Find("Debris4").activeSelf && Find("Dust").activeSelf);
        Assert.True(Find("Skip").activeSelf);
        Assert.Equal("Conversation line 1", Find<Text>("BubbleText1").text);
        Do("call GameManager Skip", "wait 3");
        Assert.False(Find("Bubble1").activeSelf);
        Assert.Equal("Conversation line 2", Find<Text>("BubbleText2").text);
        Do("wait 3.5");
        Assert.Equal("Conversation line 3", Find<Text>("BubbleText1").text);
        Do("wait 3.5");
        Assert.False(Find("Bubble1").activeSelf || Find("Bubble2").activeSelf || Find("Skip").activeSelf);
        // The black screen is up while the excavator is still hidden, the swap to excavator and
        // rubble happens under it one wait later, and the screen clears 2 after that.
        Do("wait 6");
        Assert.True(Find("BlackScreen").activeSelf);
        Assert.False(Find("Excavator").activeSelf);
        Do("wait 1");
        Assert.True(Find("Excavator").activeSelf && Find("Rubble").activeSelf && !Find("WreckingCrane").activeSelf);
        Assert.True(Find<Image>("Drive1").enabled && Find("ExcavatorArm").activeSelf);
        Do("wait 2");
        Assert.False(Find("BlackScreen").activeSelf);
        Assert.Equal("Level 1, briefing page 4", Briefing);
    }

    [Fact]
    public void EachPieceOfDirtIsCleanedOnceAndTheSeventyFirstCompletes()
    {
        StartLevel(2);
        // Dirt1 entered twice counts once. With 71 pieces, 1/71 is 1.41% and shows "1%", and 70/71
        // is 98.59% and shows "98%", so the percent text drops the fraction rather than rounding,
        // while the fill amount keeps the exact 70/71.
        Do("enter RoadCleaner Dirt1", "enter RoadCleaner Dirt1", "wait 0.3");
        Assert.Equal("1%", Find<Text>("CleanPercent").text);
        Assert.True(Find("Clean1").activeSelf && !Find<MeshRenderer>("Dirt1").enabled);
        EnterEach("RoadCleaner", "Dirt", 2, 70);
        Do("wait 0.3");
        Assert.Equal("98%", Find<Text>("CleanPercent").text);
        Assert.Equal(70 / 71f, Find<Image>("CleanFill").fillAmount, 3);
        Assert.False(Complete);
        Do("enter RoadCleaner Dirt71");
        Assert.True(Complete);
    }

    [Fact]
    public void EachGrassBladeShrinksAwayOnceAndTheHundredAndEightiethCompletes()
    {
        StartLevel(5);
        // A cut blade shrinks away within 0.6 and is then inactive; a second entry of Grass1
        // changes nothing, and the level completes on the 180th blade.
        Do("enter GrassCutter Grass1", "enter GrassCutter Grass1", "wait 0.6");
        Assert.False(Find("Grass1").activeSelf);
        EnterEach("GrassCutter", "Grass", 2, 179);
        Assert.False(Complete);
        Do("enter GrassCutter Grass180");
        Assert.True(Complete);
    }

    [Fact]
    public void EachTreeTriggerPlantsTheNextTreeAndTheLastSwitchesVehicle()
    {
        StartLevel(7);
        // The tree triggers are named by number: entering trigger 1 puts Tree1 on TreeSpot1 within
        // 0.7, destroys "1" and activates "2", and triggers 2 to 17 follow the same way.
        Do("enter Arm 1", "wait 0.7");
        Assert.Equal(Find("TreeSpot1").transform.position, Find("Tree1").transform.position);
        Assert.Null(Find("1"));
        Assert.True(Find("2").activeSelf);
        for (int i = 2; i <= 17; i++) Do("enter Arm " + i, "wait 0.7");
        Assert.Equal(Find("TreeSpot17").transform.position, Find("Tree17").transform.position);
        Assert.Equal(new Vector3(80, 3, 48), Find("Sign9").transform.position);
        // 0.5 after the last tree the black screen is up; 1 later the tractor has replaced the
        // tree truck, the parking lot shows and Drive2 sits on DriveSpot; 1.1 after that the
        // screen is gone.
        Do("wait 0.5");
        Assert.True(Find("BlackScreen").activeSelf);
        Assert.False(Find("Tractor").activeSelf);
        Do("wait 1");
        Assert.True(Find("Tractor").activeSelf && !Find("TreeTruck").activeSelf && Find("ParkingLot").activeSelf);
        Assert.Equal(Find("DriveSpot").transform.position, Find("Drive2").transform.position);
        Do("wait 1.1");
        Assert.False(Find("BlackScreen").activeSelf);
        Assert.Equal("Level 7, briefing page 2", Briefing);
    }

    [Fact]
    public void TheDroppedStoneHandsOverToTheDrivenTruck()
    {
        StartLevel(8);
        // Within 1.1 of the stone entering the bucket, the bucket's collider is off, the stone has
        // a Rigidbody and its marker is hidden; 2.1 later the stone is destroyed and the truck
        // camera has taken over.
        Do("enter Bucket Stone", "wait 1.1");
        Assert.False(Find<BoxCollider>("Bucket").enabled);
        Assert.NotNull(Find<Rigidbody>("Stone"));
        Assert.False(Find("StoneMarker").activeSelf);
        Do("wait 2.1");
        Assert.Null(Find("Stone"));
        Assert.True(Find("RCCCamera").activeSelf && !Find("FreeLookCamera").activeSelf && !Find("StoneLoader").activeSelf);
        Assert.Equal(14f, Find<RCC_Camera>("RCCCamera").distance);
        Assert.Equal(8f, Find<RCC_Camera>("RCCCamera").height);
        // Worked offset: an RCC_Camera height of 8 and distance of 14 put the camera at the
        // truck's position plus (0, 8, -14), 8 up and 14 back along z.
        Assert.Equal(Find("DumpTruck").transform.position + new Vector3(0, 8, -14), Find("RCCCamera").transform.position);
        Assert.Equal(0.5f, Find<Rigidbody>("DumpTruck").drag);
        Assert.True(Find("Road").activeSelf && Find("Sign").activeSelf);
        Assert.Equal("Level 8, briefing page 2", Briefing);
    }

    [Fact]
    public void ThreeBrokenSectionsSwapTheBridgeAndCompleteTheLevel()
    {
        StartLevel(8);
        // A section hit twice breaks once: it is retagged "Un", its renderer and first child go
        // off, and a Debris(Clone) appears unparented at its position. Each broken section moves
        // the bridge to its next model, 1 to 2 to 3; after the third, Bridge3 is off by 1.9 and
        // completion follows by 2.1.
        Do("enter Breaker Section1", "enter Breaker Section1");
        Assert.Equal("Un", Find("Section1").tag);
        Assert.False(Find<MeshRenderer>("Section1").enabled);
        Assert.Null(Find("Debris(Clone)").transform.parent);
        Assert.Equal(Find("Section1").transform.position, Find("Debris(Clone)").transform.position);
        Assert.False(Find("Section1").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Find("Bridge2").activeSelf && !Find("Bridge1").activeSelf);
        Do("enter Breaker Section2");
        Assert.True(Find("Bridge3").activeSelf && !Find("Bridge2").activeSelf);
        Do("enter Breaker Section3", "wait 1.9");
        Assert.False(Find("Bridge3").activeSelf);
        Assert.False(Complete);
        Do("wait 0.2");
        Assert.True(Complete);
    }

    [Fact]
    public void RacksMoveOntoTheirPicksOneAfterAnotherAndStopAfterTheLast()
    {
        StartLevel(10);
        // The racks move in turn: 0.03 after the click, Rack1 already sits on RackSpot1 while
        // Rack6 is not there yet, and 1 later Rack6 is on its spot too, with Camera0's far clip
        // plane at 50.
        Do("call Racks OnPointerClick", "wait 0.03");
        Assert.Equal(Find("RackSpot1").transform.position, Find("Rack1").transform.position);
        Assert.NotEqual(Find("RackSpot6").transform.position, Find("Rack6").transform.position);
        Do("wait 1");
        Assert.Equal(Find("RackSpot6").transform.position, Find("Rack6").transform.position);
        Assert.Equal(50, Find<Camera>("Camera0").farClipPlane);
    }

    [Fact]
    public void PlaceItemsMovesARangeAndTurnsTheirAnimatorsOff()
    {
        StartLevel(10);
        // After placeItems(4, 1), racks 2 and 4 have their animators off while rack 5 keeps its
        // own; within 3.5 rack 4 is on its spot, rack 2 hangs under Shelf, and rack 5 is still off
        // its spot.
        Engine.Guard(() => Find<rackshandler>("Racks").placeItems(4, 1));
        Assert.False(Find<Animator>("Rack2").enabled || Find<Animator>("Rack4").enabled);
        Assert.True(Find<Animator>("Rack5").enabled);
        Do("wait 3.5");
        Assert.Equal(Find("RackSpot4").transform.position, Find("Rack4").transform.position);
        Assert.Equal(Find("Shelf").transform, Find("Rack2").transform.parent);
        Assert.NotEqual(Find("RackSpot5").transform.position, Find("Rack5").transform.position);
    }

    [Fact]
    public void SmartParkingHoldStartsStopHaltsAndReholdResumes()
    {
        StartLevel(7);
        // hold starts all eight machines; stop freezes them, so Machine8's height is the same
        // after 1; rehold resumes them, and within 3 Machine8 is on MachineSpot8 with
        // animationBool false again.
        Do("call SmartParking hold", "wait 1");
        Assert.True(Enumerable.Range(1, 8).All(i => Find<SmartParkingHandler>("Machine" + i).animationBool));
        Do("call SmartParking stop");
        float height = Find("Machine8").transform.position.y;
        Do("wait 1");
        Assert.Equal(height, Find("Machine8").transform.position.y);
        Do("call SmartParking rehold", "wait 3");
        Assert.Equal(Find("MachineSpot8").transform.position, Find("Machine8").transform.position);
        Assert.False(Find<SmartParkingHandler>("Machine8").animationBool);
    }

    [Fact]
    public void SmartParkingHoldIsRefusedWhileAMachineMoves()
    {
        StartLevel(8);
        // With Machine3 already started, hold is refused: Machine1 never starts and stays at y 0,
        // z -90.
        Do("call Machine3 startMachine", "call SmartParking hold", "wait 1");
        Assert.False(Find<SmartParkingHandler>("Machine1").animationBool);
        Assert.Equal(-90f, Find("Machine1").transform.position.z);
        Assert.Equal(0f, Find("Machine1").transform.position.y);
    }

    [Fact]
    public void TheMobileCraneTurnsWithinItsLimitsAndExtendsItsArmInOrder()
    {
        StartLevel(9);
        // Full input turns the body 20 degrees in 1 and it stops at 60, while the arms extend
        // until Arm2 reaches 2. Reverse input retracts Arm2 first while Arm3 stays at 2, turns the
        // body to 300, which is -60 wrapped into 0 to 360, and leaves Arm3 at 0.5; an input of 0.5
        // from there keeps the body at 300.
        Do("axis CraneTurn 1", "axis CraneArm 1", "wait 1");
        Assert.Equal(20f, Find("Body").transform.localEulerAngles.y, 1);
        Assert.Equal(1f, Find("Arm2").transform.localPosition.y, 3);
        Assert.True(Find("Arm3").transform.localPosition.y > 0.9f);
        Do("wait 10");
        Assert.Equal(60f, Find("Body").transform.localEulerAngles.y, 0);
        Assert.Equal(2f, Find("Arm2").transform.localPosition.y, 1);
        Do("axis CraneTurn -1", "axis CraneArm -1", "wait 2");
        Assert.Equal(2f, Find("Arm3").transform.localPosition.y, 1);
        Assert.True(Find("Arm2").transform.localPosition.y < 1.1f);
        Do("wait 10");
        Assert.Equal(300f, Find("Body").transform.localEulerAngles.y, 0);
        Assert.Equal(0.5f, Find("Arm3").transform.localPosition.y, 1);
        Do("axis CraneTurn 0.5", "axis CraneArm 0", "wait 1");
        Assert.Equal(300f, Find("Body").transform.localEulerAngles.y, 0);
    }

    [Fact]
    public void TheGateOpensInTwoChainsThenTheTruckComesIn()
    {
        StartLevel(6);
        // By 3.1 the plate load is hidden and Bolt1 has slid to z -1.8; 3 later the truck is still
        // hidden; 3.1 after that the doors read 270 and 90 degrees about x, which is -90 and 90,
        // the truck and open sign show, the chain is off and the lock is destroyed.
        Do("call Gate animation", "wait 3.1");
        Assert.False(Find("PlateLoad").activeSelf);
        Assert.Equal(-1.8f, Find("Bolt1").transform.localPosition.z, 3);
        Do("wait 3");
        Assert.False(Find("Truck").activeSelf);
        Do("wait 3.1");
        Assert.Equal(270f, Find("Door1").transform.localEulerAngles.x, 1);
        Assert.Equal(90f, Find("Door2").transform.localEulerAngles.x, 1);
        Assert.True(Find("Truck").activeSelf && Find("OpenSign").activeSelf && !Find("Chain1").activeSelf);
        Assert.Null(Find("Lock"));
        Assert.Equal("Level 6, briefing page 2", Briefing);
    }

    [Fact]
    public void ArrowsFaceTheirDestinationAndThePropsMove()
    {
        StartLevel(11);
        // The arrows start on their spots, and the Arrow's yaw of 11.3 degrees is the same on
        // level 11 and level 12.
        Assert.Equal(Find("ArrowSpot10").transform.position, Find("RoadArrow10").transform.position);
        Assert.Equal(11.3f, Find("Arrow").transform.eulerAngles.y, 1);
        // Wheel1 turns 50 degrees about x over 0.1 of waiting; the % 360 matches how
        // localEulerAngles wraps once the angle passes 360.
        float wheel = Find("Wheel1").transform.localEulerAngles.x;
        Do("wait 0.1");
        Assert.Equal((wheel + 50) % 360, Find("Wheel1").transform.localEulerAngles.x, 1);
        // Leaves level 11 through the main menu before starting level 12.
        Do("call GameManager btn_MainMenu", "wait 0.1");
        StartLevel(12);
        Assert.Equal(11.3f, Find("Arrow").transform.eulerAngles.y, 1);
        Assert.Equal(Find("ArrowSpot6").transform.position, Find("RoadArrow6").transform.position);
        // The Signal material's color is read before and after 1 of waiting and must have changed.
        var signal = Find<MeshRenderer>("Signal").material;
        var color = signal.color;
        Do("wait 1");
        Assert.NotEqual(color, signal.color);
    }
}
