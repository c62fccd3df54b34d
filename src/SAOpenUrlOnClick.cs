/*
 * On click, opens the url string with Application.OpenURL.
 */
using UnityEngine;

public class SAOpenUrlOnClick : SAOnClickAction {
	
	public string url;
	
	

	#region private methods
	override protected void OnClick() {
		Application.OpenURL(url);
	}
	#endregion
	
}
