/*
 * Orbits this object around selectTargetObject and draws a column of buttons, each playing one
 * named clip on selectAnimatedObject. selectTargetObject must be assigned, because Update
 * dereferences it every frame. The class name hides UnityEngine.Camera inside this project, which
 * is why mult writes the engine type in full.
 */
using UnityEngine;

[System.Serializable]
public class Camera : MonoBehaviour {

	public Transform selectTargetObject;
	public Animation selectAnimatedObject;

	public Camera() {
	}

	/// <summary>
	/// Aims at the target first, then turns about the vertical axis through the target at 30
	/// degrees per second. At a deltaTime of 1/30 that is 1 degree per frame, so a full orbit takes
	/// 12 seconds.
	/// </summary>
	public virtual void Update() {
		transform.LookAt(selectTargetObject);
		transform.RotateAround(selectTargetObject.position, Vector3.up, 30 * Time.deltaTime);
	}

	/// <summary>
	/// Immediate-mode GUI redrawn every event. Buttons sit 40 pixels apart from y = 20, so the
	/// thirteenth is at y = 500. Play in its default mode stops other clips in the same layer.
	/// </summary>
	public virtual void OnGUI() {
		if (GUI.Button(new Rect(20, 20, 70, 30), "Idle"))
		{
			selectAnimatedObject.Play("Allosaurus_Idle");
		}
		if (GUI.Button(new Rect(20, 60, 70, 30), "Walk"))
		{
			selectAnimatedObject.Play("Allosaurus_Walk");
		}
		if (GUI.Button(new Rect(20, 100, 70, 30), "Run"))
		{
			selectAnimatedObject.Play("Allosaurus_Run");
		}
		if (GUI.Button(new Rect(20, 140, 70, 30), "Attack01"))
		{
			selectAnimatedObject.Play("Allosaurus_Attack01");
		}
		if (GUI.Button(new Rect(20, 180, 70, 30), "Attack02"))
		{
			selectAnimatedObject.Play("Allosaurus_Attack02");
		}
		if (GUI.Button(new Rect(20, 220, 70, 30), "Hit01"))
		{
			selectAnimatedObject.Play("Allosaurus_Hit01");
		}
		if (GUI.Button(new Rect(20, 260, 70, 30), "Hit02"))
		{
			selectAnimatedObject.Play("Allosaurus_Hit02");
		}
		if (GUI.Button(new Rect(20, 300, 70, 30), "Die"))
		{
			selectAnimatedObject.Play("Allosaurus_Die");
		}
		if (GUI.Button(new Rect(20, 340, 120, 30), "IdleAggressive"))
		{
			selectAnimatedObject.Play("Allosaurus_IdleAggressive");
		}
		if (GUI.Button(new Rect(20, 380, 120, 30), "IdleBellow"))
		{
			selectAnimatedObject.Play("Allosaurus_IdleBellow");
		}
		if (GUI.Button(new Rect(20, 420, 120, 30), "Jump"))
		{
			selectAnimatedObject.Play("Allosaurus_Jump");
		}
		if (GUI.Button(new Rect(20, 460, 120, 30), "JumpLeft"))
		{
			selectAnimatedObject.Play("Allosaurus_JumpLeft");
		}
		if (GUI.Button(new Rect(20, 500, 120, 30), "JumpRight"))
		{
			selectAnimatedObject.Play("Allosaurus_JumpRight");
		}
	}

	public virtual void Main() {
	}
}
