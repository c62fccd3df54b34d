/*
 * A text property backed by TextMesh components on this object or its children.
 */
using UnityEngine;


public class SA_Label : MonoBehaviour {
	
	
	public string text {
		get {
			if(gameObject == null) {
				return string.Empty;
			}
			
			// The getter reads only the first TextMesh found and returns an empty string when
			// there is none.
			TextMesh txtMesh =  gameObject.GetComponentInChildren<TextMesh>();
			if(txtMesh != null) {
				return txtMesh.text;
			} else {
				return string.Empty;
			}
		}

		
		set {
			if(gameObject == null) {
				return;
			}

			// The setter writes the same value to every child TextMesh, so all of them stay in
			// sync.
			TextMesh[] txtMesh =  gameObject.GetComponentsInChildren<TextMesh>();

			foreach(TextMesh s in txtMesh) {
				if(s != null) {
					 s.text =  value;
				}
			}
		}
	}
	
	
	
}
