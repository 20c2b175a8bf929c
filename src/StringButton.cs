/*
 * Holds a color and a key binding for one on-screen string button.
 */
using UnityEngine;

public class StringButton : MonoBehaviour {

    public Color color1;
    public KeyCode Key;
}
