/*
 * While start.pos is 1, moves forward along its local Z axis at 2 units per second.
 */
using UnityEngine;

[System.Serializable]
public class dragon : MonoBehaviour {

	public dragon() {
	}

	public virtual void Start() {
	}

	public virtual void Update() {
		if (start.pos == 1)
		{
			transform.Translate((Vector3.forward * ((Time.deltaTime * 2))));
		}
	}

	public virtual void Main() {
	}
}
