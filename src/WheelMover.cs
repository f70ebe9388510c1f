using UnityEngine;

public class WheelMover : MonoBehaviour {

[Header("Select any of rotation axis")]
public bool X;
public bool Y;
public bool Z;
/// <summary>
/// Applied each frame with no deltaTime, so this is degrees per frame.
/// </summary>
public float turnSpeed = 10f;
public float direction =1;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Axes are independent; enabling several combines their rotations.
		if(X) 
		{
			 transform.Rotate(turnSpeed*direction, 0 , 0);
		}

		 if(Y) 
		{
			 transform.Rotate(0,turnSpeed*direction , 0);
		}

       if(Z) 
		{
			 transform.Rotate(0, 0,turnSpeed*direction);
		}
		
	}
}
