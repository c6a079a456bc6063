using System.Windows.Controls;

namespace CalveRel.Rules
{
    /// <summary>
    ///         Tool behaviors to defines the behaviors of the Tools like Configure, Validate, etc.
    /// </summary>
    public interface ITools
    {
        /// <summary>
        ///         Save Tool
        /// </summary>
        int Save();

        /// <summary>
        ///         Configure Tool
        /// </summary>
        bool Configure();

        /// <summary>
        ///         Valid Tool
        /// </summary>
        bool Valid();

        /// <summary>
        ///         Refresh Tool
        /// </summary>
        void Refresh();

        /// <summary>
        ///         Clear Tool
        /// </summary>
        void Clear();
    }
}
