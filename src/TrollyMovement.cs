/*
 * Start resets the static swi and caches the SwitchControl and the saved level. FixedUpdate is
 * empty, so the script itself moves nothing.
 */
using UnityEngine;
using DG.Tweening;

public class TrollyMovement : MonoBehaviour {

public GameObject trolly;
public GameObject trollyNewPosition;
public GameObject ArmLength;
float x=5.53f;
float x1=0;
public GameObject switchcontrolls;
public GameObject StartRope;
public GameObject initialObj;

float pre;
float cur;

public float scaleZ;
public float difrence;

SwitchControl sc ;
int level;
/// <summary>
/// Static, so all instances share it, and each Start clears it.
/// </summary>
static bool swi = false;
	// Use this for initialization
	void Start () {
		swi = false;
	  sc = FindObjectOfType<SwitchControl>();
    level = Preferences.Instance.Level;
	

	
	}
	
	void FixedUpdate () {

		
	}

}
