/*
 * Holds four mutable public fields, two long ids and two ints, with no behavior.
 */
namespace FI_TransDesigner.Helpers
{
	public class GenPendingData
	{
		public long PendingId;
		public int RNo;
		public int PendingType;
		public long TransId;
	}
}
