/*
 * Builds one SQL Server script that makes sure a dbo.SecurityAuthorization table exists with its
 * full column set. It creates the table when no table of that name is found, then adds the
 * MobileUsers and FVersion columns to a table that lacks them. Every step is guarded by an
 * existence check, so running the script again changes nothing.
 */
using System;

namespace ReleaseUpdateLib.Models
{
    /// <summary>
    /// The licence table script shared by the release update (which makes sure the table is there
    /// before it reads the authorization) and the setup program's licence screens.
    /// </summary>
    public class AuthorizationHelper
    {
        /// <summary>
        /// Builds a new string on each call and touches no database, so the caller must run it. It
        /// has no GO separators, so it is one batch that can be sent in a single command.
        /// </summary>
        public string GetSecurityAuthorizationTableCreationScript()
        {
            // The CREATE block already has MobileUsers and FVersion, so on a new database the two
            // later checks find them and skip. New columns are NOT NULL with DEFAULT (0), so SQL
            // Server fills existing rows with zero as it adds them.
            return "If NOT Exists(Select * from sys.tables Where name='SecurityAuthorization')" + Environment.NewLine +
                " Begin" + Environment.NewLine +
            " CREATE TABLE [dbo].[SecurityAuthorization]( " + Environment.NewLine +
            " [EntityId] [int] IDENTITY(1,1) NOT NULL,  " + Environment.NewLine +
            " [MachineId] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
            " [AuthorizedKey] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
            " [AuthorizedDate] [datetime] Default(getdate()) NOT NULL, " + Environment.NewLine +
            " [AuthorizedTime] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
            " [ReleaseNo] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
            " [Status] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
            " [Module] [int] Default(0) NOT NULL, " + Environment.NewLine +
            " [LANUsers] [int] Default(0) NOT NULL, " + Environment.NewLine +
            " [OnlineUsers] [int] Default(0) NOT NULL, " + Environment.NewLine +
            " [MobileUsers] [int] Default(0) NOT NULL, " + Environment.NewLine +
            " [FVersion] [int] Default(0) NOT NULL " + Environment.NewLine +
            " ) ON [PRIMARY] " + Environment.NewLine +
            "End" + Environment.NewLine +
            "If Not Exists(select * from sys.all_columns where object_id=(select (object_id) from sys.tables where name='SecurityAuthorization') and name='MobileUsers') " + Environment.NewLine +
            "Begin" + Environment.NewLine +
            "Alter TABLE [dbo].[SecurityAuthorization]Add [MobileUsers] [int]DEFAULT (0) Not Null" + Environment.NewLine +
             "End" + Environment.NewLine +
              "If Not Exists(select * from sys.all_columns where object_id=(select (object_id) from sys.tables where name='SecurityAuthorization') and name='FVersion') " + Environment.NewLine +
            "Begin" + Environment.NewLine +
            "Alter TABLE [dbo].[SecurityAuthorization]Add [FVersion] [int]DEFAULT (0) Not Null" + Environment.NewLine +
                  "End";
        }
    }
}
