/*
 * Builds the header column layout for a document attachment dialog, which AccDocAttachmentUC then
 * adjusts with role-based screen configuration and turns into a grid. GetDACols puts five
 * identical groups of four columns on one header section, numbers every column in sequence, and
 * returns them together with that section's HFD entry.
 */
using CalroVio.Enums;
using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner
{
    public struct AccDocAttachmentDesign
    {
        /// <summary>
        /// Holds the constructor argument cast with as, so it is null when the argument does not
        /// implement Rules.IFContextMenu. It is also null when the struct is created with its
        /// parameterless constructor.
        /// </summary>
        Rules.IFContextMenu _iContextMenu;
        public AccDocAttachmentDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as Rules.IFContextMenu;
        }

        /// <summary>
        /// Each group is a document-with-date-time column, a browse button, an image column and a
        /// clear button. The prefix ++count numbers them 1 to 20, so group n takes positions 4n-3
        /// to 4n; for example, group 2 takes positions 5 to 8.
        /// </summary>
        public FTransFeaturesData GetDACols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            var HD = new HFD(0);
            HD.address = FTabs.HD.ToString();
            int count = 0;
            configData.HeaderColsList.Add(new OtherWindows.Document1withDateTime(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.DABrowse1(++count, HD.address).colData);
            // The same DABrowse1Image1 type serves all five groups, and only its third argument,
            // Image1 to Image5, tells the image columns apart.
            configData.HeaderColsList.Add(new OtherWindows.DABrowse1Image1(++count, HD.address, FTransCols.Image1.ToString()).colData);
            configData.HeaderColsList.Add(new OtherWindows.DAClear1(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.Document2withDateTime(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.DABrowse2(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.DABrowse1Image1(++count, HD.address, FTransCols.Image2.ToString()).colData);
            configData.HeaderColsList.Add(new OtherWindows.DAClear2(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.Document3withDateTime(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.DABrowse3(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.DABrowse1Image1(++count, HD.address, FTransCols.Image3.ToString()).colData);
            configData.HeaderColsList.Add(new OtherWindows.DAClear3(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.Document4withDateTime(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.DABrowse4(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.DABrowse1Image1(++count, HD.address, FTransCols.Image4.ToString()).colData);
            configData.HeaderColsList.Add(new OtherWindows.DAClear4(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.Document5withDateTime(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.DABrowse5(++count, HD.address).colData);
            configData.HeaderColsList.Add(new OtherWindows.DABrowse1Image1(++count, HD.address, FTransCols.Image5.ToString()).colData);
            configData.HeaderColsList.Add(new OtherWindows.DAClear5(++count, HD.address).colData);
            // The header section is added once, after all the columns that carry its address.
            configData.HfdList.Add(HD);
            return configData;
        }

    }
}
