/*
 * Destroys this object when start.pos is 0, or once the player is more than 5 units beyond it
 * along z.
 */
using UnityEngine;

[System.Serializable]
public class killob : MonoBehaviour {

	public Transform player;

	public killob() {
	}

	public virtual void Start() {
	}

	public virtual void Update() {
		if (start.pos != 0)
		{
			if ((transform.position.z + 5) >= player.position.z)
			{
				return;
			}
		}
		Destroy(transform.gameObject);
	}

	public virtual void Main() {
	}
}
