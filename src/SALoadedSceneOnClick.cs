/*
 * On click, loads the scene named levelName through the SALevelLoader singleton.
 */
using UnityEngine;

public class SALoadedSceneOnClick : SAOnClickAction {
	
	public string levelName;
	
	
	
	#region private methods
	override protected void OnClick() {
		SA_Singleton<SALevelLoader>.instance.LoadLevel(levelName);
	}
	#endregion
	
}
