// Part of a small replacement for NGUI, written from its callers here: the widgets keep their values, nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = Color.white;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UISprite : MonoBehaviour
{
	public float fillAmount = 1f;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

/// <summary>
/// Passes the "OnClick" message that its object gets on to the delegate.
/// </summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);

	public VoidDelegate onClick;

	void OnClick ()
	{
		if (onClick != null) onClick(gameObject);
	}

	/// <summary>
	/// The listener of the object, added when it has none.
	/// </summary>
	public static UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public static class NGUITools
{
	/// <summary>
	/// A random whole number from min to max, both included.
	/// </summary>
	public static int RandomRange (int min, int max)
	{
		if (min == max) return min;
		return Random.Range(min, max + 1);
	}
}
