/*
 * Retires a terrain piece once the player is more than 410 units past it, keeping mult.tn in step
 * with the pieces still alive.
 */
using UnityEngine;

[System.Serializable]
public class killerrain : MonoBehaviour {

	public Transform player;
	public bool once;
	public bool o;

	public killerrain() {
	}

	public virtual void Start() {
		o = false;
	}

	public virtual void Update() {
		if (start.pos == 0)
		{
			once = false;
		}
		if ((transform.position.z + 410) < player.position.z)
		{
			// A piece at z = 0 is deactivated rather than destroyed, and it is counted only once
			// per reset.
			if ((transform.position.z == 0) && !once)
			{
				mult.tn--;
				once = true;
				gameObject.active = false;
			}
		}
		if ((start.pos == 0) || ((transform.position.z + 410) < player.position.z))
		{
			if (transform.position.z > 0)
			{
				mult.tn--;
				Destroy(transform.gameObject);
			}
		}
		// On reset, the block above has already decremented tn; here tn is forced to 0. Destroy is
		// deferred to frame end, so both blocks run.
		if (start.pos == 0)
		{
			if (transform.position.z > 0)
			{
				mult.tn = 0;
				Destroy(transform.gameObject);
			}
		}
	}

	public virtual void Main() {
	}
}
