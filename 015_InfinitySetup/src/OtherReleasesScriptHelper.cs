/*
 * Builds SQL insert statements for dbo.OtherReleaseInfo, one per project, each naming the newest
 * release at or below a given database release whose release method targets that project. At
 * construction the Project enum becomes a list of ProjectData items (id is the underlying value,
 * name is the Description attribute or the member name), and the update date and time are captured
 * once. GetScript walks each project downward through release numbers and hands each number to a
 * per-release method. In create mode those methods write the statement into the matching project's
 * Script field, and GetScript stops at the first release that did so. All statements go through
 * one formatter that builds the value list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace InfinitySetup
{
    public class OtherReleasesScriptHelper
    {
        /// <summary>
        /// Filled once in the constructor; GetScript reuses these items and resets and rewrites
        /// each item's Script on every call.
        /// </summary>
        List<ProjectData> projectList;
        /// <summary>
        /// Field initializers run when the instance is created, so every statement produced by one
        /// instance carries the same update date and time, however long the instance lives; the
        /// time comes from a second, separate DateTime.Now read.
        /// </summary>
        string dateAsString = DateTime.Now.ToString("yyyy-MM-dd");
        string time = string.Format("{0:HH:mm:ss}", DateTime.Now);
        public OtherReleasesScriptHelper()
        {
            // GetScript reads only this cached list, so the enum is turned into items just once
            // per instance.
            projectList = GetProjectList();
        }
        /// <summary>
        /// Produces one ProjectData per Project member, in the order Enum.GetValues returns them,
        /// which is sorted by underlying value. Id uses the same Convert.ToInt32 conversion the
        /// release methods use for their comparisons, so the two stay in step.
        /// </summary>
        public List<ProjectData> GetProjectList()
        {
            var projectslist = new List<ProjectData>();
            foreach (Project project in Enum.GetValues(typeof(Project)))
            {
                int id = Convert.ToInt32(project);
                var pro = new ProjectData();
                pro.Name = GetEnumDescription(project);
                pro.Id = id;
                projectslist.Add(pro);
            }

            return projectslist;
        }
        /// <summary>
        /// Looks up the field whose name equals value.ToString(). A value that is not a single
        /// declared member, such as an undefined number, has no such field, so GetField returns
        /// null and the plain ToString() text is returned. Only the first DescriptionAttribute
        /// found is used.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            var fi = value.GetType().GetField(value.ToString());

            if (fi != null)
            {
                var attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].Description;
                }
            }

            return value.ToString();
        }
        /// <summary>
        /// Returns the newline-joined statements for every project that some release method targets
        /// at or below db_RelNo; a non-empty result starts with a newline. A db_RelNo of zero or
        /// below yields an empty string. Example: with db_RelNo 430, HotelTouch first matches at
        /// 426, while AccountingTouch passes 430 down to 413 (no case, or a case that ignores it)
        /// and matches at 412, giving one statement for 426 and one for 412.
        /// </summary>
        public string GetScript(int db_RelNo, string releaseDate)
        {
            var checkScript = string.Empty;
            if (projectList != null && projectList.Count > 0)
            {
                foreach (var project in projectList)
                {
                    // The reset makes the IsNullOrEmpty test below see only a script written
                    // during this call; a value left from an earlier call would stop the loop at
                    // the first release number.
                    project.Script = string.Empty;
                    // The dispatch's return value is ignored; the result is read back from
                    // project.Script, which only a matching create-mode call sets.
                    for (var rel = db_RelNo; rel > 0; rel--)
                    {
                        GetInsertScriptForOtherReleases(project, rel, releaseDate, true);
                        if (!string.IsNullOrEmpty(project.Script))
                        {
                            checkScript = checkScript + Environment.NewLine + project.Script;

                            // Only the newest matching release per project is emitted.
                            break;
                        }
                    }
                }
            }

            return checkScript;
        }
        /// <summary>
        /// Routes a release number to its method. Numbers without a case return an empty string and
        /// leave project.Script unchanged, which lets GetScript keep counting down past them. With
        /// isCreate false the release methods ignore project and return all of that release's
        /// statements.
        /// </summary>
        public string GetInsertScriptForOtherReleases(ProjectData project, int relNo, string currentDate, bool isCreate)
        {

           
            switch (relNo)
            {

                case 406:
              return  Insert406ScriptForOtherReleases(project, relNo, currentDate, isCreate);
                case 407:
           return      Insert407ScriptForOtherReleases(project, relNo, currentDate, isCreate);
                case 408:
      return Insert408ScriptForOtherReleases(project, relNo, currentDate, isCreate);
                case 409:
      return Insert409ScriptForOtherReleases(project, relNo, currentDate, isCreate);
                case 410:
               return Insert410ScriptForOtherReleases(project, relNo, currentDate, isCreate);
                case 411:
               return Insert411ScriptForOtherReleases(project, relNo, currentDate, isCreate);
                case 412:
                   return Insert412ScriptForOtherReleases(project, relNo, currentDate, isCreate);
                case 426:
                   return Insert426ScriptForOtherReleases(project, relNo, currentDate, isCreate);
                case 432:
                   return Insert432ScriptForOtherReleases(project, relNo, currentDate, isCreate);
                case 440:
                   return Insert440ScriptForOtherReleases(project, relNo, currentDate, isCreate);
                case 451:
                   return Insert451ScriptForOtherReleases(project, relNo, currentDate, isCreate);
                default:
                    return string.Empty;
                    
            }
           
            
        }
      
        /// <summary>
        /// Release 406 targets only AccountingTouch: in create mode it sets and returns
        /// project.Script only for that project and returns an empty string for any other;
        /// otherwise it returns the statement regardless of project.
        /// </summary>
        private string Insert406ScriptForOtherReleases(ProjectData project, int relNo, string currentDate, bool iscreate)
        {
            string result = string.Empty;
            int accountingprojectid = Convert.ToInt32(Project.AccountingTouch);

            if (iscreate)
            {
                
              if (project.Id == accountingprojectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }
            }
            else
            {
                result += GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                return result;
            }
            return result;
        }
        /// <summary>
        /// Targets AccountingTouch and HotelTouch. In create mode only the matching project's
        /// Script is set and returned, and other projects get an empty string. With iscreate false
        /// both statements are returned, accounting first, joined by a newline, and project is left
        /// untouched.
        /// </summary>
        private string Insert407ScriptForOtherReleases(ProjectData project, int relNo, string currentDate, bool iscreate)
        {
            string result = string.Empty;
            int accountingprojectid = Convert.ToInt32(Project.AccountingTouch);
            int hotelprojectid = Convert.ToInt32(Project.HotelTouch);
            if (iscreate)
            {
               if (project.Id == accountingprojectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }
                else if (project.Id == hotelprojectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, hotelprojectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }

            }
            else
            {
                result += GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                result = result + Environment.NewLine + GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, hotelprojectid, "1", currentDate, dateAsString, time);
                return result;
            }

            return result;
        }
        /// <summary>
        /// Same shape as release 407: in create mode it writes the AccountingTouch or HotelTouch
        /// statement for the matching project; otherwise it returns both lines, accounting first.
        /// </summary>
        private string Insert408ScriptForOtherReleases(ProjectData project, int relNo, string currentDate, bool iscreate)
        {
            string result = string.Empty;
            int accountingprojectid = Convert.ToInt32(Project.AccountingTouch);
            int projectid = Convert.ToInt32(Project.HotelTouch);
            if (iscreate)
            {
                if (project.Id == accountingprojectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }
                else if (project.Id == projectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }

            }
            else
            {
              
                result += GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                result = result + Environment.NewLine + GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                return result;
            }
            return result;
        }

        /// <summary>
        /// Release 409 follows the 407 pattern for AccountingTouch and HotelTouch; only the release
        /// number passed to the formatter differs.
        /// </summary>
        private string Insert409ScriptForOtherReleases(ProjectData project, int relNo, string currentDate, bool iscreate)
        {
            string result = string.Empty;
            int accountingprojectid = Convert.ToInt32(Project.AccountingTouch);
            int projectid = Convert.ToInt32(Project.HotelTouch);
            if (iscreate)
            {
                if (project.Id == accountingprojectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }
                else if (project.Id == projectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }

            }
            else
            {

                result += GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                result = result + Environment.NewLine + GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                return result;
            }
            return result;
        }

        /// <summary>
        /// Release 410 follows the 407 pattern for the same two projects.
        /// </summary>
        private string Insert410ScriptForOtherReleases(ProjectData project, int relNo, string currentDate, bool iscreate)
        {
            string result = string.Empty;
           
            int accountingprojectid = Convert.ToInt32(Project.AccountingTouch);
            int projectid = Convert.ToInt32(Project.HotelTouch);
            if (iscreate)
            {
                if (project.Id == accountingprojectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }
                else if (project.Id == projectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }

            }
            else
            {

                result += GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                result = result + Environment.NewLine + GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                return result;
            }
            return result;
        }

        /// <summary>
        /// Release 411 follows the 407 pattern for the same two projects.
        /// </summary>
        private string Insert411ScriptForOtherReleases(ProjectData project, int relNo, string currentDate, bool iscreate)
        {
            string result = string.Empty;
            int accountingprojectid = Convert.ToInt32(Project.AccountingTouch);
            int projectid = Convert.ToInt32(Project.HotelTouch);
            if (iscreate)
            {
                if (project.Id == accountingprojectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }
                else if (project.Id == projectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }

            }
            else
            {

                result += GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                result = result + Environment.NewLine + GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                return result;
            }
            return result;
        }

        /// <summary>
        /// Release 412 follows the 407 pattern; it is the highest release below 426 that
        /// AccountingTouch matches.
        /// </summary>
        private string Insert412ScriptForOtherReleases(ProjectData project, int relNo, string currentDate, bool iscreate)
        {
            string result = string.Empty;
            int accountingprojectid = Convert.ToInt32(Project.AccountingTouch);
            int projectid = Convert.ToInt32(Project.HotelTouch);
            if (iscreate)
            {
                if (project.Id == accountingprojectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }
                else if (project.Id == projectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }

            }
            else
            {
                result += GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                result = result + Environment.NewLine + GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                return result;
            }
            return result;
        }
        /// <summary>
        /// Release 426 targets HotelTouch alone, so in create mode every other project gets an
        /// empty string and GetScript keeps searching lower releases for it.
        /// </summary>
        private string Insert426ScriptForOtherReleases(ProjectData project, int relNo, string currentDate, bool iscreate)
        {
            string result = string.Empty;
            int projectid = Convert.ToInt32(Project.HotelTouch);
            if (iscreate)
            {
                
                if (project.Id == projectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }

            }
            else
            {

                result += GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                return result;
            }
            return result;
        }
        /// <summary>
        /// Release 432 follows the 407 pattern for AccountingTouch and HotelTouch.
        /// </summary>
        private string Insert432ScriptForOtherReleases(ProjectData project, int relNo, string currentDate, bool iscreate)
        {
            string result = string.Empty;
            int accountingprojectid = Convert.ToInt32(Project.AccountingTouch);
            int projectid = Convert.ToInt32(Project.HotelTouch);
            if (iscreate)
            {
                if (project.Id == accountingprojectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }
                else if (project.Id == projectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }
            }
            else
            {
                result += GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                result = result + Environment.NewLine + GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                return result;
            }

            return result;
        }

        /// <summary>
        /// Create mode writes the statement for whichever of AccountingTouch or HotelTouch matches,
        /// but with iscreate false only the AccountingTouch statement is returned.
        /// </summary>
        private string Insert440ScriptForOtherReleases(ProjectData project, int relNo, string currentDate, bool iscreate)
        {
            string result = string.Empty;
            int accountingprojectid = Convert.ToInt32(Project.AccountingTouch);
            int projectid = Convert.ToInt32(Project.HotelTouch);
            if (iscreate)
            {
                if (project.Id == accountingprojectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }
                else if (project.Id == projectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, projectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }
            }
            else
            {
                result += GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                return result;
            }

            return result;
        }

        /// <summary>
        /// Release 451 targets FIAccountingTouch, which no other release method here matches, so
        /// that project gets a statement only when GetScript starts at 451 or above.
        /// </summary>
        private string Insert451ScriptForOtherReleases(ProjectData project, int relNo, string currentDate, bool iscreate)
        {
            string result = string.Empty;
            int accountingprojectid = Convert.ToInt32(Project.FIAccountingTouch);

            if (iscreate)
            {
                if (project.Id == accountingprojectid)
                {
                    project.Script = GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                    return project.Script;
                }
            }
            else
            {
                result += GetInsertScriptForOtherReleasesInfo(relNo, 0, 1, accountingprojectid, "1", currentDate, dateAsString, time);
                return result;
            }
            return result;
        }

        /// <summary>
        /// Builds one INSERT with no column list, so the values must follow the table's column
        /// order: release number, minimum release, application release, project id, then version,
        /// release date, update date and update time as quoted strings. Every caller passes 0, 1
        /// and "1" for the three middle settings. Only releaseDate has single quotes doubled, so
        /// a'b is written as 'a''b'; a null releaseDate becomes '' because concatenating null adds
        /// nothing.
        /// </summary>
        private string GetInsertScriptForOtherReleasesInfo(int db_RelNo, int db_Min_RelNo, int App_RelNo, int ProjectId, string App_VersionNo, string releaseDate, string updateDate, string updateTime)
        {
            return "Insert into dbo.OtherReleaseInfo Values(" + db_RelNo + "," + db_Min_RelNo + "," + App_RelNo + "," + ProjectId + ",'" + App_VersionNo + "','" + releaseDate?.Replace("'", "''") + "','" + updateDate + "','" + updateTime + "')";
        }
    }
       
    
}
