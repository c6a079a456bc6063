/*
 * Shows the inactive-masters view for a menu item and, once the user confirms, runs one update on
 * the selected masters. It reads the grid's data source, keeps rows whose Inactive column reads
 * true and whose MstId is a valid long, and puts those ids into a single IN clause. A success
 * message appears only when the database call returns no error text; an empty selection shows a
 * prompt instead.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using FI_MessageLib.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using BelveLin.Helpers;
using System.Windows.Controls;

namespace ZenviRex.Helpers
{
    public struct InactiveMasterHelper
    {
        public void ShowInactiveProcess(int menuitemId)
        {
            try
            {
                ShowInactiveMastersUC showInactiveMasters = new ShowInactiveMastersUC(menuitemId);
                // Nothing happens unless the window exists and OK was pressed.
                if (showInactiveMasters.win != null && showInactiveMasters.win.OKClicked)
                {
                    MstBFD _mstBFD;
                    List<string> mstIdList;
                    FIMstDevExpHelper fIMstDevExpHelper = new FIMstDevExpHelper();
                    _mstBFD = fIMstDevExpHelper.GetBFD(FTabs.Default.ToString(), showInactiveMasters._configData);
                    fIMstDevExpHelper = new FIMstDevExpHelper();
                    // The Inactive check ignores case, so "True" and "true" both match. Ids that
                    // do not parse as long are dropped, so a row with a blank id adds nothing to
                    // the IN list.
                    mstIdList = fIMstDevExpHelper.GetBodyDataSource(_mstBFD).AsEnumerable().Where(x => x["Inactive"].ToString().ToLower().Equals("true")).Select(y => y["MstId"].ToString()).Where(id => { long parsedId; return long.TryParse(id, out parsedId); }).ToList();
                    if (mstIdList.Count > 0)
                    {
                        PrepareQueryHelper prepareQueryHelper = new PrepareQueryHelper();
                        // The kept ids are joined by prepareQueryHelper.list into the text placed
                        // inside the IN parentheses.
                        string idS = prepareQueryHelper.list(mstIdList);
                        string query = "Update dbo.mst Set Inactive=0 where Mstid in (" + idS + ")";
                        if (!string.IsNullOrEmpty(query))
                        {
                            GetDataBaseResultHelper getDataBaseResultHelper = new GetDataBaseResultHelper();
                            MSGHelper msg = new MSGHelper();
                            if (String.IsNullOrEmpty(getDataBaseResultHelper.ExecuteQueryFromDB(query)))
                            {
                                msg.MessageBox(MessageType.Message, "Masters Activated.");
                            }
                        }
                    }
                    else
                    {
                        MSGHelper msg = new MSGHelper();
                        msg.MessageBox(MessageType.Message, "Please Select Master.");
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
