using UnityEngine;

public class StartCampaign : MonoBehaviour {
    void Start()
    {
        // The story scene opens a new game: it writes the starting loadout and loads it, as the
        // map and the shop come next without the main menu.
        SaveAndLoad.NewGameSave();
        SaveAndLoad.NewGameData();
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
