/*
 * Fills a panel loaded from "Friend/ConnectFaceBook" with four localized tip texts. A click on the
 * Facebook icon starts FaceBookManager.ConnectFacebook with the close action given to the
 * constructor.
 */
using System;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using UnityEngine;
using Assets.Scripts.Game.Message.ModelLocator;

namespace Assets.Scripts.Game.Moudles.Friend{
class ConnectFaceBook : UIWindow {
    public Action closeAction;

    public ConnectFaceBook(Action close)
    {
        Load("Friend/ConnectFaceBook");
        closeAction = close;
    }

    protected override void OnInitComponents() {
        base.OnInitComponents();
        var uiLabel = FindChildComponent<UILabel>("Label_Con");

        var label1 = FindChildComponent<SimpleLabel>("SimpleLabel_Info1");
        var label2 = FindChildComponent<SimpleLabel>("SimpleLabel_Info2");
        var label3 = FindChildComponent<SimpleLabel>("SimpleLabel_Info3");

        uiLabel.text = Lang.GetValue(MoudleName.friend, "connectFbTip1");
        label1.Content = Lang.GetValue(MoudleName.friend, "connectFbTip2");
        label2.Content = Lang.GetValue(MoudleName.friend, "connectFbTip3");
        label3.Content = Lang.GetValue(MoudleName.friend, "connectFbTip4");

        AddChildMouseClickEvent("IconButton_Facebook", OnFacebook);
    }

    private void OnFacebook(object sender, EventArgs e)
    {
        // The action given to the constructor is passed on unchanged.
        FaceBookManager.Singleton.ConnectFacebook(closeAction);
    }
}

}
