/*
 * Spins at rotSpeed degrees per second about local Y, but only while the object's world z is above
 * 0.
 */
using UnityEngine;

[System.Serializable]
public class coinrotation : MonoBehaviour {

	public float rotSpeed;

	public coinrotation() {
	}

	public virtual void Start() {
		// Overrides any inspector value with 360.
		rotSpeed = 360;
	}

	public virtual void Update() {
		if (transform.position.z > 0){
			transform.Rotate(0, (rotSpeed * Time.deltaTime), 0, Space.Self);
		}
	}

	public virtual void Main() {
	}
}
