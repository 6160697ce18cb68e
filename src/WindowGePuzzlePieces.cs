/*
 * Shows treasure-hunt puzzle fragments one at a time from the shared queue in
 * ActivityModelLocator. Each show or click takes the first queued fragment and removes it, and
 * displays its icon at a size from ActivityManager. Clicking the backdrop or OK plays a fly-away
 * animation, and its callback shows the next fragment. The window hides itself once the queue is
 * empty.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Widget;
using System;
using UnityEngine;

public class WindowGePuzzlePieces : TweenWindow
{
    Image image_Piece;
    UILabel label_GetValue;
    SimpleButton simpleButton_Get;
    UIEffect uiEffect;
    GameObject infoRoot;

    public WindowGePuzzlePieces()
    {
    }

    protected override void OnInitComponents()
    {
        base.OnInitComponents();
        label_GetValue = FindChildComponent<UILabel>("Label_GetValue");
        image_Piece = FindChildComponent<Image>("Image_Piece");
        simpleButton_Get = FindChildComponent<SimpleButton>("SimpleButton_Get");
        simpleButton_Get.Label = "OK";
        uiEffect = new UIEffect(FindChild("UIEffect").transform);
        infoRoot = FindChild("InfoRoot");
        AddChildMouseClickEvent("Sprite_BgBlock",OnGet);
        UIView.AddMouseClickEvent(simpleButton_Get.gameObject, OnGet);
    }

    protected override void OnShow()
    {
        base.OnShow();

        ShowContent();
    }

    /// <summary>
    /// An empty queue closes the window, which ends the chain started by OnGet.
    /// </summary>
    private void ShowContent()
    {
        if (ActivityModelLocator.Singleton.GeTreasureHuntFragmentInfos.Count <= 0) {
            Hide();
            return;
        }

        MTreasureHuntFragmentInfo treasureInfo = ActivityModelLocator.Singleton.GeTreasureHuntFragmentInfos[0];
        ActivityModelLocator.Singleton.GeTreasureHuntFragmentInfos.RemoveAt(0);
        int index = treasureInfo.fragmentId;
        infoRoot.SetActive(true);
        image_Piece.gameObject.SetActive(true);
        // Position and scale are reset because the previous fly-away animation moved and scaled
        // this same image.
        image_Piece.transform.localPosition = Vector3.zero;
        image_Piece.transform.localScale = Vector3.one;
        image_Piece.Source = ResourcePath.GetPieceItemIcon(index.ToString());
        Vector2 v2 = ActivityManager.Singleton.GetPuzzleSizeByIndex(index);
        image_Piece.Texture.width = (int)v2.x;
        image_Piece.Texture.height = (int)v2.y;
        label_GetValue.text = treasureInfo.hasNumbers.ToString();
		// The count is shown only for more than one copy, so a single fragment shows just the
		// icon.
		label_GetValue.gameObject.SetActive(treasureInfo.hasNumbers>1);
        uiEffect.Load("eff_008_huodejiangli_quanpinmenghei_storage");
        // The effect is set one render-queue step below its parent so it draws behind the window's
        // widgets.
        uiEffect.SetShaderRenderQueue(uiEffect.ParnetRenderQueue - 1);
    }

    /// <summary>
    /// The info panel is hidden at once. The next fragment loads only when the animation callback
    /// runs, so quick repeat clicks during the flight start the animation again on the same image.
    /// </summary>
    private void OnGet(object sender,EventArgs e)
    {
         infoRoot.SetActive(false);

        MoveManager.Singleton.PlayAnimation(image_Piece.gameObject, "Puzzle_FlyToActivity", false, delegate ()
        {
            image_Piece.gameObject.SetActive(false);
            ShowContent();
        });
    }

    protected override void OnHide()
    {
        base.OnHide();
    }
}
