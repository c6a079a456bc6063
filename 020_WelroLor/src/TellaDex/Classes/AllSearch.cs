using System.Security.Cryptography.X509Certificates;

namespace TellaDex.Classes
{
}
