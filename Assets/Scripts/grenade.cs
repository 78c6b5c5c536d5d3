/*
 * Empty component: no fields, and each method has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class grenade : MonoBehaviour {

	public grenade() {
	}

	public virtual void Main() {
	}
}
