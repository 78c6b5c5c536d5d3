/*
 * Half a second after the object starts, spawns one copy each of e and e1 at its position with no
 * rotation; Update does nothing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class hell : MonoBehaviour {

	public Transform e;
	public Transform e1;

	public hell() {
	}

	public virtual IEnumerator Start() {
		yield return new WaitForSeconds(0.5f);
		Instantiate(e, transform.position, Quaternion.Euler(0, 0, 0));
		Instantiate(e1, transform.position, Quaternion.Euler(0, 0, 0));
		yield break;
	}

	public virtual void Update() {
	}

	public virtual void Main() {
	}
}
