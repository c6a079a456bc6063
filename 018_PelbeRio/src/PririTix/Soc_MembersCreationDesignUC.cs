/*
 * Lays out the member master form. GetSystemDefinedColumns appends header column definitions for
 * four tabs to configData.HeaderColsList and registers each tab's MstHFD in HfdList. It also
 * builds two grid definitions (MstBFD), each with its own body column list, and adds them to
 * BfdList. All header columns share one list, so a column belongs to a tab only through the
 * address string it was built with. The constructor's argument becomes the handler object of the
 * bank grid's Delete menu item.
 */
using CalroVio.Enums;
using ZenviRex;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using PririTix.Helpers;
using System;
using System.Linq;

namespace PririTix
{
    public class Soc_MembersCreationDesignUC
    {
        private ZenviRex.Controls.IFContextMenu _icontextMenu;
        public Soc_MembersCreationDesignUC(Object obj)
        {

            // The as cast yields null when obj does not implement IFContextMenu, and that null is
            // then passed on unchanged to the Delete menu item.
            this._icontextMenu = obj as ZenviRex.Controls.IFContextMenu;

        }

        /// <summary>
        /// Mutates and returns the same configData instance, so calling it twice on one instance
        /// appends every tab and column again. masterTypeId is used only by the parent group
        /// column.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            //Header Tab
            MstHFD headerHFD = new MstHFD(0);
            // Only this tab sets scrollbar visibility; the other three tabs leave it at the MstHFD
            // defaults.
            headerHFD.RowDefinitions = 0;
            headerHFD.address =FTabs.HDTab.ToString();
            headerHFD.WPOrientation = System.Windows.Controls.Orientation.Vertical;
            headerHFD.TabItemName = "General/Shares Details";
            headerHFD.HorizontalScrollBarVisibility = "Auto";
            headerHFD.VerticalScrollBarVisibility = "Disabled";
            // pos is pre-incremented, so the first column gets position 1 and the last, the
            // signature, gets 22.
            int pos = 0;

