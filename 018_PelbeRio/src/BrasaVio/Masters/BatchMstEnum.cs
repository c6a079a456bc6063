/*
 * One enum whose 14 members are numbered implicitly, from BatchNo = 0 to ExpiryDate = 13.
 */
namespace BrasaVio.Masters
{
    public enum BatchMstEnum { BatchNo, ProductId, CF, CasePRate, PiecePRate, PDiscRate, PDiscPerPiece, CaseSRate, PieceSRate, SDiscRate, SDiscPerPiece, PieceMRP, MFGDate, ExpiryDate }

    
}
