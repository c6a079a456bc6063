using System.Windows.Controls;
using System.Windows;

namespace CalveRel.Rules
{
    /// <summary>
    ///         Behaviors of the Master panel type.
    /// </summary>
    public interface IMasterPanel
    {
        /// <summary>
        ///         The title of the Master Work Area User Control.
        /// </summary>
        TextBlock TitleLabel { get; set; }

        /// <summary>
        /// Gets or sets the value that whether the window is minimized or restored.
        /// </summary>
        bool IsWindowMinimized { get; set; }

        /// <summary>
        ///         Content Host Panel
        /// </summary>
        Panel ContentPanel { get; set; }


    }
}
