/*
 * Moves trees into place one per trigger hit. Each collider tagged tree sends the next trees entry
 * along a short local path, then onto the world pose and scale of the matching treesPick entry.
 * The static count indexes trees, treesPick and trrigers together, and the same hit swaps the
 * current trigger for the next one.
 */
using UnityEngine;
using DG.Tweening;

public class TreePlacementHandler : MonoBehaviour {

public GameObject[] trees;
public GameObject[] treesPick;
public GameObject[] trrigers;
bool STOP;
static int count = 0 ;
SwitchVehicle sv;
SwitchControl sc;
LevelManager   lm;
GameManager gm;
MissionUI MUI;





	// Use this for initialization
	void Start () {
count = 0;
  sc = FindObjectOfType<SwitchControl>();
  lm = FindObjectOfType<LevelManager>();
   gm = FindObjectOfType<GameManager>();
   MUI = FindObjectOfType<MissionUI>();
Invoke("LateGet", 2);
	}

void LateGet(){
	sv=  FindObjectOfType<SwitchVehicle>();
}

	// Update is called once per frame
	void Update () {
		
	}

 void OnTriggerEnter(Collider other){

     if(other.tag=="tree")
     {
     	STOP = true;

     	print("count+"+count);
		
	// The zero-duration X and Y tweens snap the tree to its start point before the two 0.2 s
	// moves.
	trees[count].transform.DOLocalMoveY(1.76f,0f);
		trees[count].transform.DOLocalMoveX(-1.55f,0f);

trees[count].transform.DOLocalMoveZ(2.23f,0.2f).OnComplete(()=>{

trees[count].transform.DOLocalMoveX(-3.53f,0.2f).OnComplete(()=>{
	Vector3 rot = new Vector3(treesPick[count].transform.eulerAngles.x,treesPick[count].transform.eulerAngles.y,treesPick[count].transform.eulerAngles.z);
 	Vector3 pos = new Vector3(treesPick[count].transform.position.x,treesPick[count].transform.position.y,treesPick[count].transform.position.z); 
 	Vector3 size = new Vector3(treesPick[count].transform.lossyScale.x,treesPick[count].transform.lossyScale.y,treesPick[count].transform.lossyScale.z);    

 	// count only advances here, in the last callback, about 0.4 s after the hit.
 	trees[count].transform.parent = null;
    trees[count].transform.DOMove(treesPick[count].transform.position,0.2f);
    trees[count].transform.DORotate(treesPick[count].transform.eulerAngles,0.2f);
    trees[count].transform.DOScale(treesPick[count].transform.lossyScale,0.2f);
     count++;  
	
	});

   }); 


if(other.name=="17"){
	Invoke("LateSwitch",1);
}


if(other.name=="9")
{
trrigers[count].transform.GetChild(0).parent = null;
}

		// This runs at once with the old count: with count 3, trrigers[3] is destroyed and
		// trrigers[4] enabled.
		Destroy(trrigers[count]);


// count+1 stays at 16 or less, so trrigers needs at least 17 entries.
if(count<16){
trrigers[count+1].SetActive(true);
}


     }
     }

/// <summary>
/// Swaps vehicles and UI while the overlay is fully black, then fades back and opens briefing page
/// 1. It uses sv, which is set two seconds after Start.
/// </summary>
void LateSwitch()
{
gm.BlackScreen.gameObject.SetActive(true);
gm.BlackScreen.DOFade(0, 0);
gm.BlackScreen.DOFade(1,1).SetEase(Ease.Linear).OnComplete(()=>{
gm.RCCbtn[1].transform.position = gm.v3.transform.position;
gm.RCCbtn[2].GetComponent<UnityEngine.UI.Image>().enabled =true;
gm.RCCbtn[3].GetComponent<UnityEngine.UI.Image>().enabled =true;

gm.BlackScreen.gameObject.SetActive(true);

 sc.SwitchVehicle();
 lm.playervehicles[6].Vehicles[0].SetActive(false);
 sv.VehiclesParts[0].SetActive(true);
sv.VehiclesParts[7].SetActive(false);
gm.BlackScreen.DOFade(0, 1).OnComplete(()=>{

gm.BlackScreen.gameObject.SetActive(false);
MUI.currentPage =1;
 MUI.btnOpenBriefing();
});
});

}






} 
