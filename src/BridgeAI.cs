/*
 * Drives the drop step of a carry-and-place mission. When a body tagged PlacingBody enters this
 * object's trigger, it is stored and btnDrop runs at once, releasing it and playing a sequence
 * chosen by Preferences.Instance.Level and pickCount. Those sequences tween pieces from the
 * placing array onto the matching poses in the picks array. The placeAnimation methods move them
 * one after another, chained through tween callbacks and halted by the static stop flag when
 * animationCount reaches limit; the thread animation methods start them all at once with staggered
 * delays. Small coroutines apply tags, active states, mesh visibility and parenting after a delay,
 * so the next stage opens in step with the camera and tweens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class BridgeAI : MonoBehaviour
{
    /// <summary>
    /// Which stage of the current level is being dropped; btnDrop branches on values 1 to 3, and
    /// threadAnimationwithlengthwithoutplace branches on 1 and 2 to pick the parent for its clones.
    /// </summary>
    public int pickCount = 1;
    /// <summary>
    /// Step added to delay after each piece in the thread animations; with 0.1, pieces start 0,
    /// 0.1, 0.2 s and so on after the call.
    /// </summary>
    public float add = 0.1f;
    /// <summary>
    /// Target poses: piece i in placing is tweened to the world rotation, world position and local
    /// scale of picks[i], so both arrays are always read with the same index.
    /// </summary>
    public GameObject[] picks;
    /// <summary>
    /// Pieces that get moved; any index passed to the animation methods must be valid in both this
    /// array and picks.
    /// </summary>
    public GameObject[] placing;
    private GameManager GM;
    private LogicRopeWithCoil LR;
    private LevelManager lm;
    public AttachOnCollision_QR2 AC;
    private SwitchControl sc;
    private SwitchVehicle sv;
    private MissionUI MUI;
    /// <summary>
    /// True from bridgeDisconnected until the next connect, successful placement or drop.
    /// </summary>
    private bool dropping = false;
    private bool consumed = false;
    /// <summary>
    /// Set once btnDrop has dropped a part, and cleared when the next part enters a drop spot, so
    /// pressing Drop again does not drop the same part twice.
    /// </summary>
    public static bool non_repeat = false;
    private Collider otherObj = null;
    public GameObject btnDropPart;
    public GameObject Parking;
    /// <summary>
    /// End count for the chained animations: when animationCount, after incrementing, equals limit,
    /// the static stop flag is set and the next chained call returns at once. The test is equality,
    /// so the count must land on limit exactly.
    /// </summary>
    public int limit = 0;
    /// <summary>
    /// Static, so it is shared by every BridgeAI; btnDrop clears it before starting a chain, and
    /// the chained methods set it when limit is hit.
    /// </summary>
    private static bool stop = false;
    private int level;
    public GameObject Prefab;
    /// <summary>
    /// Static index of the next piece in a chained animation; btnDrop seeds it with the stage's
    /// first index before each run.
    /// </summary>
    static int animationCount = 0;
    #region myVariableOfMine
    public AudioClip clipConnected,clipDisconnected;
    private AudioSource srcConnected,srcDisconnected;
    #endregion
    static int count = 0;
    static bool go = false;
    /// <summary>
    /// The body last seen entering the trigger with tag PlacingBody; btnDrop acts on it, so a drop
    /// needs a prior OnTriggerEnter.
    /// </summary>
    private GameObject placingBody;
    void Start()
    {
        // Two AudioSources are added at runtime so the connect and disconnect clips can play
        // independently of each other.
        srcConnected = gameObject.AddComponent<AudioSource>();
        srcConnected.clip = clipConnected;
        srcDisconnected = gameObject.AddComponent<AudioSource>();
        srcDisconnected.clip = clipDisconnected;
        GM = FindObjectOfType<GameManager>();
        lm = FindObjectOfType<LevelManager>();
        // SwitchControl, SwitchVehicle and MissionUI are looked up two seconds later in Lateget;
        // until then sc, sv and MUI are null, and btnDrop depends on them.
        Invoke("Lateget", 2);
        // Static fields keep their values across scene loads, so they are reset here for the new
        // run.
        go = false;
        count = 0;
        animationCount = 0;
        stop = false;
        // level is cached once here and used only by threadAnimationwithlength; btnDrop and the
        // other methods read Preferences.Instance.Level afresh.
        level = Preferences.Instance.Level;
    }
    void FixedUpdate()
    {
    }
    void Lateget()
    {
        sc = FindObjectOfType<SwitchControl>();
        sv = FindObjectOfType<SwitchVehicle>();
        MUI = FindObjectOfType<MissionUI>();
    }
    void bridgeConnected()
    {
        dropping = false;

        Debug.Log("Connected");
        #region myCode
        // Play is skipped while the clip is still sounding, so repeated connects do not restart
        // it.
        if (!srcConnected.isPlaying)
        {
            srcConnected.Play();
        }
        #endregion
    }
    void bridgeDisconnected()
    {
        dropping = true;
        Debug.Log("disconnected");
        #region myCode
        if (!srcDisconnected.isPlaying)
        {
            srcDisconnected.Play();
        }
        #endregion

    }
    void bridgePlacedSuccessfuly()
    {
        dropping = false;
        Debug.Log("placed");

    }
    #region BTN STUFF

    /// <summary>
    /// Guarded by non_repeat. OnTriggerEnter clears that flag and calls this method straight away,
    /// so the drop happens without a button press.
    /// </summary>
    public void btnDrop()
    {
        if (!non_repeat)
        {
            non_repeat = true;
            Debug.Log("Drop");
            // The pose is copied before placingBody is detached, giving this object's world
            // rotation and position as the default resting spot.
            Vector3 rot = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
            Vector3 pos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            // With no parent, level 4's DOLocalMove to a fixed point acts in world space; level 2
            // re-parents the body under this object before its own local tween.
            placingBody.transform.parent = null;
            // Only levels without their own branch below use this generic one-second move onto
            // this object's pose.
            if (Preferences.Instance.Level != 2 && Preferences.Instance.Level != 3 && Preferences.Instance.Level != 4 &&Preferences.Instance.Level!=6&& Preferences.Instance.Level !=9 && Preferences.Instance.Level != 10)
            {
                placingBody.transform.DORotate(rot, 1f);
                placingBody.transform.DOMove(pos, 1f);
            }
            // Retagging means the body no longer matches the PlacingBody test in OnTriggerEnter,
            // so it cannot start a second drop.
            placingBody.tag = "Un";
            if (Preferences.Instance.Level == 2)
            {
                // Level 2: the body becomes a child of this object, gets a 90° yaw at once through
                // the zero-length rotate, and slides to the local origin over one second. On
                // arrival the next stage opens: the next wall is tagged, the next pick collider
                // enabled, its guide shown and the briefing reopened at page 0.
                if (pickCount == 1)
                {
                    stop = false;
                    StartCoroutine(LateOnOFF(sv.PickAnimation[0], false, 0f));
                    placingBody.transform.SetParent(transform);
                    placingBody.transform.DOLocalMove(new Vector3(0, 0, 0), 1f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        StartCoroutine(lateTag(sv.placingWalls[1].gameObject, "PlacingBody", 0));

                        sv.picks[1].GetComponent<BoxCollider>().enabled = true;
                        StartCoroutine(LateOnOFF(sv.placingAnimation[1], true, 0f));
                        MUI.currentPage = 0;

                        MUI.btnOpenBriefing();

                    });
                    placingBody.transform.DOLocalRotate(new Vector3(0, 90, 0), 0).SetEase(Ease.Linear);
                    placingBody.transform.DOScale(new Vector3(1, 1, 1), 1f).SetEase(Ease.Linear);

                }
                if (pickCount == 2)
                {
                    StartCoroutine(LateOnOFF(sv.PickAnimation[1], false, 0f));
                    placingBody.transform.SetParent(transform);
                    placingBody.transform.DOLocalMove(new Vector3(0, 0, 0), 1f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        StartCoroutine(lateTag(sv.placingWalls[2].gameObject, "PlacingBody", 0));

                        sv.picks[2].GetComponent<BoxCollider>().enabled = true;
                        StartCoroutine(LateOnOFF(sv.placingAnimation[2], true, 0f));
                        MUI.currentPage = 0;
                        MUI.btnOpenBriefing();

                    });
                    placingBody.transform.DOLocalRotate(new Vector3(0, 90, 0), 0).SetEase(Ease.Linear);
                    placingBody.transform.DOScale(new Vector3(1, 1, 1), 1f).SetEase(Ease.Linear);
                }
                // The third stage ends the level-2 chain, so its completion callback opens
                // nothing; inside this level-2 branch the Level != 3 test always holds, so a
                // BoxCollider is always added.
                if (pickCount == 3)
                {
                    if (Preferences.Instance.Level != 3)
                    {
                        placingBody.AddComponent<BoxCollider>();

                    }
                    StartCoroutine(LateOnOFF(sv.PickAnimation[2], false, 0f));
                    placingBody.transform.SetParent(transform);
                    placingBody.transform.DOLocalMove(new Vector3(0, 0, 0), 1f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                    });
                    placingBody.transform.DOLocalRotate(new Vector3(0, 90, 0), 0).SetEase(Ease.Linear);
                    placingBody.transform.DOScale(new Vector3(1, 1, 1), 1f).SetEase(Ease.Linear);
                }
            }
            // Level 3: the camera frames part 1 from distance 60 at once, then after two seconds
            // returns to the player vehicle at distance 24. The same two-second delay gates the
            // next stage's tag, guide and mission text while the pieces tween into place.
            if (Preferences.Instance.Level == 3)
            {
                if (pickCount == 1)
                {
                    stop = false;
                    sv.PickAnimation[0].GetComponent<MeshRenderer>().enabled = false;
                    StartCoroutine(lm.LateFreeCamaraSet(sv.VehiclesParts[1], 0));
                    StartCoroutine(lm.LateFreeCamaradistanceset(60f, 0f));
                    StartCoroutine(lm.LateFreeCamaraSet(lm.playervehicles[2].Vehicles[0], 2));
                    StartCoroutine(lm.LateFreeCamaradistanceset(24, 2));
                    StartCoroutine(lateTag(sv.placingWalls[1].gameObject, "PlacingBody", 2));
                    sv.picks[1].GetComponent<BoxCollider>().enabled = true;
                    sv.placingAnimation[0].SetActive(false);
                    StartCoroutine(LateOnOFF(sv.placingAnimation[1], true, 2));
                    StartCoroutine(MeshOnOff(sv.PickAnimation[1], true, 2));
                    StartCoroutine(lm.lateMissionStatement(0, 2));
                    animationCount = 0;
                    // Worked range: start 0 and length 2 move placing[0] and placing[1]; stage 2
                    // below continues with indices 2 and 3.
                    threadAnimationwithlength(0, 1, 0, 2);

                }
                if (pickCount == 2)
                {
                    stop = false;
                    sv.PickAnimation[1].GetComponent<MeshRenderer>().enabled = false;
                    StartCoroutine(lm.LateFreeCamaradistanceset(60f, 0f));
                    StartCoroutine(lm.LateFreeCamaraSet(sv.VehiclesParts[1], 0));
                    sv.placingAnimation[1].SetActive(false);
                    stop = false;
                    animationCount = 2;
                    threadAnimationwithlength(2, 1, 2, 4);
                }
            }
            // Level 4: the vehicle is frozen, the body flies to a fixed point in half a second and
            // is hidden, and Prefab clones are built instead of moving placing pieces. Stage 1
            // fills picks 0 to 51 and stage 2 fills picks 52 to 93; in stage 1 the vehicle is
            // released and stage 2 opened nine seconds after arrival.
            if (Preferences.Instance.Level == 4)
            {
                if (pickCount == 1)
                {
                    stop = false;
                    StartCoroutine(lm.lateFreezVehicle(3, lm.playervehicles[3].Vehicles[0], 0, true));
                    sv.PickAnimation[0].SetActive(false);
                    placingBody.transform.DOLocalMove(new Vector3(89.5f, 15.4f, -215f), .5f).SetEase(Ease.Linear).OnComplete(() =>

                    {
                        placingBody.SetActive(false);
                        StartCoroutine(lm.LateFreeCamaraSet(sv.VehiclesParts[1], 0));
                        StartCoroutine(lm.LateFreeCamaradistanceset(60f, 0f));
                        StartCoroutine(lm.LateFreeCamaraSet(lm.playervehicles[3].Vehicles[0], 9));
                        StartCoroutine(lm.LateFreeCamaradistanceset(20, 10));
                        StartCoroutine(lateTag(sv.placingWalls[1].gameObject, "PlacingBody", 9f));
                        sv.picks[1].GetComponent<BoxCollider>().enabled = true;
                        sv.placingAnimation[0].SetActive(false);
                        StartCoroutine(LateOnOFF(sv.placingAnimation[1], true, 9));
                        StartCoroutine(LateOnOFF(sv.PickAnimation[1], true, 9));
                        StartCoroutine(lm.lateMissionStatement(0, 9));
                        StartCoroutine(lm.lateFreezVehicle(3, lm.playervehicles[3].Vehicles[0], 9, false));
                        animationCount = 0;
                        threadAnimationwithlengthwithoutplace(0, .5f, 0, 52);

                    });
                }
                if (pickCount == 2)
                {
                    stop = false;
                    sv.PickAnimation[1].SetActive(false);
                    StartCoroutine(lm.lateFreezVehicle(3, lm.playervehicles[3].Vehicles[0], 0, true));
                    placingBody.transform.DOLocalMove(new Vector3(89.5f, 15.4f, -215f), .5f).SetEase(Ease.Linear).OnComplete(() =>

                    {
                        placingBody.SetActive(false);
                        StartCoroutine(lm.LateFreeCamaradistanceset(60f, 0f));
                        StartCoroutine(lm.LateFreeCamaraSet(sv.VehiclesParts[1], 0));
                        sv.placingAnimation[1].SetActive(false);
                        stop = false;
                        animationCount = 52;
                        threadAnimationwithlengthwithoutplace(52, .5f, 52, 94);

                    });
                }
            }
            // Level 6 hides every RCCbtn image for either stage; only stage 1 has its own
            // sequence, in which game over is suppressed and 67 pieces are reparented under part 3
            // as they tween.
            if(Preferences.Instance.Level == 6)
            {
                for (int a = 0; a < GM.RCCbtn.Length; a++)
                {
                    GM.RCCbtn[a].GetComponent<Image>().enabled = false;
                }
                if (pickCount == 1)
                {
                    stop = false;
                    GM.notallowgameover = true;
                    sv.VehiclesParts[4].SetActive(false);
                    placingBody.transform.parent = null;
                    placingBody.transform.DOScale(new Vector3(1, 1, 1), 0).SetEase(Ease.Linear);
                    placingBody.transform.DOMove(new Vector3(-371.23f, 361.17f, -67.23f), .5f).SetEase(Ease.Linear).OnComplete(() =>
                   {
                       StartCoroutine(lm.LateFreeCamaraSet(sv.VehiclesParts[2], 0));
                       StartCoroutine(lm.LateFreeCamaradistanceset(17, 0f));
                       animationCount = 0;
                       threadAnimationwithlength(0, .5f, 0, 67);
                   });
                    placingBody.transform.DORotate(new Vector3(0,90,0), 0).SetEase(Ease.Linear);
                    
                }
            }
            // Level 9 uses the one-by-one chain: stage 1 starts at piece 0 and stage 2 at piece 4,
            // and each run stops when animationCount reaches limit.
            if (Preferences.Instance.Level == 9)
            {
                if (pickCount == 1)
                {
                    stop = false;
                    sv.PickAnimation[0].SetActive(false);
                    placingBody.transform.DOMove(new Vector3(-567.39f, 360.71f, -216.87f), 1f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        StartCoroutine(lateTag(sv.placingWalls[1].gameObject, "PlacingBody", 1f));
                        sv.picks[1].GetComponent<BoxCollider>().enabled = true;
                        sv.placingAnimation[0].SetActive(false);
                        StartCoroutine(LateOnOFF(sv.placingAnimation[1], true, 1));
                        StartCoroutine(LateOnOFF(sv.PickAnimation[1], true, 1));
                        animationCount=0;
                        placeAnimation(0);

                    });
                }
                if (pickCount == 2)
                {
                    stop = false;
                    sv.PickAnimation[1].SetActive(false);
                    placingBody.transform.DOMove(new Vector3(-567.39f, 360.71f, -216.87f), 1f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        sv.placingAnimation[1].SetActive(false);
                        stop = false;
                        animationCount = 4;
                        placeAnimation(4);
                    });
                }
            }
            // Level 10: the camera follows the body to a fixed point. Stage 1 tweens pieces 0 to 5
            // and schedules level10nextvehicle 4.5 seconds later; stage 2 hides the crane controls
            // and tweens pieces 6 to 65.
            if (Preferences.Instance.Level == 10)
            {
               
                if (pickCount == 1)
                {
                    stop = false;
                    sv.PickAnimation[0].SetActive(false);
                    StartCoroutine(lm.LateFreeCamaraSet(placingBody, 0));
                    StartCoroutine(lm.LateFreeCamaradistanceset(40f, 0));
                    
                    placingBody.transform.DOMove(new Vector3(-334.90f, 372.4f, -61.83f), 1f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        StartCoroutine(LateOnOFF(sv.placingAnimation[1], true, 4.5f));
                        StartCoroutine(LateOnOFF(sv.PickAnimation[1], true, 4.5f));
                        Invoke("level10nextvehicle", 4.5f);
                        animationCount = 0;
                        
                        threadAnimationwithlength(0, 1f, 0, 6);
                        


                    });
                }
                if (pickCount == 2)
                {
                    stop = false;
                    sv.PickAnimation[1].SetActive(false);
                    StartCoroutine(lm.LateFreeCamaraSet(placingBody, 0));
                    StartCoroutine(lm.LateFreeCamaradistanceset(40f, 0));
                    for (int a = 0; a < GM.CraneControlls.Length; a++)
                    {
                        GM.CraneControlls[a].SetActive(false);
                    }
                    placingBody.transform.DOMove(new Vector3(-334.90f, 372.4f, -61.83f), 1f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                       
                        
                        animationCount = 6;
                        threadAnimationwithlength(6,1f,6,66);

                    });
                }
            }
            // Removing this object's Rigidbody and BoxCollider, and the body's BoxCollider, ends
            // physics and trigger contact for this drop; Destroy takes effect at the end of the
            // frame.
            if (gameObject.GetComponent<Rigidbody>() != null)
            {
                Destroy(gameObject.GetComponent<Rigidbody>());
            }
            if (gameObject.GetComponent<BoxCollider>() != null)
            {
                Destroy(gameObject.GetComponent<BoxCollider>());
            }
            if (placingBody.gameObject.GetComponent<BoxCollider>()) Destroy(placingBody.gameObject.GetComponent<BoxCollider>());
            dropping = false;
            // Releases the carry state and reports the mission step done for every level, after
            // the level branch has started its tweens.
            AC.SetPicked(false);
            FindObjectOfType<MissionAI>().missionDone();
            Debug.Log("MissionDone");
            // Level 6 with a body named Plates also tweens pieces 0 to 3 after one second at 0.6
            // scale and opens the next stage immediately.
            if (Preferences.Instance.Level == 6 && placingBody.transform.name=="Plates")
            {
            
                StartCoroutine(level6animation(0,4, 1f));
                sv.picks[1].GetComponent<BoxCollider>().enabled = true;
                sv.placingWalls[1].tag = "PlacingBody";
                sv.placingAnimation[1].SetActive(true);
            }
            GM.PlaceSound();
        }


    }
    void late()
    {
        // When the body has no BoxCollider, one is added and passed straight to Destroy, so it
        // lasts only until the end of the frame.
        if (placingBody.gameObject.GetComponent<BoxCollider>() == null)
        {
            Destroy(placingBody.gameObject.AddComponent<BoxCollider>());
        }
    }
    /// <summary>
    /// Applies a tag after time seconds; btnDrop uses it so that an sv.placingWalls entry matches
    /// the PlacingBody test in OnTriggerEnter once the next stage is ready.
    /// </summary>
    IEnumerator lateTag(GameObject obj, string name, float time)
    {
        yield return new WaitForSeconds(time);
        obj.tag = name;
    }
    /// <summary>
    /// After time seconds, moves placing[start] through placing[end - 1] onto their picks over two
    /// seconds; scale is set to 0.6 at once rather than copied from the pick.
    /// </summary>
    IEnumerator level6animation(int start,int end,float time)
    {
        yield return new WaitForSeconds(time);
        for (int a = start; a < end; a++)
        {
            Vector3 rot = new Vector3(picks[a].transform.eulerAngles.x, picks[a].transform.eulerAngles.y, picks[a].transform.eulerAngles.z);
            Vector3 pos = new Vector3(picks[a].transform.position.x, picks[a].transform.position.y, picks[a].transform.position.z);
            Vector3 scale = new Vector3(picks[a].transform.localScale.x, picks[a].transform.localScale.y, picks[a].transform.localScale.z);

            placing[a].transform.DORotate(rot, 2f);
            placing[a].transform.DOMove(pos, 2f);
            placing[a].transform.DOScale(new Vector3(.6f, .6f, .6f), 0f);

        }
    }
    /// <summary>
    /// Adds a BoxCollider to obj two seconds after the call.
    /// </summary>
    IEnumerator lateBoxCollider(GameObject obj)
    {
        yield return new WaitForSeconds(2f);
        obj.gameObject.AddComponent<BoxCollider>();
    }
    /// <summary>
    /// Moves placing[index] to picks[index] in 0.25 s; its completion callback advances
    /// animationCount and calls this method again, so pieces move strictly one after another.
    /// Example with limit 4 from index 0: pieces 0 to 3 move, after the fourth one animationCount
    /// is 4, stop is set and the call for index 4 returns.
    /// </summary>
    public void placeAnimation(int index)
    {
        if (stop)
        {
            return;
        }
        if (Preferences.Instance.Level == 9)
        {
            // In level 9 the piece is also parented under part 1. WaitForSeconds(0) still yields,
            // so this happens on a later frame, after the world-space tweens have begun.
            StartCoroutine(delayChild(placing[index], sv.VehiclesParts[1], 0));
        }
        Vector3 rot = new Vector3(picks[index].transform.eulerAngles.x, picks[index].transform.eulerAngles.y, picks[index].transform.eulerAngles.z);
        Vector3 pos = new Vector3(picks[index].transform.position.x, picks[index].transform.position.y, picks[index].transform.position.z);
        Vector3 scale = new Vector3(picks[index].transform.localScale.x, picks[index].transform.localScale.y, picks[index].transform.localScale.z);

        placing[index].transform.DORotate(rot, .25f);
        placing[index].transform.DOMove(pos, .25f).OnComplete(()  =>
        {
            animationCount++;
            if(animationCount==limit)
            {
                stop = true;
            }
            placeAnimation(animationCount);
        });
        // Scale settles in 0.1 s while position and rotation take 0.25 s.
        placing[index].transform.DOScale(scale, 0.1f);
    }
    /// <summary>
    /// Same chain as placeAnimation, but with a caller-chosen duration and linear ease, and each
    /// piece is reparented under part 1 in level 5.
    /// </summary>
    public void placeAnimationspeed(int index, float speed)
    {
        if (stop)
        {
            return;
        }
        Vector3 rot = new Vector3(picks[index].transform.eulerAngles.x, picks[index].transform.eulerAngles.y, picks[index].transform.eulerAngles.z);
        Vector3 pos = new Vector3(picks[index].transform.position.x, picks[index].transform.position.y, picks[index].transform.position.z);
        Vector3 scale = new Vector3(picks[index].transform.localScale.x, picks[index].transform.localScale.y, picks[index].transform.localScale.z);
        if (Preferences.Instance.Level == 5)
        {
            placing[index].transform.parent = null;
            placing[index].transform.SetParent(sv.VehiclesParts[1].transform);
            
        }
        placing[index].transform.DORotate(rot, speed).SetEase(Ease.Linear);
        placing[index].transform.DOMove(pos, speed).SetEase(Ease.Linear).OnComplete(() =>
        {
            animationCount++;
            if (animationCount == limit)
            {
                stop = true;
            }
            placeAnimationspeed(animationCount, speed);
        });
        // Scale runs for the full duration except in level 6 stage 1, where it takes 0.1 s.
        if ((Preferences.Instance.Level == 6 && pickCount != 1) || Preferences.Instance.Level != 6)
        {
            placing[index].transform.DOScale(scale, speed);
        }
        else
        {
            placing[index].transform.DOScale(scale, 0.1f);
        }
    }
    /// <summary>
    /// Each step aims every piece from index to limit - 1 at the current target pose, with a 0.1 s
    /// delay and OutQuad ease, then recurses from placing[index]'s completion. Later pieces are
    /// thus pulled toward successive targets until each gets its own turn.
    /// </summary>
    public void newplaceAnimationspeed(int index, float speed)
    {
        if (stop)
        {
            return;
        }
        Vector3 rot = new Vector3(picks[index].transform.eulerAngles.x, picks[index].transform.eulerAngles.y, picks[index].transform.eulerAngles.z);
        Vector3 pos = new Vector3(picks[index].transform.position.x, picks[index].transform.position.y, picks[index].transform.position.z);
        Vector3 scale = new Vector3(picks[index].transform.localScale.x, picks[index].transform.localScale.y, picks[index].transform.localScale.z);
        for (int a=index;a<limit;a++)
        {
            placing[a].transform.DORotate(rot, speed).SetEase(Ease.OutQuad).SetDelay(0.1f);
            placing[a].transform.DOMove(pos, speed).SetEase(Ease.OutQuad).SetDelay(0.1f);
        }

        placing[index].transform.DORotate(rot, speed).SetEase(Ease.OutQuad).SetDelay(0.1f);
        placing[index].transform.DOMove(pos, speed).SetEase(Ease.OutQuad).SetDelay(0.1f).OnComplete(() =>
        {
            animationCount++;
            if (animationCount == limit)
            {
                stop = true;
            }
            newplaceAnimationspeed(animationCount, speed);
        });
        if ((Preferences.Instance.Level == 6 && pickCount != 1) || Preferences.Instance.Level != 6)
        {
            placing[index].transform.DOScale(scale, speed);
        }
        else
        {
            placing[index].transform.DOScale(scale, 0.1f);
        }
    }

    #endregion
    #region rayCaster
    /// <summary>
    /// Only a collider tagged PlacingBody starts a drop. It is stored, the drop button shows a fill
    /// from 0 to 1 over one second and then hides, and non_repeat is cleared just before btnDrop
    /// runs, so the drop happens at once while the button only shows it.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {

        Debug.Log("EnterDrop" + collider.gameObject.tag);

        if (collider.gameObject.tag == "PlacingBody")
        {
            Debug.Log("Enter PlacingBody");
            FindObjectOfType<GameManager>().hangedBridge = gameObject;
            Debug.Log("Enter ");
            placingBody = collider.gameObject;
            GM.DropBtn.SetActive(true);
            // The zero-length fill resets the image to empty before the one-second fill starts.
            GM.DropFilledImage.DOFillAmount(0, 0);
            GM.DropFilledImage.DOFillAmount(1, 1).OnComplete(() =>
            {
                GM.DropBtn.SetActive(false);
            });
            go = true;
            non_repeat = false;
            btnDrop();
        }
    }

    /// <summary>
    /// Leaving any collider clears go, whatever its tag.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        go = false;
    }
    /// <summary>
    /// Parents child under parent after time seconds.
    /// </summary>
    IEnumerator LateChild(GameObject parent, GameObject child, float time)
    {
        yield return new WaitForSeconds(time);
        child.transform.parent = parent.transform;
        Debug.Log("cHILD");
    }
    /// <summary>
    /// Sets up the next vehicle for level 9: switches vehicle and cameras, enables parts 0, 1 and
    /// 17 and wall 5, sets a weight on the second vehicle and hides the third-stage guides. It also
    /// restores the RCC button images and hides the tower buttons.
    /// </summary>
    void LateLevel9Swtich()
    {
        Debug.Log("Count");
        sc.SwitchVehicle();
        GM.freeLookCamera.SetActive(false);
        GM.RCCcamera.SetActive(true);
        sv.VehiclesParts[0].SetActive(true);
        sv.VehiclesParts[1].SetActive(true);
        StartCoroutine(lm.VehicleWeight(7500, 0.5f, lm.playervehicles[8].Vehicles[1], 0));
        sv.placingWalls[5].SetActive(true);
        sv.PickAnimation[2].SetActive(false);
        sv.placingAnimation[2].SetActive(false);
        // Each arrow in arrowM[2] is put back on the pose of the matching spawn marker, so the
        // spawn set needs at least as many arrows.
        for (int a = 0; a < lm.arrowM[2].arrows.Length; a++)
        {
            lm.arrowM[2].arrows[a].transform.position = lm.arrowLocationSpawn[2].arrows[a].transform.position;
            lm.arrowM[2].arrows[a].transform.rotation = lm.arrowLocationSpawn[2].arrows[a].transform.rotation;
        }
        sv.VehiclesParts[17].SetActive(true);
        for (int a = 0; a < GM.RCCbtn.Length; a++)
        {
            GM.RCCbtn[a].GetComponent<Image>().enabled = true;
        }
        for (int a = 0; a < GM.towerbtns.Length; a++)
        {
            GM.towerbtns[a].SetActive(false);
        }
    }
    /// <summary>
    /// Sets obj active or inactive after time seconds; btnDrop uses it to show the next stage's
    /// guides in step with camera moves.
    /// </summary>
    IEnumerator LateOnOFF(GameObject obj, bool value, float time)
    {
        yield return new WaitForSeconds(time);
        obj.SetActive(value);
    }
    /// <summary>
    /// Running start delay shared by the thread animations. It is not reset here, so a second call
    /// continues from the last value: after six pieces with add 0.1, the next piece starts at 0.6
    /// s.
    /// </summary>
    public float delay=0f;
    /// <summary>
    /// Starts all tweens in one loop, each with a start delay add seconds later than the one
    /// before, so pieces move in an overlapping wave rather than waiting for each other. index
    /// advances with a, every caller passes index equal to start, and length is the exclusive end.
    /// </summary>
    public void threadAnimationwithlength(int index,float speed,int start,int length)
    {
        
        for (int a = start; a <length; a++)
        {
            // In levels 6 and 10 each piece is reparented under a vehicle part before tweening;
            // the world-space move and rotate still end on the pick's world pose.
            if (level == 6)
            {
                print("level6");
                placing[index].transform.parent = null;
                placing[index].transform.SetParent(sv.VehiclesParts[3].transform);
            }
            if (level == 10)
            {
                placing[index].transform.parent = null;
                placing[index].transform.SetParent(sv.VehiclesParts[1].transform);
            }
            
            // Target values are read from picks when the tween is created, so moving a pick
            // afterwards does not change where the piece lands.
            placing[index].transform.DORotate(picks[index].transform.eulerAngles, speed).SetDelay(delay);
            placing[index].transform.DOMove(picks[index].transform.position, speed).SetDelay(delay);
            placing[index].transform.DOScale(picks[index].transform.localScale, speed).SetDelay(delay);
            index++;
            delay += add ;
            
            
        }
       
    }
    /// <summary>
    /// Level 4 variant: instead of moving existing pieces, it instantiates Prefab under part 2 in
    /// stage 1 or part 3 in stage 2 for each pick from start to length - 1. It adds a BoxCollider
    /// to each and lets clone move it after its staggered delay.
    /// </summary>
    public void threadAnimationwithlengthwithoutplace(int index, float speed, int start, int length)
    {
        GameObject temp=null;
        for (int a = start; a < length; a++)
        {
            if(pickCount==1)
            {
                temp = Instantiate(Prefab, sv.VehiclesParts[2].transform);
            }
            if(pickCount==2)
            {
                temp = Instantiate(Prefab,sv.VehiclesParts[3].transform);
            }
            temp.AddComponent<BoxCollider>();
            StartCoroutine(clone(index,speed,temp,delay));
            index++;
            delay += add;
            
        }
    }
    /// <summary>
    /// Waits its delay, then tweens the clone onto picks[index], copies that pick's material and
    /// activates the clone, so each clone takes both pose and look from its pick.
    /// </summary>
    IEnumerator clone(int index,float speed,GameObject go,float time)
    {
        yield return new WaitForSeconds(time);
        go.transform.DORotate(picks[index].transform.eulerAngles, speed);
        go.transform.DOMove(picks[index].transform.position, speed);
        go.transform.DOScale(picks[index].transform.localScale, speed);
        go.transform.GetComponent<MeshRenderer>().material = picks[index].GetComponent<MeshRenderer>().material;
        go.gameObject.SetActive(true);
    }
    /// <summary>
    /// Reparents placing under parent after time seconds; SetParent keeps the world pose by
    /// default, so the object does not jump.
    /// </summary>
    public IEnumerator delayChild(GameObject placing,GameObject parent ,float time)
    {
        yield return new WaitForSeconds(time);
        placing.transform.parent = null;
        placing.transform.SetParent(parent.transform);
    }
    /// <summary>
    /// Toggles only the MeshRenderer, leaving the object and its scripts active.
    /// </summary>
    IEnumerator MeshOnOff(GameObject placing, bool value, float time)
    {
        yield return new WaitForSeconds(time);
        placing.GetComponent<MeshRenderer>().enabled = value;
    }
    /// <summary>
    /// Level 10 handover: fades a black screen in over one second. While the screen is black it
    /// moves the camera to part 3, shows the stage 2 guides, enables the next pick collider and the
    /// crane controls, and hides the tower buttons. After a one-second hold it fades out over one
    /// second and reopens the briefing at page 0.
    /// </summary>
    void level10nextvehicle()
    {
        sv.placingWalls[0].SetActive(false);
        // The zero-length fade sets alpha to 0 before the screen is activated, so it does not
        // flash at its old alpha.
        GM.BlackScreen.DOFade(0, 0);
        GM.BlackScreen.gameObject.SetActive(true);

        GM.BlackScreen.DOFade(1, 1).OnComplete(() =>
         {
            
            StartCoroutine(lm.LateFreeCamaraSet(sv.VehiclesParts[3], 0));
            StartCoroutine(lm.LateFreeCamaradistanceset(25, 0));
            StartCoroutine(LateOnOFF(sv.placingAnimation[1], true, 0));
                StartCoroutine(LateOnOFF(sv.PickAnimation[1], true, 0));
                sv.picks[1].GetComponent<BoxCollider>().enabled = true;
            for(int a=0;a<GM.CraneControlls.Length;a++)
            {
                GM.CraneControlls[a].SetActive(true);
            }
            for(int a=0;a<GM.towerbtns.Length;a++)
            {
                GM.towerbtns[a].SetActive(false);
            }
            GM.BlackScreen.DOFade(0, 1f).SetDelay(1f).OnComplete(() =>
            {
                
                GM.BlackScreen.gameObject.SetActive(false);
                MUI.currentPage = 0;
                MUI.btnOpenBriefing();
            });
            

        });
        

            

        

            
    }
    #endregion
}
