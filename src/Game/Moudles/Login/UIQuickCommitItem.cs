/*
 * Loads one tip row prefab and puts a line of text in its label through SetData; WindowQuickCommit
 * stacks these rows in a table.
 */
using Assets.Scripts.Core.World.UI;
namespace Assets.Scripts.Game.Moudles.Login
{
internal class UIQuickCommitItem : UIView
{
private UILabel contentLabel;
public UIQuickCommitItem()
{
Load("Login/UIQuickCommitItem", null);
}
protected override void OnInitComponents()
{
base.OnInitComponents();
this.contentLabel = base.FindChildComponent<UILabel>("Label_Content");
}
public void SetData(string content)
{
this.contentLabel.text = content;
}
}
}
