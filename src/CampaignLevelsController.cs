using UnityEngine;

/// <summary>
/// Holds only a completion flag.
/// </summary>
public class CampaignLevelsController : MonoBehaviour {

	
	public bool normalCompleted = false;

    void Start()
    {
        
    }
	
	void Update () {
	
	}

}
