using UnityEngine;
using System.Collections;

public class PopTextBehaviour : MonoBehaviour {

	float m_CurrentTime = 0.0f;
	float m_CurrentMoveTime = 0.0f;
	float m_ScaleFactor = 0.0f;
	float m_MoveFactor = 0.0f;
	
	public float m_ScaleTime = 1.0f;
	public float m_MoveTime = 1.5f;
	public float m_MoveAmount = 1.0f;
	
	public AnimationCurve m_ScaleX = AnimationCurve.Linear(0.0f,0.0f,1.0f,1.0f);
	public AnimationCurve m_ScaleY = AnimationCurve.Linear(0.0f,0.0f,1.0f,1.0f);
	public AnimationCurve m_MoveY = AnimationCurve.Linear(0.0f,0.0f,1.0f,1.0f);
	
	private float m_TextOffset = 2.0f;
	
	void Start()
	{
		// These factors map elapsed time onto the curves' 0..1 range, e.g. a 1.5 s move gives
		// about 0.667. A zero duration gives an infinite factor.
		m_ScaleFactor = 1.0f / m_ScaleTime;
		m_MoveFactor = 1.0f / m_MoveTime;
	}
	
	void OnEnable()
	{
		// Hidden on enable so the text shows only once StartPop runs.
		this.gameObject.renderer.enabled = false;	
	}
	
	// Can be called from other scripts to start the text popping up
	public void StartPop()
	{
		m_CurrentTime = 0.0f;
		m_CurrentMoveTime = 0.0f;
		
		this.transform.localPosition = Vector3.zero;
		this.transform.localScale = Vector3.one;
		
		// Both coroutines share the reset timers above; scale and movement run side by side with
		// their own durations. A pop still running is stopped first, so only one pair advances them.
		StopCoroutine("TextEffect");
		StopCoroutine("TextMove");
		StartCoroutine("TextEffect");
		StartCoroutine("TextMove");
		
	}
	
	IEnumerator TextEffect()
	{
		this.gameObject.renderer.enabled = true;
		
		while(m_CurrentTime < m_ScaleTime)
		{
			m_CurrentTime += Time.deltaTime;
			
			// Clamping makes the last frame evaluate each curve at exactly 1.
			if(m_CurrentTime > m_ScaleTime)
				m_CurrentTime = m_ScaleTime;
			
			float temp = m_CurrentTime * m_ScaleFactor;
			float X = m_ScaleX.Evaluate(temp);
			float Y = m_ScaleY.Evaluate(temp);
			
			transform.localScale = new Vector3(X,Y,1.0f);
			
			yield return null;
			
		}
	}
	
	IEnumerator TextMove()
	{
		while(m_CurrentMoveTime < m_MoveTime)
		{
			m_CurrentMoveTime += Time.deltaTime;
			
			if(m_CurrentMoveTime > m_MoveTime)
				m_CurrentMoveTime = m_MoveTime;
			
			float temp = m_CurrentMoveTime * m_MoveFactor;
			float Y = m_MoveY.Evaluate(temp);
		
			// The offset keeps the text 2 units above the local origin even when the curve is at
			// 0.
			transform.localPosition = new Vector3(0.0f,m_MoveAmount * Y + m_TextOffset,0.0f);
			
			yield return null;
			
		}
		
		// Visibility ends with the move, not the scale, so with the defaults the text stays at its
		// final scale for another 0.5 s.
		this.gameObject.renderer.enabled = false;	
	}
}
