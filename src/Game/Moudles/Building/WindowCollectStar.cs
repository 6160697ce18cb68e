/*
 * Shows a result window for a finished island and then waits for the server's star rank before it
 * lets the player continue. On show it sends CSStarRank, reads the SCIslandInfo passed as Data,
 * fills the star count, title and star-box icon, and hides the play and share buttons. The
 * "ONSCSTARRANK" notification delivers the reply to OnSCStarRank, which writes the rank percentage
 * and shows both buttons and the tween object. Play makes the passed island current in the island
 * manager and player model, then broadcasts the map change. Share posts only when the player model
 * reports a Facebook connection, and otherwise toggles view 1202.
 */
using System;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using UnityEngine;
using Assets.Scripts.Game.Moudles.Friend;
namespace Assets.Scripts.Game.Moudles.Building {
public class WindowCollectStar : UIWindow {

    private IconButton playBtn;
    private UILabel starLabel;
    private UILabel awardLabel;
    private UILabel titleLabel;
    /// <summary>
    /// Set from Data on each show. It is null when Data is not an SCIslandInfo, and then
    /// OnPlayHandler only closes the window.
    /// </summary>
    private SCIslandInfo islandInfo;
    private SimpleButton shareBtn;
    /// <summary>
    /// Template looked up from the island id minus one. Its name feeds both the title and the
    /// shared text.
    /// </summary>
    private IslandTemplate islandTemp;
    private Image starTexture;
    private UIEffect uiEffect;
    private UIPanel uipanel;
    private GameObject tween;

    public WindowCollectStar() {
    }



    protected override void OnInitComponents() {
        playBtn = FindChildComponent<IconButton>("PlayButton");
        AddMouseClickEvent(playBtn.gameObject, OnPlayHandler);
        starLabel = FindChildComponent<UILabel>("StarLabel");
        awardLabel = FindChildComponent<UILabel>("AwardLabel");
        titleLabel = FindChildComponent<UILabel>("TitleLabel");

        shareBtn = FindChildComponent<SimpleButton>("ShareButton");
        starTexture = FindChildComponent<Image>("StarIcon");

        uipanel = FindChildComponent<UIPanel>("Bg_Block");
        
        // The effect's ParnetRenderQueue later sets where the background panel sits in the render
        // order.
        uiEffect = new UIEffect(FindChild("UIEffect").transform);
        tween = FindChild("Tween");
        // Kept hidden until the rank reply arrives.
        tween.SetActive(false);

        AddMouseClickEvent(shareBtn.gameObject, ShareHandler);
        // Subscribed once at init, so every later rank reply updates this window.
        NotificationManager.Instance.Subscribe("ONSCSTARRANK", OnSCStarRank);


    }

    private void ShareHandler(object sender, EventArgs e)
    {
        if (Message.ModelLocator.PlayerModelLocator.Instance.wasConnectedFB)
        {
            // The island template's name is formatted into the localized share text, and "2" is
            // passed through as given.
            ShareManager.Singleton.ShareContent(Lang.GetValue(MoudleName.island, "shareTitle"),
               string.Format(Lang.GetValue(MoudleName.island, "shareContent"), islandTemp.name)
                , "2");
        }
        else
        {
            WindowManager.ToggleView(1202);
        }
    }

    void OnPlayHandler(object sender, EventArgs e)
    {
        // The window hides before the null check, so it closes even when it has no island data.
        Hide();
        if (islandInfo == null)
        {
            return;
        }
        IsLandManager.Singleton.CurrentIsland = islandInfo.island;
        Message.ModelLocator.PlayerModelLocator.Instance.SetValue("mapId", islandInfo.island.id);
        Message.ModelLocator.PlayerModelLocator.Instance.listBuilding = islandInfo.island.buildings;
        // Called with true here and with false in OnSCStarRank.
        GuideManager.Singleton.OpenStageLock(true, 0);

        // The whole SCIslandInfo goes with the notification, not just the island.
        NotificationManager.Instance.Notify(NotificationType.CHANG_PLAYNEXTMAP, islandInfo);

        if (uiEffect != null)
        {
            uiEffect.CustomDestroy(1);
        }
    }

    private void OnSCStarRank(MessageObject eb)
    {
        GuideManager.Singleton.OpenStageLock(false, 0);
        SCStarRank scStarRank = eb.MsgValue as SCStarRank;
        // A rank of 15 is shown as ">15%".
        awardLabel.text = ">"+scStarRank.rank+"%";
        playBtn.gameObject.SetActive(true);
        shareBtn.gameObject.SetActive(true);
        if (tween != null)
        {
            tween.SetActive(true);
        }
    }
    protected override void OnShow() {
        // The rank request goes out before Data is checked, so the reply comes even when there is
        // no island data.
        NetManager.SendMessage(new CSStarRank());
        islandInfo = Data as SCIslandInfo;
        if (islandInfo == null) {
            return;
        }
        starLabel.text = Message.ModelLocator.PlayerModelLocator.Instance.starNum + "" ;

        // The lookup uses the id minus one, so an island with id 3 is looked up with 2.
        islandTemp = IsLandManager.Singleton.GetBuildIslandTemplate(islandInfo.island.id - 1);
        // Each "@" in the localized title becomes a line break.
        titleLabel.text = string.Format(Lang.GetValue(MoudleName.island, "buildfinish"), islandTemp.name).Replace("@", "\n");

        // The icon index comes from the player model's mapId minus one, not from islandInfo.
        starTexture.Source = ResourcePath.GetStarBoxIcon(Message.ModelLocator.PlayerModelLocator.Instance.mapId - 1);

        // Both buttons stay hidden until OnSCStarRank shows them.
        playBtn.gameObject.SetActive(false);
        shareBtn.gameObject.SetActive(false);

        uiEffect.Load("eff_013_wanchengdangqiandaoyujianshe_zhuanpan_storage");

        if (uipanel != null && uiEffect != null)
        {
            uipanel.renderQueue = UIPanel.RenderQueue.StartAt;
            // Starting queue, sorting order and depth are all set two below the effect's parent
            // queue, so the panel is ordered before the effect. For example, 3000 gives 2998.
            uipanel.startingRenderQueue = uiEffect.ParnetRenderQueue - 2;
            uipanel.sortingOrder = uiEffect.ParnetRenderQueue - 2;
            uipanel.depth = uiEffect.ParnetRenderQueue - 2;
        }

    }

}
}
