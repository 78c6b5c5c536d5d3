/*
 * Spawns rows of obstacles ahead of the player while start.pos is 1 and ono is below 3. Each row
 * tries lanes at x -3.5, 0 and 3.5, picks a prefab per lane from a random roll, and marks the row
 * with oo at z = gap. Rows are 60 units apart, starting at 280 after a reset. ono is static and is
 * set back to 0 here only while start.pos is 0.
 */
using UnityEngine;

[System.Serializable]
public class obstacle : MonoBehaviour {

	public Transform o1;
	public Transform o2;
	public Transform o3;
	public Transform o4;
	public Transform o5;
	public Transform o6;
	public Transform o7;
	public Transform o8;
	public Transform o9;
	public Transform o10;
	public Transform o11;
	public Transform o12;
	public Transform o13;
	public Transform o14;
	public Transform o15;
	public Transform o16;
	public Transform o17;
	public Transform oo;
	[System.NonSerialized]
	public static int ono;
	public int gap;
	public float x;
	public int z;
	public int i;
	public int r;

	public obstacle() {
	}

	public virtual void Start() {
	}

	public virtual void Update() {
		if (start.pos == 0)
		{
			ono = 0;
			gap = 280;
		}
		if ((start.pos == 1) && (ono < 3))
		{
			// a picks which lane is pushed 30 units further along z. Random.Range on ints excludes
			// the upper bound, so a is -1, 0 or 1.
			var a = Random.Range(-1, 2);
			i = (-1);
			while (i < 2)
			{
				// Roll ranges differ by lane. Only lane -1 can roll below 40, so o1 and the
				// left-side o2 come only from it. Only lane 1 reaches 270–289, the o15 range.
				if (i == (-1))
				{
					r = Random.Range(0, 270);
				}
				else if (i == 0)
				{
					r = Random.Range(40, 270);
				}
				else
				{
					r = Random.Range(40, 290);
				}
				// x is -3.5, 0 or 3.5 for lanes -1, 0 and 1.
				x = (i * 3.5f);
				z = 0;
				if (a == i)
				{
					z = 30;
				}
				if (r < 20)
				{
					// o1 ignores the lane and sits at the centre, 15 units into the row.
					Instantiate(o1, new Vector3(0, 0, (gap + 15)), Quaternion.Euler(0, 0, 0));
				}
				else if (r < 40)
				{
					Instantiate(o2, new Vector3(-6.2f, 0.8f, (gap + 15)), Quaternion.Euler(0, 90, 0));
				}
				else if (r < 54)
				{
					Instantiate(o3, new Vector3(x, 0, (gap + z)), Quaternion.Euler(0, 180, 0));
				}
				else if (r < 67)
				{
					Instantiate(o4, new Vector3(x, 0, (gap + z)), Quaternion.Euler(0, 180, 0));
				}
				else if (r < 80)
				{
					Instantiate(o5, new Vector3(x, 0, (gap + z)), Quaternion.Euler(0, 180, 0));
				}
				else if (r < 94)
				{
					Instantiate(o6, new Vector3(x, 0, (gap + z)), Quaternion.Euler(0, 180, 0));
				}
				else if (r < 107)
				{
					Instantiate(o7, new Vector3(x, 0, (gap + z)), Quaternion.Euler(0, 180, 0));
				}
				else if (r < 120)
				{
					Instantiate(o8, new Vector3(x, 0, (gap + z)), Quaternion.Euler(0, 180, 0));
				}
				else if (r < 133)
				{
					Instantiate(o9, new Vector3(x, 0, (gap + z)), Quaternion.Euler(0, 180, 0));
				}
				else if (r < 146)
				{
					Instantiate(o10, new Vector3(x, 0, (gap + z)), Quaternion.Euler(0, 180, 0));
				}
				else if (r < 160)
				{
					Instantiate(o16, new Vector3(x, 0, (gap + z)), Quaternion.Euler(0, 180, 0));
				}
				else if (r < 175)
				{
					Instantiate(o17, new Vector3(x, 0, (gap + z)), Quaternion.Euler(0, 180, 0));
				}
				else if (r < 195)
				{
					Instantiate(o11, new Vector3(x, 0, (gap + z)), Quaternion.Euler(0, 0, 0));
				}
				else if (r < 215)
				{
					Instantiate(o12, new Vector3(x, 0, (gap + z)), Quaternion.Euler(0, 90, 0));
				}
				else if (r < 245)
				{
					// These three prefabs are raised 0.5 units.
					Instantiate(o13, new Vector3(x, 0.5f, (gap + z)), Quaternion.Euler(0, 270, 0));
				}
				else if (r < 270)
				{
					Instantiate(o14, new Vector3(x, 0.5f, (gap + z)), Quaternion.Euler(0, 0, 0));
				}
				else if (r < 295)
				{
					Instantiate(o15, new Vector3(x, 0.5f, (gap + z)), Quaternion.Euler(0, 0, 0));
				}
				else if (r < 315)
				{
					Instantiate(o2, new Vector3(6.2f, 0.8f, (gap + 20)), Quaternion.Euler(0, 270, 0));
				}
				i++;
			}
			// Example after a reset: rows go to z 280, 340 and 400, then gap is 460 and spawning
			// stops until ono is reset.
			ono += 1;
			Instantiate(oo, new Vector3(0, 0, gap), Quaternion.Euler(0, 0, 0));
			gap += 60;
		}
	}

	public virtual void Main() {
	}
}
