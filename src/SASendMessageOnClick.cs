/*
 * On click, sends MethodName to Reciver through SendMessage. DontRequireReceiver means no error is
 * raised if no component handles it.
 */
using UnityEngine;

public class SASendMessageOnClick : SAOnClickAction {
	
	public GameObject Reciver;
	public string MethodName;
	
	

	#region private methods
	override protected void OnClick() {
		Reciver.SendMessage(MethodName, SendMessageOptions.DontRequireReceiver);
	}
	#endregion
	
}
