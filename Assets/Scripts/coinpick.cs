/*
 * Spins its object about its own Y axis at 320 degrees per second, every frame.
 */
using UnityEngine;

[System.Serializable]
public class coinpick : MonoBehaviour {

	public coinpick() {
	}

	public virtual void Start() {
	}

	public virtual void Update() {
		transform.Rotate(0.0f, 320 * Time.deltaTime, 0.0f, Space.Self);
	}

	public virtual void Main() {
	}
}
