/*
 * Opens an invoice designer popup for one menu item and saves or updates the design when the
 * popup's OK button is clicked. The popup is seeded with saved print format names fetched from the
 * database. PrintDesignProcess builds the panel and popup and wires OkButton_Click. That handler
 * picks update or insert from the panel's save-as mode and whether the logged-in user owns the
 * selected design. Both paths send XML built by NewPrintDesignXMLHelper to SP_Print_Format. An
 * empty result counts as success: it closes the popup, re-enables the main window's minimize
 * container and clears the cached format list.
 */
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Media;
using System.Xml.Linq;
using IxneTor;

namespace FI_PrintHelpLib.Helpers
{
    public class PrintDesignHelper
    {
        private int _menuItemId;
        /// <summary>
        /// Only handed to the design panel; the XML builders below construct their helper with
        /// FusilPrintMode.Normal.
        /// </summary>
        public string selectedPrintMode = FusilPrintMode.Normal.ToString();
        private bool _saveAsMode;
        /// <summary>
        /// Set by PrintDesignProcess and closed by the save or update path on success, so
        /// PrintDesignProcess must run before either of them.
        /// </summary>
        private MyModelPopupWindow mpw;
        private FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
        public PrintDesignHelper(int menuItemId)
        {
            _menuItemId = menuItemId;
        }
        public void PrintDesignProcess(object headerDataObj, object bodyDataObj, object footerDataObj)
        {
           
            List<string> existigndesigns = new List<string>();
            XElement PFDataXEle;
            existigndesigns = GetExistingDesigns(out PFDataXEle);
            // The panel receives both the name list and the full returned XML.
            PrintDesignPanel designpanel = new PrintDesignPanel(headerDataObj, bodyDataObj, footerDataObj, existigndesigns, PFDataXEle,selectedPrintMode);
            designpanel.Tag = _menuItemId;
            _saveAsMode = designpanel.SaveAsMode;
            mpw = new MyModelPopupWindow("Invoice Designer", designpanel, true, PopupWindowSize.Big, "9");
            // The handler recovers the panel from the button's Tag.
            mpw.OkButton.Tag = designpanel;
            // Stays disabled until a save or update succeeds; failed or skipped saves leave it
            // disabled with the popup open.
            LoginUserSession._mainWindowPanelMinimizeContainer.IsEnabled = false;
            mpw.OkButton.Click += OkButton_Click;
        }
        /// <summary>
        /// Sends &lt;PrintFormatData&gt;&lt;PrintFormat MenuItemId=.../&gt;&lt;/PrintFormatData&gt;
        /// and returns the stored format names. If the result is empty, the out element is an empty
        /// PrintFormatData.
        /// </summary>
        private List<string> GetExistingDesigns(out XElement designsXElementData)
        {
            XElement DatasourceXML = new XElement("PrintFormatData");
            List<string> existigndesigns = new List<string>();
            // The list always begins with a blank entry, so an empty database result still yields
            // one item.
            existigndesigns.Add(string.Empty);
            XElement TnxXml = new XElement("PrintFormatData", new XElement("PrintFormat", new XAttribute("MenuItemId", _menuItemId)));
            string resultString = new DataConnHelper().GetResultFromDataBase(SPName.SP_Print_Format.ToString(), TnxXml,
           TransType.Print_Format_GetFormat.ToString());
            if (!string.IsNullOrEmpty(resultString))
            {
                DatasourceXML = XElement.Parse(resultString);

                foreach (XElement XEP in DatasourceXML.Elements())
                {
                    // Only children with a non-empty PrintMode attribute are listed. Example: one
                    // child with PrintMode="Normal" and one without gives ["", thatName].
                    if ((XEP.Attribute("PrintMode") != null) && !string.IsNullOrEmpty(XEP.Attribute("PrintMode").Value))
                    {
                        string eachDesgnname = XEP.Attribute("PrintFormatName").Value;
                        existigndesigns.Add(eachDesgnname);
                    }
                }
            }
            designsXElementData = DatasourceXML;
            return existigndesigns;
        }
        /// <summary>
        /// If save-as mode is on and the user owns the selected design, a Yes/No prompt chooses
        /// update or insert. A non-owner, or save-as mode off, always inserts. If nothing is sent,
        /// the popup stays open.
        /// </summary>
        void OkButton_Click(object sender, RoutedEventArgs e)
        {
            PrintDesignPanel designpanel = (sender as Button).Tag as PrintDesignPanel;
            if (designpanel.SaveAsMode)
            {
                long userIdForSelectedDesign = designpanel.GetUserForTheSelectedExistingDesign();
                if (LoginUserSessionForDataLib._userId == userIdForSelectedDesign)
                {
                    FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
                    if (msgh.MessageBox(MessageType.Info, "Do you want to update the existing Format? ", "Yes", "No"))
                    {
                        string formatName = designpanel.GetFormatNameForUpdate();
                        XElement formatXElement = GetUpdateXElement(designpanel, formatName);
                        PrintFormatUpdateProcess(formatXElement);
                        return;
                    }
                    else
                    {
                        XElement formatXElement = GetSaveXElement(designpanel);
                        // An insert happens only when the built element's text is not "-1";
                        // otherwise nothing is sent.
                        if (formatXElement.Value != "-1")
                        {
                            PrintFormatSaveProcess(formatXElement);
                            return;
                        }
                    }

                }
                else
                {
                    XElement formatXElement = GetSaveXElement(designpanel);
                    if (formatXElement.Value != "-1")
                    {
                        PrintFormatSaveProcess(formatXElement);
                        return;
                    }

                }
            }
            else
            {
                XElement formatXElement = GetSaveXElement(designpanel);
                if (formatXElement.Value != "-1")
                {
                    PrintFormatSaveProcess(formatXElement);
                } 
            }


        }
        /// <summary>
        /// An empty result from the stored procedure means success. A primary key violation shows a
        /// duplicate-name message; any other non-empty result shows nothing and leaves the popup
        /// open.
        /// </summary>
        public void PrintFormatSaveProcess(XElement formatXEle)
        {
            string resultString = string.Empty;
            resultString = new DataConnHelper().GetResultFromDataBase(SPName.SP_Print_Format.ToString(), formatXEle,
           TransType.Print_Format_ADD.ToString());
            if (string.IsNullOrEmpty(resultString))
            {
                mpw.ClosePopup();
                LoginUserSession._mainWindowPanelMinimizeContainer.IsEnabled = true;
                // Replaced with an empty list after a successful save.
                StaticPrintSaveHelper.ExistingPrintFormatsList = new List<PFData>();
                _msgh.MessageBox(MessageType.Info, "Print Design saved successfully.");

            }
            else
            {
                if (resultString.Contains("Violation of PRIMARY KEY constraint"))
                {
                    _msgh.MessageBox(MessageType.Info, "Given Name already exists. Please change the Name.");
                }
            }
        }

