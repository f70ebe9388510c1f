// The GamePlay scene: the managers with every field that their code reaches, the UI, the cameras and the twelve level roots.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

public static partial class Scenes
{
    /// <summary>
    /// Both are set at the start of GamePlay and read by the level helpers below and by
    /// BuildLevels, so every helper call has to come after both assignments.
    /// </summary>
    static GameManager gm;
    static LevelManager lm;

    /// <summary>
    /// Builds the scene in dependency order. First come the canvas and managers, then the UI that
    /// GameManager's fields point to, the cameras and rope, and the clips and texts. Then come the
    /// level roots with their SwitchVehicle and slot arrays, and BuildLevels runs last. BuildLevels
    /// reads lm.Levels, lm.sv, the slot arrays and gm.cameras[0].
    /// </summary>
    static void GamePlay()
    {
        var canvas = Obj("Canvas");
        canvas.AddComponent<Canvas>();
        gm = Obj("GameManager").AddComponent<GameManager>();
        lm = Obj("LevelManager").AddComponent<LevelManager>();
        Obj("SwitchControl").AddComponent<SwitchControl>();
        Obj("MissionAI").AddComponent<MissionAI>();
        var mui = Obj("MissionUI").AddComponent<MissionUI>();
        mui.briefingPanel = UI("Briefing", canvas);
        mui.briefingText = Label("BriefingText", mui.briefingPanel);

        gm.rccCanvas = canvas;
        gm.pnGamePlay = Obj("GamePlayPanel", canvas);
        gm.pnpanel = Obj("Panel", canvas);
        UI("Pause", gm.pnGamePlay);
        gm.pnPause = Obj("PausePanel", canvas, active: false);
        gm.PausedSlider = Obj("PausedSlider", gm.pnPause).AddComponent<Slider>();
        gm.pnGameOver = Obj("GameOverPanel", canvas, active: false);
        gm.pnLevelComplete = Obj("LevelCompletePanel", canvas, active: false);
        gm.LevelCompleteSlider = Obj("LevelCompleteSlider", gm.pnLevelComplete).AddComponent<Slider>();
        // Both fields get the same GameObject, so either name reaches the one Next button.
        gm.nextBtn = gm.nextButton = UI("Next", gm.pnLevelComplete);
        // UI places its object at the parent's origin, so the two buttons are moved apart
        // afterwards: Next sits 200 units right of Replay, and both sit 300 down.
        gm.nextBtn.transform.localPosition = new Vector3(200, -300, 0);
        gm.ReplayBtn = UI("Replay", gm.pnLevelComplete);
        gm.ReplayBtn.transform.localPosition = new Vector3(0, -300, 0);
        // Drop and Attach start inactive, and the host's click reports an inactive button as
        // hidden, so these buttons respond only once something activates them.
        gm.DropBtn = UI("Drop", gm.pnGamePlay, false);
        gm.DropFilledImage = UI("DropFill", gm.DropBtn).GetComponent<Image>();
        gm.AttachBtn = UI("Attach", gm.pnGamePlay, false);
        gm.AttachFilledImage = UI("AttachFill", gm.AttachBtn).GetComponent<Image>();
        // OnClick adds the Button component and its listener; before these four lines run, the
        // objects are plain images that the host's click refuses as not a button.
        OnClick(gm.nextBtn, gm.btn_Next);
        OnClick(gm.ReplayBtn, gm.btn_Replay);
        OnClick(gm.DropBtn, gm.BtnDrop);
        OnClick(gm.AttachBtn, gm.BtnAttach);
        gm.BlackScreen = UI("BlackScreen", canvas, false).GetComponent<Image>();
        gm.ConversionDialog1 = UI("Bubble1", canvas, false);
        gm.ConversionText1 = Label("BubbleText1", gm.ConversionDialog1);
        gm.ConversionDialog2 = UI("Bubble2", canvas, false);
        gm.ConversionText2 = Label("BubbleText2", gm.ConversionDialog2);
        gm.skip = UI("Skip", canvas, false);
        // Each name list becomes an array of inactive images in list order, so index 0 is the
        // first name: EXBtnControlls[0] is ExcavatorArm.
        gm.EXBtnControlls = new[] { "ExcavatorArm", "ExcavatorBucket" }.Select(n => UI(n, gm.pnGamePlay, false)).ToArray();
        gm.CraneControlls = new[] { "CraneTurn", "CraneHook" }.Select(n => UI(n, gm.pnGamePlay, false)).ToArray();
        // Row passes 0 to 3, so the active buttons are Drive1 to Drive4.
        gm.RCCbtn = Row(4, i => UI("Drive" + (i + 1), gm.pnGamePlay));
        gm.towerbtns = new[] { "TowerTurn", "TowerTrolley" }.Select(n => UI(n, gm.pnGamePlay, false)).ToArray();
        gm.normalCraneBtns = new[] { "CraneBodyStick", "CraneArmStick" }.Select(n => UI(n, gm.pnGamePlay, false)).ToArray();
        gm.shipConstrolls = new[] { "ShipSteer", "ShipThrottle" }.Select(n => UI(n, gm.pnGamePlay, false)).ToArray();
        gm.v3 = Obj("DriveSpot", gm.pnGamePlay, 300, -200);

        gm.RCCcamera = Obj("RCCCamera");
        gm.RCCcamera.AddComponent<Camera>();
        gm.RCCcamera.AddComponent<RCC_Camera>();
        gm.freeLookCamera = Obj("FreeLookCamera", active: false);
        gm.freeLookCamera.AddComponent<FreeLookCam>();
        gm.freeLookCamera.AddComponent<ProtectCameraFromWallClip>();
        // Six inactive cameras, Camera0 to Camera5, stand at x = 0, 20, ..., 100, height 30 and z
        // -40. BuildLevels gives level 10's racks the Camera component of Camera0.
        gm.cameras = Row(6, i => Obj("Camera" + i, null, i * 20, 30, -40, false));
        foreach (var c in gm.cameras) c.AddComponent<Camera>();
        // Hook and rope start are root objects 20 units apart in height; HookBlock and HookLatch
        // move with the hook as its children.
        gm.Hook = Obj("RopeHook", null, 0, 20);
        Obj("HookBlock", gm.Hook);
        Obj("HookLatch", gm.Hook);
        gm.RopeStart = Obj("RopeStart", null, 0, 40);
        gm.RopeStart.AddComponent<LogicRopeWithCoil>();

        gm.ExcevatorSoundClip = Clip("Excavator");
        gm.LiftSoundClip = Clip("Lift");
        gm.CraneTurnSoundClip = Clip("CraneTurn");
        gm.AttachClip = Clip("Attach");
        gm.PlaceSoundClip = Clip("Place");
        gm.WinningSoundClip = Clip("Win");
        // There are twelve entries, one per level, each with four pages. The arrays count from 0
        // and the text from 1, so DText[0].DialogsText[3] reads "Level 1, briefing page 4".
        gm.DText = Enumerable.Range(1, 12).Select(l => new GameManager.Dialogs
        {
            DialogsText = Enumerable.Range(1, 4).Select(p => "Level " + l + ", briefing page " + p).ToArray()
        }).ToArray();
        gm.ConversionDialogs = Enumerable.Range(1, 3).Select(i => "Conversation line " + i).ToArray();
        // Equals the number of level roots built below.
        gm.FinalLevelNumber = 12;

        // Twelve inactive roots are named Level1 to Level12. The SwitchVehicle added to each lands
        // in lm.sv at the same index, which Root, Parts and Carrying reach as level - 1.
        lm.Levels = Row(12, i => Obj("Level" + (i + 1), active: false));
        lm.sv = lm.Levels.Select(l => l.AddComponent<SwitchVehicle>()).ToArray();
        // There is one slot per level; Vehicles fills both the vehicles and the spawns of its
        // level's slot, and BuildLevels calls it for all twelve levels.
        lm.playervehicles = new LevelManager.playerVehicles[12];
        lm.playerSpawns = new LevelManager.Spawns[12];
        // Five arrow sets each get empty arrays first. Arrows later fills set 0 for level 11 and
        // set 4 for level 12, so sets 1 to 3 stay empty rather than null.
        lm.arrowM = new LevelManager.arrowMaterial[5];
        lm.arrowLocationSpawn = new LevelManager.arrowSpawn[5];
        for (int i = 0; i < 5; i++)
        {
            lm.arrowM[i].arrows = new GameObject[0];
            lm.arrowLocationSpawn[i].arrows = new GameObject[0];
        }
        // Runs last, because the levels need every slot array above as well as gm.cameras and gm
        // for HandActivate.
        BuildLevels();
    }

