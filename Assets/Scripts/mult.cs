/*
 * Streams track tiles ahead of the player and switches the skybox as the player enters areas. tn
 * counts tiles placed and not yet retired, and killerrain decrements it. A new tile is placed only
 * when none is pending, each 400 units beyond the last. Flags f and s form a small phase machine:
 * t3 enters a phase where only t4 and t5 can appear, and t5 leaves it.
 */
using UnityEngine;

[System.Serializable]
public class mult : MonoBehaviour {

	[System.NonSerialized]
	public static int tn;
	[System.NonSerialized]
	public static int fs;
	public int tgap;
	public Transform t1;
	public Transform t2;
	public Transform t3;
	public Transform t4;
	public Transform t5;
	public Transform t;
	public Material ice;
	public Material sunny;
	public Skybox sky;
	public bool once;
	public bool f;
	public bool s;

	public mult() {
	}

	public virtual void Start() {
		sky = transform.GetComponent<UnityEngine.Camera>().GetComponent<Skybox>();
		once = true;
		f = true;
		s = false;
	}

	public virtual void Update() {
		// once limits this reset to the first frame of start.pos 0; spawning sets it true again.
		if ((start.pos == 0) && once)
		{
			sky.material = sunny;
			t1.gameObject.active = true;
			tgap = 400;
			tn = 0;
			f = true;
			s = false;
			once = false;
		}
		if ((tn < 1) && (start.pos == 1))
		{
			// a is 0 to 44. With s false: 0–14 gives t1, 15–19 gives t2, 20–24 gives t3, and 25–44
			// places nothing this frame. With s true: 0–39 gives t4 and 40–44 gives t5.
			var a = Random.Range(0, 45);
			once = true;
			if ((a < 15) && !s)
			{
				// Example after a reset: the first tile goes to z 400, and tgap becomes 800.
				t = ((Instantiate(t1, new Vector3(t1.transform.position.x, t1.transform.position.y, tgap), Quaternion.Euler(0, 0, 0))) as Transform);
				t.gameObject.active = true;
				tgap += 400;
				tn++;
				f = true;
			}
			else if ((a < 20) && f)
			{
				t = ((Instantiate(t2, new Vector3(t2.transform.position.x, t2.transform.position.y, tgap), Quaternion.Euler(0, 0, 0))) as Transform);
				t.gameObject.active = true;
				tgap += 400;
				f = true;
				tn++;
			}
			else if ((a < 25) && f)
			{
				t = ((Instantiate(t3, new Vector3(t3.transform.position.x, t3.transform.position.y, tgap), Quaternion.Euler(0, 0, 0))) as Transform);
				t.gameObject.active = true;
				tgap += 400;
				f = false;
				s = true;
				tn++;
			}
			else if ((a < 40) && s)
			{
				t = ((Instantiate(t4, new Vector3(t4.transform.position.x, t4.transform.position.y, tgap), Quaternion.Euler(0, 0, 0))) as Transform);
				t.gameObject.active = true;
				tgap += 400;
				tn++;
			}
			else if ((a < 45) && s)
			{
				t = ((Instantiate(t5, new Vector3(t4.transform.position.x, t4.transform.position.y, tgap), Quaternion.Euler(0, 0, 0))) as Transform);
				t.gameObject.active = true;
				tgap += 400;
				f = true;
				s = false;
				tn++;
			}
		}
	}

	/// <summary>
	/// Trigger objects whose names start with forest or snow select the sunny or ice skybox
	/// material.
	/// </summary>
	public virtual void OnTriggerEnter(Collider o) {
		if (o.transform.name.StartsWith("forest"))
		{
			sky.material = sunny;
		}
		else if (o.transform.name.StartsWith("snow"))
		{
			sky.material = ice;
		}
	}

	public virtual void Main() {
	}
}
