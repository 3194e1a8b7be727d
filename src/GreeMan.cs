/*
 * Starts a Gree login on Awake, with a callback that logs the signed-in user's name. It also reads
 * the OAuth access token and the platform's local user. id and userName are set only when a
 * localUser is already held at the time of the check.
 */
using UnityEngine;
using System;

public class GreeMan : MonoBehaviour
{ 

	private string	id;
	private string	userName;

	private Gree.User		localUser;
	
	// On Awake
	void Awake()
	{
		Gree.Authorizer.Login( 
			(Gree.User user)=>{
				Debug.Log(string.Format("C# onLogin user={0}", user.userName));
			}
		);			
		
		// クリア
		id		= null;
		userName= null;
		
		// ログイン済みプレイヤー情報を取得
		String OAuthAccessToken = Gree.Authorizer.GetOAuthAccessToken();		
		if (OAuthAccessToken == null) {
			this.localUser = null;
		}
		// localUser is still null when Awake reaches this, so Awake only fetches it; id and
		// userName remain null.
		if( this.localUser == null ) {
			this.localUser = Gree.Platform.GetLocalUser();
		} else {
			id = this.localUser.id;
			userName = this.localUser.userName;
		}		
	}
	
	/// <summary>
	/// Returns at once after id has been set; otherwise it repeats the token and local-user check
	/// from Awake.
	/// </summary>
	void LateUpdate1()
	{
		if( id != null ) return;
		
		// ログイン済みプレイヤー情報を取得
		String OAuthAccessToken = Gree.Authorizer.GetOAuthAccessToken();		
		if (OAuthAccessToken == null) {
			this.localUser = null;
		}
		if( this.localUser == null ) {
			this.localUser = Gree.Platform.GetLocalUser();
		} else {
			id = this.localUser.id;
			userName = this.localUser.userName;
		}		
	}
	
}
