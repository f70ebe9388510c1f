/*
 * When the hand reaches the stone tagged Pick, the hand tips it off. Two seconds later the stone
 * is destroyed, and control passes to a drivable RCC vehicle with its camera and UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class stonesHandler : MonoBehaviour {

public GameObject Hand;
public GameObject newPosition;
GameManager gm;
LevelManager lm;
    SwitchVehicle sv;
    MissionUI MUI;
	// Use this for initialization
	void Start () {
        gm = FindObjectOfType<GameManager>();
        lm = FindObjectOfType<LevelManager>();
        MUI = FindObjectOfType<MissionUI>();
        Invoke("lateget",1.5f);
	}

void lateget(){
	sv = FindObjectOfType<SwitchVehicle>();
}
	// Update is called once per frame
	void Update () {
		
	}



void OnTriggerEnter(Collider other){
	print(""+other.gameObject.tag);
if(other.gameObject.tag == "Pick")
           {
          // Disabling its own collider makes this run once.
          GetComponent<BoxCollider>().enabled = false;


   Hand.transform.DOLocalRotate(new Vector3(0,0,-90),1f).OnComplete(()=>{
     // The added collider and Rigidbody let the stone fall under gravity before it is destroyed.
     other.gameObject.AddComponent<BoxCollider>();
                other.gameObject.AddComponent<Rigidbody>();
     StartCoroutine(latedestory(other.gameObject,2));
     // lateswitch and the destroy coroutine both start two seconds after the 1 s rotation ends.
     Invoke("lateswitch",2f);
      sv.VehiclesParts[6].SetActive(false);

               });

}

          


 }

 IEnumerator latedestory(GameObject obj, float time){
 	yield return new WaitForSeconds(time);

 	DestroyImmediate(obj);


 }




/// <summary>
/// Enables the RCC controller, camera and target on playervehicles[7].Vehicles[0], hides
/// Vehicles[1], shows sv parts 0 and 3, and hides every EXBtnControlls entry. The coroutines run
/// with the arguments shown.
/// </summary>
void lateswitch()
{
    
                         MUI.currentPage =1;
                 MUI.btnOpenBriefing();
                gm.RCCcamera.SetActive(true);
                 gm.freeLookCamera.SetActive(false);
                     lm.playervehicles[7].Vehicles[0].GetComponent<RCC_CarControllerV3>().enabled = true;
                      lm.playervehicles[7].Vehicles[1].SetActive(false);
                      StartCoroutine(lm.RCCcameraSetting(14f,8,0));
                gm.RCCcamera.GetComponent<RCC_Camera>().SetPlayerCar( lm.playervehicles[7].Vehicles[0] ); 
               sv.VehiclesParts[0].SetActive(true);

               sv.VehiclesParts[3].SetActive(true);
           StartCoroutine(lm.VehicleWeight(5500f,0.5f,lm.playervehicles[7].Vehicles[0],0));


for (int i=0; i<gm.EXBtnControlls.Length;i++)
                    {
                        gm.EXBtnControlls[i].SetActive(false);
                    }



}




}
