/*
 * Decides whether an edit, delete, voucher, agent or discount action may go ahead by showing an
 * OTP window and returning whether its OK was clicked. The methods pick an authorisation number
 * and a mobile number, then pass them with the menu item id to GenerateOTPWindow. The mobile
 * number comes from the company record, the agent's master address, or the PartyMobile or
 * CustMobileNo header values. Several methods return true without a window when their options or
 * configuration do not call for an OTP.
 */
using BelveLin.Helpers;
using CalroVio;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.Helpers
{
    // FI_TransDesigner.Enums hides the project-wide alias Enums (CalroVio.Enums) in this namespace
    using Enums = CalroVio.Enums;
    public struct OTPHelper
    {
        /// <summary>
        /// Shows the attention messages when an agent OTP cannot be requested.
        /// </summary>
        MSGHelper _msgh;
        public bool GenerateOTPForEditAndDeleteTransactions(int menuItemId, FTransDynamicData headerData, string authType,bool isEInv)
        {
            // E-invoice calls, and setups with neither OTP-on-edit nor OTP-on-delete enabled, skip
            // the window and return true.
            if (!isEInv)
            {
                if ((LoginUserOptions.OTPWhileEditing || LoginUserOptions.OTPWhileDeleting))
                {
                    // Edit maps to 0 and Delete to 1; any other auth type keeps 0.
                    int Authvalue = 0;

                    if (authType.Equals("Edit"))
                    {
                        Authvalue = 0;
                    }
                    else if (authType.Equals("Delete"))
                    {
                        Authvalue = 1;
                    }
                    string mobileNo = string.Empty;
                    // These auth types send the OTP to the company mobile, which is empty if none
                    // is stored. Other types use the header's PartyMobile, or CustMobileNo when
                    // PartyMobile is empty.
                    if (authType.Equals("Edit") || authType.Equals("Delete") || authType.Equals("CYRAREL POS Disc OTP"))
                    {
                        string mobq = "select MobileNo From dbo.CompanyDetails";
                        string MobileNo = new GetDataBaseResultHelper().GetResultFromDB(mobq);
                        if (!string.IsNullOrEmpty(MobileNo))
                        {
                            mobileNo = MobileNo;
                        }
                    }
                    else if (!string.IsNullOrEmpty(headerData.GetStringTValue("PartyMobile")))
                    {
                        mobileNo = headerData.GetStringTValue("PartyMobile");
                    }
                    else
                    {
                        mobileNo = headerData.GetStringTValue("CustMobileNo");
                    }
                    GenerateOTPWindow otp = new GenerateOTPWindow(menuItemId, Authvalue, mobileNo);
                    if (otp.cwin.OKClicked)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public bool GenerateOTPByCustomer(int menuItemId, FTransDynamicData headerData, string authType)
        {
            // Credit Voucher gives 3, Gift Voucher 4 and Loyalti Redeem 5; any other type stays 0.
            int Authvalue = 0;

            if (authType.Equals("Credit Voucher"))
            {
                Authvalue = 3;
            }
            if (authType.Equals("Gift Voucher"))
            {
                Authvalue = 4;
            }
            if (authType.Equals("Loyalti Redeem"))
            {
                Authvalue = 5;
            }

                // Reads the Authorisation attribute from the SMS configuration of this menu item,
                // matching only where it equals the mapped number. A value therefore comes back
                // only when that authorisation is configured.
                string sq = string.Format(@"SELECT ConfigurationValues.value('(/SMSConfiguration/SMSConfigurationData/SMSMobileData/@Authorisation)[1]', 'int') AS Authorisation
FROM dbo.SMSConfiguration WHERE 
ConfigurationValues.value('(/SMSConfiguration/SMSConfigurationData/SMSMobileData/@Authorisation)[1]', 'int') = {0} and MenuItemId = {1}", Authvalue, menuItemId);
                string selectRes = new GetDataBaseResultHelper().GetResultFromDB(sq);
                if (!string.IsNullOrEmpty(selectRes))
                {
                    // Only 3, 4 or 5 trigger the window. For example, Gift Voucher with a
                    // configured Authorisation of 4 shows it, while an unmapped type queries for 0
                    // and returns true.
                    if (selectRes.Equals("3") ||
                        selectRes.Equals("4") ||
                        selectRes.Equals("5"))
                    {
                        return GenerateOTPForCustomer(menuItemId, headerData, Authvalue);

                    }
                }
            return true;
        }

        public bool GenerateOTPForCustomer(int menuItemId, FTransDynamicData headerData, int authType)
        {
    
                string mobileNo = string.Empty;
                // PartyMobile is preferred; CustMobileNo is used only when PartyMobile is empty.
                if (!string.IsNullOrEmpty(headerData.GetStringTValue("PartyMobile")))
                {
                    mobileNo = headerData.GetStringTValue("PartyMobile");
                }
                else
                {
                    mobileNo = headerData.GetStringTValue("CustMobileNo");
                }
                GenerateOTPWindow otp = new  GenerateOTPWindow(menuItemId, authType, mobileNo);
                if (otp.cwin.OKClicked)
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }

        public bool GenerateOTPForAgent(int menuItemId, FTransFeaturesData configData)
        {
            // Only new transactions, with an edit id of 0, need an agent OTP, and only when the
            // agent OTP option is on; all other cases return true.
            if (configData._editTransDetails._EditTransId == 0 && LoginUserOptions.AgentOTPValidationInPOS)
            {
                int Authvalue = 6;
                string mobileNo = string.Empty;
                // An agent must be selected. Its mobile comes from dbo.MstAddress by the agent's
                // master id. A missing agent or mobile shows a message and returns false.
                if (configData._headerData.GetCMDTValue("AgentId").Id > 0)
                {
                    var mobq = "select MobileNo From dbo.MstAddress where MstId = " + configData._headerData.GetCMDTValue("AgentId").Id.ToString();
                    var MobileNo = new GetDataBaseResultHelper().GetResultFromDB(mobq);
                    if (!string.IsNullOrEmpty(MobileNo))
                    {
                        mobileNo = MobileNo;
                    }

                    if (!string.IsNullOrEmpty(mobileNo))
                    {
                        GenerateOTPWindow otp = new  GenerateOTPWindow(menuItemId, Authvalue, mobileNo);
                        if (otp.cwin.OKClicked)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(Enums.MessageType.Attention, "Agent MobileNo Required For OTP.");
                        return false;
                    }
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.Attention, "Please select Agent \n Agent OTP Required.");
                    return false;
                }
            }
            return true;
        }
        public bool GenerateOTPForRGFPOSDiscRateValidate(int menuItemId)
        {
            // Uses authorisation 7 and the company mobile, and shows the window on every call,
            // even when no mobile is stored.
            int Authvalue = 7;
            string mobileNo = string.Empty;
            string mobq = "select MobileNo From dbo.CompanyDetails";
            string MobileNo = new GetDataBaseResultHelper().GetResultFromDB(mobq);
            if (!string.IsNullOrEmpty(MobileNo))
            {
                mobileNo = MobileNo;
            }
            GenerateOTPWindow otp = new GenerateOTPWindow(menuItemId, Authvalue, mobileNo);
            if (otp.cwin.OKClicked)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
