/*
 * Returns localized text for the ad-removal popup in the device's system language. A static lookup
 * switches first on Application.systemLanguage and then on the PopupText value, returning as soon
 * as a pair matches. Start and Update are empty, so callers use the static method and need no
 * instance.
 */
using UnityEngine;

public class Translations : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Each language block returns text for AD, text, yes and no; any other PopupText value falls
	/// through to that block's break and ends at string.Empty.
	/// </summary>
	public static string getPrepopUpText(PopupText type)
	{
		
		// The system language is read on each call and nothing is cached, so a changed setting
		// shows up on the next call.
		switch (Application.systemLanguage) 
		{
			case SystemLanguage.Russian: 
				switch(type)
				{
					case PopupText.AD:
						return "Больше никакой рекламы";
					case PopupText.text:
						return "Хотите убрать рекламу из этой игры?";
					case PopupText.no:
						return "Нет";
					case PopupText.yes:
						return "ДА!";
				}
				// Reached only if type matched none of the inner cases.
				break;
				
			case SystemLanguage.Italian: 
				switch(type)
				{
					case PopupText.AD:
						return "Pubblicità assente";
					case PopupText.text:
						return "Desideri rimuovere la pubblicità da questo gioco?";
					case PopupText.no:
						return "No";
					case PopupText.yes:
						return "SÌ";
				}
				break;	
				
			case SystemLanguage.French: 
				switch(type)
				{
					case PopupText.AD:
						return "Plus de publicité";
					case PopupText.text:
						return "Souhaitez-vous supprimer les publicités de ce jeu ?";
					case PopupText.no:
						return "Non";
					case PopupText.yes:
						return "Oui !";
				}
				break;
				
			case SystemLanguage.Portuguese: 
				switch(type)
				{
					case PopupText.AD:
						return "Sem Mais Anúncios";
					case PopupText.text:
						return "Gostaria de remover os anúncios deste jogo?";
					case PopupText.no:
						return "Não";
					case PopupText.yes:
						return "SIM!";
				}
				break;
				
			// English returns the same four strings as the default block below.
			case SystemLanguage.English: 
				switch(type)
				{
					case PopupText.AD:
						return "No More Adverts";
					case PopupText.text:
						return "Would you like to remove the adverts from his game?";
					// Here yes comes before no, unlike most blocks; cases are matched by value, so
					// their order has no effect.
					case PopupText.yes:
						return "YES!";
					case PopupText.no:
						return "No";
				}
				break;
				
			case SystemLanguage.German: 
				switch(type)
				{
					case PopupText.AD:
						return "Keine Werbung mehr";
					case PopupText.text:
						return "Möchten Sie Werbung aus diesem Spiel entfernen?";
					case PopupText.no:
						return "Nein";
					case PopupText.yes:
						return "JA!";
				}
				break;
				
			case SystemLanguage.Spanish: 
				switch(type)
				{
					case PopupText.AD:
						return "No más publicidad";
					case PopupText.text:
						return "¿Te gustaría eliminar la publicidad de este juego?";
					case PopupText.no:
						return "No";
					case PopupText.yes:
						return "¡Sí!";
				}
				break;	
				
			case SystemLanguage.Swedish: 
				switch(type)
				{
					case PopupText.AD:
						return "Inga fler annonser";
					case PopupText.text:
						return "Vill du slippa annonserna i det här spelet?";
					case PopupText.no:
						return "Nej";
					case PopupText.yes:
						return "Ja!";
				}
				break;
				
			case SystemLanguage.Chinese: 
				switch(type)
				{
					case PopupText.AD:
						return "不再有广告";
					case PopupText.text:
						return "想从游戏中移除广告吗？";
					case PopupText.no:
						return "不想";
					case PopupText.yes:
						return "想！";
				}
				break;
				
			case SystemLanguage.Dutch: 
				switch(type)
				{
					case PopupText.AD:
						return "Geen Advertenties Meer";
					case PopupText.text:
						return "Wil je de advertenties verwijderen uit dit spel?";
					case PopupText.no:
						return "Nee";
					case PopupText.yes:
						return "JA!";
				}
				break;
				
			case SystemLanguage.Korean: 
				switch(type)
				{
					case PopupText.AD:
						return "광고 제거";
					case PopupText.text:
						return "이 게임에서 광고를 제거하시겠습니까?";
					case PopupText.no:
						return "아니요";
					case PopupText.yes:
						return "예!";
				}
				break;
				
			case SystemLanguage.Japanese: 
				switch(type)
				{
					case PopupText.AD:
						return "広告表示なし";
					case PopupText.text:
						return "このゲームから広告表示を取り除きたいですか？";
					case PopupText.no:
						return "いいえ";
					case PopupText.yes:
						return "はい";
				}
				break;
				
			case SystemLanguage.Vietnamese: 
				switch(type)
				{
					case PopupText.AD:
						return "Không Thêm Quảng cáo";
					case PopupText.text:
						return "Bạn có muốn gỡ quảng cáo khỏi trận đấu của anh ấy? ";
					case PopupText.no:
						return "Không";
					case PopupText.yes:
						return "CÓ!";
				}
				break;		
			
			// Any language without its own block falls back to the English strings.
			default: 
				switch(type)
				{
					case PopupText.AD:
						return "No More Adverts";
					case PopupText.text:
						return "Would you like to remove the adverts from his game?";
					case PopupText.yes:
						return "YES!";
					case PopupText.no:
						return "No";
				}
				break;
		}
		// Reached only when the inner switch matched nothing; callers get an empty string, not
		// null.
		return string.Empty;
	}
}
