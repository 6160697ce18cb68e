/*
 * Fills a table with one ItemProblem per ProblemTemplate in the Problem template's baseTmpls list,
 * built once at init, and hides on the exit button.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Settings
{
    class WindowProblem : TweenWindow
    {
        private Problem problem;
        private UITable uitabel;

        public WindowProblem()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            problem = TemplateManager.GetTemplate<Problem>();
            List<ProblemTemplate> list = problem.baseTmpls;
            uitabel = this.FindChildComponent<UITable>("Table");

            // Items are parented to the table's transform in list order; an empty list leaves the
            // table with no items.
            foreach (ProblemTemplate tmpl in list)
            {
                ItemProblem item = new ItemProblem();
                item.Show(this.uitabel.gameObject.transform);
                // Each item is shown under the table first, then given its template data.
                item.SetData(tmpl);
            }

            this.AddChildMouseClickEvent("IconButton_Exit", OnClose);
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        protected override void OnShow()
        {
            base.OnShow();
        }
    }
}
