using UnityEngine;

public class TimerScript : MonoBehaviour {

    void OnGUI()
    {
        // Drawn every GUI event at a fixed screen rectangle.
        GUI.TextField(new Rect(10, 10, 130, 50), "text test");
    }

    // Update is called once per frame
    void Update () 
    {
	}
}
