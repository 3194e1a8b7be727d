using UnityEngine;

/// <summary>
/// Store link and the data added to support mails, set in the scene.
/// </summary>
public class ApplicationData : MonoBehaviour
{
	public static ApplicationData Instance;
	public string appStoreLink;
	public string emailData;

	void Awake()
	{
		Instance = this;
	}
}
