/*
 * Sets the initial keyboard focus on a transaction screen. It either puts the body grid's first
 * cell into edit mode or focuses the first header control. When a CustomUC header section exists,
 * the focus goes to that section's controls ordered by Position.
 */
namespace FI_TransDesigner.Helpers {
    using System.Linq;
    using System.Windows.Controls;

    using TransData;
    using TellaDex.Helpers;

    public struct FControlsFocusHelper {
        public void GotFocusToBodyDataGrid(DataGrid dgBody) {
            dgBody.Focus();
            // When there is no cell at row 0, column 0, for example in an empty grid, the grid
            // only gets focus and no edit starts.
            DataGridCell cell = DataGridHelper.GetCell(dgBody, 0, 0);
            if (cell != null) {
                DataGridCellInfo cellInfo = new DataGridCellInfo(cell);
                dgBody.CurrentCell = cellInfo;
                dgBody.BeginEdit();
            }
        }

        public void FirstControlFocusToScreen(FTransFeaturesData configData) {
            // This tests whether any header field's address is CustomUC. Selecting the address
            // makes any match non-null.
            if (configData.HfdList.Where(x => x.address.Equals(CalroVio.Enums.FTabs.CustomUC.ToString())).Select(x => x.address).FirstOrDefault() != null) {
                ScreenOpenFirstControlGotFocus(configData, CalroVio.Enums.FTabs.CustomUC.ToString());
            }
            else {
                ScreenOpenFirstControlGotFocus(configData);
            }
        }

        public void ScreenOpenFirstControlGotFocus(FTransFeaturesData configData) {
            new FV2DesignerHelper().FirstControlFocus(configData.HeaderColsList.ToArray());
        }

        public void ScreenOpenFirstControlGotFocus(FTransFeaturesData configData, string adress) {
            // Only header columns whose Address equals the given value are passed, sorted by
            // Position.
            new FV2DesignerHelper().FirstControlFocus(configData.HeaderColsList.Where(x => x.Address.Equals(adress)).OrderBy(x=>x.Position).ToArray());
        }

        public void ScreenOpenFirstControlGotFocusOrderByAdresss(FTransFeaturesData configData) {
            new FV2DesignerHelper().FirstControlFocusByAddressOrder(configData.HeaderColsList.ToArray());
        }
    }
}
