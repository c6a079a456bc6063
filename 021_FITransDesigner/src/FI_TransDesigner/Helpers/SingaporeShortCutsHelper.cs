/*
 * Turns a key press into a configured transaction shortcut by matching the key name and the live
 * Alt and Ctrl state against the shortcut list. A match for tab "H" acts on a header column.
 * Checkbox flags are toggled and passed to CheckBoxProcess, pick lists run ButtonProcess, and
 * date, lookup, hash and normal columns get their control focused. A match for tab "B" searches
 * the body grids in order for the column. The first grid with a focused row receives the column
 * and that row through RowShortcutProcess.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner;
using FI_TransDesigner.TransData;
using System.Windows.Input;
using System.Windows.Controls;
using FI_SessionLib.Constants;


namespace FI_TransDesigner.Helpers
{
    public class SingaporeShortCutsHelper
    {
        public SingaporeShortCutsHelper()
        { }

        public void TransactionShortcutKeys(
            Key key,
          FTransFeaturesData configData,
          System.Collections.Generic.List<LandevelShortcutsData> shortcutsList,
          LandevelBaseTrans baseTrans)
        {
            try
            {
                // A null or empty shortcut list makes the key press a no-op.
                if (shortcutsList != null && shortcutsList.Count > 0)
                {
                    bool isAltClicked = false;
                    bool isCtrlClicked = false;

                    // Modifiers are read from the keyboard state at call time. Both flags must
                    // match exactly, so a Ctrl+S entry does not fire when Ctrl+Alt+S is pressed.
                    if ((Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
                    {
                        isAltClicked = true;
                    }
                    if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    {
                        isCtrlClicked = true;
                    }

                    // KeyValue is compared with the key's enum name, for example "F5" for Key.F5.
                    // When several entries match, only the first one is used.
                    LandevelShortcutsData shdata = shortcutsList.Where(x => x.IsAltKeyDown.Equals(isAltClicked) && x.IsCtrlKeyDown.Equals(isCtrlClicked) && x.KeyValue.Equals(key.ToString())).FirstOrDefault();
                    if (shdata != null)
                    {
                        if (shdata.TabName == "H")
                        {
                            // Only the first header column with the shortcut's column name is
                            // acted on, and hidden columns are ignored.
                            List<TransColumnPropertiesData> headerList = configData.HeaderColsList.Where(x => x.ColumnName.Equals(shdata.ColumnName)).ToList();
                            if (headerList != null && headerList.Count > 0)
                            {
                                if (!headerList[0].IsHidden)
                                {
                                    // The stored boolean is flipped before CheckBoxProcess runs,
                                    // so that method sees the new value.
                                    if (headerList[0].DataType == FDataTypes.bFlag.ToString())
                                    {
                                        if (configData._headerData.GetBooleanTValue(headerList[0].ColumnName))
                                        {
                                            configData._headerData.AssignKeyValue(headerList[0].ColumnName, false);
                                        }
                                        else
                                        {
                                            configData._headerData.AssignKeyValue(headerList[0].ColumnName, true);
                                        }
                                        baseTrans.CheckBoxProcess(headerList[0].Element, headerList[0], configData._headerData);
                                    }
                                    else if (headerList[0].DataType == FDataTypes.PickList.ToString())
                                    {
                                        baseTrans.ButtonProcess(headerList[0].Element, headerList[0], configData._headerData);
                                    }
                                    else if (
                                        FDataTypeNames.Meant(headerList[0].DataType) == FDataTypes.Date.ToString() ||
                                         headerList[0].DataType == FDataTypes.LookupMasterCode.ToString() ||
                                         headerList[0].DataType == FDataTypes.LookupMasterName.ToString() ||
                                         headerList[0].DataType == FDataTypes.HashMasterCode.ToString() ||
                                         headerList[0].DataType == FDataTypes.HashMasterName.ToString() ||
                                         headerList[0].DataType == FDataTypes.Normal.ToString()
                                        )
                                    {
                                        // Looks up the on-screen control for the column among all
                                        // header columns. Only a DatePicker, ComboBox or TextBox
                                        // receives focus; any other control or a null result is
                                        // left alone.
                                        object element = new LandevelTransDesigner(this).GetControlByColumnName(configData.HeaderColsList.ToArray(), headerList[0].ColumnName);
                                        if (element is DatePicker objD)
                                        {
                                            objD.Focus();
                                        }
                                        else if (element != null && element is ComboBox objC)
                                        {
                                            if (objC is ComboBox)
                                            {
                                                objC.Focus();
                                            }
                                        }
                                        else if (element != null && element is TextBox objT)
                                        {
                                            objT.Focus();
                                        }
                                    }
                                }
                            }
                        }
                        else if (shdata.TabName == "B")
                        {
                            if (configData.BfdList != null && configData.BfdList.Count > 0)
                            {
                                // Grids are visited in list order, and the loop stops after the
                                // first grid that has a focused row.
                                for (int i = 0; i < configData.BfdList.Count; i++)
                                {
                                    // Every item here already has the shortcut's column name. The
                                    // loop below therefore leaves bodyLists with exactly one
                                    // column whenever bodyList is not empty.
                                    List<TransColumnPropertiesData> bodyList = configData.BfdList[i].bodyColsList.Where(x => x.ColumnName.Equals(shdata.ColumnName)).Distinct().ToList();

                                    List<TransColumnPropertiesData> bodyLists = new List<TransColumnPropertiesData>();
                                    if (bodyList != null && bodyList.Count > 0)
                                    {
                                        for (int j = 0; j < bodyList.Count; j++)
                                        {
                                            TransColumnPropertiesData data = bodyList[j];
                                            if (bodyLists.Where(x => x.ColumnName == data.ColumnName).ToList().Count == 0)
                                            {
                                                bodyLists.Add(data);
                                            }
                                        }

                                        if (bodyLists != null && bodyLists.Count > 0)
                                        {
                                            if (!bodyLists[0].IsHidden)
                                            {
                                                // A shortcut on the account code column also brings
                                                // along the same grid's account name columns, so
                                                // RowShortcutProcess receives both.
                                                if (bodyLists[0].ColumnName == FCols.AccountCode.ToString())
                                                {
                                                    bodyLists.AddRange(configData.BfdList[i].bodyColsList.Where(x => x.ColumnName.Equals(FCols.AccountName.ToString())).ToList());
                                                }

                                                FIDevExpHelper hp = new FIDevExpHelper();
                                                // The grid is resolved from the stored address.
                                                // Without a focused row, nothing runs for this grid
                                                // and the search moves on to the next one.
                                                BFD bfd = hp.GetBFD(configData.BfdList[i].address, configData);
                                                FTransDynamicData fydata = hp.GetFocusedRow(bfd);
                                                if (fydata != null)
                                                {
                                                    baseTrans.RowShortcutProcess(bodyLists, fydata, bfd);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
