/*
 * While start.pos is 1, moves backwards along its local forward axis at 2.5 units per second.
 */
using UnityEngine;

[System.Serializable]
public class dino : MonoBehaviour {

	public dino() {
	}

	public virtual void Start() {
	}

	public virtual void Update() {
		if (start.pos == 1)
		{
			transform.Translate((Vector3.forward * ((Time.deltaTime * -2.5f))));
		}
	}

	public virtual void Main() {
	}
}
