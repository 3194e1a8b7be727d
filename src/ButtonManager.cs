/*
 * A singleton that finds buttons under the mouse every frame. For each camera in InputCameras it
 * casts a ray through the mouse position. It reports hover, and also press while the left mouse
 * button is held, either to every Button hit or to the nearest hit only. Buttons call BlockInput
 * and BlockInputEnd around their press animation, and while input is blocked no rays are cast at
 * all.
 */
using System.Collections.Generic;
using UnityEngine;

public class ButtonManager : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake; with several instances, the last one to wake is the one buttons use.
    /// </summary>
    public static ButtonManager instace;
    /// <summary>
    /// Awake creates an empty list when none was serialized and warns when the list is empty, in
    /// which case Update casts nothing.
    /// </summary>
    public List<Camera> InputCameras;
    public bool blockInput;
    /// <summary>
    /// With any value other than PressedAndOver, only press reports are sent and hover is never
    /// reported.
    /// </summary>
    public DetectEvents detectEvents = DetectEvents.PressedAndOver;
    public ReadType readType = ReadType.AllHitedObjects;

    void Awake()
    {
        instace = this;
        if (InputCameras == null)
        {
            InputCameras = new List<Camera>();
        }
        if (InputCameras.Count == 0)
        {
            Debug.LogWarning("There is no cameras connected to InputCamers");
        }
    }
    public void BlockInput()
    {
        blockInput = true;
    }
    public void BlockInputEnd()
    {
        blockInput = false;
    }
    void Start()
    {

    }
    void Update()
    {
        if (!blockInput)
        {
            foreach (Camera camera in InputCameras)
            {
                FireRaycast(camera);
            }
        }
    }
    void FireRaycast(Camera camera)
    {
        Vector3 cameraPosition;
        // An orthographic ray starts at the mouse point one unit in front of the camera and runs
        // along the camera's forward.
        if (camera.isOrthoGraphic)
        {
            cameraPosition = camera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward);
        }
        else
        {
            cameraPosition = camera.transform.position;
        }
        Vector3 cameraFarward;

        if (camera.isOrthoGraphic)
        {
            cameraFarward = camera.transform.forward;
        }
        else
        {
            // The point at depth -1 lies one unit behind the camera on the mouse's line, so
            // subtracting it from the camera position gives a direction through the mouse.
            cameraFarward = cameraPosition - camera.ScreenToWorldPoint(Input.mousePosition - Vector3.forward);
        }
        Ray ray = new Ray(cameraPosition, cameraFarward);


        RaycastHit[] hits;
        // Returns every collider along the ray, however far away.
        hits = Physics.RaycastAll(ray);
        switch (readType)
        {
            case ReadType.OnlyFirstHit:
                // RaycastAll results are in no set order, so they are sorted to take the nearest.
                if (hits.Length > 0)
                {
                    System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));
                    // Only the nearest collider counts; if it has no Button, nothing is reported,
                    // even when a Button lies behind it.
                    Button button = hits[0].transform.GetComponent<Button>();
                    if (button != null)
                    {
                        if (detectEvents == DetectEvents.PressedAndOver)
                        {
                            button.ButtonOver(camera);
                        }
                        if (Input.GetMouseButton(0))
                        {
                            button.ButtonPressed(camera);
                        }
                    }
                }
                break;
            case ReadType.AllHitedObjects:
                // Every Button along the ray gets reports, so stacked buttons all react to the
                // same click.
                foreach (RaycastHit hit in hits)
                {
                    Button button = hit.transform.GetComponent<Button>();
                    if (button != null)
                    {
                        if (detectEvents == DetectEvents.PressedAndOver)
                        {
                            button.ButtonOver(camera);
                        }
                        if (Input.GetMouseButton(0))
                        {
                            button.ButtonPressed(camera);
                        }
                    }
                }
                break;
        }
    }
}
