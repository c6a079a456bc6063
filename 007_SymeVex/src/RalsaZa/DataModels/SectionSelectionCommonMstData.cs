/*
 * Extends CommonMstData with a Selected flag whose setter raises no change notification, and
 * forwards the id-and-name constructor to the base class.
 */
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class SectionSelectionCommonMstData : CommonMstData
    {
        private bool selected = false;

        public bool Selected
        {
            get => selected;

            set
            {
                selected = value;
            }
        }

        public SectionSelectionCommonMstData(long id, string name) : base(id, name)
        {
        }

        public SectionSelectionCommonMstData()
        {
           
        }
    }
}
