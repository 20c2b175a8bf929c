/*
 * Picks a local scale from the screen's aspect ratio once in Awake, then removes itself if
 * AutoDestroy is set. The ratio is always the long side over the short side, so portrait and
 * landscape screens of the same shape get the same scale. A ratio within the deviation of 3:2,
 * 16:10 or 16:9 takes that preset, and a ratio between two presets blends them linearly.
 */
using UnityEngine;

public class ScreenScaleBehaviour : MonoBehaviour {

    private enum Aspect
    {
        Landscape = 0,
        Portrait,
    }
	
	private Aspect ScreenAspect;

    public bool AutoDestroy = true;

    public Vector3 LessThan_3_2 =    Vector3.one;
    public Vector3 _3_2 =            Vector3.one;
    public Vector3 _16_10 =          Vector3.one;
    public Vector3 _16_9 =           Vector3.one;
    public Vector3 GreaterThan_16_9 = Vector3.one;
	
	float Ratio_3_2 =   1.5f;
	float Ratio_16_10 = 1.6f;
	float Ratio_16_9 =  1.7778f;
	
	float Deviation = 0.015f;
	
    void Awake()
    {
		ScreenAspect = (Screen.width > Screen.height)? Aspect.Landscape : Aspect.Portrait;
		
		float fAspect = 0.0f;
		if(ScreenAspect == Aspect.Landscape)
        {
			fAspect = (float)Screen.width/(float)Screen.height;
        }
        else
        {
			fAspect = (float)Screen.height/(float)Screen.width;
        }
		
		Vector3 scale = Vector3.zero;
		
		// The bands are tested in ascending order, so each later branch knows fAspect is at least
		// the previous bound.
		if(fAspect < Ratio_3_2 - Deviation)
		{
			scale = LessThan_3_2;
		}
		else if (fAspect < Ratio_3_2 + Deviation)
		{
			scale = _3_2;
		}
		else if (fAspect < Ratio_16_10 - Deviation )
		{
			// Interpolate between 3:2 and 16:10
			float Denominator = Ratio_16_10 - Ratio_3_2; 
			// Example: an aspect of 1.55 gives (1.55 - 1.5) / 0.1 = 0.5, halfway between the 3:2
			// and 16:10 scales.
			float Proportion = (fAspect - Ratio_3_2) / Denominator;
			
			Vector3 Difference = _16_10 - _3_2;
			scale = _3_2 + ( Difference * Proportion );
		}
		else if (fAspect < Ratio_16_10 + Deviation )
		{
			scale = _16_10;
		}
		else if (fAspect < Ratio_16_9 - Deviation )
		{
			// Interpolate between 16:10 and 16:9
			float Denominator = Ratio_16_9 - Ratio_16_10; 
			float Proportion = (fAspect - Ratio_16_10) / Denominator;
			
			Vector3 Difference = _16_9 - _16_10;
			scale = _16_10 + ( Difference * Proportion );
		}
		else if (fAspect < Ratio_16_9 + Deviation )
		{
			scale = _16_9;
		}
		else
		{
			// greater than 16:9
			// i.e. using a wider screen than 16:9
			scale = GreaterThan_16_9;
		}

		transform.localScale = scale;
		
        if(AutoDestroy)
        Destroy(this);
    }

}
