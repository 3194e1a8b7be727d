/*
 * A horizontal volume slider for music or sound. A press start on its Button begins a drag. On
 * each FixedUpdate the drag moves the handle to the mouse x, clamped between StartPosition and
 * EndPosition, and the handle's fraction of that span becomes the volume. The volume is written to
 * the audio source or to Sounds, to GameController and to PlayerPrefs on every step. SetValue
 * works the other way, placing the handle from GameController's stored value.
 */
using UnityEngine;

public class ButtonDrager : MonoBehaviour {

    public enum DragetType
    {
        Vertical,
        Horiziontal,
    }
    public DragetType dragerType;
    public Button button;
    public Transform StartPosition;
    public Transform EndPosition;

    public AudioSource MusicSource;
    public bool Music;

    bool move = false;

    Camera myCamera;
    /// <summary>
    /// Handle position as a fraction of the span, using x only: with start 0 and end 200, a handle
    /// at 50 gives 0.25.
    /// </summary>
    public float GetValue()
    {
        float deltaPosition = EndPosition.position.x - StartPosition.position.x;
        float percent = button.transform.position.x - StartPosition.position.x;
        return percent / deltaPosition;
    }
	/// <summary>
	/// Hooks press start rather than press, so a drag begins once per press. EOnButtonDestroy lets
	/// the subscription be dropped if the button is destroyed first.
	/// </summary>
	void Start () 
    {
        button.EOnPressStart += Button_EOnPress;
        button.EOnButtonDestroy += button_EOnButtonDestroy;
	}

    /// <summary>
    /// Detaches when this object is destroyed; removing handlers that are already gone does
    /// nothing, so running the detach twice is harmless.
    /// </summary>
    void OnDestroy()
    {
        button_EOnButtonDestroy();
    }

    void button_EOnButtonDestroy()
    {
        button.EOnPressStart -= Button_EOnPress;
        button.EOnButtonDestroy -= button_EOnButtonDestroy;
    }
    void Button_EOnPress(Camera PressedCamera)
    {
        move = true;
        myCamera = PressedCamera;
    }
    
    /// <summary>
    /// Places the handle from the stored volume.
    /// </summary>
    public void ShowPanel()
    {
        SetValue();
    }
    void SetValue()
    {
        float playerVolume = 0.5f;
        if (Music)
        {
            playerVolume = GameController.instance.MusicValue;
        }
        else
        {
            playerVolume = GameController.instance.SoundValue;
        }
        float deltaPosition = EndPosition.position.x - StartPosition.position.x;
        // Reverse of GetValue: volume 0.25 on a span from 0 to 200 puts the handle at x 50; y and
        // z are kept.
        button.transform.position = new Vector3(StartPosition.position.x + deltaPosition * playerVolume, button.transform.position.y, button.transform.position.z);
    }

    /// <summary>
    /// Uses the camera captured at press start. For an orthographic camera, the world x comes from
    /// the mouse point one unit in front of the camera.
    /// </summary>
    public void Move()
    {
        Vector3 cameraPosition;
        if (myCamera.isOrthoGraphic)
        {
            cameraPosition = myCamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward);
        }
        else
        {
            // For a perspective camera, the camera's own position is the source of the x.
            cameraPosition = myCamera.transform.position;
        }
        Vector3 cameraFarward;
        
        if (myCamera.isOrthoGraphic)
        {
            cameraFarward = myCamera.transform.forward;
        }
        else
        {
            cameraFarward = cameraPosition - myCamera.ScreenToWorldPoint(Input.mousePosition - Vector3.forward);
        }

        switch (dragerType)
        {
            case DragetType.Horiziontal:
                // Clamps x into the range from start to end, so the handle stays on the track.
                float newX = Mathf.Min(EndPosition.position.x, Mathf.Max(StartPosition.position.x, cameraPosition.x));
                button.transform.position = new Vector3(newX, button.transform.position.y, button.transform.position.z);
                break;
            case DragetType.Vertical:
                Debug.Log("vertical not implemented yet");
                break;
        }

        // Releasing the left mouse button ends the drag after this final step.
        if (!Input.GetMouseButton(0))
        {
            move = false;
        }


        // Music writes to MusicSource and other sliders write to Sounds; both also store the value
        // in GameController and in PlayerPrefs under keys that match the field names.
        if (Music)
        {
            MusicSource.volume = GetValue();
            GameController.instance.MusicValue = GetValue();
            PlayerPrefs.SetFloat("MusicValue", GetValue());
        }
        else
        {
            Sounds.instance.Volume = GetValue();
            GameController.instance.SoundValue = GetValue();
            PlayerPrefs.SetFloat("SoundValue", GetValue());
        }
    }
    /// <summary>
    /// Dragging runs in FixedUpdate, so its steps follow the physics rate, not the frame rate.
    /// </summary>
    void FixedUpdate()
    {
        if (move)
        {
            Move();
        }
    }
}
