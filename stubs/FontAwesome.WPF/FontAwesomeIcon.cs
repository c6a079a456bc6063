// Stand-in for FontAwesome.WPF's FontAwesomeIcon: only the icons the code names.
namespace FontAwesome.WPF
{
    public enum FontAwesomeIcon
    {
        None,
        Close,
        Question,
        QuestionCircle,
        Star,
        WindowMaximize,
        WindowMinimize,
        WindowRestore
    }
}
