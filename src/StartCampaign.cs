using UnityEngine;

public class StartCampaign : MonoBehaviour {
    void Start()
    {
        //Wywołaj metodę LoadLevel po 2 sekundach.
        Invoke("LoadLevel", 2);
    }
    private void LoadLevel()
    {
        //Załaduj odpowiedni level
        Application.LoadLevel("CampaignMap");
    }
    // Update is called once per frame
    void Update()
    {
    }
}
