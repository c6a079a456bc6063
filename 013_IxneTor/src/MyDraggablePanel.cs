using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxneTor
{
    public delegate void DeleteLabelContextMenuHandler(object sender, RoutedEventArgs e);

    public delegate void DeleteImageContextMenuHandler(object sender, RoutedEventArgs e);

    /// <summary>
    /// Designer element that the user moves with the left mouse button. On the design canvas it
    /// moves by Canvas.Left/Top; inside a group box, where the elements are placed by the Left/Top
    /// of their MyControlProperties (which set their Margin), it moves by those.
    /// </summary>
    public class MyDraggablePanel : Grid
    {
        /// <summary>
        /// 1 when the element is a footer title, saved as IsFooterTitle.
        /// </summary>
        public int isFooterTitle = 0;

        private bool _isDragging;
        private Point _lastPoint;

        public MyDraggablePanel()
        {
            this.MouseLeftButtonDown += MyDraggablePanel_MouseLeftButtonDown;
            this.MouseMove += MyDraggablePanel_MouseMove;
            this.MouseLeftButtonUp += MyDraggablePanel_MouseLeftButtonUp;
        }

        private void MyDraggablePanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UIElement parent = this.Parent as UIElement;
            if (parent == null)
            {
                return;
            }
            _isDragging = true;
            _lastPoint = e.GetPosition(parent);
            this.CaptureMouse();
            // The innermost element moves, not the group box around it.
            e.Handled = true;
        }

        private void MyDraggablePanel_MouseMove(object sender, MouseEventArgs e)
        {
            UIElement parent = this.Parent as UIElement;
            if (!_isDragging || parent == null)
            {
                return;
            }
            Point point = e.GetPosition(parent);
            double dx = point.X - _lastPoint.X;
            double dy = point.Y - _lastPoint.Y;
            _lastPoint = point;

            MyControlProperties properties = this.DataContext as MyControlProperties;
            if (parent is Canvas)
            {
                double left = Canvas.GetLeft(this);
                double top = Canvas.GetTop(this);
                Canvas.SetLeft(this, (double.IsNaN(left) ? 0 : left) + dx);
                Canvas.SetTop(this, (double.IsNaN(top) ? 0 : top) + dy);
            }
            else if (properties != null)
            {
                properties.Left += dx;
                properties.Top += dy;
            }
            else
            {
                this.Margin = new Thickness(this.Margin.Left + dx, this.Margin.Top + dy, this.Margin.Right, this.Margin.Bottom);
            }
        }

        private void MyDraggablePanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_isDragging)
            {
                _isDragging = false;
                this.ReleaseMouseCapture();
            }
        }
    }
}
