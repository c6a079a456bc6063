/*
 * Splits a comma-separated chassis list into an array without trimming; null or empty input yields
 * one empty string, never null.
 */
namespace PelbeRio.ShowRoom.SRHelper
{
    public class AutoChassisArrayHelp
    {
        public string[] GetChassisArray(string chassisNos)
        {
            string[] arr = null;
            if (!string.IsNullOrEmpty(chassisNos))
            {
                arr = chassisNos.Split(new char[] { ',' });
            }
            else
            {
                arr = new string[] { "" };
            }
            return arr;
        }
    }
}
