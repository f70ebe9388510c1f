/*
 * Sets up the running level from the 1-based level number in Preferences.Instance.Level. Start
 * enables that level's root object. It then defers to SwitchLevel for per-level camera, vehicle
 * and arrow setup, while SetVehicleSpawn places and configures a chosen vehicle by index. The
 * other methods are delayed coroutines and DOTween chains that fade gm.BlackScreen, open MissionUI
 * briefings, swap scene parts and change Rigidbody physics. Levels, playervehicles and
 * playerSpawns are parallel arrays indexed at level - 1, while sv, arrowM and arrowLocationSpawn
 * are indexed by fixed positions chosen per level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DarkArtsStudios.ScreenshotCreator;
public class LevelManager : MonoBehaviour
{

    /// <summary>
    /// Needs at least two entries, because allowtrain rotates blocker[0] and blocker[1].
    /// </summary>
    public GameObject[] blocker;






    /// <summary>
    /// Wrapper struct so each level row can hold its own array in the Inspector, since Unity does
    /// not serialize nested arrays directly; the other structs below follow the same pattern.
    /// </summary>
    [System.Serializable]
    public struct playerVehicles
    {
        public GameObject[] Vehicles;
    }
    [System.Serializable]
    public struct arrowSpawn
    {
        public GameObject[] arrows;
    }
    [System.Serializable]
    public struct arrowMaterial
    {
        public GameObject[] arrows;
    }
    [System.Serializable]
    public struct Spawns
    {
        public GameObject[] VehiclesSpawns;
    }
    /// <summary>
    /// One root object per level, enabled in Start at index level - 1, so level 1 uses Levels[0].
    /// </summary>
    public GameObject[] Levels;
    /// <summary>
    /// Read as playervehicles[level - 1].Vehicles[vehicleIndex], and must line up entry for entry
    /// with playerSpawns so each vehicle has a matching spawn transform.
    /// </summary>
    public playerVehicles[] playervehicles;
    public Spawns[] playerSpawns;
    public arrowSpawn[] arrowLocationSpawn;
    public arrowMaterial[] arrowM;
    /// <summary>
    /// 1-based level number copied from Preferences in Start; SetVehicleSpawn builds its array
    /// indices from it.
    /// </summary>
    int curLevel;
    [Header("Only for Testing Levels")]
    public bool testLevel;
    /// <summary>
    /// Read only when testLevel is set, and then also written into Preferences so code reading
    /// Preferences.Instance.Level sees the test level too.
    /// </summary>
    public int testLevelNum = 1;

    public SwitchControl sc;
    /// <summary>
    /// Indexed by fixed positions per level (sv[0] in level 1, sv[4] in level 5, sv[10] in level
    /// 11), and VehiclesParts indices are positional as well, so reordering either array in the
    /// scene changes which objects these methods touch.
    /// </summary>
    public SwitchVehicle[] sv;// All  vehcile of switch class
    GameManager gm;

    MissionUI MUI;


    /// <summary>
    /// Turns both blockers to 90° on local Z over 0.5 s; the two tweens run in parallel and the
    /// method returns immediately.
    /// </summary>
    public void allowtrain()
    {
        blocker[0].transform.DOLocalRotate(new Vector3(0f, 0f, 90f), 0.5f);
        blocker[1].transform.DOLocalRotate(new Vector3(0f, 0f, 90f), 0.5f);



    }


    void Start()
    {
        Debug.Log("Level:" + Preferences.Instance.Level);

        // The public sc field is overwritten with the SwitchControl found in the scene, replacing
        // any Inspector assignment.
        sc = FindObjectOfType<SwitchControl>();

        MUI = FindObjectOfType<MissionUI>();

        if (testLevel)
        {
            curLevel = testLevelNum;
            Preferences.Instance.Level = testLevelNum;
        }
        else
        {
            curLevel = Preferences.Instance.Level;

        }
        // Reassigned from Preferences in both cases; because the test branch wrote testLevelNum
        // into Preferences, both paths end with the same value.
        curLevel = Preferences.Instance.Level;

        // With 1-based levels, level 1 enables Levels[0]; a stored level of 0 or above
        // Levels.Length makes this index throw.
        Levels[curLevel - 1].SetActive(true);

        Debug.Log("level " + Preferences.Instance.Level);
        // gm must be assigned before SwitchLevel runs, since most of its cases read gm's cameras.
        gm = FindObjectOfType<GameManager>();
        // Invoked by method name with zero delay, so SwitchLevel runs outside Start; renaming
        // SwitchLevel breaks this string lookup without a compile error.
        Invoke("SwitchLevel", 0);

    }



    /// <summary>
    /// Moves VehiclesParts[2] of sv[0] through four waypoints, each move 2 s long and started from
    /// the previous OnComplete, then schedules Late: 3 s wait + 4 × 2 s + 2 s means Late runs 13 s
    /// after the coroutine starts.
    /// </summary>
    IEnumerator TajMehalCameraAnimation()
    {

        yield return new WaitForSeconds(3f);
        sv[0].VehiclesParts[2].transform.DOLocalMove(new Vector3(-170.26f, 315.95f, 233.17f), 2f).OnComplete(() =>
        {
            sv[0].VehiclesParts[2].transform.DOLocalMove(new Vector3(-168.6f, 317.1f, 277.9f), 2f).OnComplete(() =>
            {
                sv[0].VehiclesParts[2].transform.DOLocalMove(new Vector3(-168.6f, 335.5f, 277.9f), 2f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    sv[0].VehiclesParts[2].transform.DOLocalMove(new Vector3(-168.6f, 335.5f, 317.3f), 2f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        Invoke("Late", 2f);

                    });
                });
            });

            // Started when the first move completes, so the tilt runs alongside the second move
            // rather than after it.
            sv[0].VehiclesParts[2].transform.DOLocalRotate(new Vector3(10.95f, 0, 1f), 2f).SetEase(Ease.Linear);
        }).SetEase(Ease.Linear);



    }

    /// <summary>
    /// Fades to black over 1 s, swaps parts and control sets while the screen is fully black, then
    /// fades back over 1 s and opens briefing page 1.
    /// </summary>
    void Late()
    {
        gm.BlackScreen.gameObject.SetActive(true);
        // Snaps alpha to 0 so the fade-in below always starts from transparent, whatever alpha was
        // left from an earlier fade.
        gm.BlackScreen.DOFade(0, 0);

        gm.BlackScreen.DOFade(1, 1).OnComplete(() =>
        {
            gm.BlackScreen.DOFade(0, 1).OnComplete(() =>
            {
                // Closes and reopens the briefing with currentPage set in between so the reopened
                // briefing uses page 1.
                MUI.btnCloseBriefing();
                MUI.currentPage = 1;
                MUI.btnOpenBriefing();
                gm.BlackScreen.gameObject.SetActive(false);

            });
            // These changes run at full black, 1 s in, so the player never sees the part swap or
            // the button changes happen.
            sv[0].VehiclesParts[1].SetActive(true);
            sv[0].VehiclesParts[0].SetActive(false);

            for (int i = 0; i < gm.EXBtnControlls.Length; i++)
            {
                gm.EXBtnControlls[i].SetActive(false);

            }
            for (int i = 0; i < gm.CraneControlls.Length; i++)
            {
                gm.CraneControlls[i].SetActive(false);

            }
            for (int i = 0; i < gm.RCCbtn.Length; i++)
            {
                gm.RCCbtn[i].GetComponent<UnityEngine.UI.Image>().enabled = true;

            }
            for (int i = 0; i < gm.towerbtns.Length; i++)
            {
                gm.towerbtns[i].SetActive(false);

            }
            sc.SwitchVehicle();
        });
    }
    /// <summary>
    /// Waits time seconds, then opens the briefing at page number; must be started with
    /// StartCoroutine to do anything.
    /// </summary>
    public IEnumerator lateMissionStatement(int number, float time)
    {
        yield return new WaitForSeconds(time);
        MUI.currentPage = number;
        MUI.btnOpenBriefing();

    }
    /// <summary>
    /// Swings obj's local Y rotation to value1 and then to value2, 0.5 s each, and restarts itself
    /// with no wait, giving a 1 s back-and-forth loop with no exit condition in this code.
    /// </summary>
    IEnumerator handanimation(GameObject obj, float time, float value1, float value2)
    {
        yield return new WaitForSeconds(time);

        obj.transform.DOLocalRotate(new Vector3(0, value1, 0), 0.5f).SetEase(Ease.Linear).OnComplete(() =>
        {
            obj.transform.DOLocalRotate(new Vector3(0, value2, 0), 0.5f).SetEase(Ease.Linear).OnComplete(() =>
            {

                StartCoroutine(handanimation(obj, 0f, value1, value2));


            });

        });



    }


    /// <summary>
    /// Per-level setup keyed on Preferences.Instance.Level; a level with no case does nothing here.
    /// Most cases only call sc.SwitchVehicle, while levels 1, 2, 5, 11 and 12 also set cameras,
    /// activate parts or place arrows.
    /// </summary>
    void SwitchLevel()
    {
        switch (Preferences.Instance.Level)
        {
            case 1:
                {
                    // Level 1 uses the free-look camera on sv[0]'s part 4, with a 40-unit
                    // wall-clip distance and up to 90° tilt.
                    gm.RCCcamera.SetActive(false);
                    gm.freeLookCamera.SetActive(true);
                    gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(sv[0].VehiclesParts[4].transform);
                    gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().closestDistance = 40;
                    gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().m_TiltMax = 90;

                    sv[0].VehiclesParts[11].GetComponent<UnityEngine.UI.Image>().enabled = false;
                    sv[0].VehiclesParts[17].SetActive(false);

                    // Part 4 is switched back on after 2 s, and for level 1 ObjectonOff also
                    // points the free-look camera at it again.
                    StartCoroutine(ObjectonOff(sv[0].VehiclesParts[4], true, 2));


                }
                break;
            case 4:
                {
                    sc.SwitchVehicle();

                }
                break;
            case 2:
                {


                    // Level 2 activates its first vehicle directly instead of going through
                    // sc.SwitchVehicle.
                    playervehicles[1].Vehicles[0].SetActive(true);

                    gm.RCCcamera.SetActive(false);
                    gm.freeLookCamera.SetActive(true);
                    gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(playervehicles[1].Vehicles[0].transform);
                    gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().closestDistance = 40;
                    gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().m_TiltMax = 90;
                    sv[1].VehiclesParts[0].SetActive(false);


                }
                break;
            case 3:
                {
                    sc.SwitchVehicle();

                }
                break;
            case 5:
                {
                    sc.SwitchVehicle();
                    sv[4].VehiclesParts[1].SetActive(true);

                }
                break;
            case 6:
                {
                    sc.SwitchVehicle();


                }
                break;
            case 7:
                {
                    sc.SwitchVehicle();

                }
                break;
            case 8:
                {
                    sc.SwitchVehicle();

                }
                break;
            case 9:
                {
                    sc.SwitchVehicle();

                }
                break;
            case 10:
                {
                    sc.SwitchVehicle();
                    // Level 10 calls SwitchVehicle twice, unlike the single call in the other
                    // cases.
                    sc.SwitchVehicle();

                }
                break;
            case 11:
                {
                    sc.SwitchVehicle();
                    sv[10].VehiclesParts[0].SetActive(true);
                    sv[10].VehiclesParts[1].SetActive(true);
                    // After 2 s, part 0's LookatTarget starts aiming at part 1.
                    StartCoroutine(LateArrowSet(sv[10].VehiclesParts[0], sv[10].VehiclesParts[1], 2));
                    // Level 11's vehicle gets mass 7500 and drag 0.5 at once, without the
                    // VehicleWeight delay used in SetVehicleSpawn.
                    playervehicles[10].Vehicles[0].GetComponent<Rigidbody>().drag = 0.5f;
                    playervehicles[10].Vehicles[0].GetComponent<Rigidbody>().mass = 7500f;




                    // The count is fixed at 10, so arrowM[0] and arrowLocationSpawn[0] each need
                    // at least 10 entries; each arrow copies the world position and rotation of
                    // its matching spawn.
                    for (int i = 0; i < 10; i++)
                    {
                        arrowM[0].arrows[i].transform.position = arrowLocationSpawn[0].arrows[i].transform.position;
                        arrowM[0].arrows[i].transform.rotation = arrowLocationSpawn[0].arrows[i].transform.rotation;
                    }


                }
                break;
            case 12:
                {
                    sc.SwitchVehicle();
                    sv[11].VehiclesParts[3].SetActive(true);
                    playervehicles[11].Vehicles[0].GetComponent<Rigidbody>().drag = 0.5f;
                    playervehicles[11].Vehicles[0].GetComponent<Rigidbody>().mass = 7500f;
                    StartCoroutine(LateArrowSet(sv[11].VehiclesParts[3], sv[11].VehiclesParts[4], 2));


                    // The count comes from arrowM[4], so arrowLocationSpawn[4] must be at least as
                    // long.
                    for (int i = 0; i < arrowM[4].arrows.Length; i++)
                    {
                        arrowM[4].arrows[i].transform.position = arrowLocationSpawn[4].arrows[i].transform.position;
                        arrowM[4].arrows[i].transform.rotation = arrowLocationSpawn[4].arrows[i].transform.rotation;
                    }


                }
                break;











        }
    }

    /// <summary>
    /// Hides the images of RCCbtn[2] and RCCbtn[3] and moves RCCbtn[1] to where RCCbtn[3] sits;
    /// RCCbtn needs at least four entries.
    /// </summary>
    void lateChange()
    {
        Debug.Log("Enter hain");
        gm.RCCbtn[2].GetComponent<UnityEngine.UI.Image>().enabled = false;
        gm.RCCbtn[3].GetComponent<UnityEngine.UI.Image>().enabled = false;
        gm.RCCbtn[1].transform.position = gm.RCCbtn[3].transform.position;

    }

    /// <summary>
    /// Activates vehicle currentVehcile of the current level, moves it to the spawn with the same
    /// index, and hands it to RCC_Camera. The level branches below then set the camera and physics;
    /// levels 11 and 12 have no branch and keep only this placement.
    /// </summary>
    public void SetVehicleSpawn(int currentVehcile)
    {
        Debug.Log("currentVehcile" + currentVehcile);
        playervehicles[curLevel - 1].Vehicles[currentVehcile].SetActive(true);
        playervehicles[curLevel - 1].Vehicles[currentVehcile].transform.position = playerSpawns[curLevel - 1].VehiclesSpawns[currentVehcile].transform.position;
        playervehicles[curLevel - 1].Vehicles[currentVehcile].transform.rotation = playerSpawns[curLevel - 1].VehiclesSpawns[currentVehcile].transform.rotation;
        gm.RCCcamera.GetComponent<RCC_Camera>().SetPlayerCar(playervehicles[curLevel - 1].Vehicles[currentVehcile]);

        // The branches test Preferences.Instance.Level while the indices use curLevel; Start made
        // these equal.
        if (Preferences.Instance.Level == 2)
        {
            playervehicles[curLevel - 1].Vehicles[currentVehcile].GetComponent<RCC_CarControllerV3>().enabled = true;
            // The RCC camera is switched off right after receiving the car, so in this level the
            // player views it through the free-look camera.
            gm.RCCcamera.SetActive(false);
            gm.freeLookCamera.SetActive(true);
            gm.RCCcamera.GetComponent<RCC_Camera>().SetPlayerCar(playervehicles[curLevel - 1].Vehicles[currentVehcile]);

            // Level 2's vehicle ends with mass 2500 and drag 0.5, applied after the coroutine's
            // wait.
            StartCoroutine(VehicleWeight(2500f, 0.5f, playervehicles[curLevel - 1].Vehicles[currentVehcile], 0f));
        }
        if (Preferences.Instance.Level == 1)
        {
            gm.RCCcamera.SetActive(false);
            gm.freeLookCamera.SetActive(true);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(playervehicles[curLevel - 1].Vehicles[currentVehcile].transform);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().closestDistance = 25;
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().m_TiltMax = 90;
            StartCoroutine(VehicleWeight(7500f, 1f, playervehicles[curLevel - 1].Vehicles[currentVehcile], 0f));
            for (int i = 0; i < gm.EXBtnControlls.Length; i++)
            {
                gm.EXBtnControlls[i].SetActive(true);
            }

            sv[0].VehiclesParts[11].GetComponent<UnityEngine.UI.Image>().enabled = true;
        }
        if (Preferences.Instance.Level == 4)
        {
            gm.RCCcamera.SetActive(false);
            gm.freeLookCamera.SetActive(true);
            // Levels 3 to 8 aim the camera at Vehicles[0] whatever index was spawned; for example,
            // level 3 with index 1 places playervehicles[2].Vehicles[1] but follows
            // playervehicles[2].Vehicles[0].
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(playervehicles[3].Vehicles[0].transform);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().closestDistance = 20;
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().m_TiltMax = 90;
            StartCoroutine(VehicleWeight(5500f, 0.5f, playervehicles[curLevel - 1].Vehicles[currentVehcile], 0f));
        }
        if (Preferences.Instance.Level == 3)
        {
            gm.RCCcamera.SetActive(false);
            gm.freeLookCamera.SetActive(true);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(playervehicles[2].Vehicles[0].transform);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().closestDistance = 24;
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().m_TiltMax = 90;
            StartCoroutine(VehicleWeight(5500f, 0.5f, playervehicles[curLevel - 1].Vehicles[currentVehcile], 0f));
        }
        if (Preferences.Instance.Level == 5)
        {
            gm.RCCcamera.SetActive(false);
            gm.freeLookCamera.SetActive(true);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(playervehicles[4].Vehicles[0].transform);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().closestDistance = 20;
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().m_TiltMax = 90;
            StartCoroutine(VehicleWeight(5500f, 0.5f, playervehicles[curLevel - 1].Vehicles[currentVehcile], 0f));
        }
        if (Preferences.Instance.Level == 6)
        {
            gm.RCCcamera.SetActive(false);
            gm.freeLookCamera.SetActive(true);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(playervehicles[5].Vehicles[0].transform);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().closestDistance = 20;
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().m_TiltMax = 90;
            StartCoroutine(VehicleWeight(5500f, 0.5f, playervehicles[curLevel - 1].Vehicles[currentVehcile], 0f));
        }
        if (Preferences.Instance.Level == 7)
        {
            gm.RCCcamera.SetActive(false);
            gm.freeLookCamera.SetActive(true);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(playervehicles[6].Vehicles[0].transform);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().closestDistance = 20;
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().m_TiltMax = 90;
            StartCoroutine(VehicleWeight(5500f, 0.5f, playervehicles[curLevel - 1].Vehicles[currentVehcile], 0f));
        }
        if (Preferences.Instance.Level == 8)
        {
            gm.RCCcamera.SetActive(false);
            gm.freeLookCamera.SetActive(true);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(playervehicles[7].Vehicles[0].transform);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().closestDistance = 20;
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().m_TiltMax = 90;
            StartCoroutine(VehicleWeight(5500f, 0.4f, playervehicles[curLevel - 1].Vehicles[currentVehcile], 0f));
        }
        if (Preferences.Instance.Level == 9)
        {
            gm.RCCcamera.SetActive(false);
            gm.freeLookCamera.SetActive(true);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(sv[8].VehiclesParts[0].transform);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().closestDistance = 18;
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().m_TiltMax = 90;
            // Level 9 turns the vehicle's RCC controller off and follows sv[8]'s part 0 instead of
            // the vehicle.
            playervehicles[curLevel - 1].Vehicles[currentVehcile].GetComponent<RCC_CarControllerV3>().enabled = false;
            StartCoroutine(VehicleWeight(5500f, 0.5f, playervehicles[curLevel - 1].Vehicles[currentVehcile], 0f));
        }
        if (Preferences.Instance.Level == 10)
        {
            gm.RCCcamera.SetActive(false);
            gm.freeLookCamera.SetActive(true);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(sv[9].VehiclesParts[0].transform);
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().closestDistance = 40;
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().m_TiltMax = 90;
            sv[9].VehiclesParts[2].transform.localEulerAngles = new Vector3(0, 0, 0);
            // In level 10, the mass and drag change applies only when the spawned vehicle's
            // GameObject name matches this exact string, so renaming the object in the scene
            // disables it.
            if (playervehicles[curLevel - 1].Vehicles[currentVehcile].name == "Moblie Crane New")
            {
                StartCoroutine(VehicleWeight(5500f, 0.5f, playervehicles[curLevel - 1].Vehicles[currentVehcile], 0f));
            }
        }


    }
    /// <summary>
    /// After time seconds, sets the RCC camera's follow distance and height.
    /// </summary>
    public IEnumerator RCCcameraSetting(float distance, float height, float time)
    {

        yield return new WaitForSeconds(time);
        gm.RCCcamera.GetComponent<RCC_Camera>().distance = distance;
        gm.RCCcamera.GetComponent<RCC_Camera>().height = height;

    }

    /// <summary>
    /// Applies mass and drag to veh's Rigidbody after time seconds, not during the StartCoroutine
    /// call.
    /// </summary>
    public IEnumerator VehicleWeight(float mass, float drag, GameObject veh, float time)
    {

        yield return new WaitForSeconds(time);
        veh.GetComponent<Rigidbody>().mass = mass;
        veh.GetComponent<Rigidbody>().drag = drag;



    }
    /// <summary>
    /// After time seconds, freezes every position and rotation axis of level 4's first vehicle.
    /// </summary>
    IEnumerator lateFreez(GameObject obj, float time)
    {
        yield return new WaitForSeconds(time);
        playervehicles[3].Vehicles[0].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;


    }
    /// <summary>
    /// After time seconds, obj1's LookatTarget aims at obj2; obj1 must carry that component.
    /// </summary>
    public IEnumerator LateArrowSet(GameObject obj1, GameObject obj2, float time)
    {

        yield return new WaitForSeconds(time);
        obj1.GetComponent<UnityStandardAssets.Cameras.LookatTarget>().SetTarget(obj2.transform);


    }

    public IEnumerator LateFreeCamaraSet(GameObject Target, float time)
    {

        yield return new WaitForSeconds(time);
        gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(Target.transform);



    }
    public IEnumerator LateFreeCamaradistanceset(float value, float time)
    {

        yield return new WaitForSeconds(time);
        gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().closestDistance = value;



    }
    /// <summary>
    /// Here level is a direct 0-based index into playervehicles, not a 1-based level number. true
    /// freezes all axes, and false sets None, which also clears any partial constraints.
    /// </summary>
    public IEnumerator lateFreezVehicle(int level, GameObject obj, float time, bool value)
    {
        yield return new WaitForSeconds(time);
        if (value)
        {
            playervehicles[level].Vehicles[0].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

        }
        else
        {
            playervehicles[level].Vehicles[0].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }



    }
    public IEnumerator ObjectonOff(GameObject obj, bool value, float time)
    {
        yield return new WaitForSeconds(time);
        obj.SetActive(value);
        // In level 1, the camera is pointed back at sv[0]'s part 4, the object SwitchLevel
        // reactivates through this method.
        if (Preferences.Instance.Level == 1)
        {
            gm.freeLookCamera.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(sv[0].VehiclesParts[4].transform);


        }


    }





    /// <summary>
    /// Scripted collapse sequence for level 1's sv[0] parts. At 1 s the part 5 rotation ends and
    /// parts 2 and 3 get Rigidbodies. The screen fades to black from 17 s to 18 s, the vehicle
    /// switches at 18 s, and it fades back from 19 s to 20 s before briefing page 3 opens.
    /// </summary>
    public void distructionScene()
    {
        sv[0].VehiclesParts[4].GetComponent<AudioSource>().enabled = false;
        // Adding light Rigidbodies lets these parts fall under physics.
        sv[0].VehiclesParts[0].AddComponent<Rigidbody>().mass = 0.1f;
        sv[0].VehiclesParts[1].AddComponent<Rigidbody>().mass = 0.1f;

        sv[0].VehiclesParts[12].GetComponent<AudioSource>().enabled = true;
        sv[0].VehiclesParts[13].SetActive(true);
        sv[0].VehiclesParts[14].SetActive(true);
        sv[0].VehiclesParts[15].SetActive(true);
        sv[0].VehiclesParts[16].SetActive(true);



        sv[0].VehiclesParts[5].transform.DOLocalRotate(new Vector3(0, 0, -9.9f), 1f).SetEase(Ease.Linear).OnComplete(() =>
        {

            sv[0].VehiclesParts[2].AddComponent<Rigidbody>().mass = 0.1f;
            sv[0].VehiclesParts[3].AddComponent<Rigidbody>().mass = 0.1f;
            sv[0].VehiclesParts[7].SetActive(true);
            StartCoroutine(MUI.btnOpenDialog(0, 0, 3, 3.5f));

            // A zero-length fade with a 16 s delay serves as a timer for the black-screen
            // sequence.
            gm.BlackScreen.DOFade(0, 0).SetDelay(16f).OnComplete(() =>
            {
                gm.BlackScreen.gameObject.SetActive(true);
                gm.BlackScreen.DOFade(1, 1).OnComplete(() =>
                {
                    sv[0].VehiclesParts[4].SetActive(false);
                    sv[0].VehiclesParts[7].SetActive(false);
                    sv[0].VehiclesParts[8].SetActive(true);
                    sc.SwitchVehicle();
                    for (int i = 0; i < gm.RCCbtn.Length; i++)
                    {
                        gm.RCCbtn[i].GetComponent<UnityEngine.UI.Image>().enabled = true;

                    }
                    gm.BlackScreen.DOFade(0, 1).SetDelay(1).OnComplete(() =>
                    {
                        gm.BlackScreen.gameObject.SetActive(false);
                        MUI.currentPage = 3;
                        MUI.btnOpenBriefing();
                    });
                });
            });

        });


    }



}
