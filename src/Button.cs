/*
 * A clickable component that turns per-frame hit reports from ButtonManager into start, continuous
 * and end events for press and hover, and plays a shrink-then-grow scale animation on press.
 * ButtonPressed and ButtonOver only set flags. This Update compares those flags with the previous
 * frame's values to raise the end events, then clears them, so each report lasts until this
 * button's next Update. A press start blocks all ButtonManager input until the animation finishes.
 * At that point EOnPressEnd fires, which returns to the previous panel or shows PanelToShow.
 */
using UnityEngine;

public delegate void ButtonDelegate(Camera PressedCamera);
public delegate void ButtonDestroyDelegate();

public class Button : MonoBehaviour 
{
    float ExecuteDelay = 0.1f;
    /// <summary>
    /// When true, Start and the end of the press animation call OffState, resetting the off
    /// renderer's scale to one.
    /// </summary>
    public bool animate = false;
    /// <summary>
    /// Falls back to this object's renderer in Start; its transform is the one the press animation
    /// scales.
    /// </summary>
    public Renderer OffRenderer;
    public Renderer OnRenderer;
    public Panel PanelToShow = null;
    /// <summary>
    /// When set, a finished press goes back through PanelManager and PanelToShow is ignored.
    /// </summary>
    public bool PreviousPanel;
    
    /// <summary>
    /// Values of pressed and over from the previous Update; comparing them with the current flags
    /// detects starts and ends.
    /// </summary>
    bool previousPressed = false;
    bool previousOver = false;
    bool pressed = false;
    bool over = false;
    bool aniamteUp;
    Camera MyPressedCamera;
    private float LastPressedTime;
    bool stateON = false;
    int id;
    
    public event ButtonDelegate EOnPress;//when button is pressed this event will be called each frame
    public event ButtonDelegate EOnPressStart;//triger event on press start(when button pressed first time)
    public event ButtonDelegate EOnPressEnd;//triger event on press end
    public event ButtonDelegate EOnOver;//when button is over this event will be called each frame
    public event ButtonDelegate EOnOverStart;//triger event on mouse entering
    public event ButtonDelegate EOnOverEnd;//triger event on moused exiting
    public event ButtonDestroyDelegate EOnButtonDestroy;//Do not use this					

    /// <summary>
    /// Subscribes its own handlers so every press start begins the animation and every press end
    /// changes panels; OnDestroy removes the same two.
    /// </summary>
    void Start()
    {
        EOnPressStart += Button_EOnPressStart;
        EOnPressEnd += Button_EOnPressEnd;
        
        if (OffRenderer == null)
        {
            OffRenderer = this.renderer;
        }

        if (animate)
        {
            OffState();
        }
    }

    /// <summary>
    /// Runs when the press animation completes, not when the mouse is released. PreviousPanel takes
    /// priority over PanelToShow, and when neither applies this handler only unblocks input.
    /// </summary>
    void Button_EOnPressEnd(Camera PressedCamera)
    {
        if (PreviousPanel)
        {
            PanelManager.instance.ShowPreviousPanel();
        }
        else if (PanelToShow !=null)
        {
            PanelToShow.Show();
        }
        ButtonManager.instace.BlockInputEnd();
    }
    /// <summary>
    /// While input is blocked, ButtonManager casts no rays, so no button gets hover or press
    /// reports until BlockInputEnd.
    /// </summary>
    void Button_EOnPressStart(Camera PressedCamera)
    {
        ButtonManager.instace.BlockInput();
        OnState();
    }

    /// <summary>
    /// EOnPressStart fires only when the previous Update saw no press, so holding the mouse on the
    /// button gives a single start. The camera is kept for the later events.
    /// </summary>
    public void ButtonPressed(Camera PressedCamera)
    {
        MyPressedCamera = PressedCamera;
        if (!previousPressed)
        {
            if (EOnPressStart != null)
            {
                EOnPressStart(MyPressedCamera);
            }
        }
        pressed = true;
    }

    /// <summary>
    /// Same pattern as ButtonPressed: EOnOverStart fires only on the first report after a frame
    /// without hover.
    /// </summary>
    public void ButtonOver(Camera PressedCamera)
    {
        MyPressedCamera = PressedCamera;
        if (!previousOver)
        {
            if (EOnOverStart != null)
            {
                EOnOverStart(MyPressedCamera);
            }
        }
        over = true;
    }

