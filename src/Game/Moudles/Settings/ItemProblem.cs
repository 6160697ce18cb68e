/*
 * Fills a help entry with one problem template's title and answer. SetData writes into the two
 * labels that OnInitComponents looks up, so it relies on that lookup having run first.
 */
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Template;

namespace Assets.Scripts.Game.Moudles.Settings
{
    /// <summary>
    /// One help topic of the problem window: a problem template's title and answer.
    /// </summary>
    class ItemProblem : UIView
    {
        private UILabel titleLabel;
        private UILabel contentLabel;

        public ItemProblem()
        {
            Load("Setting/ItemProblem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            // The labels are found by child name, so these names must match the children of the
            // loaded view.
            titleLabel = this.FindChildComponent<UILabel>("Label_Title");
            contentLabel = this.FindChildComponent<UILabel>("Label_Content");
        }

        public void SetData(ProblemTemplate template)
        {
            titleLabel.text = template.title;
            contentLabel.text = template.content;
        }
    }
}
