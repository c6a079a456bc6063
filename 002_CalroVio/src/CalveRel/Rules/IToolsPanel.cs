using System.Windows.Controls;

namespace CalveRel.Rules
{
    /// <summary>
    ///         Behaviors of the Tools Panel type
    /// </summary>
    public interface IToolsPanel
    {
        /// <summary>
        ///         The title of the Tools Work Area User Control.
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
