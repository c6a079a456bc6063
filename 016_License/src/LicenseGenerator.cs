/*
 * Builds a machine-specific system code and license keys from hardware identifiers read through
 * WMI (System.Management). Three readers return the last baseboard serial number, the last
 * processor ID and the volume serial number of logical disk C:. GetSystemCode calls all three and
 * truncates or pads each value to 4, 6 or 12 characters, depending on how many of the values are
 * non-empty. It then reverses each part and concatenates them. The single-argument GetLicenseKey
 * turns such a code into dash-separated groups derived from its ASCII bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management;

namespace License {
    /// <summary>
    /// 授权码生成类
    /// </summary>
    public class LicenseGenerator {
        public LicenseGenerator() { }

        /// <summary>
        /// 取主板序列号
        /// </summary>
        public string GetMotherboardSerialNo() {
            // Stays empty when the query returns no rows; with several rows, the last row's value
            // wins.
            string motherboardserialNo = string.Empty;
            ManagementObjectSearcher search = new ManagementObjectSearcher("Select * from Win32_BaseBoard");
            foreach (ManagementObject share in search.Get()) {
                // A null SerialNumber property makes ToString throw a NullReferenceException.
                motherboardserialNo = share["SerialNumber"].ToString().Trim();
            }
            return motherboardserialNo;
        }

        /// <summary>
        /// 获取CPU标识
        /// </summary>
        public string GetProcessorSerialNo() {
            string processorSerilNo = string.Empty;
            ManagementObjectSearcher search = new ManagementObjectSearcher("Select * from Win32_Processor");
            foreach (ManagementObject share in search.Get()) {
                // Not trimmed, unlike the baseboard serial, so any surrounding spaces reach the
                // system code.
                processorSerilNo = share["ProcessorID"].ToString();
            }
            return processorSerilNo;
        }

        /// <summary>
        ///  获取硬盘序列号 
        /// </summary>
        public string GetHarddiskSerialNo() {
            // Reads the volume serial of logical drive C:, not a physical disk serial; Get fetches
            // the instance and throws if it cannot be found.
            ManagementObject share = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
            share.Get();
            return share["VolumeSerialNumber"].ToString();
        }

        /// <summary>
        /// 计算机系统码
        /// </summary>
        public string GetSystemCode() {
            string motherboardSerialNo = this.GetMotherboardSerialNo();//获取主板序列号 
            string processorSerialNo = this.GetProcessorSerialNo();//取得cpu 序列号 
            string harddiskSerialNo = this.GetHarddiskSerialNo();//获取硬盘序列号 
            string motherboardPart = string.Empty;
            string processorPart = string.Empty;
            string harddiskPart = string.Empty;
            // Each part's length depends on how many identifiers are present: 4 characters when
            // all three are, 6 when two are, and 12 when only this one is, so a full code is 12
            // characters.
            if (!string.IsNullOrEmpty(motherboardSerialNo)) {
                if (!string.IsNullOrEmpty(processorSerialNo) && !string.IsNullOrEmpty(harddiskSerialNo)) {
                    // With all three present, a value shorter than 4 characters contributes
                    // nothing, because motherboardPart stays empty.
                    if (motherboardSerialNo.Length >= 4) {
                        // Remove(4) keeps the first four characters; for example, "ABCDEFG"
                        // becomes "ABCD", which the reversal below turns into "DCBA".
                        if (motherboardSerialNo.Length > 4)
                            motherboardPart = motherboardSerialNo.Remove(4);
                        else
                            motherboardPart = motherboardSerialNo;
                    }
                } else if (!string.IsNullOrEmpty(processorSerialNo) || !string.IsNullOrEmpty(harddiskSerialNo)) {
                    if (motherboardSerialNo.Length >= 6) {
                        if (motherboardSerialNo.Length > 6)
                            motherboardPart = motherboardSerialNo.Remove(6);
                        else
                            motherboardPart = motherboardSerialNo;
                    } else {
                        // Pads by appending a prefix of the value itself; for example, "ABCD" gets
                        // Remove(2) = "AB" appended, giving "ABCDAB".
                        motherboardPart = motherboardSerialNo + motherboardSerialNo.Remove(6 - motherboardSerialNo.Length);
                    }
                } else {
                    if (motherboardSerialNo.Length >= 12) {
                        if (motherboardSerialNo.Length > 12)
                            motherboardPart = motherboardSerialNo.Remove(12);
                        else
                            motherboardPart = motherboardSerialNo;
                    } else {
                        motherboardPart = motherboardSerialNo + motherboardSerialNo.Remove(12 - motherboardSerialNo.Length);
                    }
                }
                // Reverses the chosen part so the code does not show the serial's leading
                // characters in order.
                char[] c = motherboardPart.ToCharArray();
                Array.Reverse(c);
                motherboardPart = new string(c);
            }

            if (!string.IsNullOrEmpty(processorSerialNo)) {
                if (!string.IsNullOrEmpty(motherboardSerialNo) && !string.IsNullOrEmpty(harddiskSerialNo)) {
                    if (processorSerialNo.Length >= 4) {
                        if (processorSerialNo.Length > 4)
                            processorPart = processorSerialNo.Remove(4);
                        else
                            processorPart = processorSerialNo;
                    }
                } else if (!string.IsNullOrEmpty(motherboardSerialNo) || !string.IsNullOrEmpty(harddiskSerialNo)) {
                    if (processorSerialNo.Length >= 6) {
                        if (processorSerialNo.Length > 6)
                            processorPart = processorSerialNo.Remove(6);
                        else
                            processorPart = processorSerialNo;
                    } else {
                        processorPart = processorSerialNo + processorSerialNo.Remove(6 - processorSerialNo.Length);
                    }
                } else {
                    if (processorSerialNo.Length >= 12) {
                        if (processorSerialNo.Length > 12)
                            processorPart = processorSerialNo.Remove(12);
                        else
                            processorPart = processorSerialNo;
                    } else {
                        processorPart = processorSerialNo + processorSerialNo.Remove(12 - processorSerialNo.Length);
                    }
                }
                char[] c = processorPart.ToCharArray();
                Array.Reverse(c);
                processorPart = new string(c);
            }
            if (!string.IsNullOrEmpty(harddiskSerialNo)) {
                if (!string.IsNullOrEmpty(motherboardSerialNo) && !string.IsNullOrEmpty(processorSerialNo)) {
                    if (harddiskSerialNo.Length >= 4) {
                        if (harddiskSerialNo.Length > 4)
                            harddiskPart = harddiskSerialNo.Remove(4);
                        else
                            harddiskPart = harddiskSerialNo;
                    }
                } else if (!string.IsNullOrEmpty(motherboardSerialNo) || !string.IsNullOrEmpty(harddiskSerialNo)) {
                    if (harddiskSerialNo.Length >= 6) {
                        if (harddiskSerialNo.Length > 6)
                            harddiskPart = harddiskSerialNo.Remove(6);
                        else
                            harddiskPart = harddiskSerialNo;
                    } else {
                        harddiskPart = harddiskSerialNo + harddiskSerialNo.Remove(6 - harddiskSerialNo.Length);
                    }
                } else {
                    if (harddiskSerialNo.Length >= 12) {
                        if (harddiskSerialNo.Length > 12)
                            harddiskPart = harddiskSerialNo.Remove(12);
                        else
                            harddiskPart = harddiskSerialNo;
                    } else {
                        harddiskPart = processorSerialNo + processorSerialNo.Remove(12 - processorSerialNo.Length);
                    }
                }
                char[] c = harddiskPart.ToCharArray();
                Array.Reverse(c);
                harddiskPart = new string(c);
            }

            // Parts are joined in a fixed order (motherboard, processor, disk), and an empty part
            // adds nothing.
            string sysCode = motherboardPart + processorPart + harddiskPart;
            return sysCode;
        }

        /// <summary>
        /// Only harddiskSerialNo's ASCII bytes feed the result, and factor stays 1, so limitCode is
        /// always 52791. Each byte times 52791 is appended in decimal; for example, '1' (49) gives
        /// "2586759".
        /// </summary>
        public string GetLicenseKey(string motherboardSerialNo, string processorSerialNo, string harddiskSerialNo) {
            string licenseKey = string.Empty;
            int limitCode = 52791;
            byte[] c1 = System.Text.Encoding.ASCII.GetBytes(harddiskSerialNo);
            int factor = 1;
            foreach (byte b in c1) {

                limitCode = factor * limitCode;
                string z = (b * limitCode).ToString();
                licenseKey += z;
            }
            return licenseKey;
        }

        /// <summary>
        /// Bytes are taken in pairs. The first byte of a pair grows a running number and yields a
        /// string of at most five digits. The second adds one character, and each finished pair
        /// becomes one dash-terminated group.
        /// </summary>
        public string GetLicenseKey(string sysCode) {
            string LicenseKey = string.Empty;
            int limitCode = 52791;
            byte[] c1 = System.Text.Encoding.ASCII.GetBytes(sysCode);
            int factor = 1;

            string totalStr = string.Empty;
            bool isOdd = false;
            int tmp = 0;
            foreach (byte b in c1) {
                if (!isOdd) {
                    isOdd = true;
                    // Pre-increments factor and then multiplies it by the byte, so factor and
                    // limitCode grow across all pairs and can exceed the int range on long input.
                    // For example, a first byte '1' (49) gives factor 2*49=98.
                    factor = ++factor * b;
                    limitCode = factor + limitCode;
                    // Continuing the example, limitCode = 52791+98 = 52889, and 49+52889 = 52938,
                    // which the five-digit branch reverses to "83925".
                    totalStr = (b + limitCode).ToString();
                    if (totalStr.Length > 5) {
                        char[] c = totalStr.ToCharArray();
                        Array.Reverse(c);
                        // When the value has more than five digits, it is reversed and only the
                        // first five characters of the reversed string are kept.
                        totalStr = new string(c).Remove(5);
                    }
                    else if (totalStr.Length == 5) {
                        char[] c = totalStr.ToCharArray();
                        Array.Reverse(c);
                        totalStr = new string(c);
                    }
                } else {
                    isOdd = false;
                    // Reads the byte at index tmp, the number of completed pairs, not the current
                    // byte. If that byte is a digit, the next byte is used instead.
                    Char[] c = new ASCIIEncoding().GetChars(c1, tmp, 1);
                    string withChar = c.GetValue(0).ToString();
                    int result;
                    if (Int32.TryParse(withChar, out result)) {
                        c = new ASCIIEncoding().GetChars(c1, tmp + 1, 1);
                        withChar = c.GetValue(0).ToString();
                    }
                    // The insert position moves right by one for each pair, and Insert requires it
                    // not to exceed totalStr's length, which is at most five.
                    totalStr = totalStr.Insert(tmp, withChar);
                    LicenseKey += totalStr + "-";
                    tmp++;
                }
            }
            // Drops the trailing dash. With fewer than two bytes, no group is appended and
            // Remove(-1) throws; with an odd count, the last byte's group is discarded.
            LicenseKey = LicenseKey.Remove(LicenseKey.Length - 1);
            return LicenseKey;
        }
    }
}
