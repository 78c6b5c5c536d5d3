/*
 * On the first frame with any touch, hides cut and shows player; once keeps this from running
 * again.
 */
using UnityEngine;

[System.Serializable]
public class initial : MonoBehaviour {

	public Transform player;
	public Transform cut;
	public bool once;

	public initial() {
	}

	public virtual void Start() {
		once = true;
	}

	public virtual void Update() {
		if (Input.touchCount > 0 && once)
		{
			cut.gameObject.active = false;
			player.gameObject.active = true;
			once = false;
		}
	}

	public virtual void Main() {
	}
}
