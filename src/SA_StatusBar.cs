/*
 * A status line drawn twice, as title and shadow. Both TextMeshes always receive the same text.
 */
using UnityEngine;


public class SA_StatusBar : MonoBehaviour {
	
	public TextMesh title;
	public TextMesh shadow;
	
	

	public void SetText(string text) {
		title.text = text;
		shadow.text = text;		
	}
	
	
	
	/// <summary>
	/// Searches the scene for an SA_StatusBar on every access. Getting returns the title text, or
	/// an empty string if none is found; setting does nothing if none is found.
	/// </summary>
	public static string text {
		get {
			SA_StatusBar instance = GameObject.FindObjectOfType<SA_StatusBar>();
			
			if(instance == null) {
				return string.Empty;
			}
			
			return instance.title.text;
		}
		
		set {
			SA_StatusBar instance = GameObject.FindObjectOfType<SA_StatusBar>();
			
			if(instance == null) {
				return;
			}
			
			instance.SetText(value);
		}
	}
	
}
