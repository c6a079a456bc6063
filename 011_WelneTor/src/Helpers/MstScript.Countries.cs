/*
 * Builds the text of a SQL script that seeds country rows into dbo.Mst, with one guarded insert
 * block for each entry of a hard-coded table. Each entry pairs an MstIdsEnum member with a
 * two-letter code and an upper-case name. The member's numeric value becomes MstId,
 * GetEnumDescription of the member becomes Name, and the two strings fill Code and Description.
 * Date and time are read once before the loop, so every row in one script shares the same
 * CreatedDate and CreatedTime. Each block checks MstId with IF NOT EXISTS first, so running the
 * returned script again adds only rows whose id is missing.
 */
using System;
using System.Text;
using System.Xml.XPath;
using CalroVio.Enums;

namespace WelneTor.Helpers
{
    public partial struct MstScript
    {
        /// <summary>
        /// Gets the country script.
        /// </summary>
        /// <returns>the script.</returns>
        public string GetCountryScript()
        {
            // Collects one formatted block per table entry. The verbatim format string starts with
            // a line break, and AppendLine adds another after each block, so blocks in the output
            // are separated by line breaks. If the table were empty, the method would return an
            // empty string.
            var data=new System.Text.StringBuilder();
            // The value from GetDateYYYYmmDD fills the CreatedDate column (placeholder {5})
            // below.
            var date=GetDateYYYYmmDD();
            // Fills the CreatedTime column (placeholder {6}). Both date and time are placed
            // between single quotes exactly as these helpers return them, with no further
            // formatting here. The text they produce must therefore already be in a shape the
            // target columns accept. Reading both values once, outside the loop, keeps every row
            // of a single script stamped alike.
            var time=GetTimeByTimeFormat();

            // Each tuple carries three values. Item1 supplies the numeric MstId and, through
            // GetEnumDescription, the Name column. Item2 is written verbatim to Code, and Item3 is
            // written verbatim to Description. Code is not derived from the enum member's name:
            // the Guatemala entry uses member Country_GUATEMALA with code "GT". Array order is the
            // order of blocks in the script. Names are written between single quotes as they
            // stand, so an added name must not contain a quote character. If two entries shared
            // one numeric enum value, the second block would find the id present and insert
            // nothing.
            System.Tuple<MstIdsEnum, string, string>[] country = {
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AC,"AC","ASCENSION ISLAND"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AD,"AD","ANDOZRA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AE,"AE","UNITED ARAB EMIRATES"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AG,"AG","ANTIGUA AND BARBUDA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AI,"AI","ANGUILLA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AL,"AL","ALBANIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AM,"AM","ARMENIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AN,"AN","NETHERLANDS ANTILLES"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AO,"AO","ANGOLA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AQ,"AQ","ANTARCTICA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AR,"AR","ARGENTINA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AS,"AS","AMERICAN SAMOA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AT,"AT","AUSTRIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AU,"AU","AUSTRALIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AW,"AW","ARUBA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AX,"AX","ALAND ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.AZ,"AZ","AZERBAIJAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BA,"BA","BOSNIA AND HERZEGOVINA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BB,"BB","BARBADOS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BD,"BD","BANGLADESH"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BE,"BE","BELGIUM"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BF,"BF","BURKINA FASO"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BG,"BG","BULGARIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BH,"BH","BAHRAIN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BI,"BI","BURUNDI"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BJ,"BJ","BENIN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BM,"BM","BERMUDA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BN,"BN","BRUNEI DARUSSALAM"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BO,"BO","BOLIVIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BR,"BR","BRAZIL"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BS,"BS","BAHAMAS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BT,"BT","BHUTAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BV,"BV","BOUVET ISLAND"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BW,"BW","BOTSWANA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BY,"BY","BELARUS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.BZ,"BZ","BELIZE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CA,"CA","CANADA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CC,"CC","COCOS (KEELING) ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CD,"CD","CONGO, DEMOCRATIC REPUBLIC"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CF,"CF","CENTRAL AFRICAN REPUBLIC"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CG,"CG","CONGO"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CH,"CH","SWITZERLAND"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CI,"CI","COTE DIVOIRE (IVORY COAST)"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CK,"CK","COOK ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CL,"CL","CHILE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CM,"CM","CAMEROON"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CN,"CN","CHINA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CO,"CO","COLOMBIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CR,"CR","COSTA RICA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CS,"CS","CZECHOSLOVAKIA (FORMER)"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CU,"CU","CUBA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CV,"CV","CAPE VERDE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CX,"CX","CHRISTMAS ISLAND"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CY,"CY","CYPRUS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.CZ,"CZ","CZECH REPUBLIC"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.DE,"DE","GERMANY"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.DJ,"DJ","DJIBOUTI"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.DK,"DK","DENMARK"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.DM,"DM","DOMINICA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.DO,"DO","DOMINICAN REPUBLIC"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.DZ,"DZ","ALGERIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.EC,"EC","ECUADOR"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.EE,"EE","ESTONIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.EG,"EG","EGYPT"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.EH,"EH","WESTERN SAHARA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.ER,"ER","ERITREA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.ES,"ES","SPAIN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.ET,"ET","ETHIOPIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.EU,"EU","EUROPEAN UNION"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.FI,"FI","FINLAND"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.FJ,"FJ","FIJI"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.FK,"FK","FALKLAND ISLANDS (MALVINAS)"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.FM,"FM","MICRONESIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.FO,"FO","FAROE ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.FR,"FR","FRANCE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.FX,"FX","FRANCE, METROPOLITAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GA,"GA","GABON"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GB,"GB","GREAT BRITAIN (UK)"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GD,"GD","GRENADA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GE,"GE","GEORGIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GF,"GF","FRENCH GUIANA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GG,"GG","GUERNSEY"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GH,"GH","GHANA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GI,"GI","GIBRALTAR"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GL,"GL","GREENLAND"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GM,"GM","GAMBIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GN,"GN","GUINEA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GP,"GP","GUADELOUPE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GQ,"GQ","EQUATORIAL GUINEA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GR,"GR","GREECE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GS,"GS","S. GEORGIA AND S. SANDWICH ISLS."),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.Country_GUATEMALA,"GT","GUATEMALA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GU,"GU","GUAM"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GW,"GW","GUINEA BISSAU"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.GY,"GY","GUYANA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.HK,"HK","HONG KONG"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.HM,"HM","HEARD AND MCDONALD ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.HN,"HN","HONDURAS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.HR,"HR","CROATIA (HRVATSKA)"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.HT,"HT","HAITI"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.HU,"HU","HUNGARY"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.ID,"ID","INDONESIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.IE,"IE","IRELAND"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.IL,"IL","ISRAEL"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.IM,"IM","ISLE OF MAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.IN,"IN","INDIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.IO,"IO","BRITISH INDIAN OCEAN TERRITORY"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.IQ,"IQ","IRAQ"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.IR,"IR","IRAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.IS,"IS","ICELAND"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.IT,"IT","ITALY"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.JE,"JE","JERSEY"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.JM,"JM","JAMAICA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.JO,"JO","JORDAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.JP,"JP","JAPAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.KE,"KE","KENYA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.KG,"KG","KYRGYZSTAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.KH,"KH","CAMBODIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.KI,"KI","KIRIBATI"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.KM,"KM","COMOROS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.KN,"KN","SAINT KITTS AND NEVIS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.KP,"KP","NORTH KOREA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.KR,"KR","SOUTH KOREA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.KW,"KW","KUWAIT"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.KY,"KY","CAYMAN ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.KZ,"KZ","KAZAKHSTAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.LA,"LA","LAOS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.LB,"LB","LEBANON"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.LC,"LC","SAINT LUCIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.LI,"LI","LIECHTENSTEIN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.LK,"LK","SRI LANKA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.LR,"LR","LIBERIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.LS,"LS","LESOTHO"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.LT,"LT","LITHUANIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.LU,"LU","LUXEMBOURG"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.LV,"LV","LATVIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.LY,"LY","LIBYA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MA,"MA","MOROCCO"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MC,"MC","MONACO"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MD,"MD","MOLDOVA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.ME,"ME","MONTENEGRO"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MG,"MG","MADAGASCAR"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MH,"MH","MARSHALL ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MK,"MK","F.Y.R.O.M. (MACEDONIA)"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.ML,"ML","MALI"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MM,"MM","MYANMAR"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MN,"MN","MONGOLIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MO,"MO","MACAU"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MP,"MP","NORTHERN MARIANA ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MQ,"MQ","MARTINIQUE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MR,"MR","MAURITANIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MS,"MS","MONTSEZRAT"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MT,"MT","MALTA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MU,"MU","MAURITIUS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MV,"MV","MALDIVES"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MW,"MW","MALAWI"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MX,"MX","MEXICO"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MY,"MY","MALAYSIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.MZ,"MZ","MOZAMBIQUE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NA,"NA","NAMIBIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NC,"NC","NEW CALEDONIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NE,"NE","NIGER"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NF,"NF","NORFOLK ISLAND"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NG,"NG","NIGERIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NI,"NI","NICARAGUA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NL,"NL","NETHERLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NO,"NO","NORWAY"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NP,"NP","NEPAL"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NR,"NR","NAURU"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NT,"NT","NEUTRAL ZONE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NU,"NU","NIUE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.NZ,"NZ","NEW ZEALAND (AOTEAROA)"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.OM,"OM","OMAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PA,"PA","PANAMA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PE,"PE","PERU"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PF,"PF","FRENCH POLYNESIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PG,"PG","PAPUA NEW GUINEA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PH,"PH","PHILIPPINES"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PK,"PK","PAKISTAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PL,"PL","POLAND"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PM,"PM","ST. PIERRE AND MIQUELON"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PN,"PN","PITCAIRN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PR,"PR","PUERTO RICO"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PS,"PS","PALESTINIAN TERRITORY, OCCUPIED"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PT,"PT","PORTUGAL"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PW,"PW","PALAU"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.PY,"PY","PARAGUAY"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.QA,"QA","QATAR"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.RE,"RE","REUNION"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.RO,"RO","ROMANIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.RS,"RS","SERBIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.RU,"RU","RUSSIAN FEDERATION"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.RW,"RW","RWANDA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SA,"SA","SAUDI ARABIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SB,"SB","SOLOMON ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SC,"SC","SEYCHELLES"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SD,"SD","SUDAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SE,"SE","SWEDEN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SG,"SG","SINGAPORE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SH,"SH","ST. HELENA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SI,"SI","SLOVENIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SJ,"SJ","SVALBARD & JAN MAYEN ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SK,"SK","SLOVAK REPUBLIC"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SL,"SL","SIEZRA LEONE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SM,"SM","SAN MARINO"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SN,"SN","SENEGAL"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SO,"SO","SOMALIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SR,"SR","SURINAME"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.ST,"ST","SAO TOME AND PRINCIPE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SU,"SU","USSR (FORMER)"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SV,"SV","EL SALVADOR"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SY,"SY","SYRIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.SZ,"SZ","SWAZILAND"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TC,"TC","TURKS AND CAICOS ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TD,"TD","CHAD"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TF,"TF","FRENCH SOUTHERN TERRITORIES"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TG,"TG","TOGO"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TH,"TH","THAILAND"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TJ,"TJ","TAJIKISTAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TK,"TK","TOKELAU"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TM,"TM","TURKMENISTAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TN,"TN","TUNISIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TO,"TO","TONGA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TP,"TP","EAST TIMOR"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TR,"TR","TURKEY"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TT,"TT","TRINIDAD AND TOBAGO"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TV,"TV","TUVALU"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TW,"TW","TAIWAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.TZ,"TZ","TANZANIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.UA,"UA","UKRAINE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.UG,"UG","UGANDA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.UK,"UK","UNITED KINGDOM"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.UM,"UM","US MINOR OUTLYING ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.US,"US","UNITED STATES"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.UY,"UY","URUGUAY"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.UZ,"UZ","UZBEKISTAN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.VA,"VA","VATICAN CITY STATE (HOLY SEE)"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.VC,"VC","SAINT VINCENT & THE GRENADINES"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.VE,"VE","VENEZUELA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.VG,"VG","BRITISH VIRGIN ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.VI,"VI","VIRGIN ISLANDS (U.S.)"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.VN,"VN","VIET NAM"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.VU,"VU","VANUATU"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.WF,"WF","WALLIS AND FUTUNA ISLANDS"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.WS,"WS","SAMOA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.YE,"YE","YEMEN"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.YT,"YT","MAYOTTE"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.YU,"YU","SERBIA AND MONTENEGRO (FORMER)"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.ZA,"ZA","SOUTH AFRICA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.ZM,"ZM","ZAMBIA"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.ZR,"ZR","(ZAIRE) SEE CD CONGO, DEMOCRATIC REPUBLIC"),
                new System.Tuple<MstIdsEnum, string, string>(MstIdsEnum.ZW,"ZW","ZIMBABWE")
            };
            // Walks the table in array order and appends exactly one block per entry. There is no
            // filtering or de-duplication on this side; duplicates are handled only by the SQL
            // existence check when the script runs.
            foreach (var item in country)
            {
                // Placeholders {0} and {1} both receive Convert.ToInt64(item.Item1), the enum
                // member's underlying numeric value. The row that is checked for is therefore the
                // same row that gets inserted. TypeId and RoleId are fixed at 1970 and UserId at 1
                // for every row. For example, if MstIdsEnum.AE had value N, the block would read
                // "IF NOT EXISTS (SELECT MstId FROM dbo.Mst WHERE MstId = N) ... VALUES (N,
                // '<description of AE>', 1970, 'AE', 'UNITED ARAB EMIRATES', 1970, 1, '<date>',
                // '<time>')". Any literal brace added to this SQL text must be doubled, or
                // string.Format will throw.
                data.AppendLine(string.Format(@"
            IF NOT EXISTS (SELECT MstId FROM dbo.Mst WHERE MstId = {0})
            BEGIN
                INSERT INTO dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) 
                VALUES ({1}, '{2}', 1970, '{3}', '{4}', 1970, 1, '{5}', '{6}')
            END", Convert.ToInt64(item.Item1), Convert.ToInt64(item.Item1), GetEnumDescription(item.Item1), item.Item2, item.Item3, date,time));
            }
            // Returns the whole script as one string without executing anything. Each IF ... BEGIN
            // ... END block stands alone, with no batch separators between them, so the caller can
            // run the text as a single batch. Every block then inserts or skips its own row
            // independently of the others.
            return data.ToString();
        }
    }
}
