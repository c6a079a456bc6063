/*
 * Builds SQL Server schema text for six hospital tables and returns it as one string. For each
 * table it writes a CREATE TABLE statement, then one ALTER TABLE ... ADD DEFAULT statement for
 * each column it defaults. Each table's script goes to TableConstraintValidation together with the
 * table's bracketed two-part name. Whatever that call returns is joined to the others in a fixed
 * order, with a newline after each piece. No column in these scripts declares a primary key or
 * foreign key, so ids such as DoctorId, DiseaseId, PatientId and AppointmentId are plain numeric
 * columns with no declared reference.
 */
using System;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        #region Version 2.7.0.0 Sub Tables script 1

        /// <summary>
        /// Version 2.7.0.0 Hospital App
        /// </summary>
        private string Get270VersionSubTablesScript1()
        {
            // returnVal collects the output of all six tables. It starts empty, but the first
            // table assigns to it rather than appending, so anything placed in it before that step
            // would be discarded. Every later table uses returnVal + ..., and that split must be
            // kept: one assignment for the first table, then appends for the rest, or earlier
            // output is silently replaced.
            string returnVal = string.Empty;

        
            //// 3. AppointmentsData
            string tblScr = " CREATE TABLE [dbo].[AppointmentsData]( " + Environment.NewLine +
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
            // The name passed here is spelled exactly as in the script, schema and brackets
            // included, so a rename has to change both. AppointmentsData has 34 columns, and each
            // one except the IDENTITY EntityId gets a default: 0 for numeric columns, '' for text
            // and getdate() for Date, AppointmentDate and DOB. Because those three are typed date,
            // only the day is kept, so a row inserted at 14:30 stores just the calendar date.
            // AppointmentTime is nvarchar, so times are text with an empty-string default.
            // TEXTIMAGE_ON appears because Address1 to Address3 and Notes are nvarchar(max).
            returnVal = TableConstraintValidation("[dbo].[AppointmentsData]", tblScr) + Environment.NewLine;


            //// 4. MstHospDiseases
            string tblScr2 = " CREATE TABLE [dbo].[MstHospDiseases]( " + Environment.NewLine +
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
            // MstHospDiseases has five columns, and its four non-identity columns all default to
            // 0. It has no nvarchar(max) column, and its script uses only ON [PRIMARY], without
            // TEXTIMAGE_ON. MstId and SpecializationId are stored side by side with nothing in the
            // schema tying either of them to another table. The default constraints are unnamed,
            // so SQL Server generates their names; any later script that drops one has to look the
            // name up first.
            returnVal = returnVal + TableConstraintValidation("[dbo].[MstHospDiseases]", tblScr2) + Environment.NewLine;


            //// 5. HospOutPatientVisits
            string tblScr3 = " CREATE TABLE [dbo].[HospOutPatientVisits]( " + Environment.NewLine +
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
            // HospOutPatientVisits has 12 columns, and each one except EntityId gets a default.
            // Its Remarks column is nvarchar(250), while HospPatientInfo declares Remarks as
            // nvarchar(max), so text longer than 250 characters fits there but not here. Date and
            // AppointmentDate are typed date and default to today's date through getdate().
            // AppointmentTime is text with an empty default, as in AppointmentsData. The ALTER
            // statements follow the closing parenthesis directly, separated only by newlines, so
            // the script contains several statements with no GO between them.
            returnVal = returnVal + TableConstraintValidation("[dbo].[HospOutPatientVisits]", tblScr3) + Environment.NewLine;



            //// 6. HospPatientInfo
            string tblScr4 = " CREATE TABLE [dbo].[HospPatientInfo]( " + Environment.NewLine +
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
            // Unlike the other five tables, HospPatientInfo adds no default for MenuItemId or
            // TransId. Both columns are NOT NULL, so any INSERT into this table must supply them
            // explicitly or it fails; the other tables fall back to 0. The remaining columns
            // default to '' or 0. AppointmentId is typed int, the same type as the IDENTITY
            // EntityId of AppointmentsData. Notes and Remarks are nvarchar(max), which is why this
            // script carries TEXTIMAGE_ON [PRIMARY].
            returnVal = returnVal + TableConstraintValidation("[dbo].[HospPatientInfo]", tblScr4) + Environment.NewLine;


            //// 7. MstPersonalInfo
            string tblScr5 = " CREATE TABLE [dbo].[MstPersonalInfo]( " + Environment.NewLine +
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
            // MstPersonalInfo repeats several AppointmentsData columns (Gender, DOB, SonOf,
            // Nationality, Religion, PANNo, PassportNo, AadharCardNo, Age) with the same types. A
            // type or length change to one table is not carried over to the other. Age is stored
            // on its own and nothing here derives it from DOB, so a row relying on defaults gets
            // Age 0 with DOB set to today. DOM and DOB are date columns, so getdate() keeps only
            // the day. All 13 non-identity columns have defaults.
            returnVal = returnVal + TableConstraintValidation("[dbo].[MstPersonalInfo]", tblScr5) + Environment.NewLine;


            //// 8. HospPatientVisits
            string tblScr6 = " CREATE TABLE [dbo].[HospPatientVisits]( " + Environment.NewLine +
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
            // HospPatientVisits stores Height, Weight and BP as decimal(12, 2): up to ten digits
            // before the point and two after, so 72.456 is stored as 72.46 when converted. Date
            // and NextVisit are datetime, so getdate() keeps the time of day here, unlike the date
            // columns in the other tables. NextVisit therefore defaults to the moment of insert.
            // All columns except EntityId have defaults, PatientId included. ProblemDescription is
            // nvarchar(max), which explains the TEXTIMAGE_ON clause in this script.
            returnVal = returnVal + TableConstraintValidation("[dbo].[HospPatientVisits]", tblScr6) + Environment.NewLine;



          

            // The result holds six pieces in the order the tables appear above, each followed by
            // Environment.NewLine, so the string always ends with a newline. For example, two
            // pieces A and B produce "A", newline, "B", newline. This method only concatenates
            // strings. Whatever TableConstraintValidation returns, including an empty string, is
            // placed in the result unchanged.
            return returnVal;
        }

       
        #endregion

    }
}
