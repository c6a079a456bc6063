using System.Windows.Controls;
using System.Windows;

namespace CalveRel.Rules
{
    /// <summary>
    ///         Behaviors of the Transaction panel type.
    /// </summary>
    public interface ITransactionPanel
    {
        /// <summary>
        ///         The title of the Transaction Work Area User Control.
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


    /// <summary>
    ///         Behaviors of the Transaction panel type.
    /// </summary>
    public interface ITransactionPanelNew
    {
        /// <summary>
        ///         The title of the Transaction Work Area User Control.
        /// </summary>
        TextBlock TitleLabel { get; set; }

        /// <summary>
        /// Unlike ITransactionPanel, this contract exposes the minimize and help buttons so the
        /// host can wire them up directly.
        /// </summary>
        Button MinimizeButton { get; set; }

        /// <summary>
        /// Gets or sets the value that whether the window is minimized or restored.
        /// </summary>
        bool IsWindowMinimized { get; set; }

        /// <summary>
        ///         Content Host Panel
        /// </summary>
        Panel ContentPanel { get; set; }

        /// <summary>
        ///         Help Button
        /// </summary>
        Button HelpButton{ get; set; }
    }
}
