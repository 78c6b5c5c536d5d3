/*
 * Runs a one-shot scripted scene. Start places the camera, and the first Update starts the copter
 * and plane animations and the sequence coroutine. The coroutine then steps through timed camera
 * moves, spawned effects and animations. p is the run-once guard shared by Start and Update.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class cutscene : MonoBehaviour {

	public int p;
	public Transform plane;
	public GameObject copter;
	public Transform cam;
	public Transform pott;
	public Transform e1;
	public Transform e2;
	public Transform h2;
	public Transform h;
	public Transform d;
	public Transform dd;
	public Transform d1;
	public Transform d2;

	public cutscene() {
	}

	public virtual IEnumerator sequence() {
		// The waits are 2.8 s, then 3 s, 1 s, 1 s and 0.5 s, so c2 starts 8.3 s after the
		// coroutine begins.
		yield return new WaitForSeconds(2.8f);
		// Parenting d1 and d2 to the plane makes them follow its animation from here on.
		d1.parent = plane.transform;
		d2.parent = plane.transform;
		cam.GetComponent<Animation>().Play("c1");
		Instantiate(e1, pott.transform.position, Quaternion.Euler(0, 0, 0));
		Instantiate(e2, pott.transform.position, Quaternion.Euler(0, 0, 0));
		yield return new WaitForSeconds(2);
		yield return new WaitForSeconds(1);
		dd.GetComponent<Animation>().Play("d");
		// Slows the jump clip to 70 percent before crossfading into it; the aggressive idle is
		// queued to fade in once the jump ends.
		d.GetComponent<Animation>()["Allosaurus_Jump"].speed = 0.7f;
		d.GetComponent<Animation>().CrossFade("Allosaurus_Jump");
		d.GetComponent<Animation>().CrossFadeQueued("Allosaurus_IdleAggressive");
		yield return new WaitForSeconds(1);
		Instantiate(e1, copter.transform.position, Quaternion.Euler(0, 0, 0));
		Instantiate(e2, copter.transform.position, Quaternion.Euler(0, 0, 0));
		copter.GetComponent<Animation>().Play("copter2");
		yield return new WaitForSeconds(1);
		// The copter is destroyed after its last use; nothing later in the sequence touches it.
		Destroy(copter);
		yield return new WaitForSeconds(0.5f);
		h2.gameObject.active = true;
		cam.transform.GetComponent<Animation>().Play("c2");
		yield break;
	}

	public virtual void Start() {
		cam.transform.localPosition = new Vector3(-9, -10, -2.5f);
		cam.transform.localRotation = Quaternion.Euler(0, 290, 0);
		p = 1;
	}

	public virtual void Update() {
		if (p == 1)
		{
			copter.GetComponent<Animation>().Play("copter");
			plane.GetComponent<Animation>().Play("plane");
			StartCoroutine(sequence());
			// p becomes 2, so this branch and the coroutine start only once.
			p += 1;
		}
	}

	public virtual void Main() {
	}
}
