using UnityEngine;
using DG.Tweening;
/// <summary>
/// Start and Update are empty, so this component adds no behaviour.
/// </summary>
public class enterance1 : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
