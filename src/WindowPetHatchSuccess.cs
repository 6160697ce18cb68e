/*
 * Result window for a hatched pet. OnData takes the pet id from Data, and InitData shows that
 * pet's level-1 name, skill text, skill icon and model. Clicking the Texture child, or the root
 * through UIMenuManager's btn_patch_pet entry, hides the window and opens window 3004.
 */
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;

public class WindowPetHatchSuccess : UIWindow
{
    private UILabel label_GetName;
    private UILabel label_SkillDes;
    private UISprite sprite_SkillType;
    private UILabel label_GetPre;

    private PetItem petItem1;

    private UIEffect uiEffect;

    protected override void OnInitComponents()
    {
        base.OnInitComponents();
        label_GetPre = FindChildComponent<UILabel>("Label_GetPre");
        label_GetPre.text = Lang.GetValue(MoudleName.pet, "getPre");
        label_GetName = FindChildComponent<UILabel>("Label_GetName");
        label_SkillDes = FindChildComponent<UILabel>("Label_SkillDes");
        sprite_SkillType = FindChildComponent<UISprite>("Sprite_SkillType");
        AddChildMouseClickEvent("Texture", OnClose);
        UIMenuManager.Singleton.AddUI("btn_patch_pet", new UIPointData(this.ViewRoot.gameObject, OnClose, 0, 0, true));
        petItem1 = new PetItem(FindChild("PetContent"), false);
        // The pet model stays hidden until InitData has a pet to show.
        petItem1.Show(false);
        uiEffect = new UIEffect(FindChild("UIEffect").transform);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (petItem1 != null)
        {
            petItem1.Clear();
        }
    }

    private void OnClose(object sender, EventArgs e)
    {
        Hide();
        WindowManager.ShowWindow(3004);
    }

    /// <summary>
    /// A null Data leaves the window as it was. Any non-null Data must be a boxed int, or the cast
    /// throws InvalidCastException.
    /// </summary>
    protected override void OnData()
    {
        base.OnData();
        if (Data == null) return;
        var id = (int)Data;
        InitData(id);
    }

    private void InitData(int id)
    {
        var petInfo = PetManager.singleton.GetPetTemplateByIdAndLv(id, 1);
        label_SkillDes.text = petInfo.skillDes;
        // The icon name comes from the template's petId, for example skill_4 for pet 4.
        sprite_SkillType.spriteName = "skill_" + petInfo.petId;
        label_GetName.text = petInfo.petName;
        petItem1.Show(true);
        petItem1.SetPetDataInfo(petInfo.petId, 1);
    }
}
