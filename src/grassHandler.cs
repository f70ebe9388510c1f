/*
 * Spins obj around X in an endless 0.5 s loop. Each grass object the trigger touches is retagged,
 * shrunk to nothing over 0.5 s and deactivated. The level completes at the 180th piece.
 */
using UnityEngine;
using DG.Tweening;

public class grassHandler : MonoBehaviour {

public GameObject obj;
GameManager gm;
int count;

	// Use this for initialization
	void Start () {
      

obj.transform.DOLocalRotate(new Vector3(180,obj.transform.localEulerAngles.y,obj.transform.localEulerAngles.z),0.5f)
.SetLoops(-1).SetEase(Ease.Linear);
gm = FindObjectOfType<GameManager>();
count =0;

}
	
	// Update is called once per frame
	void Update () {
		
	}


void OnTriggerEnter(Collider other){

if(other.gameObject.tag == "grass")
        {

         other.gameObject.tag = "Un";
         count++;
         
       other.gameObject.transform.DOScale(new Vector3(0,0,0),0.5f).SetEase(Ease.Linear).OnComplete(()=>{

         other.gameObject.SetActive(false);
         });

         // count is per instance, so only grass touched by this trigger counts.
         if(count>179){
         	gm.LevelComplete();
         }

        }


}



}
