/*
 * Shows the frame rate in the aj text mesh, averaged over windows of at least m_refreshTime
 * seconds.
 */
using UnityEngine;

[System.Serializable]
public class fps : MonoBehaviour {

	public TextMesh aj;
	public int m_frameCounter;
	public float m_timeCounter;
	public float m_lastFramerate;
	public float m_refreshTime;
	public string apiv;

	public fps() {
	}

	public virtual void Start() {
		m_frameCounter = 0;
		m_timeCounter = 0;
		m_lastFramerate = 0;
		m_refreshTime = 0.5f;
	}

	/// <summary>
	/// The frame that closes a window adds neither time nor a count. For example, 15 frames over
	/// 0.5 s gives 30. The value is truncated to an int and shows 0 until the first window closes.
	/// </summary>
	public virtual void Update() {
		if (m_timeCounter < m_refreshTime)
		{
			m_timeCounter = (m_timeCounter + Time.deltaTime);
			m_frameCounter += 1;
		}
		else
		{
			m_lastFramerate = m_frameCounter / m_timeCounter;
			m_frameCounter = 0;
			m_timeCounter = 0;
		}
		aj.text = "" + (int)m_lastFramerate;
	}

	public virtual void Main() {
	}
}
