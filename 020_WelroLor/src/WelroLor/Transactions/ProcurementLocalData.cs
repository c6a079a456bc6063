using TellaDex.Classes;
using WelroLor.Transactions;
using CalroVio.Classes;
using TellaDex.Global;

namespace WelroLor.Transactions
{
}
