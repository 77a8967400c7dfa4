// Stand-in for the China Mobile billing plug-in (CmBillingAndroid): only the members the game's scripts call.
// Billing is not rebuilt: every purchase answers at once, unpaid ("0"), unless a test sets paid.
using UnityEngine;

public class CmBillingAndroid {
	public static CmBillingAndroid Instance { get; } = new CmBillingAndroid();

	// Nothing in the project sets this; only a test's own call may switch purchases to paid ("1").
	public static bool paid;

	public void DoBilling(bool useSms, bool isRepeated, string code, string param, string objectName, string method) {
		GameObject.Find(objectName).SendMessage(method, code + "|" + (paid ? "1" : "0"));
	}
}
