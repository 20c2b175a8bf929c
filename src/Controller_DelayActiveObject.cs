/*
 * Sets its GameObject active or inactive, now or after a delay, then removes itself.
 */
using UnityEngine;

public class Controller_DelayActiveObject : MonoBehaviour {

    public bool SwitchTurn ;

    public void method_Set(bool switchTurn,float delay)
    {
        SwitchTurn = switchTurn;
        // A zero delay applies the state within this call.
        if (delay == 0)
        {
            DoActive();
        }
        else
        {
            Invoke("DoActive", delay);
        }
    }

    void DoActive()
    {
        gameObject.SetActive(SwitchTurn);
       
        Destroy(this);
        
    }
}
