/*
 * Scales the object uniformly so that its bounds width matches XMaxSize percent of Screen.width.
 * It does this in Awake, and also every FixedUpdate unless calulateStartOnly is set.
 */
using UnityEngine;

public class XScaleModifayer : MonoBehaviour {
	public bool scaleDownOnly;
	public bool calulateStartOnly;
	
	public float XMaxSize = 10;
	
	void  Awake (){
		Calculate();
	}
	
	void  FixedUpdate (){
		if (!calulateStartOnly) {
			Calculate();
		}
	}
	
	public void Calculate (){
		Rect bounds = PreviewScreenUtil.getObjectBounds(gameObject);

		// For example, with an 800-wide screen and XMaxSize 10, the target width is 80. A bounds
		// width of 160 then gives a scale of 0.5.
		float width = (Screen.width / 100f) * XMaxSize;

		if (bounds.width < width && scaleDownOnly){
			return;
		}
		
		float scale = width / bounds.width;
		transform.localScale = transform.localScale * scale;
	}
}
