using UnityEngine;

public class TouchControl : MonoBehaviour
{
   
    /// <summary>
    /// Scene objects StringButton1..StringButton5 must exist, each with a StringButton component.
    /// Otherwise the lookup in UpdateStringKeyArray throws.
    /// </summary>
    public const int NumStrings = 5;

    private GameObject[] StringButtons;
    private bool[] ButtonsPressed;
    /// <summary>
    /// Cleared at the start of every frame, so a just-pressed flag lasts exactly one frame.
    /// </summary>
    private bool[] ButtonsJustPressed;
    private KeyCode[] StringKeys;
    /// <summary>
    /// For each finger ID 0..4, the 1-based string number it pressed; 0 means none.
    /// </summary>
    private int[] StringTouchs;

	// Use this for initialization
	void Start()
	{
	    ButtonsPressed = new bool[NumStrings];
        ButtonsJustPressed = new bool[NumStrings];
        for( int i = 0; i < NumStrings; i++ )
        {
            ButtonsPressed[i] = false;
            ButtonsJustPressed[i] = false;
        }

        UpdateStringKeyArray();
        SaveReferencesToStringButtons();
	}
    /// <summary>
    ///  Save references to the string buttons
    /// </summary>
    private void SaveReferencesToStringButtons()
    {
        StringButtons = new GameObject[NumStrings];
        for (int i = 0; i < NumStrings; i++)
        {
            // Find returns null for a missing name, and GetStringButton would then return null.
            StringButtons[i] = GameObject.Find("StringButton" + (i+1));
        }
    }

	/// <summary>
    /// Read the string keys from the string buttons and reset the touch assignments
    /// </summary>
    private void UpdateStringKeyArray()
    {
        StringKeys = new KeyCode[NumStrings];
        StringTouchs = new int[NumStrings];

        for (int i = 0; i < NumStrings; i++)
        {
            StringKeys[i] = GameObject.Find("StringButton" + (i + 1)).GetComponent<StringButton>().Key;
            StringTouchs[i] = 0;
        }
        
    }

	// Update is called once per frame
	void Update()
	{
	    ProcessInput();
	}

    /// <summary>
    /// Process user input from touches
    /// </summary>
    private void ProcessInput()
    {
        // The reset must come before CheckInput, or just-pressed flags would never be seen by
        // other scripts.
        ResetButtonsJustPressedArray();
        CheckInput();
    }

    private void ResetButtonsJustPressedArray()
    {
        for (int i = 0; i < NumStrings; i++)
        {
            ButtonsJustPressed[i] = false;
        }
    }

    /// <summary>
    /// Handle any touch events if there are any
    /// </summary>
    private void CheckInput()
    {
        if (Input.touchCount > 0) //Check if contact with screen
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                // Slots are kept per finger, as a touch's index shifts when an earlier finger lifts.
                // Only fingers 0..4 are tracked, one slot per string.
                int finger = Input.GetTouch(i).fingerId;
                if (finger < NumStrings)
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began) //Contact stage: Check if string button is touched
                    {
                        Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                        RaycastHit hit;
                        // Hits need a collider on the button and a camera tagged MainCamera.
                        if (Physics.Raycast(ray, out hit))
                        {
                            switch (hit.collider.gameObject.tag)
                            {
                                // Tags s1..s5 map to string indices 0..4. Any other tag is
                                // ignored.
                                case "s1":
                                    StringTouchs[finger] = 1;
                                    OnStringChange(0, true);
                                    break;
                                case "s2":
                                    StringTouchs[finger] = 2;
                                    OnStringChange(1, true);
                                    break;
                                case "s3":
                                    StringTouchs[finger] = 3;
                                    OnStringChange(2, true);
                                    break;
                                case "s4":
                                    StringTouchs[finger] = 4;
                                    OnStringChange(3, true);
                                    break;
                                case "s5":
                                    StringTouchs[finger] = 5;
                                    OnStringChange(4, true);
                                    break;
                            }
                        }
                    }
                    if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled) //Release stage: Release string if touch has ended or was cancelled. 
                    {
                        // A touch that began off every button stores 0, so its release changes
                        // nothing.
                        if (StringTouchs[finger] > 0)
                        {
                            OnStringChange(StringTouchs[finger] - 1, false);
                        }
                        StringTouchs[finger] = 0;

                    }
                    if (Input.GetTouch(i).phase == TouchPhase.Stationary || Input.GetTouch(i).phase == TouchPhase.Moved) //Hold stage: Keep string pressed while finger is on screen. 
                    {
                        int j = StringTouchs[finger];
                        // Re-presses a string that was released, for example by another finger
                        // lifting off it. This also sets its just-pressed flag again.
                        if (j > 0 && ButtonsPressed[j - 1] == false)
                        {
                            OnStringChange(j - 1, true);
                        }
                    }

                }
            }
        }
    }

    private void OnStringChange(int stringIndex, bool pressed)
    {

        if (pressed)
        {
                ButtonsPressed[stringIndex] = true;
                ButtonsJustPressed[stringIndex] = true;
        }
        else
        {
            ButtonsPressed[stringIndex] = false;
        }
    }

    private int GetNumButtonsPressed()
    {
        int numPressed = 0;
        for (int i = 0; i < NumStrings; i++)
        {
            if(ButtonsPressed[i])
            {
                numPressed++;
            }
        }

        return numPressed;
    }

    #region Public Methods

    /// <summary>
    /// Index is 0..4. Before Start has run, these arrays are null.
    /// </summary>
    public GameObject GetStringButton(int index)
    {
        return StringButtons[index];
    }

    public bool IsButtonPressed(int index)
    {
        return ButtonsPressed[index];
    }

    public bool WasButtonJustPressed(int index)
    {
        return ButtonsJustPressed[index];
    }

    #endregion
    
}
