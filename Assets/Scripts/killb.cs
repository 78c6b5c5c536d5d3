/*
 * Removes the GameObject e two seconds after an object named Bip01 Pelvis enters this trigger, or
 * at once whenever start.pos is 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class killb : MonoBehaviour {

	public GameObject e;

	public killb() {
	}

	public virtual void Start() {
	}

	public virtual IEnumerator OnTriggerEnter(Collider o) {
		if (o.transform.name == "Bip01 Pelvis")
		{
			yield return new WaitForSeconds(2);
			Destroy(e);
		}
		yield break;
	}

	public virtual void Update() {
		if (start.pos == 0)
		{
			Destroy(e);
		}
	}

	public virtual void Main() {
	}
}