            configData.HeaderColsList.Add(new SocMstGeneral(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstDate(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocSalutation(++pos, headerHFD.address).colData);
            // Generic master columns are reused under new labels: FIMstCode becomes the required
            // Name field at width 200.
            var m_Code = new FIMstCode(++pos, headerHFD.address).colData;
            m_Code.Width = 200;
            m_Code.Caption = "Name";
            m_Code.IsRequired = true;
            configData.HeaderColsList.Add(m_Code);

            // Fixed to the OperationMst master through CommonMst and hidden, yet it still takes
            // position 5 in the tab's sequence.
            var m_parentgroup = new FIMstParentGroup(++pos, headerHFD.address, masterTypeId).colData;
            m_parentgroup.Width = 200;
            m_parentgroup.CommonMst = new CalveRel.Constants.CommonMstData()
            {
                Id = Convert.ToInt64(MstIdsEnum.OperationMst),
            };
            m_parentgroup.IsHidden = true;
            configData.HeaderColsList.Add(m_parentgroup);

            configData.HeaderColsList.Add(new SocMstInroducer(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstNotes(++pos, headerHFD.address).colData);
            // The generic description column becomes the required Mobile No field.
            var m_description = new FIMstDescription(++pos, headerHFD.address).colData;
            m_description.Width = 200;
            m_description.Caption = "Mobile No";
            m_description.IsRequired = true;
            configData.HeaderColsList.Add(m_description);
            configData.HeaderColsList.Add(new SocMstSharesDetails(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstShareAccId(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstCreateManual(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstMemberSeries(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstMemberNo(++pos, headerHFD.address).colData);
            // The generic name column becomes Membership No, required and read-only at the same
            // time.
            FMstColumnPropertiesData m_Name = new FIMstName(++pos, headerHFD.address).colData;
            m_Name.Width = 200;
            m_Name.Caption = "MemberShip No";
            m_Name.IsRequired = true;
            m_Name.IsReadOnly = true;
            configData.HeaderColsList.Add(m_Name);
            configData.HeaderColsList.Add(new SocMstNoofShares(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstEachShare(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstTotalShareValue(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstJoiningFee(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstJoiningFeeAccount(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstMemberPhoto(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMemberPhoto(++pos, headerHFD.address).colData);
            configData.HeaderColsList.Add(new SocMemberSignature(++pos, headerHFD.address).colData);

            // The columns above are linked to this tab only by headerHFD.address, so adding the
            // tab after them does not change which columns it owns.
            configData.HfdList.Add(headerHFD);

            //Address Tab
            MstHFD addressHFD = new MstHFD(0);
            addressHFD.RowDefinitions = 0;
            addressHFD.address = FTabs.AddressTab.ToString();
            addressHFD.TabItemName = "Address Info";
            addressHFD.WPOrientation = System.Windows.Controls.Orientation.Vertical;
            // Each tab restarts its own counter at 0, so this tab numbers its 13 columns from 1 to
            // 13.
            int address = 0;
            configData.HeaderColsList.Add(new SocMstAdd1(++address, addressHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstAdd2(++address, addressHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstAdd3(++address, addressHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstCity(++address, addressHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstMandal(++address, addressHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstPIN(++address, addressHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstDistrict(++address, addressHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstState(++address, addressHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstCountry(++address, addressHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstContactPerson(++address, addressHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstOfcNo(++address, addressHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstAltMobileNo(++address, addressHFD.address).colData);
            configData.HeaderColsList.Add(new SocMstEmail(++address, addressHFD.address).colData);

            configData.HfdList.Add(addressHFD);
            //Personal Info
            MstHFD personalInfo = new MstHFD(0);
            personalInfo.RowDefinitions = 0;
            personalInfo.address = FTabs.PersonalTab.ToString();
            personalInfo.TabItemName = "Personal Info";
            personalInfo.WPOrientation = System.Windows.Controls.Orientation.Vertical;
            // Personal tab: 9 columns at positions 1 to 9.
            int personal = 0;
            configData.HeaderColsList.Add(new SocMstDOB(++personal, personalInfo.address).colData);
            configData.HeaderColsList.Add(new SocMstGender(++personal, personalInfo.address).colData);
            configData.HeaderColsList.Add(new SocMstAadharNo(++personal, personalInfo.address).colData);
            configData.HeaderColsList.Add(new SocMstPANNo(++personal, personalInfo.address).colData);
            configData.HeaderColsList.Add(new SocMstFarmerType(++personal, personalInfo.address).colData);
            configData.HeaderColsList.Add(new SocMstCaste(++personal, personalInfo.address).colData);
            configData.HeaderColsList.Add(new SocMstReligion(++personal, personalInfo.address).colData);
            configData.HeaderColsList.Add(new SocMstRationNo(++personal, personalInfo.address).colData);
            configData.HeaderColsList.Add(new SocMstVoterNo(++personal, personalInfo.address).colData);

            configData.HfdList.Add(personalInfo);
            //Nominee Info
            MstHFD nomineeInfo = new MstHFD(0);
            nomineeInfo.RowDefinitions = 0;
            nomineeInfo.address = FTabs.NomineeTab.ToString();
            nomineeInfo.TabItemName = "Nominee Info";
            // Nominee tab: 3 columns at positions 1 to 3.
            int nominee = 0;
            nomineeInfo.WPOrientation = System.Windows.Controls.Orientation.Vertical;
            configData.HeaderColsList.Add(new SocMstNomineeName(++nominee, nomineeInfo.address).colData);
            configData.HeaderColsList.Add(new SocMstRelation(++nominee, nomineeInfo.address).colData);
            configData.HeaderColsList.Add(new SocMstDateOfBirth(++nominee, nomineeInfo.address).colData);

            configData.HfdList.Add(nomineeInfo);

            // Bank grid with one row definition and one column definition, a required default row
            // of 1, and a Delete context item wired to _icontextMenu.
            MstBFD bfd = new MstBFD(0);
            bfd.RowDefinitions = 1;
            bfd.ColumnDefinitions = 1;
            bfd.address = FTabs.BfdTab1.ToString();
            bfd.RequiredDefaultRow = 1;
            bfd._customMenuItemsList.Add(new CustomSettings { Header="Delete",_ifContextmenu= _icontextMenu });
            bfd.TabName = "Bank Info";
            // Positions come from bodyColsList.Count() before each Add, so they start at 0: bank
            // name 0, account no 1, IFSC 2, branch 3. The header tabs start at 1, and reordering
            // these lines renumbers the columns on its own.
            bfd.bodyColsList.Add(new SocMstBankName(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new SocMstAccountNo(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new SocMstIfscCode(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new SocMstBankBranch(bfd.bodyColsList.Count(), bfd.address).colData);
            configData.BfdList.Add(bfd);

            // The account details grid sets no required default row and no custom menu items; its
            // two columns get positions 0 and 1.
            MstBFD bFDAccountDetails = new MstBFD(0);
            bFDAccountDetails.RowDefinitions = 1;
            bFDAccountDetails.ColumnDefinitions = 1;
            bFDAccountDetails.address = FTabs.AccountDetailsTab.ToString();
            bFDAccountDetails.TabName = "Account Details";

            bFDAccountDetails.bodyColsList.Add(new SocMstAccountDetailsAccountNo(bFDAccountDetails.bodyColsList.Count(), bFDAccountDetails.address).colData);
            bFDAccountDetails.bodyColsList.Add(new SocMstAccountDetailsBalanceAmount(bFDAccountDetails.bodyColsList.Count(), bFDAccountDetails.address).colData);
            configData.BfdList.Add(bFDAccountDetails);

            return configData;
        }
    }
}
