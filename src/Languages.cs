/*
 * Shows one localized child object, chosen from the device's system language. Awake maps the
 * language to a child name and defaults to EN for any unlisted language. Start runs after Awake
 * and activates that child. Refresh deactivates the whole hierarchy, reactivates this object and
 * activates the chosen child again.
 */
using UnityEngine;

public class Languages : MonoBehaviour {

	GameObject[] Translations;
	string Lang;
	
	// Use this for initialization
	void Awake () {
	
		Lang = "EN";
		
    	switch(Application.systemLanguage)
    	{
        	case SystemLanguage.English:
            	Lang = "EN";
        	break;
        	
        	case SystemLanguage.Portuguese: 
            	Lang = "PT";
        	break;
        	
        	case SystemLanguage.Spanish:
            	Lang = "ES";
        	break;

        	case SystemLanguage.Italian:
            	Lang = "IT";
        	break;

        	case SystemLanguage.French:
            	Lang = "FR";
        	break;

        	case SystemLanguage.German:
            	Lang = "DE";
        	break;

        	case SystemLanguage.Swedish:
            	Lang = "SV";
        	break;
        	
        	case SystemLanguage.Danish:
            	Lang = "DA";
        	break;

        	case SystemLanguage.Korean:
            	Lang = "KO";
        	break;

        	case SystemLanguage.Japanese:
            	Lang = "JA";
        	break;

    
         	case SystemLanguage.Chinese:
            	Lang = "CH";
        	break;
    
    		case SystemLanguage.Polish:
            	Lang = "PO";
        	break;	

			case SystemLanguage.Russian:
            	Lang = "RU";
        	break;

			case SystemLanguage.Vietnamese:
            	Lang = "VT";
        	break;

			case SystemLanguage.Greek:
            	Lang = "GR";
        	break;

			case SystemLanguage.Dutch:
            	Lang = "NL";
        	break;

			case SystemLanguage.Ukrainian:
            	Lang = "UK";
        	break;

   		 	default:
            	Lang = "EN";
        	break;
    	}
	
	}
	
	void Start () {
	
		// When no child matches the language, the EN child is used instead, so an EN child must
		// exist or the activation below throws.
		Transform next = transform.FindChild(Lang);
		
		if(next == null)
			next = transform.FindChild("EN");
		
		next.gameObject.active = true;
		}
	
	public void Refresh(){
		// Switches every descendant off first, so that only one translation is visible once the
		// chosen child is turned back on.
		gameObject.SetActiveRecursively(false);
		
		gameObject.active = true;
		
		
		Transform next = transform.FindChild(Lang);
		
		if(next == null)
			next = transform.FindChild("EN");
		
		next.gameObject.active = true;
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
