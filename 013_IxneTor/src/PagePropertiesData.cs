/*
 * Holds the page size and margin values the designer binds to. Height starts at 1054 and Width at
 * 850. The plain margins Left, Top, Right and Bottom store their ints without raising
 * PropertyChanged. Height, Width and the four BL values notify through FiredProperty. A binding to
 * one of the four silent margins does not refresh when code changes it.
 */
namespace IxneTor
{
    /// <summary>
    /// This class holds the data related to Page properties
    /// </summary>
    public class PagePropertiesData : System.ComponentModel.INotifyPropertyChanged
    {

        double _height = 1054;
        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
                FiredProperty("Height");
            }
        }
        double _width = 850;
        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                FiredProperty("Width");
            }
        }
        /// <summary>
        /// The Left, Top, Right and Bottom setters only store; listeners see a new value only when
        /// they read it again.
        /// </summary>
        int left = 0;
        public int Left
        {
            get
            {
                return left;
            }
            set
            {
                left = value;
            }
        }
        int top = 0;
        public int Top
        {
            get
            {
                return top;
            }
            set
            {
                top = value;
            }
        }
        int right = 0;
        public int Right
        {
            get
            {
                return right;
            }
            set
            {
                right = value;
            }
        }
        int bottom = 0;
        public int Bottom
        {
            get
            {
                return bottom;
            }
            set
            {
                bottom = value;
            }
        }
        /// <summary>
        /// The BL values start at 0 and do notify, unlike the plain margins above.
        /// </summary>
        int blLeft = 0;
        public int BLLeft
        {
            get
            {
                return blLeft;
            }
            set
            {
                blLeft = value;
                FiredProperty("BLLeft");
            }
        }
        int blTop = 0;
        public int BLTop
        {
            get
            {
                return blTop;
            }
            set
            {
                blTop = value;
                FiredProperty("BLTop");
            }
        }
        int blRight = 0;
        public int BLRight
        {
            get
            {
                return blRight;
            }
            set
            {
                blRight = value;
                FiredProperty("BLRight");
            }
        }
        int blBottom = 0;
        public int BLBottom
        {
            get
            {
                return blBottom;
            }
            set
            {
                blBottom = value;
                FiredProperty("BLBottom");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only with a handler attached and a non-empty name; no values are
        /// derived or repaired here.
        /// </summary>
        private void FiredProperty(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
