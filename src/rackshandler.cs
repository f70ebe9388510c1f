/*
 * Animates rack items one after another from their places objects to the pose of the matching
 * picks objects. Each tween's completion callback starts the next one. A click and racksPlace both
 * start the full run at 0.01 s per item. placeItems runs a bounded range at one second per item.
 * Both chains share the stop flag, so once either chain finishes, later calls return at once.
 */
using UnityEngine;
using DG.Tweening;

public class rackshandler : MonoBehaviour,UnityEngine.EventSystems.IPointerClickHandler {
public GameObject[] picks;
public GameObject[] places;
public GameObject rack;

bool stop;
public int animationCount;
public int limit;
public Camera cam;
int level;
SwitchVehicle sv;
	// Use this for initialization
	void Start () {
		stop = false;
    animationCount = 0;
     // limit is the number of places entries, so the full run covers every item.
     limit = places.Length;
     level = Preferences.Instance.Level;
    
	
    Invoke("lateget",1);




	}

  void lateget(){
    sv = FindObjectOfType<SwitchVehicle>();
  }
	// Update is called once per frame
	void Update () {
	}

public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
{
  print("enterracks");
   placeAnimationspeed(0,0.01f);

   cam.farClipPlane = 50;

}

public void racksPlace()
{
  print("enterracks");
   placeAnimationspeed(0,0.01f);

   cam.farClipPlane = 50;


}

public void placeAnimationspeed(int index ,float speed)
{
	if(stop)
	{
		return;
	}

	if(level !=10)
	{
	// Clearing the parent before setting it re-parents the item to rack.
	places[index].transform.parent =null;
	places[index].transform.parent =rack.transform;
   }

	 Vector3 rot = new Vector3(picks[index].transform.eulerAngles.x,picks[index].transform.eulerAngles.y,picks[index].transform.eulerAngles.z);
 	Vector3 pos = new Vector3(picks[index].transform.position.x,picks[index].transform.position.y,picks[index].transform.position.z); 
 	Vector3 size = new Vector3(picks[index].transform.localScale.x,picks[index].transform.localScale.y,picks[index].transform.localScale.z);    
 	places[index].transform.DORotate(rot,speed);
 	places[index].transform.DOMove(pos,speed).OnComplete(()=>{
    // Example with 3 places: indexes 0, 1 and 2 run, then animationCount reaches 3, stop is set,
    // and the recursive call returns without touching a fourth entry.
    animationCount++;

      if(animationCount==limit){
         stop=true;
      }

       placeAnimationspeed(animationCount , speed);
      });


}



public void placeAnimationspeedLimit(int index ,float speed, int Limit)
{
    if(stop)
    {
        return;
    }

     if(level !=10)
    {
    places[index].transform.parent =null;
    places[index].transform.parent =rack.transform;
   }

    // Whatever the level, the item ends up parented to VehiclesParts[8], so this needs sv, which
    // is set one second after Start.
    places[index].transform.parent =sv.VehiclesParts[8].transform;

     Vector3 rot = new Vector3(picks[index].transform.eulerAngles.x,picks[index].transform.eulerAngles.y,picks[index].transform.eulerAngles.z);
    Vector3 pos = new Vector3(picks[index].transform.position.x,picks[index].transform.position.y,picks[index].transform.position.z); 
    Vector3 size = new Vector3(picks[index].transform.localScale.x,picks[index].transform.localScale.y,picks[index].transform.localScale.z);    
    places[index].transform.DORotate(rot,speed);
    places[index].transform.DOMove(pos,speed).OnComplete(()=>{
     // The next index comes from the argument, not animationCount, so this chain stops when index
     // equals Limit.
     index++;
      if(index ==Limit){
         stop=true;
      }

       placeAnimationspeedLimit(index , speed,Limit);
      });


}



public void placeItems(int l ,int s)
{

// Example: placeItems(5, 2) moves places 2, 3 and 4 at one second each.
placeAnimationspeedLimit(s,1f,l);


// Animators on the same range are disabled because they can write the transforms the tweens move.
for(int i = s; i< l;i++)
  {
 places[i].GetComponent<Animator>().enabled = false;
   }





}




}
