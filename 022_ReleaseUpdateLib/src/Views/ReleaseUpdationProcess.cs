/*
 * Prepares and runs a release update against the database named by
 * FISetupSession._ConnectionString. RelUpdationInitializations must run first. It reads the last
 * applied minor release, the integration type, FVersion and the module from the database, and
 * settles the Online or Offline database type. It then creates the ReleaseUpdationHelper and
 * FIModuleWIseSetup, which depend on those values. ReleaseUpdationButtonClickProcess checks that
 * the database is authorised, refuses releases below 148, and hands the old version, the minor
 * number and the stored FVersion to ReleaseUpdationHelper. Every database read goes through
 * GetResult, so a failed query shows a message and reads as an empty result, leaving the defaults
 * in place.
 */
using CalroVio.Enums;
using WelneTor.Helpers;
using License;
using ReleaseUpdateLib.Helpers;
using ReleaseUpdateLib.Models;
using ReleaseUpdateLib.SetupDataLibProject;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace ReleaseUpdateLib.Views
{
    public class ReleaseUpdationProcess
    {
        List<string> modulesList = new List<string>();
        private string _dataBaseType = string.Empty;
        private bool isEncryption;
        SetupHelper sh;
        /// <summary>
        /// _oldSubReleaseNo is the minor release last recorded in ReleaseInfo; _currentSubRelNo is
        /// this assembly's minor version, e.g. 5 for 1.5.0.0.
        /// </summary>
        int _oldSubReleaseNo, _currentSubRelNo;
        ReleaseUpdationHelper _rh;
        OthersHelper _oh = new OthersHelper();
        FIModuleWIseSetup _mSetup;
        /// <summary>
        /// First read from SecurityAuthorization, then replaced by ModuleName when that parses as a
        /// ModuleVersion.
        /// </summary>
        int _moduleId;
        int _fVersion;
        int _integrationType;
        GetResult _dch;
        LicenseGenerator lg;
        /// <summary>
        /// The module and mode the release updater was started with (its ModuleName, a module id
        /// or edition name, and LMode); where given, they stand for the licence's module and the
        /// database's mode (LMode only where it is Online or Offline, as the database's check gives).
        /// </summary>
        public string ModuleName { get; set; }
        public string LMode { get; set; }
        public ReleaseUpdationProcess(bool test)
        {
            sh = new SetupHelper();
            _dch = new GetResult();
        }
        public void RelUpdationInitializations()
        {
            // Order matters here. The licence read sets _moduleId from the database before
            // ModuleName may replace it. Both must be settled before the module list and the
            // helpers are built from them.
            _oldSubReleaseNo = GetSubReleaseNo();
            IntegrationTypeForReleaseUpDatation();
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            LicenceDataGettingForReleaseUpDatation();
            ModuleVersion module;
            // Enum.TryParse accepts a member name or a numeric string, so a number succeeds even
            // when it names no member.
            if (Enum.TryParse(ModuleName, out module))
            {
                _moduleId = (int)module;
            }
            _currentSubRelNo = ver.Minor;

            modulesList = _oh.GetFIModuleList(_moduleId);
            if (CheckingDatabaseOnlineOrOffline(FISetupSession._ConnectionString))
            {
                _dataBaseType = "Online";
            }
            else
            {
                _dataBaseType = "Offline";
            }
            // The explicit mode overrides the database check only for the exact, case-sensitive
            // values Online and Offline; any other value keeps the detected type.
            if (LMode == "Online" || LMode == "Offline")
            {
                _dataBaseType = LMode;
            }

            _rh = new ReleaseUpdationHelper(_oldSubReleaseNo, _currentSubRelNo, modulesList);
            _mSetup = new FIModuleWIseSetup(FISetupSession._ConnectionString, modulesList, _integrationType, _fVersion, _dataBaseType);
        }
        private void LicenceDataGettingForReleaseUpDatation()
        {
            #region FVersion Column Adding
            // Adds FVersion as int NOT NULL DEFAULT 0 when no FVersion column with a default
            // constraint exists. The script runs through GetDBResult, so an error is shown rather
            // than thrown.
            string licenceTableColumnAddSql = @"if not exists (select default_object_id from sys.all_columns where object_id=(SELECT object_id FROM sys.objects WHERE object_id = OBJECT_ID(N'SecurityAuthorization') AND type in (N'U')) and  name ='FVersion' and default_object_id != 0)
                                            begin
                                            Alter table dbo.SecurityAuthorization add FVersion int  default(0) not null
                                            end";
            _dch.GetDBResult(FISetupSession._ConnectionString, licenceTableColumnAddSql);
            #endregion
            #region FVersion Check

            // With ROOT this returns <Company><CompanyData FVersion=".." Module=".."/></Company>.
            // FOR XML RAW omits NULL columns, so a missing attribute leaves the field at its
            // earlier value.
            string strfv = "Select top(1) FVersion,Module From dbo.SecurityAuthorization for XML RAW ('CompanyData'), ROOT ('Company')";
            string xmlResult = _dch.GetDBResult(FISetupSession._ConnectionString, strfv);
            if (!string.IsNullOrEmpty(xmlResult))
            {
                XElement xml = XElement.Parse(xmlResult);
                foreach (XElement element in xml.Elements())
                {
                    if (element.Attribute("FVersion") != null)
                    {
                        _fVersion = Convert.ToInt32(element.Attribute("FVersion").Value);
                    }
                    if (element.Attribute("Module") != null)
                    {
                        _moduleId = Convert.ToInt32(element.Attribute("Module").Value);
                    }
                }
            }
            #endregion
        }
        private void IntegrationTypeForReleaseUpDatation()
        {
            // A non-empty result must be numeric, or Convert.ToInt32 throws. No row, or a failed
            // query, leaves _integrationType at 0.
            string cmpstr = "select  top(1) MenuItemId from dbo.CompanyDetails ";
            string menuResult = _dch.GetDBResult(FISetupSession._ConnectionString, cmpstr);
            if (!string.IsNullOrEmpty(menuResult))
            {
                _integrationType = Convert.ToInt32(menuResult);
            }
        }
        /// <summary>
        /// Returns false (offline) only when the query yields exactly "1", meaning LConfig has a
        /// Client row whose mode is Offline. No such row, an empty result or a failed query all
        /// count as online.
        /// </summary>
        public bool CheckingDatabaseOnlineOrOffline(string connectionString)
        {
            string strCost = " if Exists(select LType from dbo.LConfig where LType = 'Client' and LMode = 'Offline') " + Environment.NewLine +
                            " select 1 " + Environment.NewLine +
                            " else " + Environment.NewLine +
                            " select 0";
            string result = _dch.GetDBResult(connectionString, strCost);
            if (!string.IsNullOrEmpty(result) && result == "1")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only Without FVersion
        /// </summary>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<bool> ReleaseUpdationButtonClickProcess()
        {
            bool releaseResult = false;
            // The authorisation check runs first. When it fails, an error is shown and false is
            // returned without starting the update.
            if (ValidationForReleaseUpdationAutorization(isEncryption))
            {
                releaseResult = await MajorReleaseUpdation();
            }
            else
            {
                MessageHelper msgBox = new MessageHelper();
                msgBox.MessageBox(MessageType.Error, "Please authorize given database.");
            }
            return releaseResult;
        }
        /// <summary>
        /// With FVersion
        /// </summary>
        /// <param name="oldVersionNo"></param>
        /// <param name="minorRelNo"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<bool> ReleaseUpdationButtonClickProcess(int oldVersionNo, int minorRelNo)
        {
            bool releaseResult = false;
            // Same check as the parameterless overload; here the version numbers come from the
            // caller instead of from SetupHelper.
            if (ValidationForReleaseUpdationAutorization(isEncryption))
            {
                releaseResult = await MajorReleaseUpdation(oldVersionNo, minorRelNo);
            }
            else
            {
                MessageHelper msgBox = new MessageHelper();
                msgBox.MessageBox(MessageType.Error, "Please authorize given database.");
            }
            return releaseResult;
        }

        /// <summary>
        /// Only Without FVersion
        /// </summary>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<bool> MajorReleaseUpdation()
        {
            bool releaseResult = false;
            int minorRelNo = 0;

            // minorRelNo receives the minor release number that is handed on with releaseNo.
            int releaseNo = sh.GetLCurrentVersion(out minorRelNo);
            // Only databases already at release 148 or later are updated here. For example, 147
            // stops with a message and the result stays false.
            if (releaseNo > 147)
            {
                releaseResult = await ReleaseLocationCheckandReleaseUpdation(releaseNo, minorRelNo);
            }
            else
            {
                System.Windows.MessageBox.Show("You can not update the release because you are in " + releaseNo + " Release. \n Please update release up to 148 manually. Then use SetUp.");
            }
            return releaseResult;
        }
        /// <summary>
        /// With FVersion
        /// </summary>
        /// <param name="oldVersionNo"></param>
        /// <param name="minorRelNo"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<bool> MajorReleaseUpdation(int oldVersionNo, int minorRelNo)
        {
            bool releaseResult = false;
            if (oldVersionNo > 147)
            {
                releaseResult = await ReleaseLocationCheckandReleaseUpdation(oldVersionNo, minorRelNo);
            }
            else
            {
                System.Windows.MessageBox.Show("You can not update the release because you are in " + oldVersionNo + " Release. \n Please update release up to 148 manually. Then use SetUp.");
            }
            return releaseResult;
        }
        public async System.Threading.Tasks.Task<bool> ReleaseLocationCheckandReleaseUpdation(int oldVersionNo, int minorRelNo)
        {
            // _rh is created only by RelUpdationInitializations, and _fVersion is the value that
            // method read, so it must have run before this call.
            return await _rh.ReleasesUpdationProcess(_fVersion, oldVersionNo, minorRelNo);
        }
        public int GetSubReleaseNo()
        {
            int subReleaseNo = 0;
            // Takes the latest row by entityid. An empty, non-numeric or failed result gives 0,
            // because TryParse leaves its out value at 0.
            string str = "select top(1) MinorReleaseNo from dbo.ReleaseInfo order by entityid desc";
            string result = new GetResult().GetDBResult(FISetupSession._ConnectionString, str);
            if (!string.IsNullOrEmpty(result))
            {
                int.TryParse(result, out subReleaseNo);
            }
            return subReleaseNo;
        }
        public bool ValidationForReleaseUpdationAutorization(bool isEncrypt)
        {
            string strqry = string.Empty;
            // Makes sure the security authorisation table exists before it is read; the script's
            // result is ignored.
            strqry = new AuthorizationHelper().GetSecurityAuthorizationTableCreationScript();
            new GetResult().GetDBResult(FISetupSession._ConnectionString, strqry);
            if (isEncrypt)
            {
                // Without ROOT, a single row becomes one <ClientData MachineId=".." Status=".."/>
                // element, so its attributes are read from the parsed element itself.
                string xmlString = "Select top(1) MachineId,Status From dbo.ECRSecurityAuthorization For XML RAW('ClientData')";
                string result = new GetResult().GetDBResult(FISetupSession._ConnectionString, xmlString);
                if (!string.IsNullOrEmpty(result))
                {
                    XElement xml = XElement.Parse(result);
                    if (xml != null && xml.Attribute("Status") != null)
                    {
                        // Status is stored encrypted, and the database counts as authorised only
                        // when it decrypts to 1. A missing Status attribute falls through to the
                        // final false.
                        if (Convert.ToInt32(new TripleDESCryptorHelper().Decrypt(xml.Attribute("Status").Value)) == 1)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }

            }
            else
            {
                // Without encryption, the database is authorised only when its stored MachineId
                // equals this machine's system code exactly, in an ordinal and case-sensitive
                // comparison. No row gives false.
                this.lg = new LicenseGenerator();
                var systemcode = lg.GetSystemCode();

                string machineStr = "Select top(1) MachineId From dbo.SecurityAuthorization";
                string machinId = new GetResult().GetDBResult(FISetupSession._ConnectionString, machineStr);
                if (!string.IsNullOrEmpty(machinId))
                {
                    if (systemcode == machinId)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
            return false;
        }

    }
}
