/*
 * Draws a full-screen tinted texture in OnGUI and animates its alpha to fade the screen to or from
 * a colour. The static fade and fill calls only set shared static state: target state, duration,
 * colour and alpha. Before doing so they make sure an instance exists. That instance's Update
 * turns each request into a timed process step that moves alpha every frame until the duration
 * runs out, then returns to idle.
 */
using UnityEngine;

public class FadeInOutBehaviour : MonoBehaviour {
	
	/// <summary>
	/// FadeIn and FadeOut are one-frame request states, process = 4 is the running fade, and idle
	/// keeps whatever alpha was reached.
	/// </summary>
	private enum FadeState
	{
		idle, FadeIn, FadeOut ,process = 4,
	}
	
	public enum FadeType
	{
		FadeIn = (int)FadeState.FadeIn,FadeOut = (int)FadeState.FadeOut,
	}
	
	public Texture2D FadeInOutTexture;
	/// <summary>
	/// Direction of the alpha change: -1 while fading in (opaque to clear) and +1 while fading out.
	/// </summary>
	private int Sign = 0;
	
	public Color GUI_Color = new Color(0,0,0,0);
	
	private static FadeState currentFadeState = FadeState.idle;
	private static float FadeDuration = 0;
	/// <summary>
	/// Holds the full duration taken at the start of a fade, so the per-frame step stays constant
	/// while FadeDuration counts down.
	/// </summary>
	private float OriFadeDuration = 0;
	private static Color FadeColor;
	private Rect TextureRect;
	private static float alpha = 0;
	public static float Alpha
	{
		get
		{
			return alpha;
		}
		set
		{
			// The clamp means any overshoot on the last frame leaves alpha at exactly 0 or 1.
			alpha = Mathf.Clamp01(value);
		}
	}
	
	private static FadeInOutBehaviour script = null;
	
	void Awake()
	{
		if (script == null)
			script = this;
		if (FadeInOutTexture == null)
		{
			// With no texture assigned, a 1x1 white pixel is made so that GUI.color alone sets the
			// drawn colour.
			FadeInOutTexture = new Texture2D(1,1);
			FadeInOutTexture.SetPixel(0,0,Color.white);
			FadeInOutTexture.Apply();
		}
		TextureRect  = new Rect(0,0,Screen.width + 10 ,Screen.height + 10);
	}
	
	void Update()
	{
		switch(currentFadeState)
		{
		case FadeState.idle:
			GUI_Color = FadeColor;
			break;
		case FadeState.FadeIn:
			GUI_Color = FadeColor;
			Alpha = 1.0f;
			Sign = -1;
			OriFadeDuration = FadeDuration;
			currentFadeState = FadeState.process;
			break;
		case FadeState.FadeOut:
			GUI_Color = new Color(FadeColor.r,FadeColor.g,FadeColor.b,0);
			Alpha = 0.0f;
			Sign = 1;
			OriFadeDuration = FadeDuration;
			currentFadeState = FadeState.process;
			break;
		case FadeState.process:
			GUI_Color.a = Alpha;
			if(FadeDuration > 0)
			{
				// Example: with a 0.6 s fade and 0.1 s frames, alpha moves by about 1/6 per frame
				// and reaches its end in about six frames, after which the state returns to idle.
				Alpha += Sign * Time.deltaTime / OriFadeDuration;
				FadeDuration -= Time.deltaTime;
			}
			else
			{
				FadeDuration = 0;
				currentFadeState = FadeState.idle;
			}
			break;
		}	
	}
	
	void OnGUI()
	{
		if(alpha <= 0.0f) return;
		GUI.depth = 0;
		GUI.color = GUI_Color;
		GUI.DrawTexture(TextureRect, FadeInOutTexture);
	}
	
	public static void method_FadeIn()
	{
		method_Fade(FadeType.FadeIn, 1.0f);
	}
	public static void method_FadeIn(float EffectDuration)
	{
		method_Fade(FadeType.FadeIn, EffectDuration);
	}
	public static void method_FadeIn(float EffectDuration,Color fadeColor)
	{
		method_Fade(FadeType.FadeIn, EffectDuration, fadeColor);
	}
	public static void method_FadeOut()
	{
		method_Fade(FadeType.FadeOut, 1.0f);
	}
	public static void method_FadeOut(float EffectDuration)
	{
		method_Fade(FadeType.FadeOut, EffectDuration);
	}
	public static void method_FadeOut(float EffectDuration,Color fadeColor)
	{
		method_Fade(FadeType.FadeOut, EffectDuration, fadeColor);
	}
	public static void method_Fade(FadeType targetType, float EffectDuration)
	{
		method_Fade(targetType, EffectDuration,Color.black);
	}
	public static void method_Fade(FadeType targetType,float EffectDuration, Color fadeColor)
	{
		// A request is ignored if alpha already sits at its end value: fading in at 0, or fading
		// out at 1.
		if((targetType == FadeType.FadeIn && Alpha == 0f) ||(targetType == FadeType.FadeOut && Alpha == 1f))
			return;
		//** confirm script exists
		CheckScriptExists();
		
		FadeColor = fadeColor;
		// The FadeType's name is passed to Method.StringToEnum to pick the FadeState with the same
		// name, and Update starts the fade on its next call.
		currentFadeState = Method.StringToEnum<FadeState>(targetType.ToString());
		FadeDuration = EffectDuration;
	}
	
	public static void method_Fill()
	{
		method_Fill(UnityEngine.Color.black);
	}
	public static void method_Fill(Color fillColor)
	{
		//** confirm script exists
		CheckScriptExists();
		
		Alpha = 1.0f;
		FadeDuration = 0;
		FadeColor = fillColor;
		currentFadeState = FadeState.idle;
	}
	
	static void CheckScriptExists()
	{
		if(script == null)
		{
			// Static calls still work when no instance was placed in the scene: an existing one is
			// found, or else a new GameObject carrying this component is created.
			script = (FadeInOutBehaviour)GameObject.FindObjectOfType(typeof(FadeInOutBehaviour));
			
			if(script == null)
			{
				script = (new GameObject("FadeInOutBehaviour")).AddComponent<FadeInOutBehaviour>();
			}
		}
	}
}
