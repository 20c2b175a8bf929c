/*
 * Tweens a float linearly in coroutines and passes each step's value to a callback, with NGUI
 * helpers that animate label numbers, slider values, panel alpha and sprite fill. The keyed
 * overload keeps a stop flag per integer ID in Dic_Stopper, so a new tween on an ID halts the
 * older one. The NGUI helpers use the target component's instance ID as that key. A single handler
 * is fetched lazily through GetInstance and cached in gInstance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LerpFloatHandler : MonoBehaviour
{
	private static LerpFloatHandler gInstance;
	private Dictionary<int, bool> Dic_Stopper = new Dictionary<int, bool>();
	private WaitForEndOfFrame WaitForEOF = new WaitForEndOfFrame();
	
	public static LerpFloatHandler GetInstance()
	{
		if(gInstance == null)
			gInstance = Method.GetInstance<LerpFloatHandler>("Script_LerpFloatHandler");
		
		return gInstance;
	}

	/// <summary>
	/// Sets the stop flag if the ID is registered and returns whether it was, letting callers know
	/// a running tween must be given a frame to notice the flag.
	/// </summary>
	public bool method_StopLerp(int uniqueID)
	{
		if(Dic_Stopper.ContainsKey(uniqueID))
		{
			Dic_Stopper[uniqueID] = true;
		}
		
		return (Dic_Stopper.ContainsKey(uniqueID));
	}
	
	/// <summary>
	/// Steps by a fixed rate per second, so values can overshoot on the last frame before the loop
	/// sends the exact toValue. For example, 0 to 1 over 2 seconds moves 0.5 per second. A duration
	/// of 0 skips the loop and sends toValue at once.
	/// </summary>
	public IEnumerator method_GetValue(float duration, float fromValue, float toValue, System.Action<float> result)
	{
		float timeCounter = 0;
		float rValue = fromValue;
		float deltaValue = (toValue - fromValue) / duration;
		
		while(timeCounter<duration)
		{
			timeCounter += Time.deltaTime;
			
			rValue += deltaValue * Time.deltaTime;
			
			result(rValue);
			
			yield return WaitForEOF;
		}

		result(toValue);
	}
	
	public IEnumerator method_GetValue(float duration, float fromValue, float toValue, System.Action<float> result, int uniqueID)
	{
		// A tween already on this ID is flagged to stop, then one end-of-frame wait lets its loop
		// read the flag before it is cleared for this tween's use.
		if(Dic_Stopper.ContainsKey( uniqueID ))
		{
			Dic_Stopper[ uniqueID ] = true;
			yield return WaitForEOF;
			Dic_Stopper[ uniqueID ] = false;
		}
		else
		{
			Dic_Stopper.Add(uniqueID, false);
		}
		
		float timeCounter = 0;
		float rValue = fromValue;
		float deltaValue = (toValue - fromValue) / duration;
		
		while(timeCounter<duration && !(Dic_Stopper[uniqueID]))
		{
			timeCounter += Time.deltaTime;
			
			rValue += deltaValue * Time.deltaTime;
			
			result(rValue);
			
			yield return WaitForEOF;
		}
		
		// A stopped tween sends no final value and leaves the entry in place, because a newer
		// tween on the same ID now owns it; only a tween that runs to the end removes it.
		if(!(Dic_Stopper[uniqueID]))
		{
			result(toValue);
			Dic_Stopper.Remove( uniqueID );
		}
	}

	public void NGUIMethod_StopLerp(Object targetNGUIComponent)
	{
		method_StopLerp(targetNGUIComponent.GetInstanceID());
	}

	public void NGUILabel_NumberShow(GameObject target, float duration, float fromValue, float toValue, int allowPoint)
	{
		UILabel targetNode = Method.GetComponent<UILabel>(target);
		
		NGUILabel_NumberShow(targetNode, duration, fromValue, toValue, allowPoint);
	}
	
	public void NGUILabel_NumberShow(UILabel target, float duration, float fromValue, float toValue, int allowPoint = 0)
	{
		StartCoroutine( UILabel_NumberShow(target, duration, fromValue, toValue, allowPoint) );
	}
	
	private IEnumerator UILabel_NumberShow(UILabel target, float duration, float fromValue, float toValue, int allowPoint)
	{
		float textNumber = 0;
		float timeCounter = 0;
		
		int uID = target.GetInstanceID();
		
		// A lerp still registered under this ID is stopped here first, so the new one starts fresh
		// and its stop flag is clear when the loop below first reads it.
		if(method_StopLerp( uID ))
		{
			yield return WaitForEOF;
			Dic_Stopper.Remove( uID );
		}
		
		// StartCoroutine runs method_GetValue up to its first yield, so the ID is added to
		// Dic_Stopper before the loop below reads it.
		StartCoroutine( method_GetValue(duration, fromValue, toValue, value => textNumber = value, uID) );
		
		while(timeCounter<duration && !(Dic_Stopper[uID]))
		{
			timeCounter += Time.deltaTime;
			
			// The label shows whatever value the lerp last wrote, formatted by
			// Method.GetFloatString with allowPoint.
			target.text = Method.GetFloatString(textNumber, allowPoint);
			
			yield return WaitForEOF;
		}
		
		target.text = Method.GetFloatString(toValue, allowPoint);
	}
	
	public void NGUISlider_Value(GameObject target, float duration, float toValue)
	{
		UISlider targetNode = Method.GetComponent<UISlider>(target);
		
		// Overloads without a fromValue start from the component's current value.
		NGUISlider_Value(targetNode, duration, targetNode.value, toValue);
	}
	
	public void NGUISlider_Value(GameObject target, float duration, float fromValue, float toValue)
	{
		UISlider targetNode = Method.GetComponent<UISlider>(target);
		
		NGUISlider_Value(targetNode, duration, fromValue, toValue);
	}
	
	public void NGUISlider_Value(UISlider target, float duration, float toValue)
	{
		NGUISlider_Value(target, duration, target.value, toValue);
	}
	
	public void NGUISlider_Value(UISlider target, float duration, float fromValue, float toValue)
	{
		// Both ends are clamped to 0..1, and the tween is keyed by the slider's instance ID, so a
		// new tween on the same slider stops the old one, as does NGUIMethod_StopLerp.
		StartCoroutine( method_GetValue(duration, Mathf.Clamp01(fromValue), Mathf.Clamp01(toValue), value => target.value = value, target.GetInstanceID()) );
	}
	
	public void NGUIPanel_Alpha(GameObject target, float duration, float toValue)
	{
		UIPanel targetNode = Method.GetComponent<UIPanel>(target);
		
		NGUIPanel_Alpha(targetNode, duration, targetNode.alpha, toValue);
	}
	
	public void NGUIPanel_Alpha(GameObject target, float duration, float fromValue, float toValue)
	{
		UIPanel targetNode = Method.GetComponent<UIPanel>(target);
		
		NGUIPanel_Alpha(targetNode, duration, fromValue, toValue);
	}

	public void NGUIPanel_Alpha(UIPanel target, float duration, float toValue)
	{
		NGUIPanel_Alpha(target, duration, target.alpha, toValue);
	}
	
	public void NGUIPanel_Alpha(UIPanel target, float duration, float fromValue, float toValue)
	{
		StartCoroutine( method_GetValue(duration, Mathf.Clamp01(fromValue), Mathf.Clamp01(toValue), value => target.alpha = value, target.GetInstanceID()) );
	}
	
	public void NGUISprite_FillAmount(GameObject target, float duration, float toValue)
	{
		UISprite targetNode = Method.GetComponent<UISprite>(target);
		
		NGUISprite_FillAmount(targetNode, duration, targetNode.fillAmount, toValue);
	}
	
	public void NGUISprite_FillAmount(GameObject target, float duration, float fromValue, float toValue)
	{
		UISprite targetNode = Method.GetComponent<UISprite>(target);
		
		NGUISprite_FillAmount(targetNode, duration, fromValue, toValue);
	}

	public void NGUISprite_FillAmount(UISprite target, float duration, float toValue)
	{
		NGUISprite_FillAmount(target, duration, target.fillAmount, toValue);
	}
	
	public void NGUISprite_FillAmount(UISprite target, float duration, float fromValue, float toValue)
	{
		StartCoroutine( method_GetValue(duration, Mathf.Clamp01(fromValue), Mathf.Clamp01(toValue), value => target.fillAmount = value, target.GetInstanceID()) );
	}
}
