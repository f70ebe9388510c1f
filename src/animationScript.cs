/*
 * Runs a timed two-arm animation on the obj entries, then hands control back to the player vehicle
 * and opens the mission briefing.
 */
using UnityEngine;
using DG.Tweening;

public class animationScript : MonoBehaviour {

public GameObject[] obj;
private SwitchControl sc;
private SwitchVehicle sv;
MissionUI MUI;



	// Use this for initialization
	void Start () {

		sc = FindObjectOfType<SwitchControl>();
      MUI = FindObjectOfType<MissionUI>();
    Invoke("lateget",1);
        
    }

void lateget(){
  sv = FindObjectOfType<SwitchVehicle>();
}
// Update is called once per frame
	void Update () {
		
	}


/// <summary>
/// Two chains start together, and every step lasts 3 s. obj[0] moves, then obj[2] and obj[4]
/// rotate, then obj[5] and obj[6] rotate. In parallel obj[1] moves, then obj[3] and obj[5] rotate,
/// then obj[4] and obj[7] rotate. obj[4] and obj[5] are therefore tweened by both chains in turn:
/// from 3 s to 6 s by one, and from 6 s to 9 s by the other. At 9 s the switch runs. obj needs at
/// least 13 entries, and sv is set one second after Start.
/// </summary>
public void animation(){
sv.VehiclesParts[4].SetActive(false);
	obj[0].transform.DOLocalMoveZ(-1.8f,3).OnComplete( ()=>{
     
      obj[2].transform.DOLocalRotate(new Vector3(22f,0,0),3).OnComplete(()=>{
      
       
         obj[5].transform.DOLocalRotate(new Vector3(90,0,0),3).SetEase(Ease.Linear).OnComplete(()=>{
            
              sc.SwitchVehicle();
                obj[8].SetActive(false);
                obj[9].SetActive(false);
                obj[10].SetActive(false);
                obj[12].SetActive(true);
                 MUI.currentPage =1;
                 MUI.btnOpenBriefing();
                Destroy(obj[11]);

         }).SetEase(Ease.Linear);
             obj[6].transform.DOLocalRotate(new Vector3(6,48f,0),4).SetEase(Ease.Linear);


      }).SetEase(Ease.Linear);
            obj[4].transform.DOLocalRotate(new Vector3(-34.2f,0,0),3).SetEase(Ease.Linear);
     	}).SetEase(Ease.Linear);
  obj[1].transform.DOLocalMoveZ(-1.8f,3).OnComplete( ()=>{
                                     
      obj[3].transform.DOLocalRotate(new Vector3(22f,0,0),3).OnComplete(()=>{
     
        obj[4].transform.DOLocalRotate(new Vector3(-90,0,0),3).SetEase(Ease.Linear);
            obj[7].transform.DOLocalRotate(new Vector3(6,-38.755f,0),3).SetEase(Ease.Linear);
      }).SetEase(Ease.Linear);
 obj[5].transform.DOLocalRotate(new Vector3(36.76f,0,0),3).SetEase(Ease.Linear);
                                                          

     	}).SetEase(Ease.Linear);

}



}
