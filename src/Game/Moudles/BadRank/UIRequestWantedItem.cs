/*
 * Shows one friend row in the wanted-request list and keeps its select box in step with the static
 * selection table in WindowRequestWanted. Clicking the row flips the box and writes the new state
 * back to that table. When the window's select-all raises CallBack, UpdateState reads the table
 * again.
 */
using System; 
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Core.World.UI;


namespace Assets.Scripts.Game.Moudles.BadRank
{
    class UIRequestWantedItem : ListItem
    {
        private UILabel nameLabel;
        private SelectBox selectBox;
        private FaceBookPlayerData frienData;

        public UIRequestWantedItem()
        {
            Load("BadRank/UIRequestWantedItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            nameLabel = FindChildComponent<UILabel>("Label_Name");
            selectBox = FindChildComponent<SelectBox>("SelectBox_This");
            // Subscribing to the window's static event lets select-all refresh every row that
            // exists, including rows not yet given data.
            WindowRequestWanted.CallBack += UpdateState;
            UIView.AddMouseClickEvent(ViewRoot, OnItemClick);
        }
        protected override void OnData()
        {
            base.OnData();
            frienData = Data as FaceBookPlayerData;
            nameLabel.text = RoleManager.Singleton.GetNameByLength(frienData.name);
            UpdateState();
        }

        protected override void OnItemClick(object sender, EventArgs e)
        {
           selectBox.IsSelect = !selectBox.IsSelect;
           WindowRequestWanted.Select(frienData.id, selectBox.IsSelect);
        }
        private void UpdateState()
        {
            // CallBack can fire before OnData has set a friend, so a row without data stays as it
            // is.
            if(frienData == null){
                return;
            }
            // A friend id missing from the table reads as unselected.
            selectBox.IsSelect = WindowRequestWanted.IsSelect(frienData.id);
        }
    }
}
