/*
 * Empty component: no fields, and each method has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class killw : MonoBehaviour {

	public killw() {
	}

	public virtual void Main() {
	}
}
