using System.ComponentModel;

namespace CalveRel.Constants
{
    /// <summary>
    /// One master record (account, product, branch, voucher series...) as screens, combo boxes and
    /// trees bind to it. Every setter raises PropertyChanged.
    /// </summary>
    public class CommonMstData : INotifyPropertyChanged
    {
        private long id;
        private string name;
        private string code;
        private string alias;
        private string description;
        private long parentId;
        private long mstId;
        private int groupId;
        private MstType group = new MstType();
        private int typeId;
        private string typeIds;
        private string typeName;
        private int roleId;
        private int inactive;
        private bool selected;
        private string tag;
        private string voucherSeriesText;

        public CommonMstData()
        {
        }

        public CommonMstData(long id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public long Id { get { return id; } set { id = value; OnPropertyChanged(nameof(Id)); } }

        public string Name { get { return name; } set { name = value; OnPropertyChanged(nameof(Name)); } }

        public string Code { get { return code; } set { code = value; OnPropertyChanged(nameof(Code)); } }

        public string Alias { get { return alias; } set { alias = value; OnPropertyChanged(nameof(Alias)); } }

        public string Description { get { return description; } set { description = value; OnPropertyChanged(nameof(Description)); } }

        public long ParentId { get { return parentId; } set { parentId = value; OnPropertyChanged(nameof(ParentId)); } }

        public long MstId { get { return mstId; } set { mstId = value; OnPropertyChanged(nameof(MstId)); } }

        public int GroupId { get { return groupId; } set { groupId = value; OnPropertyChanged(nameof(GroupId)); } }

        public MstType Group { get { return group; } set { group = value; OnPropertyChanged(nameof(Group)); } }

        public int TypeId { get { return typeId; } set { typeId = value; OnPropertyChanged(nameof(TypeId)); } }

        /// <summary>Comma-separated type ids, for masters that belong to several types.</summary>
        public string TypeIds { get { return typeIds; } set { typeIds = value; OnPropertyChanged(nameof(TypeIds)); } }

        public string TypeName { get { return typeName; } set { typeName = value; OnPropertyChanged(nameof(TypeName)); } }

        public int RoleId { get { return roleId; } set { roleId = value; OnPropertyChanged(nameof(RoleId)); } }

        /// <summary>1 when the master is inactive, 0 when active.</summary>
        public int Inactive { get { return inactive; } set { inactive = value; OnPropertyChanged(nameof(Inactive)); } }

        public bool Selected { get { return selected; } set { selected = value; OnPropertyChanged(nameof(Selected)); } }

        public string Tag { get { return tag; } set { tag = value; OnPropertyChanged(nameof(Tag)); } }

        public string VoucherSeriesText { get { return voucherSeriesText; } set { voucherSeriesText = value; OnPropertyChanged(nameof(VoucherSeriesText)); } }

        /// <summary>
        /// The record as text is its id, as the stock rules that compare a master column with a
        /// number read it (the vehicle purchase voucher's VehicleModelId greater than
        /// PendingType.Separate's number).
        /// </summary>
        public override string ToString()
        {
            return Id.ToString();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
