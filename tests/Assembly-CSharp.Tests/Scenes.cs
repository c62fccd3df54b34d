using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as the host builds them in code: the objects their scripts find by name or
/// hold in fields, with the scripts attached and their inspector values.
/// </summary>
public static class Scenes
{
    public static GameObject Obj(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    public static Text Label(string name, Transform parent = null)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    public static Image Picture(string name, Transform parent = null)
    {
        return Obj(name, parent).AddComponent<Image>();
    }

    public static Button Btn(string name, Transform parent = null)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    public static void MainMenu()
    {
        for (int i = 1; i <= 10; i++)
        {
            Label("Score" + i);
        }
        for (int i = 1; i <= 12; i++)
        {
            Picture("Achievement" + i);
        }
        GameObject menu = Obj("Menu");
        menu.AddComponent<SceneManager>().continueButton = Btn("Continue").gameObject;
        menu.AddComponent<MainMenuEvents>();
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

        Shop shop = Obj("Shop").AddComponent<Shop>();
        shop.Buy1Button = Btn("btn_buy").gameObject;
        shop.Buy2Button = Btn("btn_buy2").gameObject;
        shop.Upgrade1Button = Btn("btn_upgrade").gameObject;
        shop.Upgrade2Button = Btn("btn_upgrade2").gameObject;
        shop.SetButton = Btn("btn_set").gameObject;
    }
}
