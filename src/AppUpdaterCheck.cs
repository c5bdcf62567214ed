using System;
using UnityEngine;

[Serializable]
public class AppUpdaterCheck : MonoBehaviour
{
	private string webData;

	public virtual System.Collections.IEnumerator CheckForNewVersion()
	{
		string url = "http://updates.example/DC_Data/DC_Version.html";
		int HtmlPading = 5;
		UnityEngine.WWW www = new UnityEngine.WWW(url);
		yield return www;
		if(www.error != null)
		{
			UnityEngine.Debug.Log("Update Checker Error: " + www.error);
			// Every exit path destroys this component, so the check runs at most once per
			// instance.
			UnityEngine.Object.Destroy(this);
			yield break;
		}
		Game_Controller_Script.PaidGame = false;
		webData = www.text.ToString();
		// The response is split on newline and read by fixed index from HtmlPading: line 5 holds
		// the server version, 6 and 7 the message arguments, 8 is logged and 9 must equal the
		// marker string or nothing is shown. A shorter response throws here.
		if(webData.Split(new char[]{'\n'})[HtmlPading + 4] != "kelro_the_greatest_ever")
		{
			UnityEngine.Debug.Log("File Not Found!!!");
			UnityEngine.Object.Destroy(this);
			yield break;
		}
		UnityEngine.Debug.Log(webData.Split(new char[]{'\n'})[HtmlPading + 3]);
		if(VersionGreaterThan(Game_Controller_Script.instance.getGameVersion(), webData.Split(new char[]{'\n'})[HtmlPading + 0]))
		{
			videoPlayer.instance.GameUpdateMessage(webData.Split(new char[]{'\n'})[HtmlPading + 1], webData.Split(new char[]{'\n'})[HtmlPading + 2]);
			UnityEngine.Debug.Log("NEW VERSION");
		}
		UnityEngine.Object.Destroy(this);
	}

	/// <summary>
	/// True only when the server version is strictly higher; equal versions show nothing.
	/// </summary>
	private bool VersionGreaterThan(string gameVersion, string serverGameVersion)
	{
		float gameVersionFloat = GetFloatVersion(gameVersion);
		float serverGameVersionFloat = GetFloatVersion(serverGameVersion);
		UnityEngine.Debug.Log(gameVersionFloat + " " + serverGameVersionFloat);
		return serverGameVersionFloat > gameVersionFloat ? true : false;
	}

	/// <summary>
	/// Keeps the dot after the first part only, so "1.2.3" becomes "1.23" and "2" becomes "2.". A
	/// part of "10" compares as larger than "9" only in the first part: "1.10" gives 1.1, which is
	/// below "1.9" at 1.9. The dot is read as the decimal point whatever the phone's language, and
	/// float.Parse throws on non-numeric parts.
	/// </summary>
	private float GetFloatVersion(string versionNumber)
	{
		int i = 0;
		string[] number = versionNumber.Split(new char[]{'.'});
		string retVal = string.Empty;
		{
			for (i = 0; number.Length > i; i++)
			{
				retVal += number[i];
				if(i == 0)retVal += ".";
			}
		}
		return float.Parse(retVal, System.Globalization.CultureInfo.InvariantCulture);
	}
}
