/*
 * Gives the renderer its own new Material built from the current one in Awake. The texture
 * property then reads and writes mainTexture on that material.
 */
using UnityEngine;

public class SA_Texture : MonoBehaviour {


	void Awake() {
		GetComponent<Renderer>().material = new Material(GetComponent<Renderer>().material);
	}
	
	
	public Texture texture {
		get {
			return GetComponent<Renderer>().material.mainTexture;
		}
		
		
		set {
			GetComponent<Renderer>().material.mainTexture = value;
		}
	}
	
}
