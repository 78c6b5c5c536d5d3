/*
 * When an object named Bip01 Pelvis enters the trigger, plays dive. Half a second later it slides
 * the object 1 unit down and 1 unit back along z over one second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class whal : MonoBehaviour {

	public whal() {
	}

	/// <summary>
	/// Lerps over time seconds; Vector3.Lerp clamps, so the last step lands on endPos.
	/// </summary>
	public virtual IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		var i = 0.0f;
		var rate = 1.0f / time;
		while (i < 1.0f)
		{
			i = i + Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		yield break;
	}

	public virtual IEnumerator OnTriggerEnter(Collider o) {
		if (o.transform.name == "Bip01 Pelvis")
		{
			transform.GetComponent<Animation>().CrossFade("dive");
			yield return new WaitForSeconds(0.5f);
			StartCoroutine(jumpObject(transform, transform.position, new Vector3(transform.position.x, transform.position.y - 1, transform.position.z - 1), 1));
		}
		yield break;
	}

	public virtual void Start() {
	}

	public virtual void Update() {
	}

	public virtual void Main() {
	}
}
