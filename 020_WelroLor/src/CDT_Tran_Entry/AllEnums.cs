namespace CDT_Tran_Entry
{
}
