/*
 * Requests coins or props through the shared Global.Instance.GetProps call and shows or hides this
 * component's own game object.
 */
using UnityEngine;

public class UIButtonDisplayFrame : MonoBehaviour {
	void Start () {
		
	}
	

	/**获取金币**/
	public void GetCoinsDisplayFrame() {
		print ("GetCoinsDisplayFrame");
		// Argument 0 picks this request; GetPropsDisplayFrame passes 1 to the same call.
		Global.Instance.GetProps(0);
	}

	/**获取道具**/
	public void GetPropsDisplayFrame() {
		print ("GetPropsDisplayFrame");
		Global.Instance.GetProps(1);
	}

	/**显示界面**/
	public void ShowGetUIBuyCoinsBackground() {
		NGUITools.SetActive(gameObject, true);
	}
	
	/**隐藏界面**/
	public void HideGetUIBuyCoinsBackground() {
		NGUITools.SetActive(gameObject, false);
	}

	void Update () {
		
	}
}
