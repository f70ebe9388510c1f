/*
 * Lets this object pick up parts tagged PlacingBody when its trigger touches them, and fixes a
 * part in place when attach is called. OnTriggerEnter parents the part to this object and shows
 * the attach button on a one-second fill. Depending on the level, it also hides placement markers,
 * shows pick animations and changes the part's physics. attach then sets the stored part's
 * collider and Rigidbody for carrying. The static Picked flag is shared by every instance and
 * blocks a second pickup until it is cleared, as SetPicked(false) does.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class AttachOnCollision_QR2 : MonoBehaviour
{
    public GameObject btnDrop;
    public GameObject AttachObjectPosition;
    private GameObject placeBase;
    public AudioClip attachSound;
    private BridgeAI[] con;
    private GameManager GM;
    /// <summary>
    /// Assigned by LateGet two seconds after Start, so the level branches in OnTriggerEnter and
    /// attach rely on that delay having passed.
    /// </summary>
    SwitchVehicle sv;
    /// <summary>
    /// Static, so only one part is held at a time across every instance; Start sets it back to
    /// false.
    /// </summary>
    public static bool Picked = false;
    /// <summary>
    /// Static counter of attaches on levels 5, 7 and 9; Start resets it on each scene load.
    /// </summary>
    static int count = 0;
    public Vector3 specialTransform;
    /// <summary>
    /// Last PlacingBody part that entered the trigger; attach works on it, so OnTriggerEnter must
    /// have run before attach is called.
    /// </summary>
    GameObject PickObject;
    MissionUI MUI;

    void Start()
    {
        con = FindObjectsOfType<BridgeAI>();
        Picked = false;
        GM = FindObjectOfType<GameManager>();
        MUI = FindObjectOfType<MissionUI>();
        count = 0;
        Invoke("LateGet", 2);
    }
    /// <summary>
    /// Clearing Picked lets OnTriggerEnter take the next PlacingBody part.
    /// </summary>
    public void SetPicked(bool value)
    {
        Picked = value;
    }
    void Update()
    {


      
    }
    void OnTriggerStay(Collider other)
    {
        
    }
    void OnTriggerExit(Collider other)
    {
        // Any collider leaving the trigger hides the attach button, whatever its tag.
        GM.AttachBtn.SetActive(false);
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PlacingBody" && !Picked)
        {
            PickObject = col.gameObject;
            con = FindObjectsOfType<BridgeAI>();
            GM.AttachBtn.SetActive(true);
            // Snaps the fill to zero at once, then fills it over one second and hides the button
            // when the fill ends, so the button stays up for about one second.
            GM.AttachFilledImage.DOFillAmount(0, 0);
            GM.AttachFilledImage.DOFillAmount(1, 1).OnComplete(() => { GM.AttachBtn.SetActive(false); });
            PickObject = col.gameObject;
            print("Col Name" + col.gameObject.name);
            Picked = true;
            // From here on the part follows this object's transform.
            col.gameObject.transform.parent = transform;
            // Level 9 runs both this block and the level 9 block further down.
            if ((Preferences.Instance.Level == 2 || Preferences.Instance.Level == 3|| Preferences.Instance.Level == 9 || Preferences.Instance.Level == 10))
            {
                if (col.gameObject.name == "place1")
                {
                    // Indices 0, 1 and 2 of placingAnimation and PickAnimation pair with place1,
                    // place2 and place3.
                    sv.placingAnimation[0].SetActive(false);
                    if (Preferences.Instance.Level != 3)
                    {
                        sv.PickAnimation[0].SetActive(true);
                    }
                    else
                    {
                        // On level 3 only the MeshRenderer is turned on, rather than activating
                        // the object.
                        sv.PickAnimation[0].GetComponent<MeshRenderer>().enabled = true;
                    }

                    MUI.currentPage = 1;
                    MUI.btnOpenBriefing();


                }
                if (col.gameObject.name == "place2")
                {
                    sv.placingAnimation[1].SetActive(false);
                    if (Preferences.Instance.Level != 3)
                    {
                        sv.PickAnimation[1].SetActive(true);
                    }
                    else
                    {
                        sv.PickAnimation[1].GetComponent<MeshRenderer>().enabled = true;
                    }
                    
                    MUI.currentPage = 1;
                    MUI.btnOpenBriefing();

                }
                if (col.gameObject.name == "place3")
                {
                    sv.placingAnimation[2].SetActive(false);
                    // place3 has no level 3 case, so it activates the object on each of these
                    // levels.
                    sv.PickAnimation[2].SetActive(true);
                    MUI.currentPage = 1;
                    MUI.btnOpenBriefing();
                }
               
            }
            if(Preferences.Instance.Level == 5)
            {
                if(col.gameObject.name == "cement")
                {
                    sv.placingAnimation[0].SetActive(false);
                }
                if (col.gameObject.name == "cement2")
                {
                    sv.placingAnimation[1].SetActive(false);
                }
            }
            if(Preferences.Instance.Level == 9)
            {
                if(col.gameObject.name == "PlacePillars")
                {
                    sv.placingAnimation[0].SetActive(false);
                }
                if (col.gameObject.name == "PlacePillars 2")
                {
                    sv.placingAnimation[1].SetActive(false);
                }
                if (col.gameObject.name == "dome")
                {
                    sv.placingAnimation[2].SetActive(false);
                }
            }
            if(Preferences.Instance.Level == 7)
            {
                if(col.gameObject.name == "place1")
                {
                    sv.placingAnimation[0].SetActive(false);
                }
                if (col.gameObject.name == "place2")
                {
                    sv.placingAnimation[1].SetActive(false);
                }
            }
            // Levels 2, 4 and 10 keep the part's Rigidbody; on the others it is removed, so
            // physics no longer moves the parented part.
            if (Preferences.Instance.Level != 2  && Preferences.Instance.Level != 4 && Preferences.Instance.Level!=10)
            {
                if (col.gameObject.GetComponent<Rigidbody>() != null)
                {
                    Destroy(col.gameObject.GetComponent<Rigidbody>());
                }
            }
           
           
            if (col.gameObject.GetComponent<BoxCollider>() != null)
            {
                Debug.Log("Enter");
                // A trigger collider produces no contacts, so the carried part stops colliding
                // physically.
                col.gameObject.GetComponent<BoxCollider>().isTrigger = true;
            }
            GM.AttachSound();
        }
    }
    IEnumerator rigidbodySetting(GameObject col, float time)
    {
        yield return new WaitForSeconds(time);
       col.gameObject.GetComponent<Rigidbody>().useGravity = false;
    }
  
   
    IEnumerator make_PickAgain()
    {
        yield return new WaitForSeconds(2);
        Picked = false;
        if (placeBase.GetComponent<Rigidbody>() != null)
        {
            Destroy(placeBase.GetComponent<Rigidbody>());
        }
    }
    void LateGet()
    {
        sv = FindObjectOfType<SwitchVehicle>();
    }
    public void attach()
    {
        con = FindObjectsOfType<BridgeAI>();
        Picked = true;
        PickObject.gameObject.transform.parent = transform;
        // Level 4 only: attaching the part named wall 2 hides vehicle part 5.
        if(Preferences.Instance.Level == 4 && PickObject.gameObject.name == "wall 2")
        {
            sv.VehiclesParts[5].SetActive(false);
        }
        if (Preferences.Instance.Level != 7 && Preferences.Instance.Level != 9)
        {
            if (PickObject.gameObject.GetComponent<BoxCollider>() != null)
            {
                // Destroy takes effect at the end of the frame; the added BoxCollider has default
                // settings, so the part ends up with a non-trigger collider fitted to its mesh
                // instead of the trigger set on entry.
                Destroy(PickObject.gameObject.GetComponent<BoxCollider>());
                PickObject.gameObject.AddComponent<BoxCollider>();
            }
            if (PickObject.gameObject.GetComponent<Rigidbody>() != null)
            {
                Destroy(PickObject.gameObject.GetComponent<Rigidbody>());
            }
        }
        else
        {
            // Levels 7 and 9 keep the Rigidbody but make it kinematic and gravity-free, so it
            // stays where it was parented.
            if (PickObject.gameObject.GetComponent<Rigidbody>() != null)
            {
                PickObject.gameObject.GetComponent<Rigidbody>().useGravity = false;
                PickObject.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            }
        }
        if (Preferences.Instance.Level == 9 || Preferences.Instance.Level == 7 || Preferences.Instance.Level == 5)
        {
            // Hides the marker of the part being attached, whichever order the parts come in.
            count += 1;
            // PickObject must be one of sv.placingWalls; otherwise IndexOf returns -1 and indexing
            // placingAnimation throws.
            sv.placingAnimation[System.Array.IndexOf(sv.placingWalls, PickObject)].SetActive(false);
        }
      // The button is hidden whether or not its fill tween has finished.
      GM.AttachBtn.SetActive(false);

    }
}
