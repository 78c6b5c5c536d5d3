/*
 * Walks this object forward at the shared static speed, which Start sets to 3. It stops and idles
 * once when start.pos reaches 2, and it plays attack then idle when a collider whose name starts
 * with attack enters.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class bear : MonoBehaviour
{
	[System.NonSerialized]	public static int speed = 0;
	public Transform an;
	public bool once = false;
	
	public virtual void  Start (){
		speed = 3;
		once = true;
	}
	
	public virtual IEnumerator  y (){
		yield return new WaitForSeconds((float)3);
		once = true;
	}
	
	public virtual void  OnTriggerEnter ( Collider o  ){
		if (o.transform.name.StartsWith("attack")) {
			an.transform.GetComponent<Animation>().CrossFade("attack");
			an.transform.GetComponent<Animation>().CrossFadeQueued("idle");
			once = false;
		}
	}
	
	public virtual void  Update (){
		if (start.pos == 2 && once) {
			speed = 0;
			an.transform.GetComponent<Animation>().CrossFade("idle");
			once = false;
		}
		transform.Translate(Vector3.forward * Time.deltaTime * speed);
	}
}
