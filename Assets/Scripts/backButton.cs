/*
 * On Escape, quits when start.pos is 0; otherwise sets both start.pos and start.npos to 2.
 */
using UnityEngine;

[System.Serializable]
public class backButton : MonoBehaviour {

	public backButton() {
	}

	public virtual void Start() {
	}

	public virtual void Update() {
		if (!Input.GetKeyDown(KeyCode.Escape))
		{
			return;
		}
		if (start.pos == 0)
		{
			Application.Quit();
		}
		else
		{
			start.npos = 2;
			start.pos = 2;
		}
	}

	public virtual void Main() {
	}
}
