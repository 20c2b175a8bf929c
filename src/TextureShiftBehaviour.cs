/*
 * Scrolls the renderer's main texture offset every frame in the chosen direction at scrollSpeed
 * units per second. SD_None leaves the texture still.
 */
using UnityEngine;

public class TextureShiftBehaviour : MonoBehaviour {

    public enum ScrollDirection
    {
        SD_None = 0,
        SD_ToptoDown,
        SD_DowntoTop,
        SD_LefttoRight,
        SD_RighttoLeft,
    }
    public ScrollDirection direction;
    public float scrollSpeed = 0.01f;
    /// <summary>
    /// vOffset is reused each frame, and each case sets both axes so the axis it does not scroll
    /// stays zero.
    /// </summary>
    private Vector2 vOffset = Vector2.zero;
    float fOffset;
    
	// Use this for initialization
	void Start () {
        vOffset = Vector2.zero;
        fOffset = 0;
	}
	
	// Update is called once per frame
	void Update () {
        // The step is scaled by frame time, so a speed of 0.01 at 60 fps moves about 0.000167 per
        // frame and 0.01 per second.
        fOffset = Time.deltaTime * scrollSpeed;
        switch (direction )
        {
            case ScrollDirection.SD_ToptoDown:
                vOffset.x = 0;
                vOffset.y = fOffset;
                // Top-to-down subtracts from y and down-to-top adds to it, and right-to-left
                // likewise subtracts from x.
                gameObject.renderer.material.mainTextureOffset -= vOffset;
                break;

            case ScrollDirection.SD_DowntoTop:
                vOffset.x = 0;
                vOffset.y = fOffset;
                gameObject.renderer.material.mainTextureOffset += vOffset;
                break;

            case ScrollDirection.SD_LefttoRight:
                vOffset.x = fOffset;
                vOffset.y = 0;
                gameObject.renderer.material.mainTextureOffset += vOffset;
                break;

            case ScrollDirection.SD_RighttoLeft:
                vOffset.x = fOffset;
                vOffset.y = 0;
                gameObject.renderer.material.mainTextureOffset -= vOffset;
                break;
        }

	}
}
