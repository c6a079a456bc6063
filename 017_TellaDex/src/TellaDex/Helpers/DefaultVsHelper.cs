namespace TellaDex.Helpers
{
    /// <summary>
    /// Maps a menu entry id to the voucher-series code that entry starts with by default. The
    /// struct holds no state, so a default instance can be used directly.
    /// </summary>
    public struct DefaultVSHelper
    {
        /// <summary>
        /// Returns an empty string for any id not listed below, so callers must treat empty as "no
        /// default series" rather than as a valid code.
        /// </summary>
        public string GetDefaultVoucherSeries(int menuItemId)
        {
            // Starting from empty means an unmatched id falls through the switch without a default
            // branch and still returns a defined value, never null.
            string str = string.Empty;
            // Case order has no effect; each id appears once, and C# rejects a duplicate case
            // label at compile time, so a new id must not reuse an existing one.
            switch (menuItemId)
            {
                // Ids in this table are not grouped by value or by code, so look up an id by
                // searching rather than by position.
                case 1192:
                    str = "SP";
                    break;
                case 1189:
                    str = "EXR";
                    break;
                case 1675:
                    str = "LPD";
                    break;
                case 1222:
                    str = "SPM";
                    break;
                case 2002:
                    str = "PRT";
                    break;
                case 2003:
                    str = "PPT";
                    break;
                case 2004:
                    str = "CR";
                    break;
                case 2005:
                    str = "CP";
                    break;
                case 2008:
                    str = "BR";
                    break;
                case 2009:
                    str = "BP";
                    break;
                case 2012:
                    str = "BE";
                    break;
                case 2013:
                    str = "BEM";
                    break;
                case 2014:
                    str = "BI";
                    break;
                case 2015:
                    str = "BIM";
                    break;
                case 2016:
                    str = "JE";
                    break;
                case 2018:
                    str = "CE";
                    break;
                case 2060:
                    str = "CLE";
                    break;
                case 2022:
                    str = "DN";
                    break;
                case 2024:
                    str = "CN";
                    break;
                case 2025:
                    str = "PSPRT";
                    break;
                case 2028:
                    str = "OB";
                    break;
                case 2029:
                    str = "OLP";
                    break;
                case 2030:
                    str = "BRS";
                    break;
                case 2032:
                    str = "BWOB";
                    break;
                case 2034:
                    str = "EXF";
                    break;
                case 2036:
                    str = "DPC";
                    break;
                case 2038:
                    str = "CRTC";
                    break;
                case 2039:
                    str = "RPS";
                    break;
                case 2041:
                    str = "OS";
                    break;
                case 2042:
                    // Several ids share one code, for example 2042, 2283, 2352 and 2573 all give
                    // "EX", so a code does not identify the menu entry it came from.
                    str = "EX";
                    break;
                case 2043:
                    str = "SH";
                    break;
                case 2044:
                    str = "IC";
                    break;
                case 2045:
                    str = "SRAIC";
                    break;
                case 2046:
                    str = "ST";
                    break;
                case 2048:
                    str = "SC";
                    break;
                case 2049:
                    str = "PA";
                    break;
                case 2050:
                    str = "SHA";
                    break;
                case 2052:
                    str = "EXA";
                    break;
                case 2054:
                    str = "STPL";
                    break;
                case 2056:
                    str = "PSC";
                    break;
                case 2059:
                    str = "PSE";
                    break;
                case 2061:
                    str = "STA";
                    break;
                case 2077:
                    str = "PRQ";
                    break;
                case 2079:
                    str = "PRQC";
                    break;
                case 2083:
                    str = "PP";
                    break;
                case 2084:
                    str = "PI";
                    break;
                case 2086:
                    str = "PO";
                    break;
                case 2087:
                    str = "POA";
                    break;
                case 2088:
                    str = "MR";
                    break;
                case 2090:
                    str = "PV";
                    break;
                case 2092:
                    str = "POC";
                    break;
                case 2094:
                    str = "MRT";
                    break;
                case 2096:
                    str = "PR";
                    break;
                case 2098:
                    str = "DIL";
                    break;
                case 2100:
                    str = "DPP";
                    break;
                case 2102:
                    str = "PVDR";
                    break;
                case 2104:
                    str = "RSHO";
                    break;
                case 2106:
                    str = "RSRB";
                    break;
                case 2108:
                    str = "PRRS";
                    break;
                case 2114:
                    str = "TS";
                    break;
                case 2116:
                    str = "CFI";
                    break;
                case 2123:
                    str = "PS";
                    break;
                case 2126:
                    str = "SO";
                    break;
                case 2127:
                    str = "LS";
                    break;
                case 2128:
                    str = "DL";
                    break;
                case 2130:
                    str = "SI";
                    break;
                case 2131:
                    str = "POS";
                    break;
                case 2132:
                    str = "SOC";
                    break;
                case 2134:
                    str = "DR";
                    break;
                case 2136:
                    str = "SR";
                    break;
                case 2137:
                    str = "POSRT";
                    break;
                case 2138:
                    str = "RS";
                    break;
                case 2141:
                    str = "ODE";
                    break;
                case 2151:
                    str = "SINI";
                    break;
                case 2154:
                    str = "RP";
                    break;
                case 2156:
                    str = "SRP";
                    break;
                case 2197:
                    str = "STR";
                    break;
                case 2198:
                    str = "ASTR";
                    break;
                case 2258:
                    str = "SPS";
                    break;
                case 2259:
                    str = "MI";
                    break;
                case 2161:
                    str = "MCS";
                    break;
                case 2171:
                    str = "ASI";
                    break;
                case 2282:
                    str = "ASW";
                    break;
                case 2283:
                    str = "EX";
                    break;
                case 2285:
                    str = "CSW";
                    break;
                case 2286:
                    str = "REX";
                    break;
                case 2292:
                    str = "OS";
                    break;
                case 2293:
                    str = "EXP";
                    break;
                case 2294:
                    str = "SH";
                    break;
                case 2296:
                    str = "ST";
                    break;
                case 2298:
                    str = "STB";
                    break;
                case 2299:
                    str = "SRB";
                    break;
                case 2300:
                    str = "SA";
                    break;
                case 2305:
                    str = "MR";
                    break;
                case 2307:
                    str = "PV";
                    break;
                case 2310:
                    str = "PR";
                    break;
                case 2316:
                    str = "PP";
                    break;
                // 2316 and 2317 are adjacent ids that both give "PP"; 2083, 2358 and 2400 give it
                // too.
                case 2317:
                    str = "PP";
                    break;
                case 2319:
                    str = "MI";
                    break;
                case 2321:
                    str = "SE";
                    break;
                case 2323:
                    str = "MR";
                    break;
                case 2331:
                    str = "SO";
                    break;
                case 2335:
                    str = "SI";
                    break;
                case 2339:
                    str = "SOC";
                    break;
                case 2343:
                    str = "SR";
                    break;
                case 2414:
                    str = "MBR";
                    break;
                case 2479:
                    str = "ISTI";
                    break;
                case 2480:
                    str = "IST";
                    break;
                case 2481:
                    str = "IOP";
                    break;
                case 2482:
                    str = "IMR";
                    break;
                case 2484:
                    str = "IPV";
                    break;
                case 2487:
                    str = "IVS";
                    break;
                case 2489:
                    str = "ICR";
                    break;
                case 2492:
                    str = "ISI";
                    break;
                case 2496:
                    str = "ISR";
                    break;
                case 2501:
                    str = "FSI";
                    break;
                case 2507:
                    str = "OS";
                    break;
                case 2510:
                    str = "ST";
                    break;
                case 2512:
                    str = "RSAD";
                    break;
                case 2514:
                    str = "PSC";
                    break;
                case 2516:
                    str = "RBSI";
                    break;
                case 2518:
                    str = "RBSR";
                    break;
                case 2506:
                    str = "PV";
                    break;
                case 2524:
                    str = "PRT";
                    break;
                case 2502:
                    str = "RSI";
                    break;
                case 2532:
                    str = "POS";
                    break;
                case 2534:
                    str = "POSRT";
                    break;
                case 2191:
                    str = "RP";
                    break;
                case 2195:
                    str = "SS";
                    break;
                case 2400:
                    str = "PP";
                    break;
                case 2401:
                    str = "PO";
                    break;
                case 2402:
                    str = "MIAPO";
                    break;
                case 2404:
                    str = "MI";
                    break;
                case 2405:
                    str = "MRAPO";
                    break;
                case 2407:
                    str = "CPO";
                    break;
                case 2408:
                    str = "CMI";
                    break;
                case 2410:
                    str = "ASRTI";
                    break;
                case 2412:
                    str = "ASRFG";
                    break;
                case 2415:
                    str = "SA";
                    break;
                case 2541:
                    str = "CB";
                    break;
                case 2543:
                    str = "BTC";
                    break;
                case 2552:
                    str = "GP";
                    break;
                case 2553:
                    str = "LR";
                    break;
                case 2555:
                    str = "TC";
                    break;
                case 2557:
                    str = "RH";
                    break;
                case 2559:
                    str = "LAU";
                    break;
                case 2561:
                    str = "OS";
                    break;
                case 2564:
                    str = "GR";
                    break;
                case 2565:
                    str = "SMPV";
                    break;
                case 2566:
                    str = "PA";
                    break;
                case 2568:
                    str = "POS";
                    break;
                case 2569:
                    str = "POSRT";
                    break;
                case 2571:
                    str = "SMPR";
                    break;
                case 2572:
                    str = "GRR";
                    break;
                case 2573:
                    str = "EX";
                    break;
                case 2574:
                    str = "SH";
                    break;
                case 2576:
                    str = "STO";
                    break;
                case 2577:
                    str = "STI";
                    break;
                case 2578:
                    str = "PSC";
                    break;
                case 2591:
                    str = "VIN";
                    break;
                case 2593:
                    str = "VO";
                    break;
                case 2603:
                    str = "AFS";
                    break;
                case 2606:
                    str = "CTT";
                    break;
                case 2607:
                    str = "TTT";
                    break;
                case 2608:
                    str = "ABT";
                    break;
                case 2609:
                    str = "AGC";
                    break;
                case 2617:
                    str = "AMS";
                    break;
                case 2619:
                    str = "AETT";
                    break;
                case 2621:
                    str = "SRF";
                    break;
                case 2622:
                    str = "SA";
                    break;
                case 2624:
                    str = "EFC";
                    break;
                case 2626:
                    str = "FC";
                    break;
                case 2628:
                    str = "SMI";
                    break;
                case 2630:
                    str = "SCT";
                    break;
                case 2631:
                    str = "ITC";
                    break;
                case 2632:
                    str = "FCAN";
                    break;
                case 2633:
                    str = "IBF";
                    break;
                case 2634:
                    str = "SST";
                    break;
                case 2638:
                    str = "NB";
                    break;
                case 2651:
                    str = "SFAD";
                    break;
                case 2654:
                    str = "SAD";
                    break;
                case 2655:
                    str = "SAP";
                    break;
                case 2658:
                    str = "EWA";
                    break;
                case 2666:
                    str = "IHT";
                    break;
                case 2668:
                    str = "SWGE";
                    break;
                case 2670:
                    str = "SWE";
                    break;
                case 2671:
                    str = "MS";
                    break;
                case 2673:
                    str = "BIS";
                    break;
                case 2674:
                    str = "BRS";
                    break;
                // Ids in the 2000000 range sit among the four-digit ids in the same switch; the
                // int parameter holds them without overflow.
                case 2000102:
                    str = "EQ";
                    break;
                case 2000103:
                    str = "AS";
                    break;
                case 2000104:
                    str = "ADM";
                    break;
                case 2000106:
                    str = "FC";
                    break;
                case 2702:
                    str = "EOI";
                    break;
                case 2706:
                    str = "ERS";
                    break;
                case 2705:
                    str = "AEP";
                    break;
                case 2721:
                    str = "EDA";
                    break;
                case 2722:
                    str = "EPA";
                    break;
                case 2726:
                    str = "GPS";
                    break;
                case 2727:
                    str = "GPSB";
                    break;
                case 2728:
                    str = "OTA";
                    break;
                case 2729:
                    str = "UHT";
                    break;
                case 2730:
                    str = "AED";
                    break;
                case 2731:
                    str = "PL";
                    break;
                case 2734:
                    str = "LPC";
                    break;
                case 2735:
                    str = "PA";
                    break;
                case 2755:
                    str = "KOT";
                    break;
                case 2756:
                    // Not every code is upper-case; "Cancel", "Bill", "Coll" and "Leave" are
                    // stored in mixed case, so a comparison against these values must keep case as
                    // it is.
                    str = "Cancel";
                    break;
                case 2758:
                    str = "IWKD";
                    break;
                case 2762:
                    str = "Bill";
                    break;
                case 2763:
                    str = "Coll";
                    break;
                case 2765:
                    str = "TA";
                    break;
                case 2766:
                    str = "HD";
                    break;
                case 2767:
                    str = "SA";
                    break;
                case 2768:
                    str = "TT";
                    break;
                case 2772:
                    str = "RCI";
                    break;
                case 2774:
                    str = "RCO";
                    break;
                case 2776:
                    str = "RSU";
                    break;
                case 2778:
                    str = "RR";
                    break;
                case 2779:
                    str = "RRC";
                    break;
                case 2780:
                    str = "RT";
                    break;
                case 2781:
                    str = "RS";
                    break;
                // 2781 and 2782 both give "RS", the same code as 2138.
                case 2782:
                    str = "RS";
                    break;
                case 2784:
                    str = "RRC";
                    break;
                case 2786:
                    str = "RRT";
                    break;
                case 2787:
                    str = "GCI";
                    break;
                case 2788:
                    str = "GCO";
                    break;
                case 2789:
                    str = "GR";
                    break;
                case 2791:
                    str = "LR";
                    break;
                case 2792:
                    str = "LC";
                    break;
                case 2795:
                    str = "CHB";
                    break;
                case 2797:
                    str = "CHI";
                    break;
                case 2798:
                    str = "CHO";
                    break;
                case 2801:
                    str = "HAB";
                    break;
                case 2803:
                    str = "HABC";
                    break;
                case 2804:
                    str = "OP";
                    break;
                case 2805:
                    str = "OPR";
                    break;
                case 2806:
                    str = "IPRG";
                    break;
                case 2808:
                    str = "OPOS";
                    break;
                case 2810:
                    str = "PS";
                    break;
                case 2812:
                    str = "INRQ";
                    break;
                case 2814:
                    str = "INRC";
                    break;
                case 2816:
                    str = "INRE";
                    break;
                case 2817:
                    str = "INPB";
                    break;
                case 2818:
                    str = "INR";
                    break;
                case 2819:
                    str = "MOS";
                    break;
                case 2820:
                    str = "MPV";
                    break;
                case 2821:
                    str = "MPR";
                    break;
                case 2822:
                    str = "MRQ";
                    break;
                case 2824:
                    str = "MRC";
                    break;
                case 2826:
                    str = "MRE";
                    break;
                case 2828:
                    str = "MRR";
                    break;
                case 2829:
                    str = "PRR";
                    break;
                case 2830:
                    str = "HPR";
                    break;
                case 2831:
                    str = "PRRC";
                    break;
                case 2832:
                    str = "HPP";
                    break;
                case 2834:
                    str = "HRA";
                    break;
                case 2836:
                    str = "HRT";
                    break;
                case 2839:
                    str = "OB";
                    break;
                case 2840:
                    str = "OBC";
                    break;
                case 2841:
                    str = "OR";
                    break;
                case 2843:
                    str = "DVR";
                    break;
                case 2844:
                    str = "DVC";
                    break;
                case 2845:
                    str = "DV";
                    break;
                case 2848:
                    str = "OSRQ";
                    break;
                case 2850:
                    str = "OSRC";
                    break;
                case 2852:
                    str = "OSRE";
                    break;
                case 2855:
                    str = "HFB";
                    break;
                case 2857:
                    str = "HDS";
                    break;
                case 2861:
                    str = "INV";
                    break;
                case 2863:
                    str = "BKNG";
                    break;
                case 2865:
                    str = "JWA";
                    break;
                case 2866:
                    str = "DELV";
                    break;
                case 2868:
                    str = "EXP";
                    break;
                case 2881:
                    str = "AG";
                    break;
                case 2882:
                    str = "FR";
                    break;
                case 2883:
                    str = "FRM";
                    break;
                case 2887:
                    str = "AS";
                    break;
                case 2889:
                    str = "APC";
                    break;
                case 2891:
                    str = "FRS";
                    break;
                case 2894:
                    str = "CFO";
                    break;
                case 2895:
                    str = "CFA";
                    break;
                case 2896:
                    str = "CFAC";
                    break;
                case 2897:
                    str = "CFR";
                    break;
                case 2898:
                    str = "PTM";
                    break;
                case 2899:
                    str = "ACMP";
                    break;
                case 2951:
                    str = "SA";
                    break;
                case 2953:
                    str = "SE";
                    break;
                case 2955:
                    str = "JB";
                    break;
                case 2956:
                    str = "SPR";
                    break;
                case 2957:
                    str = "SPI";
                    break;
                case 2959:
                    str = "SPRR";
                    break;
                case 2961:
                    str = "JI";
                    break;
                case 2963:
                    str = "SAC";
                    break;
                case 2971:
                    str = "VR";
                    break;
                case 2967:
                    str = "WC";
                    break;
                case 2969:
                    str = "WCR";
                    break;
                case 2974:
                    str = "CD";
                    break;
                case 2976:
                    str = "FBC";
                    break;
                case 2984:
                    str = "PPM";
                    break;
                case 2986:
                    str = "RD";
                    break;
                case 2988:
                    str = "ICE";
                    break;
                case 2989:
                    str = "JWE";
                    break;
                case 2990:
                    str = "ICPI";
                    break;
                case 2992:
                    str = "JBC";
                    break;
                case 2994:
                    str = "JIR";
                    break;
                case 2902:
                    str = "VOS";
                    break;
                case 2906:
                    str = "VPO";
                    break;
                case 2946:
                    str = "VTB";
                    break;
                case 2947:
                    str = "VRB";
                    break;
                case 2908:
                    str = "VR";
                    break;
                case 2910:
                    str = "VPV";
                    break;
                case 2912:
                    str = "VPOC";
                    break;
                case 2914:
                    str = "VRT";
                    break;
                case 2916:
                    str = "VPRT";
                    break;
                case 2920:
                    str = "PDIJB";
                    break;
                case 2921:
                    str = "PDISI";
                    break;
                case 2922:
                    str = "PDISR";
                    break;
                case 2923:
                    str = "PDICLS";
                    break;
                case 2924:
                    str = "PDICS";
                    break;
                case 2925:
                    str = "PDICR";
                    break;
                case 2929:
                    str = "VP";
                    break;
                case 2931:
                    str = "VB";
                    break;
                case 2933:
                    str = "VD";
                    break;
                case 2935:
                    str = "VSI";
                    break;
                case 2937:
                    str = "VBC";
                    break;
                case 2939:
                    str = "VDR";
                    break;
                case 2941:
                    str = "VSRT";
                    break;
                case 2201:
                    str = "STBB";
                    break;
                case 2203:
                    str = "STB";
                    break;
                case 2205:
                    str = "SRB";
                    break;
                case 2207:
                    str = "FTB";
                    break;
                case 2209:
                    str = "FRB";
                    break;
                case 2220:
                    str = "CQDS";
                    break;
                case 2222:
                    str = "CDS";
                    break;
                case 2020:
                    str = "MJE";
                    break;
                case 2214:
                    str = "MCPC";
                    break;
                case 2230:
                    str = "GVI";
                    break;
                case 2871:
                    str = "GFA";
                    break;
                case 2878:
                    str = "GFR";
                    break;
                case 2872:
                    str = "HLR";
                    break;
                case 2873:
                    str = "HLA";
                    break;
                case 2874:
                    str = "HLC";
                    break;
                case 2875:
                    str = "DFA";
                    break;
                case 2876:
                    str = "DFC";
                    break;
                case 2893:
                    str = "AGS";
                    break;
                case 2351:
                    str = "OS";
                    break;
                case 2352:
                    str = "EX";
                    break;
                case 2353:
                    str = "SH";
                    break;
                case 2354:
                    str = "IC";
                    break;
                case 2355:
                    str = "ST";
                    break;
                case 2356:
                    str = "STB";
                    break;
                case 2357:
                    str = "SRB";
                    break;
                case 2358:
                    str = "PP";
                    break;
                case 2360:
                    str = "PE";
                    break;
                case 2361:
                    str = "PQ";
                    break;
                case 2362:
                    str = "CQ";
                    break;
                case 2364:
                    str = "PO";
                    break;
                case 2366:
                    str = "MR";
                    break;
                case 2368:
                    str = "PV";
                    break;
                case 2369:
                    str = "PADP";
                    break;
                case 2370:
                    str = "EC";
                    break;
                case 2371:
                    str = "CQ";
                    break;
                case 2372:
                    str = "POC";
                    break;
                case 2374:
                    str = "MRT";
                    break;
                case 2376:
                    str = "PR";
                    break;
                case 2377:
                    str = "ADR";
                    break;
                case 2378:
                    str = "OBFECG";
                    break;
                case 2380:
                    str = "OBMW";
                    break;
                case 2383:
                    str = "PS";
                    break;
                case 2385:
                    str = "SO";
                    break;
                case 2387:
                    str = "DL";
                    break;
                case 2389:
                    str = "SI";
                    break;
                case 2391:
                    str = "SOC";
                    break;
                case 2393:
                    str = "DR";
                    break;
                case 2395:
                    str = "SR";
                    break;
                case 2397:
                    str = "SI";
                    break;
                case 2420:
                    str = "TP";
                    break;
                case 2421:
                    str = "TA";
                    break;
                case 2422:
                    str = "CFR";
                    break;
                case 2423:
                    str = "CFI";
                    break;
                case 2425:
                    str = "JP";
                    break;
                case 2426:
                    str = "MIJ";
                    break;
                case 2427:
                    str = "MRJ";
                    break;
                case 2428:
                    str = "IAJ";
                    break;
                case 2429:
                    str = "CJO";
                    break;
                case 2430:
                    str = "MRFJW";
                    break;
                case 2432:
                    str = "JPI";
                    break;
                case 2434:
                    str = "RMRJI";
                    break;
                case 2436:
                    str = "MIPJI";
                    break;
                case 2437:
                    str = "MRPJI";
                    break;
                case 2438:
                    str = "MRTJW";
                    break;
                case 2439:
                    str = "DNJI";
                    break;
                case 2441:
                    str = "IJI";
                    break;
                case 2443:
                    str = "CJPI";
                    break;
                case 2447:
                    str = "FFR";
                    break;
                case 2448:
                    str = "FFI";
                    break;
                case 2449:
                    str = "STP";
                    break;
                case 2452:
                    str = "PDS";
                    break;
                case 2454:
                    str = "GRAD";
                    break;
                case 2716:
                    str = "Leave";
                    break;
                // The 9000-range ids are looked up exactly like the others; their range has no
                // special meaning in this method.
                case 9211:
                    str = "LBK";
                    break;
                case 9213:
                    str = "LD";
                    break;
                case 9271:
                    str = "CRB";
                    break;
                case 9273:
                    str = "CRD";
                    break;
                case 9948:
                    str = "FYE";
                    break;
                case 9963:
                    str = "BP";
                    break;
                case 9241:
                    str = "HI";
                    break;
                case 9243:
                    str = "HO";
                    break;
                case 9301:
                    str = "JOS";
                    break;
                case 9302:
                    str = "JSH";
                    break;
                case 9303:
                    str = "JPV";
                    break;
                case 9304:
                    str = "JST";
                    break;
                case 9305:
                    str = "JSO";
                    break;
                case 9307:
                    str = "JSI";
                    break;
                case 9310:
                    str = "JSR";
                    break;
                case 9313:
                    str = "JPR";
                    break;
                case 9314:
                    str = "JOG";
                    break;
                case 9837:
                    str = "LOB";
                    break;
            }
            // Only one assignment runs per call, so the value returned is the code from the
            // matching case, or empty if nothing matched.
            return str;
        }
    }
}
