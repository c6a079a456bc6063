/*
 * Lists three kinds of client users, numbered 1 to 3, so the default value 0 names no member.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum ClientType
    {
        [Description("LAN Users")]
        LAN = 1,
        [Description("Online Users")]
        Online = 2,
        [Description("Mobile Users")]
        Mobile = 3
    }
}
