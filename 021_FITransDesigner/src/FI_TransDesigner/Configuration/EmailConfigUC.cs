/*
 * Builds an email configuration dialog. EmailBoxDesign describes one header section holding To,
 * CC, BCC, Subject and Body fields plus a Clear button, each with a running position.
 * EmailConfigUC hands that description to FusilTransDesigner to create the grid, then copies any
 * existing values from the passed header data. It next enables multi-line entry on the To and Body
 * text boxes and wraps the grid in a CustomWindow with OK and Close buttons. The grid must exist
 * before the control lookups, because those lookups search the controls the designer created.
 */
namespace FI_TransDesigner.Configuration
{
    using CalroVio.Enums;
    using FI_MessageLib.Default;
    using CalveRel.Constants;
    using FI_TransDesigner.Helpers;
    using FI_TransDesigner.TransData;
    using System;
    using System.Windows.Controls;
    using System.Windows;
    using FI_TransDesigner.CustomControls;
    using System.Linq;

    /// <summary>
    /// Interaction logic for EmailConfigUC.xaml
    /// </summary>
    public class EmailConfigUC : IDisposable
    {
        /// <summary>
        /// Designer built around this instance. It creates the grid and later finds controls by
        /// column name.
        /// </summary>
        private FusilTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// Field layout returned by EmailBoxDesign. Its _headerData receives the copied mail
        /// values.
        /// </summary>
        public FTransFeaturesData _configData;

        public EmailConfigUC(FTransDynamicData headerData)
        {
            _dh = new FusilTransDesigner(this);
            EmailBoxDesign mbd = new EmailBoxDesign();
            _configData = mbd.GetHolTransactionCols();
            CustomGrid cg = _dh.GetHeaderDesignProcess(_configData);
            // A null headerData leaves every field at its default. Otherwise each of the five keys
            // is copied under its FConfigCols name.
            if (headerData != null)
            {
                _configData._headerData.AssignKeyValue(FConfigCols.ToMail.ToString(), headerData.GetStringTValue(FConfigCols.ToMail.ToString()));
                _configData._headerData.AssignKeyValue(FConfigCols.CC.ToString(), headerData.GetStringTValue(FConfigCols.CC.ToString()));
                _configData._headerData.AssignKeyValue(FConfigCols.BCC.ToString(), headerData.GetStringTValue(FConfigCols.BCC.ToString()));
                _configData._headerData.AssignKeyValue(FConfigCols.Subject.ToString(), headerData.GetStringTValue(FConfigCols.Subject.ToString()));
                _configData._headerData.AssignKeyValue(FConfigCols.Body.ToString(), headerData.GetStringTValue(FConfigCols.Body.ToString()));
            }
            // Runs after GetHeaderDesignProcess because it looks up the controls that call
            // created.
            AddAcceptsReturnsProcess();
            cwin = new CustomWindow(cg, "OK", "Close", "Email Configuration", false) { Height = 400, Width = 480 };
        }

        private void AddAcceptsReturnsProcess()
        {
            // Looks up the To field among the header columns. A control that is not a TextBox is
            // left unchanged.
            var body = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FConfigCols.ToMail.ToString()) as UIElement;
            if (body != null && body is TextBox)
            {
                (body as TextBox).AcceptsReturn = true;
                (body as TextBox).TextWrapping = TextWrapping.Wrap;
            }
            // Same treatment for the Body field, so both To and Body accept Enter and wrap their
            // text.
            var bccbody = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FConfigCols.Body.ToString()) as UIElement;
            if (bccbody != null && bccbody is TextBox)
            {
                (bccbody as TextBox).AcceptsReturn = true;
                (bccbody as TextBox).TextWrapping = TextWrapping.Wrap;
            }
        }

        /// <summary>
        /// Nothing is released; the method has an empty body.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// View Design
    /// </summary>
    public struct EmailBoxDesign
    {
        /// <summary>
        /// The argument is ignored; the struct's default value serves equally well.
        /// </summary>
        public EmailBoxDesign(object iContextMenu) { }
        /// <summary>
        /// Builds one design row of height 100, sets POSHold as the default screen, and adds one
        /// section at address H0 with no group box or popup. Each field takes the list count before
        /// it is added, so the positions are To 0, CC 1, BCC 2, Subject 3, Body 4 and Clear 5.
        /// Subject therefore comes before Body even though GetBody is defined first.
        /// </summary>
        public FTransFeaturesData GetHolTransactionCols()
        {
            FTransFeaturesData d = new FTransFeaturesData(0);
            TransConfigDesignData d4 = new TransConfigDesignData();
            d4.Row = 0; d4.RowHeight = 100;
            d.DesignList.Add(d4);
            d.DefaultVS = FScreenTypes.POSHold.ToString();

            HFD h1 = new HFD(0);
            h1.GBRequired = false;
            h1.address = FTabs.H0.ToString();
            h1.RequiredPopup = false;
            h1.RowDefinitions = 0;
            d.HeaderColsList.Add(GetToMail(d.HeaderColsList.Count, h1.address));
            d.HeaderColsList.Add(GetCCMail(d.HeaderColsList.Count, h1.address));
            d.HeaderColsList.Add(GetBCCMail(d.HeaderColsList.Count, h1.address));
            d.HeaderColsList.Add(GetSubject(d.HeaderColsList.Count, h1.address));
            d.HeaderColsList.Add(GetBody(d.HeaderColsList.Count, h1.address));
            d.HeaderColsList.Add(GetClear(d.HeaderColsList.Count, h1.address));
            d.HfdList.Add(h1);
            return d;
        }

        /// <summary>
        /// Besides Body (80), this is the only field given a Height (60). CC, BCC and Subject keep
        /// the default height.
        /// </summary>
        private TransColumnPropertiesData GetToMail(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FConfigCols.ToMail.ToString(),
                DataType = FDataTypes.MstString.ToString(),
                Position = position,
                Address = address,
                Width = 300,
                Height = 60,
                Caption = "To Mail"
            };
        }

        private TransColumnPropertiesData GetCCMail(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FConfigCols.CC.ToString(),
                DataType = FDataTypes.MstString.ToString(),
                Width = 300,
                Position = position,
                Address = address,
                Caption = "CC"
            };
        }

        private TransColumnPropertiesData GetBCCMail(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FConfigCols.BCC.ToString(),
                DataType = FDataTypes.MstString.ToString(),
                Width = 300,
                Position = position,
                Address = address,
                Caption = "BCC"
            };
        }

        private TransColumnPropertiesData GetBody(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FConfigCols.Body.ToString(),
                DataType = FDataTypes.MstString.ToString(),
                Width = 300,
                Height = 80,
                Position = position,
                Address = address,
                Caption = "Body"
            };
        }

        private TransColumnPropertiesData GetSubject(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FConfigCols.Subject.ToString(),
                DataType = FDataTypes.MstString.ToString(),
                Width = 300,
                Position = position,
                Address = address,
                Caption = "Subject"
            };
        }

        /// <summary>
        /// The only entry that is not a text field. It is typed DevExpButton and gets no Width.
        /// </summary>
        private TransColumnPropertiesData GetClear(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FDefaultViewCols.Clear.ToString(),
                DataType = FDataTypes.DevExpButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Clear"
            };
        }
    }
}
