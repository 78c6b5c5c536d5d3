/*
 * Handles the player's trigger contacts by object-name prefix. Obstacles end the run. Attackable
 * enemies die instead while the attack clip plays. Coins raise start.coinno and refresh the coinv
 * label. A death plays sounds j and s, sets start.pos to 2 at once, crossfades to death2, and sets
 * start.npos to 2 one second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class killplayer : MonoBehaviour {

	public Transform eric;
	public Transform blood;
	public AudioClip j;
	public AudioClip s;
	public Text coinv;
	public AudioClip c;

	public killplayer() {
	}

	public virtual void Start() {
	}

	public virtual IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		// Lerps from startPos to endPos over time seconds. Vector3.Lerp clamps, so an overshooting
		// final step lands exactly on endPos. With time 0.5 at 30 fps, rate is 2 and the move
		// takes 15 frames.
		var i = 0.0f;
		var rate = 1.0f / time;
		while (i < 1.0f)
		{
			i = i + Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		yield break;
	}

	public virtual IEnumerator OnTriggerEnter(Collider o) {
		// An oj object is harmless while jump plays; it then matches none of the other prefixes,
		// so nothing happens.
		if (o.transform.name.StartsWith("oj") && !eric.transform.GetComponent<Animation>().IsPlaying("jump"))
		{
			GetComponent<AudioSource>().PlayOneShot(j);
			GetComponent<AudioSource>().PlayOneShot(s);
			// Disabling the hit collider keeps the same obstacle from firing again during the
			// one-second wait.
			o.transform.GetComponent<Collider>().enabled = false;
			start.pos = 2;
			eric.transform.GetComponent<Animation>().CrossFade("death2");
			yield return new WaitForSeconds(1);
			start.npos = 2;
		}
		else if (o.transform.name.StartsWith("ob"))
		{
			GetComponent<AudioSource>().PlayOneShot(j);
			GetComponent<AudioSource>().PlayOneShot(s);
			o.transform.GetComponent<Collider>().enabled = false;
			start.pos = 2;
			eric.transform.GetComponent<Animation>().CrossFade("death2");
			yield return new WaitForSeconds(1);
			start.npos = 2;
		}
		else if (o.transform.name.StartsWith("att"))
		{
			if (!eric.transform.GetComponent<Animation>().IsPlaying("attack"))
			{
				GetComponent<AudioSource>().PlayOneShot(j);
				GetComponent<AudioSource>().PlayOneShot(s);
				o.transform.GetComponent<Collider>().enabled = false;
				start.pos = 2;
				eric.transform.GetComponent<Animation>().CrossFade("death2");
				yield return new WaitForSeconds(1);
				start.npos = 2;
			}
			else
			{
				Instantiate(blood, o.transform.position, Quaternion.identity);
				// The enemy stays for 0.2 s after the blood effect spawns.
				Destroy(o.transform.gameObject, 0.2f);
			}
		}
		else if (o.transform.name.StartsWith("coin"))
		{
			// For example, starting from 0, the third coin shows "Meat : 3".
			start.coinno += 1;
			coinv.text = ("Meat : " + start.coinno);
			GetComponent<AudioSource>().PlayOneShot(c);
			Destroy(o.transform.gameObject);
		}
		yield break;
	}

	public virtual void Update() {
	}

	public virtual void Main() {
	}
}
