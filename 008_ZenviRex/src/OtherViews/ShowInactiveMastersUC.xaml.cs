/*
 * Builds a master-data grid that lists the inactive masters of one type and shows it in a modal
 * window. The constructor fills the shared feature data with system-defined columns, designs the
 * grid from that data, and then queries the inactive rows. Only when rows come back does it attach
 * the focus handler and open the dialog; otherwise it shows a warning. The grid is bound through
 * an MstBFD built from the same feature data, so column setup must happen before the query step.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using System;
using System.Data;
using System.Data.OleDb;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ZenviRex.OtherViews
{
    public class ShowInactiveMastersUC : Views.IMstInterfaces
    {

        #region Field

        /// <summary>
        /// Shared by the designer, the column setup, the focus handler and the data binding.
        /// </summary>
        public FMstFeaturesData _configData;
        LandevelMstDesigner _dh;
        public CustomWindow win;
        #endregion

        #region Constractor
        public ShowInactiveMastersUC(int menuitemId)
        {
            // Columns must be defined on this object before Design and GetInactiveMastersList read
            // it.
            this._configData = new FMstFeaturesData(0);
            this._dh = new LandevelMstDesigner(this); 
            {
                ShowInactiveMastersDesign dsgCns = new ShowInactiveMastersDesign();
                dsgCns.GetSystemDefinedColumns(this._configData);
            }
            Design();
            // ShowDialog blocks the constructor until the window closes, and the window is created
            // only when inactive rows exist.
            if (GetInactiveMastersList(menuitemId, _configData))
            {
                // Attached before ShowDialog so that it runs when the view loads inside the
                // window.
                this.Loaded += ShowInactiveMastersUC_Loaded;
                win = new CustomWindow(this, "Active", "Close", "Show Inactive Masters");
                win.MinHeight = 300;
                win.MinWidth = 300;
                win.MaxHeight = SystemParameters.WorkArea.Height - 200;
                win.SizeToContent = SizeToContent.WidthAndHeight;
                win.ShowDialog();
            }
            else
            {
                { MSGHelper msg = new MSGHelper(); msg.MessageBox(CalroVio.Enums.MessageType.Warning, "There is no inactive masters."); }
            }
        }
        private void ShowInactiveMastersUC_Loaded(object sender, RoutedEventArgs e)
        {
            { LandevelMstDesignerHelper dsghelper = new LandevelMstDesignerHelper(); dsghelper.FirstControlFocus(this._configData.HeaderColsList.ToArray()); }
        }
        #endregion

        #region Methods
        void Design()
        {
            CustomGrid mstGrdControl = this._dh.MstDesignProcess(this._configData);
            mstGrdControl.Margin = new Thickness(10);
            this.Content = mstGrdControl;
        }
       
       

        /// <summary>
        /// Returns true only when the query returns at least one row and the grid has been bound.
        /// Any exception is caught and yields false, which the constructor reports as having no
        /// inactive masters. menuItemId is used as the master TypeId to filter on.
        /// </summary>
        private bool GetInactiveMastersList(int menuItemId,FMstFeaturesData configData)
        {
            try
            {
                string query = "Select  Mst.MstId as MstId, Mst.Name as Name  From Mst Mst  " + Environment.NewLine;
                query += "Where Mst.TypeId In (" + menuItemId.ToString() + ") " + Environment.NewLine;
                query += "And Mst.Inactive = 1 " + Environment.NewLine;
                query += "Order By Mst.TypeId , Mst.Name";
                MstBFD mstBfd = new FIMstDevExpHelper().GetBFD(CalroVio.Enums.FTabs.Masters.ToString(), configData);
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The query does not select an Inactive column, so a bool column is added and
                    // then set to false on every row.
                    if (!dt.Columns.Contains("Inactive"))
                    {
                        dt.Columns.Add("Inactive", typeof(bool));
                    }
                    // Select is lazy; ToList enumerates it, which is what actually runs the
                    // assignment for each row.
                    dt.AsEnumerable().Select(x =>
                    {
                        x["Inactive"] = false;
                        return x;
                    }).ToList();
                    { FIMstDevExpHelper mstHelersProcess = new FIMstDevExpHelper(); mstHelersProcess.AssignMstDataTableGridControl(mstBfd, dt); }
                    return true;
                }
            }
            catch (Exception ex)
            {

            }
            return false;
        }

       
        #endregion

    }
}
