/*
 * Assigns explicit numbers to most members, leaving 101 and 104 to 199 unused, with Description
 * text on those up to 211. Column and Function carry no number, so C# gives each one more than the
 * member before it.
 */
using System;
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum FToolMstTypes
    {
        [Description("Functions")]
        Functions = 100,

        [Description("Columns")]
        Columns = 102,

        [Description("Inbound Columns")]
        InboundColumns = 103,


        [Description("Pending Types")]
        PendingTypes = 200,

        [Description("Dependency Columns")]
        DependencyColumns = 201,

        [Description("Pendings Getting Query")]
        PendingsGettingQuery = 202,

        [Description("Pendings Filling Query")]
        PendingsFillingQuery = 203,

        [Description("Pending Setoff Postings")]
        PendingSetoffPostings = 204,

        [Description("Button Filling Query")]
        ButtonFillingQuery = 205,

        [Description("Button Action Names")]
        ButtonActionNames = 206,

        [Description("Popup Button Names")]
        PopupButtonNames = 207,

        [Description("Procedures")]
        Procedures = 208,

        [Description("Popup Button Getting Query")]
        PopupButtonGettingQuery = 209,

        [Description("Popup Button Filling Query")]
        PopupButtonFillingQuery = 210,

        [Description("Report Button Action")]
        ReportButtonAction = 211,

        // Named by the setup and release-update parts.
        Column,
        /// <summary>
        /// Column takes 212 and Function 213, following ReportButtonAction at 211, and
        /// FPopupButtonName continues explicitly at 214. A member inserted before Column would
        /// shift both, and Function would then share 214.
        /// </summary>
        Function,
        // Named by callers in the other parts.
        FPopupButtonName = 214,
        FusilColumnType = 215,
        PendingSetoffs = 216,
        PendingTypeList = 217
    }
}
