
namespace FI_DataLib.Updation.Download
{
}
