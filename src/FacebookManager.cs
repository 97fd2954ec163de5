/*
 * Starts the Facebook SDK, shows the log-in or share button from a saved flag, and pays coins for
 * a share. Logging in sets the flag to 1, and nothing here clears it, so the share button shows on
 * every later start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook.Unity;

public class FacebookManager : MonoBehaviour {
	public GameObject logInBtn;
	public GameObject shareBtn;
	

	void Awake (){
		
			if (!FB.IsInitialized) {
				FB.Init (InitCallback, OnHideUnity);
			} else {
				FB.ActivateApp ();
			}
		if (PlayerPrefs.GetInt("logedIn") == 1) {
			logInBtn.SetActive (false);
			shareBtn.SetActive (true);
		} else {
			logInBtn.SetActive (true);
			shareBtn.SetActive (false);
		}
	}
		

	
	void InitCallback() {
		if (FB.IsInitialized) {
			FB.ActivateApp ();
		}
	}

	
	/// <summary>
	/// Stops game time while the game is hidden and restores normal speed when it returns.
	/// </summary>
	void OnHideUnity(bool isGameShown) {
		if (!isGameShown) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}


	public void LogInFB ()
	{
		var perms = new List<string> (){ "public_profile" };
		FB.LogInWithReadPermissions (perms, AuthCallback);
	}

	void AuthCallback(IResult result)
	{
		// On an error the buttons keep their current state.
		if (result.Error != null) {
			print (result.Error);
		} else if (FB.IsLoggedIn)  {
			PlayerPrefs.SetInt ("logedIn", 1);
			logInBtn.SetActive (false);
			shareBtn.SetActive (true);
		} else {
			logInBtn.SetActive (true);
			shareBtn.SetActive (false);
		}
	}
	public void Share ()
	{
		FB.ShareLink(new Uri("https://www.google.com.vn/?gws_rd=ssl"), "Check out Zombie Dash", "A funny game from TELNELIN Studio", new Uri("https://cdn1.pcadvisor.co.uk/cmsdata/reviews/3332345/Zombie_Dash_thumb800.jpg"), callback: ShareCallback);
	}
	private void ShareCallback (IShareResult result) {
		// A cancelled or failed share pays nothing; both other branches add 2000 to coinAchived,
		// whether or not a post id came back.
		if (result.Cancelled || !String.IsNullOrEmpty (result.Error)) {
			Debug.Log ("ShareLink Error: " + result.Error);
		} else if (!string.IsNullOrEmpty (result.PostId)) {
			PlayerPrefs.SetInt("coinAchived", PlayerPrefs.GetInt("coinAchived")+2000);
			Debug.Log (result.PostId);
		} else {
			PlayerPrefs.SetInt("coinAchived", PlayerPrefs.GetInt("coinAchived")+2000);
			Debug.Log ("ShareLink success!");
		}
	}
}
