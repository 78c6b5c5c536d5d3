/*
 * Empty component: no fields, and each method has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class bullet : MonoBehaviour {

	public bullet() {
	}

	public virtual void Main() {
	}
}
