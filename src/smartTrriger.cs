/*
 * Starts, stops and restarts the SmartParkingHandler machines. Handlers are only found on levels
 * 7, 8 and 10.
 */
using UnityEngine;

public class smartTrriger : MonoBehaviour 
{
SmartParkingHandler[] S;
private bool check;

	// Use this for initialization
	void Start () 
	{


     if(Preferences.Instance.Level==7 || Preferences.Instance.Level==8 || Preferences.Instance.Level==10){
    S = FindObjectsOfType<SmartParkingHandler>();
    }
  allow = false;
   check =false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
  public bool allow;
/// <summary>
/// Scans the first eight handlers. If none has animationBool set, it clears stop on every handler
/// and starts it. check stays true until stop() runs, so a later hold does nothing.
/// </summary>
public void hold(){




       if(!allow){

  for(int i =0; i<8;i++)
{

   if(S[i].animationBool)
   {
        check = true;


} 

}

if(!check){
   for(int i =0; i<S.Length;i++)
   {
      
                             S[i].stop = false;
                             S[i].startMachine();
                              allow = true;
       }	

}
}
}
/// <summary>
/// Also clears check, so the next hold scans again.
/// </summary>
public void stop()
{
	allow = false;
	for(int i =0; i<S.Length;i++)
	 {
	 	S[i].stop = true;
	}
   check = false;

}

/// <summary>
/// Unlike hold, this runs with no animationBool check and calls restartMachine.
/// </summary>
public void rehold(){
  if(!allow){

   for(int i =0; i<S.Length;i++)
	 {
	 	             S[i].stop = false;
                             S[i].restartMachine();


	}
 allow = true;
}

}




}
