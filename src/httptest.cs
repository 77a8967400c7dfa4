/*
 * Requests myurl once on start, splits the reply text at double quotes, and shows piece 11 in
 * brackets in the label; SwitchVesion later opens piece 19 as a URL.
 */
using UnityEngine;
using System.Collections;

public class httptest : MonoBehaviour {


	WWW mywww;
	public string[] mystring;
	public string myurl="http://203.0.113.10:8080/GameCenter/checkVersion?gameId=10101&channelName=default";

	public static httptest m_httptest;

	public UILabel txt;

	void Awake()
	{
		// The last instance to wake is reachable through this static field.
		m_httptest=this;
	}

	void Start () {
		StartCoroutine (ConnectSever ());
	}

	void Update () {
	
	}

	
	IEnumerator ConnectSever()
	{
		mywww=new WWW(myurl);
		while (!mywww.isDone) {
			yield return mywww;
		}
		// Requiring more than 19 pieces keeps indices 11 and 19 in range.
		if(mywww.error!=null || mywww.text.Split('"','"').Length <= 19)
		{
			Debug.Log("error");
		}
		else
		{
			mystring=mywww.text.Split('"','"');
			txt.text="("+mystring[11]+")";
		}
	}

	IEnumerator DownloadUpdate()
	{
		WWW newwww=new WWW(mystring[19]);
		
		while (!newwww.isDone) {
			Debug.Log(newwww.progress);
			yield return newwww;
		}
	}

	public void SwitchVesion()
	{
		if (mystring != null) {
			Application.OpenURL (mystring [19]);
		}
	}
}
