using TellaDex.Classes;

namespace GarbeVik.Reports.Data
{
}
