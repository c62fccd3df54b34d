/*
 * Base class for click actions. In Awake, it subscribes the subclass's OnClick to the ActionClick
 * event of a DefaultPreviewButton on the same object.
 */
using UnityEngine;

public abstract class SAOnClickAction : MonoBehaviour { 
	
	#region private methods
	void Awake() {
		DefaultPreviewButton button =  GetComponent<DefaultPreviewButton>();
		// Without a DefaultPreviewButton, OnClick is never hooked up and the component does
		// nothing.
		if(button != null) {
			button.ActionClick += OnClick;
		}
	}
	
	
	protected abstract void OnClick();	
	#endregion
	
}