    /// <summary>The level's vehicles, each with a Rigidbody and a car controller, and a spawn for each.</summary>
    static GameObject[] Vehicles(int level, params string[] names)
    {
        // Each name gets a spawn and a vehicle under the level root, index for index. Spawns sit
        // at x = 10 + 15i, so two names give spawns at x 10 and 25; every vehicle starts inactive
        // at z -50. The array is both returned and stored, so callers add children to the same
        // objects.
        var root = Root(level);
        lm.playerSpawns[level - 1].VehiclesSpawns = Row(names.Length, i => Obj("Spawn" + (i + 1), root, 10 + 15 * i, 0, -20));
        return lm.playervehicles[level - 1].Vehicles = names.Select(n =>
        {
            var v = Obj(n, root, 0, 0, -50, false);
            v.AddComponent<Rigidbody>();
            v.AddComponent<RCC_CarControllerV3>();
            return v;
        }).ToArray();
    }

    /// <summary>Placeholders for the parts that SwitchVehicle.VehiclesParts lists; the named ones are given.</summary>
    static GameObject[] Parts(int level, int count, params (int index, GameObject part)[] named)
    {
        // For each slot i, the first named pair with index i wins; every other slot gets a fresh
        // Part{i} under the level root. Parts(3, 2, (1, top)) gives [Part0, top]. Pairs with an
        // index at or past count are dropped, though their objects already exist.
        return lm.sv[level - 1].VehiclesParts = Row(count, i => named.Where(n => n.index == i).Select(n => n.part).FirstOrDefault()
            ?? Obj("Part" + i, Root(level)));
    }

