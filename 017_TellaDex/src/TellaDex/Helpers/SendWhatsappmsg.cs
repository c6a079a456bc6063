/*
 * Builds the descriptor for a hidden, bold, dark green "Whatsapp" image button, 80 wide. The ref
 * overload places it at the caller's counter and then advances that counter, as the other header
 * columns do.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows.Media;

namespace TellaDex.Helpers
{
   public struct SendWhatsappmsg
    {
        public TransColumnPropertiesData colData;
        public SendWhatsappmsg(ref int position, string address) : this(position++, address)
        {
        }

        public SendWhatsappmsg(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SendWhatsappmsg.ToString(),
                DataType = FDataTypes.ImageButton.ToString(),
                Position = position,
                Address = address,
                Width=80,
                ToolTip="Send Whatsapp Message",
                Caption="Whatsapp",
                IsHidden = true,
                Foreground = Colors.DarkGreen.ToString(),
                FontWeight = "Bold"
            };
        }
    }
}
