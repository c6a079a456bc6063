namespace FI_DataLib.ExportingData.Local
{
}
