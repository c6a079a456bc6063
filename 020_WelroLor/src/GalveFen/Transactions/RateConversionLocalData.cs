using TellaDex.Classes;

namespace GalveFen.Transactions
{
}
