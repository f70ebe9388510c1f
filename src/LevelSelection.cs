/*
 * Drives the level-select screen. Start unlocks the first Preferences.Instance.LevelUnlock level
 * buttons and marks the rest as locked, using either a shared lock object or per-level lock
 * sprites. Choosing a level stores its number in Preferences, shows the device activity spinner
 * and loads the loading scene, while button sounds go through MainMenuUI.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using xml;

using DG.Tweening;
public class LevelSelection : MonoBehaviour
{
    public UnityEngine.AudioClip BtnClickClip;
    AudioSource srcBtnClick;

    public ScrollRect scrollRect;
    public GameObject pleaseWait, mainMenu, levelSelection;
    public Button[] Levels;
    public GameObject[] levels;
    public GameObject[] locks;
    public Sprite lockSprite;
    [Header("Multiple lock sprites")]
    public bool multipleLocks;

    public Sprite[] multipleLockSprite;

    public GameObject playBTn;
    public GameObject chair;
    MainMenuUI MMUI;
    void Start()
    {

        srcBtnClick = gameObject.AddComponent<AudioSource>();
        // Resets time scale to normal in case an earlier scene left it changed.
        Time.timeScale = 1f;

        for (int i = 0; i < Levels.Length; i++)
        {
            // With LevelUnlock 3, indices 0, 1 and 2 are enabled and later ones are locked; locks
            // must be at least as long as Levels.
            if (i <= Preferences.Instance.LevelUnlock - 1)
            {

                Levels[i].enabled = true;


                locks[i].gameObject.SetActive(false);
            }
            else
            {
                // Disabling the Button component stops it from handling clicks while the button
                // stays visible.
                Levels[i].enabled = false;
                if (multipleLocks)
                {

                    // In multiple-lock mode, each button's child named "lock" gets its own sprite,
                    // and locks[i] is not activated.
                    Levels[i].transform.FindChild("lock").GetComponent<Image>().sprite = multipleLockSprite[i];


                }
                else locks[i].SetActive(true);


            }
        }


        MMUI = FindObjectOfType<MainMenuUI>();
        Debug.Log("Unlock" + Preferences.Instance.LevelUnlock);


    }
    void mainmenuanimationreset()
    {
        // Zero-duration tweens snap the play button and chair straight to their start positions.
        playBTn.GetComponent<RectTransform>().DOAnchorPosX(-1213f, 0f, false);
        chair.GetComponent<RectTransform>().DOAnchorPosX(-1283f, 0f, false);


    }



    void setAchor()
    {
        scrollRect.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 512);


    }



    public void btn_back()
    {
        PlaySound();
        mainMenu.SetActive(true);
        levelSelection.SetActive(false);


    }

    public void btnSelectLevel(int levelNum)
    {
        PlaySound();

        startDialog();
        // Stored before the scene load so the next scene reads the chosen 1-based level number.
        Preferences.Instance.Level = levelNum;

        Application.LoadLevel("LoadingScene");
    }

    public void nextLevel()
    {
        PlaySound();
    }

    public void PreLevel()
    {
        PlaySound();
    }

    public static void startDialog()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();

    }
    public void PlaySound()
    {
        // Sound plays through the MainMenuUI found at call time, not through srcBtnClick.
        Object.FindObjectOfType<MainMenuUI>().PlaySound();

    }

    private static int LevelIdentifier = 0;


}
