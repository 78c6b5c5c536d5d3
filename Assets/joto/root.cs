using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class start : MonoBehaviour
{
    [System.NonSerialized]
    public static int pos = (int)0;
    [System.NonSerialized]
    public static int npos = (int)0;
    [System.NonSerialized]
    public static int speed = (int)0;
    [System.NonSerialized]
    public static int coinno = (int)0;
    public GameObject tap;
    public Transform scoreb;
    public Text scorev;
    public Text coinv;
    public GameObject rate;
    public GameObject home;
    public float hs = (float)0;
    public Transform eric;
    public Transform bigc;
    public Transform cam;
    [System.NonSerialized]
    public static int i = (int)0;
    public int f = (int)0;
    public int c = (int)0;
    
    public int n = (int)0;
    public AudioClip s;
    
    public virtual IEnumerator  jumpObject ( Transform thisTransform  ,  Vector3 startPos  ,  Vector3 endPos  ,  float time  ){
		float i = (float)0;
		float rate = (float)(1f / time);
		while (i < (float)1) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
    
    public virtual void  tapf (){
		if (npos == (int)100) {
			cam.transform.localPosition = new Vector3((float)0,
				(float)4.2,
				(float)3);
			cam.transform.localRotation = Quaternion.Euler((float)25,
				(float)0,
				(float)0);
			eric.transform.GetComponent<Animation>().CrossFade("run");
			scoreb.transform.GetComponent<Animation>().Play("s1");
			scorev.text = "Score : 0";
			coinv.text = "Meat : 0";
			tap.active = (bool)false;
			rate.active = (bool)false;
			npos = (int)99;
			pos = (int)1;
		}
	}
    
    public virtual void  homef (){
		if (npos == (int)98) {
			pos = (int)0;
			f++;
			if ((f % (int)2) == (int)0 && f < (int)20) {
				i = (int)0;
			}
			cam.transform.localPosition = new Vector3((float)0,
				(float)3,
				(float)13);
			cam.transform.localRotation = Quaternion.Euler((float)25,
				(float)180,
				(float)0);
			gesturedetection2.p = (int)0;
			c = (int)0;
			coinno = (int)0;
			bigc.transform.localPosition = new Vector3((float)0,
				(float)0,
				(float)0);
			eric.transform.GetComponent<Animation>().CrossFade("idle");
			transform.position = new Vector3((float)0, (float)0, (float)200);
			scorev.text = "HighScore : " +PlayerPrefs.GetInt("Ghs",
				(int)0);
			coinv.text = "Total Coin : " +PlayerPrefs.GetInt("tc",
				(int)0);
			tap.active = (bool)true;
			home.active = (bool)false;
			rate.active = (bool)true;
			speed = (int)20;
			npos = (int)100;
			GetComponent<AudioSource>().PlayOneShot(s);
		}
	}
    
    public virtual void  ratef (){
		Application.OpenURL("market://details?id=spider.run3d.dramerex");
	}
    
    public virtual void  Start (){
		f = (int)0;
		i = (int)0;
		pos = (int)0;
		cam.transform.localPosition = new Vector3((float)0,
			(float)3,
			(float)13);
		cam.transform.localRotation = Quaternion.Euler((float)25,
			(float)180,
			(float)0);
		gesturedetection2.p = (int)0;
		c = (int)0;
		coinno = (int)0;
		bigc.transform.localPosition = new Vector3((float)0,
			(float)0,
			(float)0);
		eric.transform.GetComponent<Animation>().CrossFade("idle");
		scorev.text = "High Score : " +PlayerPrefs.GetInt("Ghs",
			(int)0);
		coinv.text = "Total Meat : " +PlayerPrefs.GetInt("tc",
			(int)0);
		tap.active = (bool)true;
		home.active = (bool)false;
		rate.active = (bool)true;
		speed = (int)20;
		npos = (int)100;
		GetComponent<AudioSource>().PlayOneShot(s);
	}
    
    public virtual void  Update (){
		if (pos == (int)1) {
			n = (int)(transform.position.z / 300);
			if (n > c && speed < (int)40) {
				c = n;
				speed++;
			}
			transform.Translate(Vector3.forward * Time.deltaTime * ((float)speed));
			scorev.text = "score : " + (int)transform.position.z;
			hs = (int)transform.position.z;
		}
		else {
			if (pos == (int)2) {
				if (npos == (int)2) {
					bear.s = (int)0;
					scoreb.transform.GetComponent<Animation>().Play("s2");
					if (!(PlayerPrefs.GetInt("Ghs",
						(int)0) >= hs)) {
						PlayerPrefs.SetInt("Ghs", (int)hs);
					}
					PlayerPrefs.SetInt("tc",
						PlayerPrefs.GetInt("tc",
							(int)0) + coinno);
					home.gameObject.active = (bool)true;
					npos = (int)98;
				}
			}
		}
	}
}
