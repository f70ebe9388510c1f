/*
 * Counts dirt pieces cleaned by this trigger and shows the progress as a percentage text and a
 * fill bar. Level 2 also spins Hand endlessly.
 */
using UnityEngine;
using DG.Tweening;
public class cleanroadscript : MonoBehaviour {

    GameObject[] count;
    GameManager gm;
    public int sp=1;
    int current;


    public GameObject Hand;
    int Level;
    int c;
    bool check;
    
SwitchVehicle sv;
    float v;
    float value;
	// Use this for initialization
	void Start () {

       gm = FindObjectOfType<GameManager>();
		Level = Preferences.Instance.Level;
		Invoke("LateGet",1);
		 
          if(Level == 2)
        {
        Hand.transform.DOLocalRotate(new Vector3(0,180,0),1).SetLoops(-1).SetEase(Ease.Linear);

        }

        c = 0;
        value = 0;

	}
	
	void LateGet(){
		sv = FindObjectOfType<SwitchVehicle>();
	}




void OnTriggerEnter (Collider other)
{
	print("enter");

    if(other.gameObject.tag == "dirt")
        {
        // Retagging makes each piece count once, even if the trigger touches it again.
        other.gameObject.tag = "Un";

other.gameObject.GetComponent<MeshRenderer>().enabled = false;
other.gameObject.GetComponent<MeshCollider>().enabled = false;
other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
if(sp==1){
c++;
 // Example: 35 pieces gives 49.3, shown as "49%" with a fill of 0.493.
 value = (c/71f)*100 ;
 
 sv.VehiclesParts[2].GetComponent<UnityEngine.UI.Text>().DOText(((int)value)+"%",0.2f,true).SetEase(Ease.Linear);
 sv.VehiclesParts[3].GetComponent<UnityEngine.UI.Image>().DOFillAmount(value/100,0.2f).SetEase(Ease.Linear);
  // The level completes on the 71st piece, when progress reaches 100%.
  if (c>70){
    gm.LevelComplete();
  
                }

}

       
        }

       
   
}



	// Update is called once per frame
	void Update () {
		
	}





}
