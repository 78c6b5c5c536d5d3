/*
 * Fixes timing at 30 fps on start; captureFramerate makes every Time.deltaTime exactly 1/30
 * second.
 */
using UnityEngine;

[System.Serializable]
public class SetFPS : MonoBehaviour {

	public SetFPS() {
	}

	public virtual void Start() {
		Application.targetFrameRate = 30;
		Time.captureFramerate = 30;
		Time.fixedDeltaTime = (1 / 30.0f);
		QualitySettings.vSyncCount = 2;
	}

	public virtual void Main() {
	}
}
