/*
 * Tweens this mesh's material colour between green and red every two seconds, endlessly, starting
 * with green.
 */
using UnityEngine;
using DG.Tweening;

public class animationColorScript : MonoBehaviour {
   bool value;
   

   Color color;
	// Use this for initialization
	void Start () {
     value =false;
      color = Color.green;
      Rchange(color);
	}




void change(){
	value = true;
}	

 void Rchange (Color colorr) {


		// Trace: after green ends, value is false, so red starts and value becomes true. After red
		// ends, green starts and value is cleared.
		this.GetComponent<MeshRenderer>().material.DOColor(colorr,2).OnComplete(()=>
           {                                        
			   if(!value)
			  {   
		     Rchange(Color.red);
		     value =true;
			  }

else
{

   Rchange(Color.green);
		     value=false;
}

		});
   value=false;

     


     
}


}