    /// <summary>
    /// Removes its own handlers, lets subscribers such as ButtonDrager detach through
    /// EOnButtonDestroy, then logs a warning for each event that still has handlers.
    /// </summary>
    public void OnDestroy()
    {
        EOnPressStart -= Button_EOnPressStart;
        EOnPressEnd -= Button_EOnPressEnd;
        if (EOnButtonDestroy != null)
        {
            EOnButtonDestroy();
        }
        if (EOnPress != null)
        {
            Debug.LogWarning("Not all handlers unregistered in event OnPress in button: " + gameObject.name);
        }
        if (EOnPressStart != null)
        {
            Debug.LogWarning("Not all handlers unregistered in event OnPressStart in button: " + gameObject.name);
        }
        if (EOnPressEnd != null)
        {
            Debug.LogWarning("Not all handlers unregistered in event OnPressEnd in button: " + gameObject.name);
        }
        if (EOnOver != null)
        {
            Debug.LogWarning("Not all handlers unregistered in event OnOver in button: " + gameObject.name);
        }
        if (EOnOverStart != null)
        {
            Debug.LogWarning("Not all handlers unregistered in event OnOverStart in button: " + gameObject.name);
        }
        if (EOnOverEnd != null)
        {
            Debug.LogWarning("Not all handlers unregistered in event OnOverEnd in button: " + gameObject.name);
        }
        if (EOnButtonDestroy != null)
        {
            Debug.LogWarning("Not all handlers unregistered in event OnButtonDestroy in button: " + gameObject.name);
        }
    }

    /// <summary>
    /// Starts the press animation in its shrinking phase; Update drives it from here.
    /// </summary>
    void OnState()
    {
        aniamteUp = false;
        stateON = true;
    }

    void OffState()
    {
        stateON = false;
        OffRenderer.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Real time of the previous Update; the difference gives the Lerp step, so the animation runs
    /// regardless of Time.timeScale.
    /// </summary>
    float previousUpdateFixedTime;
    void Update()
    {
        // The animated scale lerps toward 0.5 until x drops under 0.75, then toward 1.2 until x
        // passes 1. Each step covers four times the elapsed seconds of the remaining distance:
        // 0.02 s covers 8%, and a pause over 0.25 s jumps straight to the target because Lerp
        // clamps.
        if (stateON)
        {
            if (OffRenderer.transform.localScale.x < 0.75f)
            {
                aniamteUp = true;
            }

            if (aniamteUp)
            {
                OffRenderer.transform.localScale = Vector3.Lerp(OffRenderer.transform.localScale, new Vector3(1.2f, 1.2f, 1), (Time.realtimeSinceStartup - previousUpdateFixedTime) * 4);
            }
            else
            {
                OffRenderer.transform.localScale = Vector3.Lerp(OffRenderer.transform.localScale, new Vector3(0.5f, 0.5f, 1), (Time.realtimeSinceStartup - previousUpdateFixedTime) * 4);
            }

            // Input is unblocked before EOnPressEnd fires, and the handler for that event unblocks
            // it again after changing panels.
            if (OffRenderer.transform.localScale.x > 1)
            {
                OffRenderer.transform.localScale = Vector3.one;
                LastPressedTime = 0;

                ButtonManager.instace.BlockInputEnd();
                stateON = false;
                if (animate)
                {
                    OffState();
                }
                if (EOnPressEnd != null)
                {
                    EOnPressEnd(MyPressedCamera);
                }
            }
        }

        // EOnOver fires every frame while the button is hovered; EOnOverEnd fires once, on the
        // first Update after hovering stops.
        if (over)
        {
            if (EOnOver != null)
            {
                EOnOver(MyPressedCamera);
            }
        }
        else
        {
            if (previousOver)
            {
                if (EOnOverEnd != null)
                {
                    EOnOverEnd(MyPressedCamera);
                }
            }
        }
        if (pressed)
        {
            if (EOnPress != null)
            {
                EOnPress(MyPressedCamera);
            }
        }
        // Shifting the flags and clearing them means a button that ButtonManager stops reporting
        // reads as not hovered and not pressed on the next frame.
        previousOver = over;
        previousPressed = pressed;
        over = false;
        pressed = false;
        previousUpdateFixedTime = Time.realtimeSinceStartup;
    }
}
