/*
 * Removes a given component after a delay, then removes this listener too.
 */
using UnityEngine;

public class Controller_ComponentListener : MonoBehaviour {

    public void method_DelayRemove<T>(T target, float duration) where T : Component
    {
        Destroy(target, duration);
        Destroy(this, duration);
    }
}
