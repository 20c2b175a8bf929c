/*
 * Runs the title screen: it fades in from white, quits on Escape, and on the first start-button
 * click fades out for 0.6 s and loads scene 1.
 */
using UnityEngine;
using System.Collections;

public class GameStartController : MonoBehaviour {
    public GameObject btnStart;
    private bool btnclick;

    void Awake()
    {
        // Keeps the device screen from dimming or sleeping while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
	// Use this for initialization
	void Start () {
        btnclick = false;
        if (btnStart)
        {
            UIEventListener.Get(btnStart).onClick = OnStartBtnClick;
        }
        FadeInOutBehaviour.method_FadeIn(0.6f, Color.white);
    }
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
        	Application.Quit();
		}
	}

    private void OnStartBtnClick(GameObject button)
    {
		if(button.name.Equals("Btn_Start") && btnclick == false)
		{
			// Blocks repeat clicks from starting another load.
			btnclick = true;
        	StartCoroutine(gotoMenu());
		}
    }
	
    IEnumerator gotoMenu()
    {
        FadeInOutBehaviour.method_FadeOut(0.6f,Color.white);
        yield return new WaitForSeconds(0.6f);
		Application.LoadLevelAsync(1);
    }

}
