using UnityEngine;
using System.Collections;
[System.Serializable]
public class bear : MonoBehaviour
{
	[System.NonSerialized]	public static int s = (int)0;
	public Transform an;
	public bool once = (bool)false;
	
	public virtual void  Start (){
		s = (int)3;
		once = (bool)true;
	}
	
	public virtual IEnumerator  y (){
		yield return new WaitForSeconds((float)3);
		once = (bool)true;
	}
	
	public virtual void  OnTriggerEnter ( Collider o  ){
		if (o.transform.name.StartsWith("attack")) {
			an.transform.GetComponent<Animation>().CrossFade("attack");
			an.transform.GetComponent<Animation>().CrossFadeQueued("idle");
			once = (bool)false;
		}
	}
	
	public virtual void  Update (){
		if (start.pos == (int)2 && once) {
			s = (int)0;
			an.transform.GetComponent<Animation>().CrossFade("idle");
			once = (bool)false;
		}
		transform.Translate(Vector3.forward * Time.deltaTime * ((float)s));
	}
}
