/*
 * Builds the layout for an OTP verification dialog as one FTransFeaturesData that a designer later
 * turns into controls. GetOTPVerificationCols declares one design row and one header group with
 * address H1. It then asks the private helpers for one column each, passing a position that grows
 * by one per call, and tags every column with the group's address. The authType argument only
 * decides whether a Generate button is included. The helpers fill in a name, a data type, a
 * caption and flags, and nothing else.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.OtherWindows
{
    public struct GenerateOTPDesign
    {
        public FTransFeaturesData GetOTPVerificationCols(int authType)
        {
            FTransFeaturesData _otpVerificationCols = new FTransFeaturesData(0);
            _otpVerificationCols.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 100 });
            HFD _otpDetails = new HFD(0)
            {
                GBName = "OTP Verification",
                address = FTabs.H1.ToString(),
                RowDefinitions = 0,
                RequiredPopup = false,
                ColumnDefinitions = 0,
                RequiredValidation = false
            };

            // pos starts at 0 and is pre-incremented, so positions run from 1 in the order of the
            // calls below. For example, authType 0 gives MobileNo 1, Temp1 2, EnterOTP 3,
            // EmptyLable 4 and ReGenerate 5, while authType 2 gives Generate 5 and ReGenerate 6.
            int pos = 0;
            _otpVerificationCols.HeaderColsList.Add(this.GetMobileNo(++pos, _otpDetails.address));
            _otpVerificationCols.HeaderColsList.Add(this.GetOTP(++pos, _otpDetails.address));
            _otpVerificationCols.HeaderColsList.Add(this.GenerateOTP(++pos, _otpDetails.address));
            _otpVerificationCols.HeaderColsList.Add(this.EmptyLable(++pos, _otpDetails.address));

            // For authType 0 and 1 the Generate button is left out, so only ReGenerate remains.
            // Every other value adds Generate just before ReGenerate.
            if (authType != 0 && authType != 1)
            {
                _otpVerificationCols.HeaderColsList.Add(this.GetGenerate(++pos, _otpDetails.address));
            }
            _otpVerificationCols.HeaderColsList.Add(this.GetReGenerate(++pos, _otpDetails.address));

            // The group is added after its columns, and the columns point to it only through the
            // shared address string H1.
            _otpVerificationCols.HfdList.Add(_otpDetails);
            return _otpVerificationCols;
        }
        /// <summary>
        /// The mobile number is read-only here; GenerateOTPWindow fills it in from its constructor
        /// argument.
        /// </summary>
        private TransColumnPropertiesData GetMobileNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.MobileNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Mobile No",
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }
        /// <summary>
        /// Fills a slot in the layout with a read-only label whose caption is only spaces.
        /// </summary>
        private TransColumnPropertiesData EmptyLable(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "EmptyLable",
                DataType = FDataTypes.Lable.ToString(),
                Caption = "    ",
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }
        /// <summary>
        /// Hidden, read-only Temp1 column where GenerateOTPWindow stores the generated code and
        /// compares the entered code against it.
        /// </summary>
        private TransColumnPropertiesData GetOTP(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Temp1.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                IsHidden = true,
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }
        /// <summary>
        /// This helper defines the required EnterOTP field that the user types the code into.
        /// </summary>
        private TransColumnPropertiesData GenerateOTP(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.EnterOTP.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "OTP ",
                IsRequired = true,
                Position = position,
                Address = address
            };
        }
        /// <summary>
        /// The Generate and ReGenerate column names are the strings that
        /// GenerateOTPWindow.ButtonProcess switches on.
        /// </summary>
        private TransColumnPropertiesData GetGenerate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Generate",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData GetReGenerate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "ReGenerate",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }
}
