/*
 * Shows a modal OTP verification dialog. It builds the layout from GenerateOTPDesign, renders it,
 * seeds the mobile number, may send a code at once, and then blocks in ShowDialog until the dialog
 * closes. The generated code lives in the hidden Temp1 header field. OK compares it with the
 * entered EnterOTP value and sets OKClicked and closes only on a match. The Generate and
 * ReGenerate buttons reach ButtonProcess, which dispatches by column name to the two send
 * routines. Both routines hand the whole config data to SMSHelperForTrans.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows;

namespace FI_TransDesigner.OtherWindows
{
    public class GenerateOTPWindow : LandevelBaseTrans
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        public MSGHelper _msgh;
        int _authType;
        int _menuItemId;
        /// <summary>
        /// Everything happens inside the constructor. Because ShowDialog blocks at the end, the
        /// caller can read cwin.OKClicked once construction returns.
        /// </summary>
        public GenerateOTPWindow(int menuItemId,int authType,string mobileNo)
        {
            _menuItemId = menuItemId;
            _authType = authType;
            _dh = new LandevelTransDesigner(this);
            GenerateOTPDesign _setupDesign = new GenerateOTPDesign();
            this._configData = _setupDesign.GetOTPVerificationCols(_authType);
            CustomGrid header = _dh.GetHeaderDesignProcess(this._configData);
            // The mobile number is written into the header data after the header grid is built
            // from the config.
            this._configData._headerData.AssignKeyValue(UnHoldEnum.MobileNo.ToString(), mobileNo);
            cwin = new CustomWindow(header, "OK", "Close", "OTP Verification",false);
            // The defaults of 220 high and 180 wide apply only where the config left a dimension
            // at 0.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            // For authType 0, 1, 6 and 7 a code is generated and sent before the dialog appears.
            // Types 0 and 1 have no Generate button, so this is their only first send.
            if (_authType.Equals(0) || _authType.Equals(1) || _authType.Equals(6) || _authType.Equals(7))
            {
                OTPGenerateProcess();
            }
            // Handlers must be attached before ShowDialog, because that call does not return until
            // the window closes.
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;
            cwin.ShowDialog();
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper _cffh = new FControlsFocusHelper();
            _cffh.ScreenOpenFirstControlGotFocus(_configData);
        }
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 220;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 180;
            }
            return configdata;
        }
        /// <summary>
        /// The first block handles a match or a mismatch when both fields are filled. The second
        /// block reports whichever field is empty, mobile number first. The blocks never both show
        /// a message on one click.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString())))
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.EnterOTP.ToString())))
                {
                    // The entry is read through GetIntTValue and turned back into text, so it is
                    // compared in its integer form with the stored Temp1 string. For example,
                    // entering 45678 when Temp1 holds "45678" matches.
                    if (_configData._headerData.GetIntTValue(UnHoldEnum.EnterOTP.ToString()).ToString().Equals(_configData._headerData.GetStringTValue(UnHoldEnum.Temp1.ToString())))
                    {
                        cwin.OKClicked = true;
                        cwin.Close();
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Warning, "Invalid OTP.");
                        FocusOnOTP();
                    }
                }
            }
            if (string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString())))
            {
                _msgh.MessageBox(MessageType.Warning, "Mobile no should not be empty.");
            }
            else if (string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.EnterOTP.ToString())))
            {
                _msgh.MessageBox(MessageType.Warning, "Please enter OTP.");
                FocusOnOTP();
            }
        }
        /// <summary>
        /// Looks up the EnterOTP control by column name and focuses it only when it is a
        /// CustomTextBox; otherwise it does nothing.
        /// </summary>
        void FocusOnOTP()
        {
            object _controlObj = _dh.GetControlByColumnName(this._configData.HeaderColsList.ToArray(), UnHoldEnum.EnterOTP.ToString());
            if (_controlObj != null && _controlObj is CustomTextBox)
            {
                (_controlObj as CustomTextBox).Focus();
            }
        }
        /// <summary>
        /// Only header columns, whose address starts with "H", are dispatched by name.
        /// base.ButtonProcess is then called for every click and its result returned.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Generate":
                            OTPGenerateProcess();
                            break;
                        case "ReGenerate":
                            OTPReGenerateProcess();
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// A new code is made only while Temp1 reads as 0, meaning none has been generated yet.
        /// Later calls just warn, so Generate never replaces an existing code.
        /// </summary>
        void OTPGenerateProcess()
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString())))
            {
                if (_configData._headerData.GetIntTValue(UnHoldEnum.Temp1.ToString()) == 0)
                {
                    int Otp = this.GenerateRandomNumber(10000, 99999);
                    this._configData._headerData.AssignKeyValue(UnHoldEnum.Temp1.ToString(), Otp.ToString());
                    // Temp1 is read back after assignment, and the SMS goes out only if the stored
                    // value is positive.
                    if (this._configData._headerData.GetIntTValue(UnHoldEnum.Temp1.ToString()) > 0)
                    {
                        SMSHelperForTrans _shft = new SMSHelperForTrans();
                        _shft.SMSProcess(_menuItemId, this._configData, _authType);
                        _msgh.MessageBox(MessageType.Warning, "OTP sent successfully to the given mobile No '" + _configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString()) + "'.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Alredy OTP generated.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Please Check the Mobile Number.");
            }
        }
        /// <summary>
        /// Resends the code already in Temp1 without making a new one. If no code exists yet,
        /// nothing is sent and no message appears.
        /// </summary>
        void OTPReGenerateProcess()
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString())))
            {
                if (_configData._headerData.GetIntTValue(UnHoldEnum.Temp1.ToString()) > 0)
                {
                    SMSHelperForTrans _shft = new SMSHelperForTrans();
                    _shft.SMSProcess(_menuItemId, this._configData, _authType);
                    _msgh.MessageBox(MessageType.Warning, "OTP sent successfully to the given mobile No '" + _configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString()) + "'.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Please Enter the Mobile Number.");
            }
        }

        /// <summary>
        /// The result lies in [min, max), with max excluded. With (10000, 99999) and a random value
        /// of 123456, 123456 % 89999 = 33457, giving 43457. If max &lt;= min the method returns min
        /// without drawing.
        /// </summary>
        private int GenerateRandomNumber(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            using (RandomNumberGenerator _rng = RandomNumberGenerator.Create())
            {
                byte[] _bytes = new byte[4];
                _rng.GetBytes(_bytes);
                uint _value = BitConverter.ToUInt32(_bytes, 0);
                return min + (int)(_value % (uint)(max - min));
            }
        }
        void ClearProcess()
        {
            _fdh.HeaderClearProcess(this._configData);
            _fdh.BodyClearProcess(this._configData);
        }
    }
}
