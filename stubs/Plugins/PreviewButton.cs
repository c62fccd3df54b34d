// Stand-in for the Android plugin's preview widgets (not the plugin's code), written from their callers.
using System;
using UnityEngine;

/// <summary>
/// A clickable widget: a tap on its collider fires ActionClick.
/// </summary>
public class DefaultPreviewButton : MonoBehaviour {

	public Action ActionClick = delegate { };

	void OnMouseDown() {
		ActionClick();
	}
}

public static class PreviewScreenUtil {

	/// <summary>
	/// The object's box collider, scaled as the object is, in screen pixels; an object without one
	/// is a point.
	/// </summary>
	public static Rect getObjectBounds(GameObject go) {
		BoxCollider2D box = go.GetComponent<BoxCollider2D>();
		Vector2 size = box != null ? box.size : new Vector2(0, 0);
		for(Transform t = go.transform; t != null; t = t.parent) {
			size = new Vector2(size.x * Math.Abs(t.localScale.x), size.y * Math.Abs(t.localScale.y));
		}
		Vector3 screen = go.transform.position - Camera.main.transform.position;
		return new Rect(screen.x + Screen.width / 2f - size.x / 2f, screen.y + Screen.height / 2f - size.y / 2f, size.x, size.y);
	}
}

public enum ScreenPosition {
	UpperLeft,
	UpperMiddle,
	UpperRight,
	Left,
	Middle,
	Right,
	LowerLeft,
	LowerMiddle,
	LowerRight
}