    static AttachOnCollision_QR2 Hook(GameObject vehicle)
    {
        // Makes a solid Hook child at (0, 8, 6) of the vehicle. Its box collider lets the host's
        // enter and exit commands bring it into contact with spots and parts.
        return Solid("Hook", vehicle, 0, 8, 6).AddComponent<AttachOnCollision_QR2>();
    }

    /// <summary>
    /// A level of carried parts: the parts to carry (live ones tagged "PlacingBody"), the drop
    /// spots (BridgeAI, their collider enabled when live) and the markers over both.
    /// </summary>
    static BridgeAI[] Carrying(int level, AttachOnCollision_QR2 hook, string[] parts, bool[] liveParts, bool[] liveSpots,
        bool[] partMarkers, bool[] spotMarkers)
    {
        // The parts array sets how many parts and part markers there are, so liveParts and
        // partMarkers need at least that many flags. liveSpots and spotMarkers set their own
        // counts, and spotMarkers may be empty, as Flags() gives. Parts stand in a row at x -20
        // and spots at x 30, 10 units apart in z.
        var root = Root(level);
        var sv = lm.sv[level - 1];
        sv.placingWalls = Row(parts.Length, i =>
        {
            var part = Solid(parts[i], root, -20, 0, 10 * i, tag: liveParts[i] ? "PlacingBody" : "Untagged");
            part.AddComponent<Rigidbody>();
            part.AddComponent<MeshRenderer>();
            return part;
        });
        // Markers are active only where the flag is 1; unmarked ones exist but stay inactive.
        sv.placingAnimation = Row(parts.Length, i => Visible("PartMarker" + (i + 1), root, -20, 5, 10 * i, partMarkers[i]));
        sv.PickAnimation = Row(spotMarkers.Length, i => Visible("SpotMarker" + (i + 1), root, 30, 5, 10 * i, spotMarkers[i]));
        var spots = Enumerable.Range(0, liveSpots.Length).Select(i =>
        {
            var spot = Solid("Spot" + (i + 1), root, 30, 0, 10 * i);
            spot.GetComponent<BoxCollider>().enabled = liveSpots[i];
            var b = spot.AddComponent<BridgeAI>();
            // Spots count from 1, so the first spot gets pickCount 1. Each spot's picks and
            // placing start as one shared empty array until Pieces replaces them.
            b.pickCount = i + 1;
            b.AC = hook;
            b.picks = b.placing = new GameObject[0];
            return b;
        }).ToArray();
        sv.picks = spots.Select(s => s.gameObject).ToArray();
        return spots;
    }

    /// <summary>The pieces that the placing animations move, each onto its own pick, shared by the spots.</summary>
    static void Pieces(BridgeAI[] spots, string name, int count)
    {
        // Needs at least one spot, and takes the first spot's parent, the level root, as the home
        // of the pieces. Picks form rows of ten, with piece i at x = 60 + i % 10 and y = i / 10,
        // so piece 23 is at x 63, y 2.
        var root = spots[0].transform.parent.gameObject;
        var placing = Row(count, i => Obj(name + (i + 1), root, -40, 0, i));
        var picks = Row(count, i =>
        {
            var pick = Visible(name + "Spot" + (i + 1), root, 60 + i % 10, i / 10, 40);
            pick.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            return pick;
        });
        // Every spot gets the same two arrays, not copies.
        foreach (var s in spots)
        {
            s.placing = placing;
            s.picks = picks;
        }
    }

    static bool[] Flags(params int[] bits)
    {
        // Only 1 counts as true and any other number gives false; Flags() gives an empty array.
        return bits.Select(b => b == 1).ToArray();
    }
}
