/*
 * Moves its object backwards along its own Z axis at 2 units per second, every frame.
 */
using UnityEngine;

[System.Serializable]
public class move : MonoBehaviour {

	public move() {
	}

	public virtual void Start() {
	}

	public virtual void Update() {
		transform.Translate((Vector3.back * ((Time.deltaTime * 2))), Space.Self);
	}

	public virtual void Main() {
	}
}
