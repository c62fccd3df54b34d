using UnityEngine;

public class StartCampaign : MonoBehaviour {
    void Start()
    {
        // The story scene opens a new game: it writes the starting loadout.
        SaveAndLoad.NewGameSave();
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
