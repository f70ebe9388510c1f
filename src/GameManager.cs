/*
 * Runs a single gameplay scene: it sets up which control groups are visible for the current level,
 * drives the pause, game-over and level-complete panels, and plays one-shot sound effects. Start
 * reads Preferences.Instance.Level to toggle control groups, fades in from the black screen, and
 * schedules LateGet four seconds later to find the BridgeAI objects and the attach component.
 * Other gameplay scripts call Gameover, LevelComplete and the sound methods, and UI buttons call
 * the btn_ methods and BtnDrop or BtnAttach. The static flag non_reapeatLC and the GameoverBool
 * and notallowgameover fields decide whether game over and level complete may still fire.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.CrossPlatformInput;
using System;
using DG.Tweening;

public class GameManager : MonoBehaviour
{

    public GameObject pnLevelComplete, pnGamePlay, pnGameOver, pnPause, nextButton, pnPleaseWait;
    public GameObject DropBtn, AttachBtn;
    public LevelManager levelManager;
    public GameObject RCCcamera, freeLookCamera, hangedBridge, MixerRotatePart, Hook, RopeStart;
    public GameObject[] EXBtnControlls, CraneControlls, RCCbtn, mixerBtns, towerbtns, sliders, normalCraneBtns;
    bool isCompleted;
    /// <summary>
    /// Static, so its value outlives the instance. Start resets it to false, and LevelComplete sets
    /// it to true so the completion panel opens at most once per scene load.
    /// </summary>
    static bool non_reapeatLC = false;
    public GameObject rccCanvas, pnpanel;
    bool isOver;
    public GameObject lift;
    BridgeAI[] bi;
    int level;
    int bricount;
    int briLimit;
    /// <summary>
    /// Assigned only in LateGet, four seconds after Start, so BtnAttach depends on LateGet having
    /// already run.
    /// </summary>
    AttachOnCollision_QR2 A;
    public string[] DialogText;
    bool active;
    public Dialogs[] DText;
    public string[] ConversionDialogs;
    public GameObject ConversionDialog1, ConversionDialog2, skip;
    public Image DropFilledImage, AttachFilledImage;
    public UnityEngine.UI.Slider LevelCompleteSlider, PausedSlider;
    /// <summary>
    /// Serializable so the inspector can edit an array of string arrays through DText.
    /// </summary>
    [Serializable]
    public struct Dialogs
    {
        public string[] DialogsText;
    }

    int TextNumber;
    public Text ConversionText1, ConversionText2;
    public GameObject finalPlaza1, finalPlazaFade, finalPlaza2, plaza1, plaza2, plaza3, plazaCamera;
    public Image BlackScreen;
	public MeshRenderer ParkRenderer;
    public GameObject  HandActivate, Dialog;
    public int FinalLevelNumber;
    public GameObject nextBtn, ReplayBtn;
    public AudioClip ExcevatorSoundClip, LiftSoundClip, CraneTurnSoundClip,
        AttachClip, PlaceSoundClip, WinningSoundClip;
    AudioSource ExClick;
    /// <summary>
    /// Caches the level before Start runs and calls stopDialog to stop the handheld activity
    /// indicator.
    /// </summary>
    void Awake()
    {
        level = Preferences.Instance.Level;
        ZalrefenSdk.Instance.HideBanner();
        ZalrefenSdk.Instance.HideNative();
        ZalrefenSdk.Instance.ShowSequence(1);
        stopDialog();
    }
    bool camerabool;
    public GameObject[] cameras, allowChangeCamera;
    public GameObject v3, newdialog;
    public GameObject[] popUpObjects,popUpChangeMetrial;
    public Camera FreeLOOKMainCamera;
    public Material materialSuperMarket;
    public bool GameoverBool, notallowgameover;
    public GameObject[] shipConstrolls, creditsBtn;
    /// <summary>
    /// Fires at most once, because GameoverBool latches to true. Nothing happens while
    /// notallowgameover is set. Unlike LevelComplete, it calls LateAdds at once instead of after a
    /// one-second delay.
    /// </summary>
    public void Gameover()
    {
        if (GameoverBool == false && notallowgameover == false)
        {
            rccCanvas.GetComponent<Canvas>().enabled = false;
            GameoverBool = true;
            pnGameOver.SetActive(true);
            LateAdds();
        }
    }
    /// <summary>
    /// Invoke counts scaled time, so at timeScale 10 the 0.5 s delay passes in about 0.05 real
    /// seconds. This fast-forwards about half a second of game time.
    /// </summary>
    public void Skip()
    {
        Time.timeScale = 10;
        Invoke("TimeReset", 0.5f);

    }

    void TimeReset()
    {
        Time.timeScale = 1;
    }
    /// <summary>
    /// Each level block below shows or hides the control groups for that level. Levels outside 1–10
    /// match no block, so the controls keep their inspector states. Level 2 leaves towerbtns
    /// unchanged.
    /// </summary>
    void Start()
    {
        GameoverBool = false;
        camerabool = false;
        notallowgameover = false;
        freeLookCamera.GetComponent<FreeLookCam>().enabled = true;
        freeLookCamera.GetComponent<ProtectCameraFromWallClip>().enabled = true;

        // Clears the shared counters so values from an earlier run of the scene do not carry over.
        Preferences.Instance.BriCount = 0;

        if (Preferences.Instance.Level == 2)
        {
            for (int i = 0; i < EXBtnControlls.Length; i++)
            {
                EXBtnControlls[i].SetActive(false);
            }
            for (int i = 0; i < CraneControlls.Length; i++)
            {
                CraneControlls[i].SetActive(false);
            }
            for (int i = 0; i < RCCbtn.Length; i++)
            {
                RCCbtn[i].GetComponent<Image>().enabled = false;
            }
            for (int i = 0; i < shipConstrolls.Length; i++)
            {
                shipConstrolls[i].SetActive(true);
            }
        }
        if (Preferences.Instance.Level == 1)
        {
            for (int i = 0; i < EXBtnControlls.Length; i++)
            {
                EXBtnControlls[i].SetActive(false);
            }
            for (int i = 0; i < CraneControlls.Length; i++)
            {
                CraneControlls[i].SetActive(false);
            }
            for (int i = 0; i < RCCbtn.Length; i++)
            {
                RCCbtn[i].GetComponent<Image>().enabled = false;
            }
        }
        // Level 8 also matches the separate Level == 8 block further down, which applies the same
        // settings a second time.
        if (Preferences.Instance.Level == 4 || Preferences.Instance.Level == 7 || Preferences.Instance.Level == 8)
        {
            for (int i = 0; i < EXBtnControlls.Length; i++)
            {
                EXBtnControlls[i].SetActive(false);
            }
            for (int i = 0; i < CraneControlls.Length; i++)
            {
                CraneControlls[i].SetActive(false);
            }
            for (int i = 0; i < RCCbtn.Length; i++)
            {
                RCCbtn[i].GetComponent<Image>().enabled = true;
            }
            for (int i = 0; i < towerbtns.Length; i++)
            {
                towerbtns[i].SetActive(false);
            }
        }
        if (Preferences.Instance.Level == 3)
        {
            for (int i = 0; i < EXBtnControlls.Length; i++)
            {
                EXBtnControlls[i].SetActive(false);
            }
            for (int i = 0; i < CraneControlls.Length; i++)
            {
                CraneControlls[i].SetActive(true);
            }
            for (int i = 0; i < RCCbtn.Length; i++)
            {
                RCCbtn[i].GetComponent<Image>().enabled = false;
            }
            for (int i = 0; i < towerbtns.Length; i++)
            {
                towerbtns[i].SetActive(false);
            }
        }
        if (Preferences.Instance.Level == 5 || Preferences.Instance.Level == 6)
        {
            for (int i = 0; i < EXBtnControlls.Length; i++)
            {
                EXBtnControlls[i].SetActive(false);
            }
            for (int i = 0; i < CraneControlls.Length; i++)
            {
                CraneControlls[i].SetActive(false);
            }
            for (int i = 0; i < RCCbtn.Length; i++)
            {
                RCCbtn[i].GetComponent<Image>().enabled = true;
            }
        }
        if (Preferences.Instance.Level == 8)
        {
            for (int i = 0; i < EXBtnControlls.Length; i++)
            {
                EXBtnControlls[i].SetActive(false);
            }
            for (int i = 0; i < CraneControlls.Length; i++)
            {
                CraneControlls[i].SetActive(false);
            }
            for (int i = 0; i < RCCbtn.Length; i++)
            {
                RCCbtn[i].GetComponent<Image>().enabled = true;
            }
            for (int i = 0; i < towerbtns.Length; i++)
            {
                towerbtns[i].SetActive(false);
            }
        }
        if (Preferences.Instance.Level == 9)
        {
            for (int i = 0; i < EXBtnControlls.Length; i++)
            {
                EXBtnControlls[i].SetActive(false);
            }
            for (int i = 0; i < CraneControlls.Length; i++)
            {
                CraneControlls[i].SetActive(false);
            }
            for (int i = 0; i < RCCbtn.Length; i++)
            {
                RCCbtn[i].GetComponent<Image>().enabled = false;
            }
            for (int i = 0; i < towerbtns.Length; i++)
            {
                towerbtns[i].SetActive(false);
            }
            for (int i = 0; i < normalCraneBtns.Length; i++)
            {
                normalCraneBtns[i].SetActive(true);
            }
        }
        if (Preferences.Instance.Level == 10)
        {
            for (int i = 0; i < EXBtnControlls.Length; i++)
            {
                EXBtnControlls[i].SetActive(false);
            }
            for (int i = 0; i < CraneControlls.Length; i++)
            {
                CraneControlls[i].SetActive(false);
            }
            for (int i = 0; i < RCCbtn.Length; i++)
            {
                RCCbtn[i].GetComponent<Image>().enabled = false;
            }
            for (int i = 0; i < towerbtns.Length; i++)
            {
                towerbtns[i].SetActive(true);
            }
            for (int i = 0; i < normalCraneBtns.Length; i++)
            {
                normalCraneBtns[i].SetActive(false);
            }
        }
        // Delayed so that objects spawned during the level's first seconds exist before LateGet
        // searches for them.
        Invoke("LateGet", 4);

        non_reapeatLC = false;
        levelManager = FindObjectOfType<LevelManager>();
        BlackScreen.gameObject.SetActive(true);
        // The zero-duration fade makes the overlay fully opaque at once. The 2.1 s fade to the
        // same alpha holds it opaque before OnComplete deactivates it. This tween runs on scaled
        // time, so pausing delays it.
        BlackScreen.DOFade(1, 0);
        BlackScreen.DOFade(1, 2.1f).OnComplete(delegate ()
        {
            BlackScreen.gameObject.SetActive(false);
        });
        Preferences.Instance.PickCount = 0;
        // One shared AudioSource for all sound methods, created here. Those methods rely on Start
        // having run first.
        ExClick = gameObject.AddComponent<AudioSource>();
        ZalrefenSdk.Instance.LogScreen("Level : " + Preferences.Instance.Level);
    }
    void Update()
    {
    }

    #region Buttons

    /// <summary>
    /// Advances only while Level is below the number of levels. For example, with 10 levels, Level
    /// 10 stays at 10 and the loading scene replays it.
    /// </summary>
    public void btn_Next()
    {
        if (Preferences.Instance.Level < levelManager.Levels.Length)
            Preferences.Instance.Level++;
        LevelSelection.startDialog();
        SceneManager.LoadScene("LoadingScene");
    }

    public void btn_MainMenu()
    {
        LevelSelection.startDialog();
        SceneManager.LoadScene("MainMenu");
    }

    public void btn_Replay()
    {
        SceneManager.LoadScene("LoadingScene");
    }

    /// <summary>
    /// A timeScale of 0 freezes scaled-time updates, Invoke calls and default tweens until
    /// btn_resume sets it back to 1.
    /// </summary>
    public void btn_pause()
    {
        pnpanel.SetActive(false);

        Time.timeScale = 0;
        pnGamePlay.SetActive(false);

        pnPause.SetActive(true);
        rccCanvas.GetComponent<Canvas>().enabled = false;
        ZalrefenSdk.Instance.ShowSequence(2);
    }

    /// <summary>
    /// Both SetActive and enabling the Canvas component are needed: pause disabled only the
    /// component, and the object may be inactive for other reasons.
    /// </summary>
    public void btn_resume()
    {
        Time.timeScale = 1;
        pnGamePlay.SetActive(true);
        pnPause.SetActive(false);
        rccCanvas.SetActive(true);
        rccCanvas.GetComponent<Canvas>().enabled = true;
        pnpanel.SetActive(true);

        ZalrefenSdk.Instance.HideBanner();
    }

    public void btn_moreFun()
    {
        Application.OpenURL(ZalrefenSdk.Instance.MoreFunURL());
        ZalrefenSdk.Instance.LogEvent("MoreGames " , " MoreGames",string.Empty, 1);
    }

    public void btn_rate()
    {
        Application.OpenURL(ZalrefenSdk.Instance.RateUsURL());
    }

    #endregion

    public void LevelComplete()
    {
        // The panel opens only if it has not opened yet, and either no game over has happened or
        // game over is disallowed.
        if (non_reapeatLC==false && GameoverBool == false || non_reapeatLC==false && notallowgameover==true)
        {
            // Unlocks the next level only when playing the highest unlocked level, capped at 10.
            // For example, Level 3 with LevelUnlock 3 becomes 4, while Level 2 with LevelUnlock 3
            // leaves it at 3.
            if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock && Preferences.Instance.LevelUnlock < 10)
            {
                Preferences.Instance.LevelUnlock++;
            }
            Debug.Log("Level Complete Fun");
            rccCanvas.GetComponent<Canvas>().enabled = false;
            pnLevelComplete.SetActive(true);
            // SetUpdate(true) makes the slider tweens run independently of Time.timeScale, so they
            // still animate if time is paused.
            LevelCompleteSlider.DOValue(0, 0).SetUpdate(true);
            LevelCompleteSlider.DOValue(1, 2).SetUpdate(true);
			non_reapeatLC = true;
			if (Preferences.Instance.Level == 2)
			{
				HandActivate.SetActive(false);
			}
			// On level 10 the Next button is hidden and Replay takes its position and rotation.
			if (Preferences.Instance.Level == 10)
			{
				nextBtn.SetActive(false);
				ReplayBtn.transform.position = nextBtn.transform.position;
				ReplayBtn.transform.rotation = nextBtn.transform.rotation;
			}
			Invoke("LateAdds", 1);
			pnpanel.SetActive(false);
            if (Preferences.Instance.Level != 1)
            {
                ZalrefenSdk.Instance.LogEvent("LevelComplete ", " Level: " + Preferences.Instance.Level, string.Empty, 1);
            }
            WinSound();
		}
    }
   
    void LateAdds()
    {
        ZalrefenSdk.Instance.ShowSequence(2);
    }

    public void BtnDrop()
    {
        // With RequireReceiver, Unity logs an error if no component on hangedBridge has a btnDrop
        // method.
        hangedBridge.SendMessage("btnDrop", SendMessageOptions.RequireReceiver);
    }

    public void BtnAttach()
    {
        A.attach();
    }

    void LateGet()
    {
        // briLimit is the number of BridgeAI objects present when this runs, and bricount starts
        // again from zero.
        bi = FindObjectsOfType<BridgeAI>();
        A = FindObjectOfType<AttachOnCollision_QR2>();
        briLimit = bi.Length;
        bricount = 0;
    }

    public void LateRopeLayerSet()
    {

        // Sets layer 13 on the hook and its direct children only. Grandchildren keep their own
        // layers.
        Hook.gameObject.layer = 13;
        for (int i = 0; i < Hook.transform.childCount; i++)
        {
            Hook.transform.GetChild(i).gameObject.layer = 13;
        }
    }
    public static void stopDialog()
    {
        Handheld.StopActivityIndicator();
    }

    /// <summary>
    /// Each sound method swaps the clip on the single shared source, so a new sound cuts off any
    /// sound still playing.
    /// </summary>
    public void ExcevatorPlaySound()
    {
        ExClick.clip = ExcevatorSoundClip;
        ExClick.Play();
    }

    public void LiftPlaySound()
    {
        ExClick.clip = LiftSoundClip;
        ExClick.Play();
    }

    public void CraneTurnSound()
    {
        ExClick.clip = CraneTurnSoundClip;
        ExClick.Play();
    }
    public void AttachSound()
    {
        ExClick.clip = AttachClip;
        ExClick.Play();
    }

    public void PlaceSound()
    {
        ExClick.clip = PlaceSoundClip;
        ExClick.Play();
    }

    public void WinSound()
    {
        ExClick.clip = WinningSoundClip;
        ExClick.Play();
    }

    /// <summary>
    /// Only levels 7, 8 and 10 cycle cameras; other levels leave the cameras unchanged. Level 10
    /// uses entries 0–2 and levels 7 and 8 use entries 3–5, so cameras needs at least six entries
    /// for those levels.
    /// </summary>
    public void ChangeCamera()
    {
        int s;
        int r;
        int t;
        s = 0;
        r = 1;
        t = 1;
        if (Preferences.Instance.Level == 10)
        {
            s = 0;
            r = 1;
            t = 2;
        }
        if (Preferences.Instance.Level == 8 || Preferences.Instance.Level == 7)
        {
            s = 3;
            r = 4;
            t = 5;
        }
        if (Preferences.Instance.Level == 10 || Preferences.Instance.Level == 8 || Preferences.Instance.Level == 7)
        {            
            // The free-look camera is turned off on every call, so one of the fixed cameras takes
            // over.
            freeLookCamera.SetActive(false);
            // The cycle runs none → s → r → t → s. Any other mix, such as two cameras active at
            // once, matches no branch and nothing changes.
            if (cameras[s].activeSelf == false && cameras[r].activeSelf == false && cameras[t].activeSelf == false)
            {
                cameras[s].SetActive(true);
                cameras[r].SetActive(false);
                cameras[t].SetActive(false);
            }
            else if (cameras[s].activeSelf == true && cameras[r].activeSelf == false && cameras[t].activeSelf == false)
            {
                cameras[s].SetActive(false);
                cameras[r].SetActive(true);
                cameras[t].SetActive(false);
            }
            else if (cameras[s].activeSelf == false && cameras[r].activeSelf == true && cameras[t].activeSelf == false)
            {
                cameras[s].SetActive(false);
                cameras[r].SetActive(false);
                cameras[t].SetActive(true);
            }
            else if (cameras[s].activeSelf == false && cameras[r].activeSelf == false && cameras[t].activeSelf == true)
            {
                cameras[s].SetActive(true);
                cameras[r].SetActive(false);
                cameras[t].SetActive(false);
            }
        }
    }
}