        private XElement GetUpdateXElement(PrintDesignPanel panel, string formatName)
        {
            // Always builds with FusilPrintMode.Normal, whatever selectedPrintMode holds.
            NewPrintDesignXMLHelper helper = new NewPrintDesignXMLHelper(panel, _menuItemId, FusilPrintMode.Normal);
            return helper.GetXElementForUpdate(formatName);
        }

        private XElement GetSaveXElement(PrintDesignPanel panel)
        {
            NewPrintDesignXMLHelper helper = new NewPrintDesignXMLHelper(panel, _menuItemId, FusilPrintMode.Normal);
            return helper.GetXElementForSave();
        }
        /// <summary>
        /// Same success handling as the save path. A non-empty result shows no message and leaves
        /// the popup open.
        /// </summary>
        public void PrintFormatUpdateProcess(XElement formatXEle)
        {
            string resultString = new DataConnHelper().GetResultFromDataBase(SPName.SP_Print_Format.ToString(), formatXEle,
           TransType.Print_Format_Update.ToString());
            if (string.IsNullOrEmpty(resultString))
            {
                mpw.ClosePopup();
                LoginUserSession._mainWindowPanelMinimizeContainer.IsEnabled = true;
                StaticPrintSaveHelper.ExistingPrintFormatsList = new List<PFData>();
                _msgh.MessageBox(MessageType.Info, "Print Design updated successfully.");

            }
        }
    }
}
