/*
 * A popup designer control: a configuration is handed in, the shared designer builds the content
 * from its header design, and grid row edits and menu clicks are passed back to that designer.
 * GetPopupDesignProcess must run first, because the other handlers use the configuration it
 * stores.
 */
using FI_TransDesigner.TransData;


namespace FI_TransDesigner.Helpers
{
    public class LandevelButtonActionDesignUC : LandevelBaseTrans
    {
        public LandevelTransProcess _oth;
        private LandevelTransDesigner _dh;
        public LandevelButtonActionDesignUC()
        {
            _dh = new LandevelTransDesigner(this);
        }
        public void GetPopupDesignProcess(FTransFeaturesData configData)
        {
            _configData = configData;
            Design();
        }
        private void Design()
        {
            Content = _dh.GetHeaderDesignProcess(_configData);
        }
      
      
        public override FTransDynamicData DataGridRowEditEnding(TransData.BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);


        }
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                var menu = sender as CustomMenuItem;
                // Only a menu item whose header is exactly "Delete" is acted on; any other sender,
                // or null, yields null.
                if (menu != null && menu.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcess(menu, _configData,this, false);

                }
            }
            return null;

        }
    }
}
