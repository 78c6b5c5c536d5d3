/*
 * Runs the menu, run and game-over cycle through the static pos and npos codes that other scripts
 * read. Start and homef set the menu state (pos 0, npos 100, speed 20). tapf moves from npos 100
 * to the run (pos 1, npos 99). Update advances and scores the run, and when pos and npos are both
 * 2 it saves results and sets npos 98, the only state homef accepts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class start : MonoBehaviour
{
    [System.NonSerialized]
    public static int pos = 0;
    [System.NonSerialized]
    public static int npos = 0;
    [System.NonSerialized]
    public static int speed = 0;
    [System.NonSerialized]
    public static int coinno = 0;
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
    public static int i = 0;
    public int f = 0;
    public int c = 0;
    
    public int n = 0;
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
		if (npos == 100) {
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
			tap.active = false;
			rate.active = false;
			npos = 99;
			pos = 1;
		}
	}
    
    public virtual void  homef (){
		if (npos == 98) {
			pos = 0;
			f++;
			// f counts home returns; i is zeroed when f is 2, 4 and so on up to 18, and it is left
			// alone from 20 on.
			if ((f % 2) == 0 && f < 20) {
				i = 0;
			}
			cam.transform.localPosition = new Vector3((float)0,
				(float)3,
				(float)13);
			cam.transform.localRotation = Quaternion.Euler((float)25,
				(float)180,
				(float)0);
			gesturedetection2.lane = 0;
			c = 0;
			coinno = 0;
			bigc.transform.localPosition = new Vector3((float)0,
				(float)0,
				(float)0);
			eric.transform.GetComponent<Animation>().CrossFade("idle");
			// Puts this object back at z = 200, whereas Start leaves its position as placed.
			transform.position = new Vector3((float)0, (float)0, (float)200);
			scorev.text = "HighScore : " +PlayerPrefs.GetInt("Ghs",
				0);
			coinv.text = "Total Coin : " +PlayerPrefs.GetInt("tc",
				0);
			tap.active = true;
			home.active = false;
			rate.active = true;
			speed = 20;
			npos = 100;
			GetComponent<AudioSource>().PlayOneShot(s);
		}
	}
    
    public virtual void  ratef (){
		Application.OpenURL("market://details?id=spider.run3d.dramerex");
	}
    
    public virtual void  Start (){
		f = 0;
		i = 0;
		pos = 0;
		cam.transform.localPosition = new Vector3((float)0,
			(float)3,
			(float)13);
		cam.transform.localRotation = Quaternion.Euler((float)25,
			(float)180,
			(float)0);
		gesturedetection2.lane = 0;
		c = 0;
		coinno = 0;
		bigc.transform.localPosition = new Vector3((float)0,
			(float)0,
			(float)0);
		eric.transform.GetComponent<Animation>().CrossFade("idle");
		scorev.text = "High Score : " +PlayerPrefs.GetInt("Ghs",
			0);
		coinv.text = "Total Meat : " +PlayerPrefs.GetInt("tc",
			0);
		tap.active = true;
		home.active = false;
		rate.active = true;
		speed = 20;
		npos = 100;
		GetComponent<AudioSource>().PlayOneShot(s);
	}
    
    public virtual void  Update (){
		if (pos == 1) {
			// Speed rises by one each time z passes another 300-unit mark, capped at 40. At z =
			// 650, n = 2 exceeds c = 0, so c becomes 2 and speed goes from 20 to 21. Skipping
			// several marks in one frame still adds only one.
			n = (int)(transform.position.z / 300);
			if (n > c && speed < 40) {
				c = n;
				speed++;
			}
			transform.Translate(Vector3.forward * Time.deltaTime * ((float)speed));
			scorev.text = "score : " + (int)transform.position.z;
			hs = (int)transform.position.z;
		}
		else {
			if (pos == 2) {
				if (npos == 2) {
					bear.speed = 0;
					scoreb.transform.GetComponent<Animation>().Play("s2");
					// The Ghs key is overwritten only when hs is strictly greater, and the run's
					// coinno is added to the running total under tc.
					if (!(PlayerPrefs.GetInt("Ghs",
						0) >= hs)) {
						PlayerPrefs.SetInt("Ghs", (int)hs);
					}
					PlayerPrefs.SetInt("tc",
						PlayerPrefs.GetInt("tc",
							0) + coinno);
					home.gameObject.active = true;
					// Moving npos to 98 keeps this save block from repeating each frame and
					// enables homef.
					npos = 98;
				}
			}
		}
	}
}
