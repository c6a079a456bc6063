using BelveLin.Helpers;
using FI_TransDesigner;
using System;
using System.Data;
using System.IO.Ports;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Reads one weight from the weighing machine: the port settings come from
    /// dbo.WeighingMachineConfig (Port, BaudRate, Parity, DataBits, StopBits and the prefix and
    /// suffix lengths to cut off, as the module setup inserts them), then the text the machine
    /// sends is read into qtyStr. With no configuration, or when the port cannot be read, qtyStr
    /// stays empty (a weight of 0).
    /// </summary>
    public class SerialPortWeightMachineHelper
    {
        public SerialPortWeightData portdata = new SerialPortWeightData();
        public string qtyStr = string.Empty;

        public SerialPortWeightMachineHelper()
        {
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery("select top 1 * from dbo.WeighingMachineConfig");
            if (dt == null || dt.Rows.Count == 0)
                return;
            DataRow row = dt.Rows[0];
            portdata.PortName = row[0].ToString();
            portdata.BaudRate = Convert.ToInt32(row[1]);
            portdata.Parity = (Parity)Enum.Parse(typeof(Parity), row[2].ToString(), true);
            portdata.DataBits = Convert.ToInt32(row[3]);
            portdata.StopBits = (StopBits)Enum.Parse(typeof(StopBits), row[4].ToString(), true);
            portdata.PrefixRemoveLength = Convert.ToInt32(row[5]);
            portdata.SuffixRemoveLength = Convert.ToInt32(row[6]);
            try
            {
                using (var port = new SerialPort(portdata.PortName, portdata.BaudRate, portdata.Parity, portdata.DataBits, portdata.StopBits))
                {
                    port.Handshake = portdata.HandsShake;
                    port.ReadTimeout = 2000;
                    port.Open();
                    qtyStr = port.ReadLine().Trim();
                }
            }
            catch (Exception)
            {
                qtyStr = string.Empty;
            }
        }
    }
}
