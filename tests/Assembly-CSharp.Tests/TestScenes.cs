using UnityEngine;
using UnityEngine.UI;
using static Scenes;

/// <summary>
/// Scenes that only the tests build, beside the example's.
/// </summary>
public static class TestScenes
{
    public static void Register()
    {
        Scenes.Register();
        Host.RegisterScene("Shop", Shop);
        Host.RegisterScene("Store", Store);
        Host.RegisterScene("Login", Login);
    }

    /// <summary>
    /// The in-app store: two purchase buttons, not usable until a product is shown on them.
    /// </summary>
    public static void Store()
    {
        IAPTmp store = Obj("Store").AddComponent<IAPTmp>();
        store.purchaseButtons = new PurchaseButton[2];
        for (int i = 0; i < 2; i++)
        {
            Button button = Btn("Purchase" + i);
            button.interactable = false;
            store.purchaseButtons[i] = button.gameObject.AddComponent<PurchaseButton>();
            store.purchaseButtons[i].descriptionTxt = Label("Description", button.transform);
        }
    }

    /// <summary>
    /// The Google Play panel; Login looks up both "Text_Logout" and "Text_logout".
    /// </summary>
    public static void Login()
    {
        Label("Text_Logout");
        Label("Text_logout");
        Btn("btn_logout");
        Btn("btn_shop");
        GameObject panel = Obj("GooglePlay");
        panel.AddComponent<Login>();
        panel.AddComponent<AppQuit>();
    }

    /// <summary>
    /// The shop finds its item buttons by the names of SkillType, TowerType and UnitType.
    /// </summary>
    public static void Shop()
    {
        for (int i = 1; i <= (int)SkillType.IceWall; i++)
        {
            Btn(((SkillType)i).ToString());
        }
        for (int i = 1; i <= (int)TowerType.CrystalTower; i++)
        {
            Btn(((TowerType)i).ToString());
        }
        for (int i = 1; i <= (int)UnitType.FriendlyMonster; i++)
        {
            Btn(((UnitType)i).ToString());
        }
        foreach (string name in new[] { "lvl", "lvl2", "Description", "Text_Desc_Equip", "txt_Gold", "txt_Gold2", "txt_Cost", "txt_Cost2" })
        {
            Label(name);
        }
        Picture("Img_InsideSkill");
        Picture("Img_InsideTower");
        Picture("Checkmark");
        Obj("ScrollbarSkills").AddComponent<Scrollbar>();
        Obj("ScrollbarEquipment").AddComponent<Scrollbar>();
        GameObject popup = Picture("AchievementPopup").gameObject;
        popup.SetActive(false);
        Obj("Actions").AddComponent<PlayerActions>().achievementPopup = popup;

        Shop shop = Obj("Shop").AddComponent<Shop>();
        shop.Buy1Button = Btn("btn_buy").gameObject;
        shop.Buy2Button = Btn("btn_buy2").gameObject;
        shop.Upgrade1Button = Btn("btn_upgrade").gameObject;
        shop.Upgrade2Button = Btn("btn_upgrade2").gameObject;
        shop.SetButton = Btn("btn_set").gameObject;
    }
}
