/*
 * Builds one SQL Server script as text that defines six tables: appointment data, hospital
 * diseases, outpatient visits, patient info, personal info and patient visits. Each table's CREATE
 * TABLE statement and its ALTER TABLE … ADD DEFAULT statements are built as one string. That
 * string goes, with the bracketed table name, to TableConstraintValidation, and the returned text
 * is appended to the running script with a line break. The tables are appended in a fixed order,
 * and the method only builds text: nothing here opens a connection or runs SQL.
 */
using System;

namespace InfinitySetup
{



    public partial class TableScriptHelper
    {


        #region 270
        /// <summary>
        /// Produces the script by appending, for each table in turn,
        /// TableConstraintValidation(tableName, script) plus Environment.NewLine, so the result
        /// holds six blocks, each ending in a line break. All six tables share EntityId, MenuItemId
        /// and TransId. EntityId is IDENTITY(1,1), so SQL Server fills it with 1, 2, 3 … on insert
        /// and it needs no default. Reordering the regions changes only the order of the blocks in
        /// the returned text.
        /// </summary>
        private string Get270VersionSubTablesScript1()
        {
            // Starts empty so that the first += leaves exactly the first table's block in the
            // accumulator.
            string Query = string.Empty;

            #region AppointmentsData
            // Every fragment ends with Environment.NewLine, so each column and each ALTER
            // statement sits on its own line, and SQL Server runs the CREATE and the ALTER
            // statements after it as one batch without semicolons. The @ prefix covers only the
            // first literal; in the later literals \t is a real tab, used only as indentation.
            // Every column but EntityId is NOT NULL with a default ('' for text, 0 for numbers,
            // getdate() for dates), so an insert may name only the fields it has. DOB and
            // AppointmentDate are date columns, so getdate() is stored without its time of day.
            string aPTableScript = @" CREATE TABLE [dbo].[AppointmentsData]( " + Environment.NewLine +
" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" \t[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
" \t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[Date] [date] NOT NULL, " + Environment.NewLine +
" \t[BranchId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[OPRegNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[AppointmentDate] [date] NOT NULL, " + Environment.NewLine +
" \t[AppointmentTime] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[DoctorId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[SpecializationId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[DiseaseId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[FirstName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
"  [LastName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Gender] [nvarchar](250) NOT NULL, " + Environment.NewLine +
"  [Age] [int] NOT NULL, " + Environment.NewLine +
" \t[DOB] [date] NOT NULL, " + Environment.NewLine +
" \t[SonOf] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Nationality] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Religion] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[PANNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[PassportNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[AadharCardNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Address1] [nvarchar](max) NOT NULL, " + Environment.NewLine +
" \t[Address2] [nvarchar](max) NOT NULL, " + Environment.NewLine +
" \t[Address3] [nvarchar](max) NOT NULL, " + Environment.NewLine +
" \t[City] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[PIN] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[MobileNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[OfficeNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[ResidenceNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[State] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Country] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Email] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Notes] [nvarchar](max) NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT (getdate()) FOR [Date] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ((0)) FOR [BranchId] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [OPRegNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT (getdate()) FOR [AppointmentDate] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [AppointmentTime] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ((0)) FOR [DoctorId] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ((0)) FOR [SpecializationId] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ((0)) FOR [DiseaseId] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [FirstName] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [LastName] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [Gender] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ((0)) FOR [Age] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT (getdate()) FOR [DOB] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [SonOf] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [Nationality] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [Religion] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [PANNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [PassportNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [AadharCardNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [Address1] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [Address2] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [Address3] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [City] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [PIN] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [MobileNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [OfficeNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [ResidenceNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [State] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [Country] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [Email] " + Environment.NewLine +
" ALTER TABLE [dbo].[AppointmentsData] ADD  DEFAULT ('') FOR [Notes] ";

            // The table name is passed in the same bracketed dbo form used inside the script. The
            // text that TableConstraintValidation returns, not the raw script, is what enters
            // Query. The trailing NewLine splits this block's last ALTER statement, which has no
            // line break of its own, from the next table's block.
            Query += TableConstraintValidation("[dbo].[AppointmentsData]", aPTableScript) + Environment.NewLine;
            #endregion

            #region MstHospDiseases
            // Besides the shared columns this table holds only MstId and SpecializationId, both
            // bigint defaulting to 0. It has no nvarchar(max) column, so its CREATE statement
            // leaves out TEXTIMAGE_ON. SQL Server rejects that clause on a table without
            // large-value columns, so the clause can only be added along with such a column.
            string mstHDTableScript = @" CREATE TABLE [dbo].[MstHospDiseases]( " + Environment.NewLine +
" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" \t[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
" \t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[MstId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[SpecializationId] [bigint] NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstHospDiseases] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstHospDiseases] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstHospDiseases] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstHospDiseases] ADD  DEFAULT ((0)) FOR [SpecializationId] ";

            // Same append pattern; this block follows the AppointmentsData block in the returned
            // script.
            Query += TableConstraintValidation("[dbo].[MstHospDiseases]", mstHDTableScript) + Environment.NewLine;
            #endregion

            #region HospOutPatientVisits
            // Repeats the doctor, specialization, disease and appointment columns of
            // AppointmentsData and adds MstId and Remarks. AppointmentDate is a date defaulting to
            // today, while AppointmentTime is nvarchar(250) defaulting to '', so a time is kept as
            // text, not as a time value. Remarks is limited to 250 characters here, and with no
            // max column the CREATE statement has no TEXTIMAGE_ON.
            string hospOPVTableScript = @" CREATE TABLE [dbo].[HospOutPatientVisits]( " + Environment.NewLine +
"  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
"  [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
" \t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[MstId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[Date] [date] NOT NULL, " + Environment.NewLine +
" \t[BranchId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[SpecializationId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[DoctorId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[AppointmentDate] [date] NOT NULL, " + Environment.NewLine +
" \t[AppointmentTime] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Remarks] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[DiseaseId] [bigint] NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospOutPatientVisits] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospOutPatientVisits] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospOutPatientVisits] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospOutPatientVisits] ADD  DEFAULT (getdate()) FOR [Date] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospOutPatientVisits] ADD  DEFAULT ((0)) FOR [BranchId] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospOutPatientVisits] ADD  DEFAULT ((0)) FOR [SpecializationId] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospOutPatientVisits] ADD  DEFAULT ((0)) FOR [DoctorId] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospOutPatientVisits] ADD  DEFAULT (getdate()) FOR [AppointmentDate] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospOutPatientVisits] ADD  DEFAULT ('') FOR [AppointmentTime] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospOutPatientVisits] ADD  DEFAULT ('') FOR [Remarks] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospOutPatientVisits] ADD  DEFAULT ((0)) FOR [DiseaseId] ";
            // Appended third, after MstHospDiseases.
            Query += TableConstraintValidation("[dbo].[HospOutPatientVisits]", hospOPVTableScript) + Environment.NewLine;
            #endregion

            #region HospPatientInfo
            // Defaults are declared only for FirstName, LastName, Notes, Remarks, MstId, OPRegNo
            // and AppointmentId. MenuItemId and TransId get none in this table, so an insert that
            // leaves either out fails the NOT NULL check. Unlike the other tables, Notes and
            // Remarks here are nvarchar(max), which is why this CREATE statement carries
            // TEXTIMAGE_ON [PRIMARY].
            string hPInfoTableScript = @" CREATE TABLE [dbo].[HospPatientInfo]( " + Environment.NewLine +
" [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" \t[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
" \t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[FirstName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[LastName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Notes] [nvarchar](max) NOT NULL, " + Environment.NewLine +
" \t[Remarks] [nvarchar](max) NOT NULL, " + Environment.NewLine +
" \t[MstId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[OPRegNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[AppointmentId] [int] NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientInfo] ADD  DEFAULT ('') FOR [FirstName] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientInfo] ADD  DEFAULT ('') FOR [LastName] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientInfo] ADD  DEFAULT ('') FOR [Notes] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientInfo] ADD  DEFAULT ('') FOR [Remarks] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientInfo] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientInfo] ADD  DEFAULT ('') FOR [OPRegNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientInfo] ADD  DEFAULT ((0)) FOR [AppointmentId] ";
            // Appended fourth, after HospOutPatientVisits.
            Query += TableConstraintValidation("[dbo].[HospPatientInfo]", hPInfoTableScript) + Environment.NewLine;
            #endregion

            #region MstPersonalInfo
            // Holds the same personal fields as AppointmentsData (Gender, DOB, SonOf, Nationality,
            // Religion, PANNo, PassportNo, AadharCardNo, Age) keyed by MstId, and adds DOM. Age is
            // stored on its own, with a default of 0, and nothing in this script derives it from
            // DOB. DOB and DOM are date columns, so a row inserted without them gets today's date
            // with no time part. All columns are bounded types, so there is no TEXTIMAGE_ON.
            string mstPInfoTableScript = @" CREATE TABLE [dbo].[MstPersonalInfo]( " + Environment.NewLine +
" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" \t[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
" \t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[MstId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[Gender] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[DOB] [date] NOT NULL, " + Environment.NewLine +
" \t[SonOf] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Nationality] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Religion] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[PANNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[PassportNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[AadharCardNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Age] [int] NOT NULL, " + Environment.NewLine +
" \t[DOM] [date] NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT ('') FOR [Gender] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT (getdate()) FOR [DOB] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT ('') FOR [SonOf] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT ('') FOR [Nationality] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT ('') FOR [Religion] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT ('') FOR [PANNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT ('') FOR [PassportNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT ('') FOR [AadharCardNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT ((0)) FOR [Age] " + Environment.NewLine +
" ALTER TABLE [dbo].[MstPersonalInfo] ADD  DEFAULT (getdate()) FOR [DOM] ";

            // Appended fifth, after HospPatientInfo.
            Query += TableConstraintValidation("[dbo].[MstPersonalInfo]", mstPInfoTableScript) + Environment.NewLine;
            #endregion                       

            #region HospPatientVisits
            // Height, Weight and BP are decimal(12, 2): up to ten digits before the point and two
            // after, so 72.456 is stored as 72.46. NextVisit and Date are datetime, not date, so
            // getdate() keeps the time of insert here, unlike the date columns of the other
            // tables. ProblemDescription is nvarchar(max), so TEXTIMAGE_ON [PRIMARY] is present.
            // This table uses RegNo and PatientId, not the OPRegNo and MstId columns of the other
            // tables.
            string hPVTableScript = @" CREATE TABLE [dbo].[HospPatientVisits]( " + Environment.NewLine +
" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" \t[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
" \t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
" \t[VisitNo] [int] NOT NULL, " + Environment.NewLine +
" \t[Height] [decimal](12, 2) NOT NULL, " + Environment.NewLine +
" \t[Weight] [decimal](12, 2) NOT NULL, " + Environment.NewLine +
" \t[BP] [decimal](12, 2) NOT NULL, " + Environment.NewLine +
" \t[ProblemDescription] [nvarchar](max) NOT NULL, " + Environment.NewLine +
"  [NextVisit] [datetime] NOT NULL, " + Environment.NewLine +
" \t[RegNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
" \t[Date] [datetime] NOT NULL, " + Environment.NewLine +
" \t[DiseaseId] [bigint] NOT NULL, " + Environment.NewLine +
"  [DoctorId] [bigint] NOT NULL,  " + Environment.NewLine +
" \t[PatientId] [bigint] NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT ((0)) FOR [VisitNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT ((0)) FOR [Height] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT ((0)) FOR [Weight] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT ((0)) FOR [BP] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT ('') FOR [ProblemDescription] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT (getdate()) FOR [NextVisit] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT ('') FOR [RegNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT (getdate()) FOR [Date] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT ((0)) FOR [DiseaseId] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT ((0)) FOR [DoctorId] " + Environment.NewLine +
" ALTER TABLE [dbo].[HospPatientVisits] ADD  DEFAULT ((0)) FOR [PatientId] ";

            // Appended last; it too ends with NewLine, so the returned script ends in a line
            // break.
            Query += TableConstraintValidation("[dbo].[HospPatientVisits]", hPVTableScript) + Environment.NewLine;
            #endregion

            // Returns the six blocks joined in order. Whatever TableConstraintValidation gives
            // back for a table, even an empty string, is included as it is, followed by its line
            // break.
            return Query;
        }

        #endregion
    }

}
