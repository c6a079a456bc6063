using FI_DataLib.Classes;

namespace FI_DataLib.Updation.Download
{
}
