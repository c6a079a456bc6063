using TellaDex.Classes;
using WelroLor.Transactions;

namespace WelroLor.Transactions
{
}
