// The twelve level roots of the GamePlay scene: each level's vehicles, spawns, parts and mechanics, where the scripts point to them.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Levels count from 1, so Root(1) is Level1; 0 or anything past 12 is outside the array.
    /// </summary>
    static GameObject Root(int level)
    {
        return lm.Levels[level - 1];
    }

    static void BuildLevels()
    {
        // 1: the collapse, then the excavator's "Hand" against ten targets.
        var root = Root(1);
        // The building's roof, wall and columns are parts 0 to 3, the crane is part 4 and the
        // building part 5; slots 6, 9 and 10 get placeholders.
        var building = Visible("Building", root, 0, 0, 30);
        var crane = Obj("WreckingCrane", root, -30, 0, 30, false);
        crane.AddComponent<AudioSource>().clip = Clip("Swing");
        var collapse = Obj("CollapseSound", root);
        var collapseSound = collapse.AddComponent<AudioSource>();
        collapseSound.clip = Clip("Collapse");
        // The collapse source has its clip but starts disabled.
        collapseSound.enabled = false;
        var button = UI("ExcavatorButton", root);
        Parts(1, 18, (0, Visible("Roof", building, 0, 10)), (1, Visible("Wall", building, 5, 5)), (2, Visible("Column1", building, -5)),
            (3, Visible("Column2", building, 5)), (4, crane), (5, building), (7, Obj("Dust", root, 0, 0, 30, false)),
            (8, Obj("Rubble", root, 0, 0, 30, false)), (11, button), (12, collapse), (13, Obj("Debris1", root, active: false)),
            (14, Obj("Debris2", root, active: false)), (15, Obj("Debris3", root, active: false)), (16, Obj("Debris4", root, active: false)),
            (17, Obj("Tape", root)));
        var excavator = Vehicles(1, "Excavator")[0];
        // Hand is a box-collider child of the excavator, so the host can bring it into each
        // target's trigger.
        Solid("Hand", excavator, 0, 2, 4);
        var label = Label("BlastPercent", root, false);
        // Ten targets stand at x = 8, 16, ..., 80 and z 60. Each has its own house and inactive
        // blast, and all share one BlastPercent label that starts inactive.
        for (int i = 1; i <= 10; i++)
        {
            var target = Solid("Target" + i, root, 8 * i, 0, 60);
            var blast = target.AddComponent<BlastHandler>();
            blast.Obj = Visible("House" + i, target);
            blast.Blast = Obj("Blast" + i, target, active: false);
            blast.text = label;
            blast.TextObj = label.gameObject;
        }

        // 2: the ship carries three walls; the road cleaner takes 71 pieces of dirt.
        var ship = Vehicles(2, "Ship")[0];
        // Vehicles looks up the root by itself, so root is reassigned only for the objects built
        // directly below.
        root = Root(2);
        // Slot 1 is a placeholder, and slot 2 holds the label's GameObject, not the Text.
        Parts(2, 4, (0, Obj("Mooring", root)), (2, Label("CleanPercent", root).gameObject), (3, UI("CleanFill", root)));
        // Only place1 is tagged live, only the first spot's collider is on, and only the first
        // part has an active marker. The three spot markers exist but stay inactive.
        Carrying(2, Hook(ship), new[] { "place1", "place2", "place3" }, Flags(1, 0, 0), Flags(1, 0, 0), Flags(1, 0, 0), Flags(0, 0, 0));
        var cleaner = Solid("RoadCleaner", root, 0, 0, 80).AddComponent<cleanroadscript>();
        // The same Brush object is the cleaner's Hand and gm.HandActivate, which is why gm has to
        // be set before BuildLevels.
        cleaner.Hand = gm.HandActivate = Obj("Brush", cleaner.gameObject, 0, 0, 2);
        // Dirt i sits at x = i, z 90, tagged dirt, with a mesh collider and an inactive Clean
        // child.
        for (int i = 1; i <= 71; i++)
        {
            var dirt = Visible("Dirt" + i, root, i, 0, 90);
            dirt.tag = "dirt";
            dirt.AddComponent<MeshCollider>();
            Obj("Clean" + i, dirt, active: false);
        }

        // 3: the crane carries two parts, and the beams build up on the first spot's picks.
        var crane3 = Vehicles(3, "Crane")[0];
        // Slot 0 is a placeholder, and slot 1 sits on the crane 20 units up.
        Parts(3, 2, (1, Obj("CraneTop", crane3, 0, 20)));
        var spots = Carrying(3, Hook(crane3), new[] { "place1", "place2" }, Flags(1, 0), Flags(1, 0), Flags(1, 0), Flags(1, 1));
        // The two spot markers are active from Flags(1, 1), but their renderers are turned off
        // here, so they are present without being drawn.
        foreach (var marker in lm.sv[2].PickAnimation) marker.GetComponent<MeshRenderer>().enabled = false;
        Pieces(spots, "Beam", 4);

        // 4: two walls become 94 bricks, cloned from the prefab.
        var loader = Vehicles(4, "Loader")[0];
        root = Root(4);
        Parts(4, 6, (1, Obj("WallView", root, 60)), (2, Obj("Wall1Bricks", root, 60)), (3, Obj("Wall2Bricks", root, 60)),
            (5, Visible("Pallet", loader, 0, 1, 3)));
        spots = Carrying(4, Hook(loader), new[] { "wall 1", "wall 2" }, Flags(1, 0), Flags(1, 0), Flags(1, 0), Flags(1, 0));
        // The 94 picks fill ten rows of up to ten, so the last brick, i = 93, sits at x 63, y 9.
        Pieces(spots, "Brick", 94);
        var brick = Visible("Brick", Obj("Prefabs", root, active: false));
        // Every spot uses the one Brick kept under an inactive Prefabs holder.
        foreach (var s in spots) s.Prefab = brick;

        // 5: two loads of cement, and the grass cutter with 180 blades.
        var mixer = Vehicles(5, "CementCrane")[0];
        root = Root(5);
        Parts(5, 2, (1, Visible("MixerDrum", mixer, 0, 3, active: false)));
        // Both cement parts and both spots are live from the start, and Flags(0, 0) gives two spot
        // markers that stay inactive.
        Carrying(5, Hook(mixer), new[] { "cement", "cement2" }, Flags(1, 1), Flags(1, 1), Flags(1, 1), Flags(0, 0));
        var cutter = Solid("GrassCutter", root, 0, 0, 120).AddComponent<grassHandler>();
        cutter.obj = Obj("Blade", cutter.gameObject);
        // Blade i stands at x = i % 20, z = 130 + i / 20: blade 1 is at (1, 130), blade 20 at (0,
        // 131) and blade 180 at (0, 139).
        for (int i = 1; i <= 180; i++) Solid("Grass" + i, root, i % 20, 0, 130 + i / 20, tag: "grass");

        // 6: the plates become 67 pieces; then the gate opens for the truck.
        var vehicles = Vehicles(6, "PlateCrane", "Truck");
        root = Root(6);
        Parts(6, 5, (2, Obj("PlateView", root, 60)), (3, Obj("PlateStack", root, 60)), (4, Visible("PlateLoad", vehicles[0], 0, 2)));
        // Flags() leaves this level with no spot markers at all.
        spots = Carrying(6, Hook(vehicles[0]), new[] { "Plates", "Roof" }, Flags(1, 0), Flags(1, 0), Flags(1, 0), Flags());
        Pieces(spots, "Plate", 67);
        var gate = Obj("Gate", root, 0, 0, 100).AddComponent<animationScript>();
        // Twelve visible pieces come first, then the inactive OpenSign as the thirteenth entry,
        // index 12.
        gate.obj = new[] { "Bolt1", "Bolt2", "Latch1", "Latch2", "Door1", "Door2", "Lamp1", "Lamp2", "Chain1", "Chain2", "Chain3", "Lock" }
            .Select(n => Visible(n, gate.gameObject)).Append(Obj("OpenSign", gate.gameObject, active: false)).ToArray();

        // 7: trees planted at seventeen triggers, and two parts carried on the tree truck's hook; then smart parking.
        vehicles = Vehicles(7, "TreeTruck", "Tractor");
        root = Root(7);
        Parts(7, 8, (0, Obj("ParkingLot", root, active: false)), (7, Obj("TreeSign", root)));
        // The arm rides on the tree truck, and its trees are children of the arm, one unit apart
        // along -z.
        var arm = Solid("Arm", vehicles[0], 0, 4, 4).AddComponent<TreePlacementHandler>();
        arm.trees = Row(17, i => Visible("Tree" + (i + 1), arm.gameObject, 0, 0, -i));
        arm.treesPick = Row(17, i => Obj("TreeSpot" + (i + 1), root, 10 * i, 0, 50));
        // Triggers are named "1" to "17" and tagged tree; only the first starts active, and Sign9
        // hangs on trigger "9".
        arm.trrigers = Row(17, i => Solid((i + 1).ToString(), root, 10 * i, 0, 48, i == 0, "tree"));
        Obj("Sign9", arm.trrigers[8], 0, 3);
        Carrying(7, Hook(vehicles[0]), new[] { "place1", "place2" }, Flags(1, 1), Flags(1, 1), Flags(1, 1), Flags());
        SmartParking(root);

        // 8: the loader drops the stone and the truck takes over; the breaker takes the bridge down.
        vehicles = Vehicles(8, "DumpTruck", "StoneLoader");
        root = Root(8);
        // Here the second vehicle, StoneLoader, starts active, while DumpTruck stays inactive as
        // Vehicles made it.
        vehicles[1].SetActive(true);
        Parts(8, 11, (0, Obj("Road", root, active: false)), (3, Obj("Sign", root, active: false)), (6, Visible("StoneMarker", root)),
            (8, Visible("Bridge1", root)), (9, Visible("Bridge2", root, active: false)), (10, Visible("Bridge3", root, active: false)));
        var stones = Solid("Bucket", root, 0, 2, 4).AddComponent<stonesHandler>();
        stones.Hand = Obj("Claw", stones.gameObject);
        stones.newPosition = Obj("StonePile", root, 20);
        // Visible adds no collider, so the stone gets its own box collider beside its Pick tag.
        var stone = Visible("Stone", root, 0, 0, 6);
        stone.tag = "Pick";
        stone.AddComponent<BoxCollider>();
        var breaker = Solid("Breaker", root, 0, 0, 70).AddComponent<Breakbridge>();
        // This is a second holder named Prefabs, since level 4 has one too; Host.Find chooses
        // between same-named objects by activity and list order.
        breaker.BreakPrefab = Visible("Debris", Obj("Prefabs", root, active: false));
        for (int i = 1; i <= 3; i++)
        {
            // Three Break-tagged sections stand at x 10, 20 and 30, z 80, each with a Beam and a
            // Rail child.
            var section = Visible("Section" + i, root, 10 * i, 0, 80);
            section.tag = "Break";
            section.AddComponent<BoxCollider>();
            Visible("Beam", section);
            Visible("Rail", section, 0, 1);
        }
        SmartParking(root);

        // 9: the mobile crane on the touch sticks carries the pillars and the dome.
        var crane9 = Vehicles(9, "MobileCrane")[0];
        root = Root(9);
        Parts(9, 2, (0, Obj("CraneView", crane9, 0, 10)), (1, Obj("Temple", root, 60)));
        var controls = crane9.AddComponent<normalMobileCraneControlls>();
        controls.body = Obj("Body", crane9, 0, 1).transform;
        // Boom hangs on Body, and Arm2 and Arm3 hang on Boom, so moving the body carries the whole
        // arm with it.
        controls.lBow = Obj("Boom", controls.body.gameObject, 0, 2).transform;
        controls.arm2 = Obj("Arm2", controls.lBow.gameObject, 0, 1).transform;
        controls.arm3 = Obj("Arm3", controls.lBow.gameObject, 0, 0.5f).transform;
        controls.minBody = -60;
        controls.maxBody = 60;
        controls.minArmEx = 2;
        controls.maxArmEx = 0.5f;
        controls.bodycontroll = "CraneTurn";
        controls.ArmEx = "CraneArm";
        // Three spots are made, with the first and third live. The eight pillar pieces are shared
        // by all three spots, and limits 4 and 8 are set only on the first two.
        spots = Carrying(9, Hook(crane9), new[] { "PlacePillars", "PlacePillars 2", "dome" }, Flags(1, 0, 1), Flags(1, 0, 1),
            Flags(1, 0, 1), Flags(1, 0, 1));
        Pieces(spots, "Pillar", 8);
        spots[0].limit = 4;
        spots[1].limit = 8;

        // 10: the tower crane and the mobile crane build 66 floor pieces; the racks; smart parking.
        vehicles = Vehicles(10, "Tower Crane", "Moblie Crane New");
        root = Root(10);
        vehicles[0].AddComponent<TrollyMovement>();
        Parts(10, 9, (0, Obj("TowerView", vehicles[0], 0, 30)), (1, Obj("Tower", root, 60)), (2, Obj("Jib", vehicles[0], 0, 40)),
            (3, Obj("MobileView", vehicles[1], 0, 10)), (8, Obj("Shelf", root, -60)));
        // Both parts are tagged live, but only the first spot's collider and the first part marker
        // are on, and both spot markers stay inactive.
        spots = Carrying(10, Hook(vehicles[0]), new[] { "place1", "place2" }, Flags(1, 1), Flags(1, 0), Flags(1, 0), Flags(0, 0));
        Pieces(spots, "Floor", 66);
        // Six visible racks get Animators, and six spots are stacked on RackFrame at y 0 to 5. The
        // camera is the one on Camera0 that GamePlay built.
        var racks = Obj("Racks", root, -60, 0, 10).AddComponent<rackshandler>();
        racks.rack = Obj("RackFrame", root, -60);
        racks.places = Row(6, i => Visible("Rack" + (i + 1), root, -70, 0, i));
        foreach (var r in racks.places) r.AddComponent<Animator>();
        racks.picks = Row(6, i => Obj("RackSpot" + (i + 1), racks.rack, 0, i));
        racks.cam = gm.cameras[0].GetComponent<Camera>();
        SmartParking(root);

        // 11 and 12: driving to the arrows.
        var truck = Vehicles(11, "Truck")[0];
        // Wheel i sits at x = i % 2 * 2 - 1 and z = i / 2 * 4 - 2, which puts wheels 1 to 4 at
        // (-1, -2), (1, -2), (-1, 2) and (1, 2).
        foreach (var w in Row(4, i => Obj("Wheel" + (i + 1), truck, i % 2 * 2 - 1, 0, i / 2 * 4 - 2)))
            w.AddComponent<WheelMover>().X = true;
        // Level 11 uses arrow set 0 with ten road arrows, the pointer in slot 0 and the
        // destination in slot 1. Level 12 uses set 4 with six arrows, the pointer in slot 3 and
        // the destination in slot 4, so its slots 0 to 2 are placeholders.
        Arrows(11, 0, 10, 0, 1);
        Vehicles(12, "Bus");
        Arrows(12, 4, 6, 3, 4);
        Visible("Signal", Root(12), 5, 3, 40).AddComponent<animationColorScript>();
        Obj("Entrance", Root(12), 0, 0, 45).AddComponent<enterance1>();
        lm.blocker = Row(2, i => Visible("Blocker" + (i + 1), Root(12), 4 * i, 1, 60));
    }

    static void SmartParking(GameObject root)
    {
        // Places one trigger at z -80 and eight machines along x 5 to 40 at z -90, each target six
        // units above its machine. Levels 7, 8 and 10 each get their own copy with the same names.
        Obj("SmartParking", root, 0, 0, -80).AddComponent<smartTrriger>();
        for (int i = 1; i <= 8; i++)
        {
            var machine = Visible("Machine" + i, root, 5 * i, 0, -90).AddComponent<SmartParkingHandler>();
            machine.target = Obj("MachineSpot" + i, root, 5 * i, 6, -90).transform;
        }
    }

    /// <summary>The arrow that faces the destination, and the road arrows set on their spots.</summary>
    static void Arrows(int level, int set, int count, int arrow, int destination)
    {
        var root = Root(level);
        // The pointer and destination go into the level's parts, with destination + 1 slots so the
        // destination comes last. The road arrows all start at the root's origin, while their
        // spots run along z at 0, 20, 40 and so on.
        var pointer = Visible("Arrow", root, 0, 5);
        pointer.AddComponent<UnityStandardAssets.Cameras.LookatTarget>();
        Parts(level, destination + 1, (arrow, pointer), (destination, Obj("Destination", root, 40, 0, 200)));
        lm.arrowM[set].arrows = Row(count, i => Visible("RoadArrow" + (i + 1), root));
        lm.arrowLocationSpawn[set].arrows = Row(count, i => Obj("ArrowSpot" + (i + 1), root, 0, 0.5f, 20 * i));
    }
}
