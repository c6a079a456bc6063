/*
 * Builds pivot grid configurations as XML, stores them through stored-procedure calls, and hands
 * out new numeric ids for pivots and charts. GetPivotId and GetChartId each read the highest id in
 * their range from the database and add one. PivotSaveProcess first asks the database whether the
 * menu item already has a pivot with the chosen name. It then writes a PivotConfiguration element
 * with one Column child per report column. PivotUpdateProcess writes the same shape without the
 * name check and reuses the pivot's id when it has one. Both show a message box for the outcomes
 * they report and return true only when the write returns an empty result.
 */
using DevExpress.Xpf.PivotGrid;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using GarbeVik.Models;
using GarbeVik.Pivot;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace GarbeVik.Helpers
{
    public class PivotHelper
    {
        public PivotHelper()
        { }

        /// <summary>
        /// Reads the largest PivotId above 7500000, or 7500000 itself when there is none, and
        /// returns it plus one. With an empty table the query yields 7500000 and the method returns
        /// 7500001. An empty database result returns 0.
        /// </summary>
        public int GetPivotId()
        {
            int pikid = 0;
            string strQuery = "declare @pivotId int set @pivotId =ISNULL((select Max(PivotId) from dbo.PivotConfiguration where PivotId >7500000 ),7500000) select @pivotId";
            string afterExecuteQueryResult = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(strQuery);
            if (!string.IsNullOrEmpty(afterExecuteQueryResult))
            {
                int.TryParse(afterExecuteQueryResult, out pikid);
                if (pikid == 0)
                {
                    pikid = 750001;
                }
                else
                {
                    pikid += 1;
                }
            }
            return pikid;
        }
        /// <summary>
        /// Same scheme as GetPivotId, applied to ChartConfig.ChartId with 7600000 as the floor: an
        /// empty table gives 7600000 and a return of 7600001, and an empty database result returns
        /// 0.
        /// </summary>
        public int GetChartId()
        {
            int chartid = 0;
            string strQuery = "declare @pivotId int set @pivotId =ISNULL((select Max(ChartId) from dbo.ChartConfig where ChartId >7600000 ),7600000) select @pivotId";
            string afterExecuteQueryResult = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(strQuery);
            if (!string.IsNullOrEmpty(afterExecuteQueryResult))
            {
                int.TryParse(afterExecuteQueryResult, out chartid);
                if (chartid == 0)
                {
                    chartid = 760001;
                }
                else
                {
                    chartid += 1;
                }
            }
            return chartid;
        }
        /// <summary>
        /// Creates a new pivot for the menu item. The trimmed name must be non-empty, and the name
        /// check must return the string "0", meaning no pivot of that name exists; otherwise the
        /// user is told to rename. The column layout comes from _reportColumnsList, with area and
        /// width overridden by the live grid field of the same name.
        /// </summary>
        public bool PivotSaveProcess(DevExpPivotData headerData, int _menuItemId, List<LandevelReportColumnsData> _reportColumnsList, DevExpPivotGridControl pivotGridControl1)
        {
            if (!string.IsNullOrEmpty(headerData.Name.Trim()))
            {
                int pivotId = this.GetPivotId();
                XElement pivotXelee = new XElement("Pivot", new XElement("PivotData",
                   new XAttribute("MenuItemId", _menuItemId),
                   new XAttribute("PivotName", headerData.Name)));
                // The result is compared as text: anything other than exactly "0", including an
                // empty result, leads to the duplicate-name message.
                string str = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(OldSPNames.USP_CreatePivot.ToString(), pivotXelee, OldTransTypes.GetPivotCount.ToString());

                if (!string.IsNullOrEmpty(str) && str.Equals("0"))
                {
                    XElement xlMaster = new XElement("PivotConfiguration",
                        new XAttribute("MenuItemId", _menuItemId),
                        new XAttribute("PivotName", headerData.Name.Trim()),
                        new XAttribute("UserRoleId", headerData.UserRole.Id),
                        new XAttribute("ClassicView", headerData.ClassicView),
                        new XAttribute("HideSubTotals", headerData.HideSubTotals),
                        new XAttribute("ApplyAll", headerData.ApplyAll),
                        new XAttribute("AddPivotToDirectReportMenu", headerData.AddPivotToDirectReportMenu),
                        new XAttribute("PivotId", pivotId));

                    XElement xlDetails = new XElement("StandardColumns");
                    // RNo is the 1-based position of the column in the list, so the third entry
                    // gets RNo 3.
                    for (int i = 0; i < _reportColumnsList.Count; i++)
                    {
                        FieldArea pivotArea = FieldArea.RowArea;
                        double pivotWidth = _reportColumnsList[i].Width;
                        // Matches grid fields by FieldName and uses the first match. A report
                        // column with no field in the grid is stored in the filter area with its
                        // own listed width.
                        List<PivotGridField> fileds = pivotGridControl1.pivotGrid.Fields.Where(x => x.FieldName.Equals(_reportColumnsList[i].ColumnName)).ToList();
                        if (fileds != null && fileds.Count > 0)
                        {
                            pivotArea = fileds[0].Area;
                            pivotWidth = fileds[0].Width;
                        }
                        else
                        {
                            pivotArea = FieldArea.FilterArea;
                        }
                        // PivotType stores the FieldArea as its integer enum value, and Binding
                        // and ColumnName both carry the column name.
                        XElement Column = new XElement("Column",
                            new XAttribute("RNo", i + 1),
                            new XAttribute("Binding", _reportColumnsList[i].ColumnName),
                            new XAttribute("ColumnName", _reportColumnsList[i].ColumnName),
                            new XAttribute("Caption", _reportColumnsList[i].Caption),
                            new XAttribute("DataType", _reportColumnsList[i].DataType),
                            new XAttribute("Width", pivotWidth),
                            new XAttribute("IsHidden", _reportColumnsList[i].IsHidden),
                            new XAttribute("Position", _reportColumnsList[i].Position),
                            new XAttribute("Total", _reportColumnsList[i].Total),
                            new XAttribute("GroupSum", _reportColumnsList[i].GroupSum),
                            new XAttribute("GroupCount", _reportColumnsList[i].GroupCount),
                            new XAttribute("TotalSum", _reportColumnsList[i].TotalSum),
                            new XAttribute("TotalCount", _reportColumnsList[i].TotalCount),
                            new XAttribute("PivotType", Convert.ToInt32(pivotArea))
                            );

                        // Appends the column's colour element under the Column, which carries a
                        // Binding attribute, the same attribute that
                        // ReportColorHelper.AssignColumnColors matches on.
                        Column.Add(_reportColumnsList[i].colorsColumnXEle);

                        xlDetails.Add(Column);
                    }

                    xlMaster.Add(xlDetails);


                    BelveLin.Helpers.DataConnHelper objdb = new BelveLin.Helpers.DataConnHelper();
                    // Calls the same stored procedure as the name check, now with the CreatePivot
                    // transaction type and the full configuration.
                    string res = objdb.GetResultFromDataBase(OldSPNames.USP_CreatePivot.ToString(), xlMaster, OldTransTypes.CreatePivot.ToString());


                    // An empty result means success; a non-empty result falls through to return
                    // false without a message.
                    if (string.IsNullOrEmpty(res))
                    {
                        new MSGHelper().MessageBox(MessageType.Info, "Pivot configuration saved successfully.");
                        return true;
                    }

                }
                else
                {
                    new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Info, "The same name already exists please change the name");
                }
            }
            else
            {
                new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Info, "Please enter the name.");
            }

            return false;
        }

        /// <summary>
        /// Writes the configuration for an existing pivot without any duplicate-name check. A
        /// PivotId of 0 gets a fresh id from GetPivotId; otherwise the existing id is sent. The
        /// call uses the same CreatePivot transaction type as a new save.
        /// </summary>
        public bool PivotUpdateProcess(DevExpPivotData headerData, int _menuItemId, List<LandevelReportColumnsData> _reportColumnsList, DevExpPivotGridControl pivotGridControl1)
        {
            if (!string.IsNullOrEmpty(headerData.Name.Trim()))
            {
                int pivotId = headerData.PivotId;
                if (headerData.PivotId == 0)
                {
                    pivotId = new PivotHelper().GetPivotId();
                }
                XElement xlMaster = new XElement("PivotConfiguration",
                        new XAttribute("MenuItemId", _menuItemId),
                        new XAttribute("PivotName", headerData.Name.Trim()),
                        new XAttribute("UserRoleId", headerData.UserRole.Id),
                        new XAttribute("ClassicView", headerData.ClassicView),
                        new XAttribute("HideSubTotals", headerData.HideSubTotals),
                        new XAttribute("ApplyAll", headerData.ApplyAll),
                        new XAttribute("AddPivotToDirectReportMenu", headerData.AddPivotToDirectReportMenu),
                        new XAttribute("PivotId", pivotId));

                XElement xlDetails = new XElement("StandardColumns");
                for (int i = 0; i < _reportColumnsList.Count; i++)
                {
                    double pivotWidth = _reportColumnsList[i].Width;
                    FieldArea pivotArea = FieldArea.RowArea;
                    // Looks the field up through the collection's name indexer rather than a
                    // FieldName filter. A null result sends the column to the filter area with its
                    // listed width.
                    PivotGridField filedInctrl = pivotGridControl1.pivotGrid.Fields[_reportColumnsList[i].ColumnName];
                    // The cast to object makes this a plain reference comparison, bypassing any
                    // overloaded == on the field type.
                    if ((object)filedInctrl != null)
                    {
                        pivotArea = filedInctrl.Area;
                        pivotWidth = filedInctrl.Width;
                    }
                    else
                    {
                        pivotArea = FieldArea.FilterArea;
                    }
                    XElement Column = new XElement("Column",
                        new XAttribute("RNo", i + 1),
                        new XAttribute("Binding", _reportColumnsList[i].ColumnName),
                        new XAttribute("ColumnName", _reportColumnsList[i].ColumnName),
                        new XAttribute("Caption", _reportColumnsList[i].Caption),
                        new XAttribute("DataType", _reportColumnsList[i].DataType),
                        new XAttribute("Width", pivotWidth),
                        new XAttribute("IsHidden", _reportColumnsList[i].IsHidden),
                        new XAttribute("Position", _reportColumnsList[i].Position),
                        new XAttribute("Total", _reportColumnsList[i].Total),
                        new XAttribute("GroupSum", _reportColumnsList[i].GroupSum),
                        new XAttribute("GroupCount", _reportColumnsList[i].GroupCount),
                        new XAttribute("TotalSum", _reportColumnsList[i].TotalSum),
                        new XAttribute("TotalCount", _reportColumnsList[i].TotalCount),
                        new XAttribute("PivotType", Convert.ToInt32(pivotArea)));

                    Column.Add(_reportColumnsList[i].colorsColumnXEle);

                    xlDetails.Add(Column);
                }

                xlMaster.Add(xlDetails);

                BelveLin.Helpers.DataConnHelper objdb = new BelveLin.Helpers.DataConnHelper();
                string res = objdb.GetResultFromDataBase(OldSPNames.USP_CreatePivot.ToString(), xlMaster, OldTransTypes.CreatePivot.ToString());


                // Same success rule as PivotSaveProcess: only an empty result counts, and any
                // other result returns false with no message.
                if (string.IsNullOrEmpty(res))
                {
                    new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Info, "Pivot configuration updated successfully.");
                    return true;
                }

            }
            else
            {
                new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Info, "Please enter the name.");
            }

            return false;
        }
    }
}
