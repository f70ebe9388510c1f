/*
 * Breaks bridge pieces tagged Break when they enter this trigger, and completes the level after
 * three breaks. Each break spawns BreakPrefab where the piece was and hides the piece and its
 * children. The first two breaks step the visible vehicle part from index 8 to 9, then to 10. On
 * the third, Update hides part 10 and calls LevelComplete two seconds later.
 */
using DG.Tweening;
using UnityEngine;

public class Breakbridge : MonoBehaviour
{
    public GameObject BreakPrefab;
    SwitchVehicle sv;
    GameManager gm;
    int count;
    bool completeInvoked;
    // Start is called before the first frame update
    void Start()
    {
        count = 0;
        Invoke("lateget", 1);
        gm = FindObjectOfType<GameManager>();
    }
    void lateget()
    {
        sv = FindObjectOfType<SwitchVehicle>();
    }
    // Update is called once per frame
    void Update()
    {
        // count passes 2 on the third break; completeInvoked keeps this branch from running twice.
        if(count > 2 && !completeInvoked)
        {
            completeInvoked = true;
            sv.VehiclesParts[10].SetActive(false);
            Invoke("latelevelCOmplete",2);
          }
    }
    void OnTriggerEnter(Collider other)
    {
        print(other.tag+count);
        
        if (other.gameObject.tag == "Break")
        {
            // Retagging stops the same piece from being counted again.
            other.gameObject.tag = "Un";
            GameObject Obj;
            Obj = Instantiate(BreakPrefab,other.transform.position,other.transform.rotation,other.transform);
            other.gameObject.GetComponent<MeshRenderer>().enabled = false;
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            Obj.transform.localPosition = new Vector3(0, 0, 0);
            Obj.transform.localEulerAngles = new Vector3(0, 0, 0);
            Obj.transform.localScale = new Vector3(1.453726f, 1.453726f, 1.83f);
            // Once unparented, localScale equals world scale, so it is set again to give the
            // debris exactly these dimensions.
            Obj.transform.parent = null;
            Obj.transform.localScale = new Vector3(1.453726f, 1.453726f, 1.83f);

            if (count == 0)
            {
                sv.VehiclesParts[8].SetActive(false);
                sv.VehiclesParts[9].SetActive(true);
            }
            if (count == 1)
            {
                sv.VehiclesParts[9].SetActive(false);
                sv.VehiclesParts[10].SetActive(true);
            }
            count += 1;
            int _count = other.transform.childCount;
            // Obj was unparented above, so the spawned debris is not among the children hidden
            // here.
            for (int i = 0; i < _count; i++)
            {
                other.transform.GetChild(i).gameObject.SetActive(false);
              
            }
        }
    }
    void latelevelCOmplete()
    {
        gm.LevelComplete();
    }
}
