/*
 * Extension methods on GameObject and Transform that move an object to one of nine screen anchors,
 * optionally offset in pixels, while keeping its depth from the camera. Every overload forwards to
 * DoScreenPlacement. It uses a zero offset and Camera.main when those arguments are not given.
 */
using UnityEngine;

public static class ScreenPlacementExtension
	
{
	private static void DoScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		// now we have a camera we can figure out the position
		Vector3 resultPosition = Vector3.zero;
		// The z difference is used as ScreenToWorldPoint's depth, so the object keeps its z for a
		// camera looking along the z axis. For example, a camera at z = -10 and a target at z = 0
		// give a depth of 10.
		float distFromCamera = -renderingCamera.transform.position.z + target.position.z;
		
		switch (position)
		{
		case ScreenPosition.UpperLeft:
			// Positive offsets push inward from the edges. With an 800x600 screen and offset (20,
			// 10), UpperLeft maps to screen point (20, 590) and UpperRight maps to (780, 590).
			resultPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distFromCamera));
			break;
		case ScreenPosition.UpperMiddle:
			resultPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distFromCamera));
			break;
		case ScreenPosition.UpperRight:
			resultPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distFromCamera));
			break;
		case ScreenPosition.Left:
			resultPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height / 2 - pixelsFromEdge.y, distFromCamera));
			break;
		case ScreenPosition.Middle:
			// Screen.width and Screen.height are ints, so halving truncates: 801 / 2 gives 400. In
			// the middle row and column, a positive x moves right and a positive y moves down.
			resultPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + pixelsFromEdge.x, Screen.height / 2 - pixelsFromEdge.y, distFromCamera));
			break;
		case ScreenPosition.Right:
			resultPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height / 2 - pixelsFromEdge.y, distFromCamera));
			break;
		case ScreenPosition.LowerLeft:
			resultPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x,  pixelsFromEdge.y, distFromCamera));
			break;
		case ScreenPosition.LowerMiddle:
			resultPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + pixelsFromEdge.x,  pixelsFromEdge.y, distFromCamera));
			break;
		case ScreenPosition.LowerRight:
			resultPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x,  pixelsFromEdge.y, distFromCamera));
			break;
		}
		
		// A ScreenPosition not listed above leaves resultPosition at Vector3.zero, and that value
		// is still assigned.
		target.transform.position = resultPosition;
	}

	public static void ScreenPlacement(this GameObject target, ScreenPosition position)
	{
		DoScreenPlacement(target.transform, position, Vector2.zero, Camera.main);
	}
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera)
	{
		DoScreenPlacement(target.transform, position, Vector2.zero, renderingCamera);
	}
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge)
	{
		DoScreenPlacement(target.transform, position, pixelsFromEdge, Camera.main);
	}
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		DoScreenPlacement(target.transform, position, pixelsFromEdge, renderingCamera);
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position)
	{
		DoScreenPlacement(target.transform, position, Vector2.zero, Camera.main);
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera)
	{
		DoScreenPlacement(target.transform, position, Vector2.zero, renderingCamera);
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge)
	{
		DoScreenPlacement(target.transform, position, pixelsFromEdge, Camera.main);
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		DoScreenPlacement(target.transform, position, pixelsFromEdge, renderingCamera);
	}
	
}
