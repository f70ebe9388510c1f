/*
 * Drives a crane body and telescopic arm from two ControlFreak2 axes on every physics step. The
 * axes are cast to int, so a value like 0.9 becomes 0, and only full deflection to 1 or -1 moves
 * anything.
 */
using UnityEngine;







public class normalMobileCraneControlls : MonoBehaviour 
{



public Transform body;
public Transform lBow;
public Transform arm2;
public Transform arm3;
public float minBody;
public float maxBody;
public float minLBow;
public float maxLBow;


 public float maxArmEx;
 public float minArmEx;

public int StateBody;
public int StateLBow;

public int StateRope;
public int StateArm;
public GameObject rope;


public float maxrod;
public float minrod;
public float currentsize;

public Transform position;


[Header("Sounds Settings")]
public AudioClip bodyClip;
public AudioSource audBody;











float angle;
float yAxis;
 private Vector3 rodsize;
GameObject controls;
private Vector3 armspeed = new Vector3(0, 0.01f, 0);
public string bodycontroll;

public string LBowRotation;

public string ropecontroll;
public string ArmEx;
    private float m_fRopeExtension = 0.0F;



	void Start () 
	{
		
		
	}

	void FixedUpdate () 
	{
	
StateBody=(int) ControlFreak2.CF2Input.GetAxis(bodycontroll);

          StateArm=(int) ControlFreak2.CF2Input.GetAxis(ArmEx);
          







// The sign is flipped: axis +1 gives case -1, which turns the body 0.4 degrees per step toward
// maxBody.
switch(-StateBody)
{

case -1:

 angle=body.transform.localEulerAngles.y;
// Local Euler angles run from 0 to 360, so 350 becomes -10 for comparison with the signed limits.
angle = (angle > 180) ? angle - 360 : angle; 

     if(angle < maxBody)
    { 
   
 body.localEulerAngles+=new Vector3(0,0.4f,0);
}



break;



case 1:

  angle=body.transform.localEulerAngles.y;
angle = (angle > 180) ? angle - 360 : angle; 
  if(angle > minBody)
    {
 body.localEulerAngles-=new Vector3(0,0.4f,0);
  }



break;


}






switch(StateArm)
{

// Extending raises arm3 by 0.01 per step until it reaches minArmEx, then raises arm2.
case +1:

 

  if(arm3.localPosition.y < minArmEx)
    {
 arm3.localPosition+=armspeed;
 }

else if(arm2.localPosition.y < minArmEx)
{
  arm2.localPosition+=armspeed; 
}


break;



// Retracting works in reverse order: arm2 is lowered first, then arm3, while each is above
// maxArmEx.
case -1:

  
  if(arm2.localPosition.y >maxArmEx)
    {
 arm2.localPosition-=armspeed;
  }


else if(arm3.localPosition.y >maxArmEx)
{
  arm3.localPosition-=armspeed; 
}



break;


}




}





}
