/*
 * Puts this object's renderer on the Foreground sorting layer at startup.
 */
using UnityEngine;

public class ImageRenderer : MonoBehaviour {
	void Start()
	{
	  renderer.sortingLayerName = "Foreground";
	}
	void Update()
	{
	}
}
