/*
 * Declares the managed side of a dual COM interface for a chart component, so .NET code can pass
 * it window handles, ware strings, price fields, language data and trade orders, and read back
 * views, wares and exported data. Every method returns void in C#. Results come back through out
 * and ref parameters, and the runtime turns a failing HRESULT from the component into an
 * exception. Strings cross as BSTRs, object parameters as VARIANTs, and window handles as plain
 * 32-bit ints. The numbered variants repeat an earlier method's parameters and add more, mostly an
 * int exchange code.
 */
using System;
using System.Runtime.InteropServices;

namespace FINANCEPRICELib
{
    /// <summary>
    /// ComImport with this Guid makes the runtime bind to the COM object's interface by that IID
    /// instead of building a managed implementation. With no InterfaceType attribute the interface
    /// defaults to dual, so vtable slots follow the declaration order here. Reordering, inserting
    /// or removing methods would send early-bound calls to the wrong native method.
    /// </summary>
    [ComImport]
    [Guid("D819B349-556B-4D04-B556-B930893CE985")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IPriceChart
    {
        /// <summary>
        /// Late-bound IDispatch callers use these DispId values. The numbers skip 11, 14 and 15, so
        /// ids must be read from the attributes and not inferred from a method's position.
        /// </summary>
        [DispId(1)]
        void CreateChartView([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string bstrWare, [In] int lCycle);

        [DispId(2)]
        void ProcessFrameMessage([In] int hWnd, [In] int dwMessage, [In] int wParam, [In] int lParam);

        /// <summary>
        /// WareAttribute is marshalled as a COM interface pointer, so the argument must be a
        /// COM-visible WareAttribute object. GetWare and GetWare2 hand one back the same way
        /// through their out parameter.
        /// </summary>
        [DispId(3)]
        void AddWare([In, MarshalAs(UnmanagedType.Interface)] WareAttribute interWare);

        [DispId(4)]
        void UpdateWare([In, MarshalAs(UnmanagedType.Interface)] WareAttribute interWare);

        [DispId(5)]
        void DeleteWare([In, MarshalAs(UnmanagedType.BStr)] string strWare);

        [DispId(6)]
        void GetWare([In, MarshalAs(UnmanagedType.BStr)] string strWare, [MarshalAs(UnmanagedType.Interface)] out WareAttribute interWare);

        [DispId(7)]
        void UpdateWareAttribute([In] int lAttribute, [In, MarshalAs(UnmanagedType.BStr)] string strWare, [In, MarshalAs(UnmanagedType.Struct)] object varValue);

        /// <summary>
        /// Takes eleven double price fields in a fixed order, followed by the time as a string. All
        /// of them are doubles, so swapping two arguments still compiles, and callers must match
        /// this order exactly.
        /// </summary>
        [DispId(8)]
        void UpdateTickPrice([In, MarshalAs(UnmanagedType.BStr)] string strWare, [In] double dbBid, [In] double dbAsk, [In] double dbHigh, [In] double dbLow, [In] double dbNew, [In] double dbPreClose, [In] double dbOpen, [In] double dbVolume, [In] double dbHoldVol, [In] double dbBidVol, [In] double dbAskVol, [In, MarshalAs(UnmanagedType.BStr)] string bstrTime);

        [DispId(9)]
        void UpdateWareOfView([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string bstrNewWare);

        [DispId(10)]
        void GetVersion(out int lMain, out int lSub, out int lLeast);

        [DispId(12)]
        void DelChartView([In] int hWnd);

        /// <summary>
        /// Returns two outputs at once: the count as an int and strViewQueue as a BSTR that the
        /// marshaller converts to a managed string.
        /// </summary>
        [DispId(13)]
        void GetChartViewConfig(out int lViewCount, [MarshalAs(UnmanagedType.BStr)] out string strViewQueue);

        [DispId(16)]
        void AddChartView([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string strViewID);

        [DispId(17)]
        void GetCurViewWareName([In, MarshalAs(UnmanagedType.BStr)] string bstrViewID, [MarshalAs(UnmanagedType.BStr)] out string bstrWareName);

        [DispId(18)]
        void Quit();

        [DispId(19)]
        void PostFrameMessage([In] int hWnd, [In] int dwMessage, [In] int wParam, [In] int lParam);

        //选择语言
        [DispId(20)]
        void SetLanguageFileName([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In, MarshalAs(UnmanagedType.BStr)] string bstrSelLang);

        [DispId(21)]
        void SetLanguageItem([In] int lID, [In, MarshalAs(UnmanagedType.BStr)] string bstrValue);

        /// <summary>
        /// The Array is passed by reference as a SAFEARRAY, so the callee gets a pointer to it.
        /// This declaration does not fix the element type.
        /// </summary>
        [DispId(22)]
        void SetLanguageAllItem([In] ref Array psaLanguageArray);

        [DispId(23)]
        void SelectLanguage([In, MarshalAs(UnmanagedType.BStr)] string bstrLanguageName);

        [DispId(24)]
        void SetWareName([In, MarshalAs(UnmanagedType.BStr)] string bstrWareCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrWareName);

        [DispId(25)]
        void Refresh();

        /// <summary>
        /// vData is a VARIANT paired with a separate length in lLength. Nothing in this declaration
        /// checks the two against each other.
        /// </summary>
        [DispId(26)]
        void ResponseHistoryPrice([In, MarshalAs(UnmanagedType.Struct)] object vData, [In] int lLength);

        [DispId(27)]
        void CreateChartView2([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string bstrWare, [In] int lCycle, [In] int lExchangeCode);

        [DispId(28)]
        void DeleteWare2([In, MarshalAs(UnmanagedType.BStr)] string strWare, [In] int lExchangeCode);

        [DispId(29)]
        void GetWare2([In, MarshalAs(UnmanagedType.BStr)] string strWare, [MarshalAs(UnmanagedType.Interface)] out WareAttribute interWare, [In] int lExchangeCode);

        [DispId(30)]
        void UpdateWareAttribute2([In] int lAttribute, [In, MarshalAs(UnmanagedType.BStr)] string strWare, [In, MarshalAs(UnmanagedType.Struct)] object varValue, [In] int lExchangeCode);

        /// <summary>
        /// Takes the same thirteen parameters as UpdateTickPrice with lExchangeCode appended last.
        /// UpdateTickPrice3 keeps all fourteen and appends dbTurnover after them.
        /// </summary>
        [DispId(31)]
        void UpdateTickPrice2([In, MarshalAs(UnmanagedType.BStr)] string strWare, [In] double dbBid, [In] double dbAsk, [In] double dbHigh, [In] double dbLow, [In] double dbNew, [In] double dbPreClose, [In] double dbOpen, [In] double dbVolume, [In] double dbHoldVol, [In] double dbBidVol, [In] double dbAskVol, [In, MarshalAs(UnmanagedType.BStr)] string bstrTime, [In] int lExchangeCode);

        [DispId(32)]
        void UpdateWareOfView2([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string bstrNewWare, [In] int lExchangeCode);

        [DispId(33)]
        void GetCurViewWareName2([In, MarshalAs(UnmanagedType.BStr)] string bstrViewID, [MarshalAs(UnmanagedType.BStr)] out string bstrWareName, out int plExchangeCode);

        /// <summary>
        /// These parameters have no [In] attributes, but by-value parameters are in-only by
        /// default, so this marshals like SetWareName with the exchange code added.
        /// </summary>
        [DispId(34)]
        void SetWareName2([MarshalAs(UnmanagedType.BStr)] string bstrWareCode, [MarshalAs(UnmanagedType.BStr)] string bstrWareName, int lExchangeCode);

        [DispId(35)]
        void AddMineInfo([In, MarshalAs(UnmanagedType.BStr)] string bstrID, [In] int nType, [In, MarshalAs(UnmanagedType.BStr)] string bstrTime, [In, MarshalAs(UnmanagedType.BStr)] string bstrTitle, [In, MarshalAs(UnmanagedType.BStr)] string bstrWareName, [In] int lExchangeCode);

        [DispId(36)]
        void HideTip();

        [DispId(37)]
        void UpdateWareOfView3([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string bstrNewWare, [In] int lExchangeCode, [In] int lCycle);

        [DispId(38)]
        void AddDataChangeDetailInfo([In, MarshalAs(UnmanagedType.BStr)] string bstrTime, [In] double dbBonusPShare, [In] double dbAllotPShare, [In] double dbSubdiPShare, [In] double dbConsoPShare, [In] double dbCashPShare1, [In] double dbScashPShare1, [In] double dbAllotPrice, [In] double dbTrunPShare, [In] int lExchangeCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrWare);

        /// <summary>
        /// Returns the data as a VARIANT in pvarData with a separate length in plLength. The start
        /// and end bounds are passed as strings, not as dates.
        /// </summary>
        [DispId(39)]
        void ExportHistoryPrice([In] int hWnd, [In] int lExchangeCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrWareCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrStart, [In, MarshalAs(UnmanagedType.BStr)] string bstrEnd, [In] int lCycle, [MarshalAs(UnmanagedType.Struct)] out object pvarData, out int plLength);

        [DispId(40)]
        void PostFrameMessage2([In] int hWnd, [In] int dwMessage, [In, MarshalAs(UnmanagedType.BStr)] string bstrwParam, [In, MarshalAs(UnmanagedType.BStr)] string bstrlParam);

        /// <summary>
        /// Takes CreateChartView2's parameters and appends bShow, declared as an int rather than a
        /// bool.
        /// </summary>
        [DispId(41)]
        void CreateChartView3([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string bstrWare, [In] int lCycle, [In] int lExchangeCode, [In] int bShow);

        /// <summary>
        /// A ref VARIANT marshals both ways. The caller's value goes in, and whatever the callee
        /// leaves in it is copied back into the managed variable after the call.
        /// </summary>
        [DispId(42)]
        void DeleteBuffer([In, MarshalAs(UnmanagedType.Struct)] ref object pvarData);

        [DispId(43)]
        void IsShowCrossLine([In] int lWnd, out int pbShow);

        [DispId(44)]
        void GetAppendWareOfView([In] int hWnd, [MarshalAs(UnmanagedType.BStr)] out string pstrWare);

        [DispId(45)]
        void UpdateTickPrice3([In, MarshalAs(UnmanagedType.BStr)] string strWare, [In] double dbBid, [In] double dbAsk, [In] double dbHigh, [In] double dbLow, [In] double dbNew, [In] double dbPreClose, [In] double dbOpen, [In] double dbVolume, [In] double dbHoldVol, [In] double dbBidVol, [In] double dbAskVol, [In, MarshalAs(UnmanagedType.BStr)] string bstrTime, [In] int lExchangeCode, [In] double dbTurnover);

        [DispId(46)]
        void GetFrameMessage([In] int hWnd, [In] int dwMessage, out int wParam, out int lParam);

        /// <summary>
        /// Both BSTR arguments are [In, Out] by reference, so the caller supplies initial strings
        /// and gets back whatever the callee writes into them.
        /// </summary>
        [DispId(47)]
        void GetFrameMessage2([In] int hWnd, [In] int dwMessage, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string bstrwParam, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string bstrlParam);

        [DispId(48)]
        void Destory();

        //添加自定义指标功能
        [DispId(49)]
        void UpdateCustomIndexTick([In, MarshalAs(UnmanagedType.BStr)] string strIndexName, [In] double dbData, [In, MarshalAs(UnmanagedType.BStr)] string bstrTime);

        /// <summary>
        /// AddTradeOrderInfo2 and AddTradeOrderInfo3 keep these eleven parameters in the same
        /// order. They append three and then four BSTR ids, so moving between the variants only
        /// means adding trailing strings.
        /// </summary>
        [DispId(50)]
        void AddTradeOrderInfo([In] int lSequenceID, [In, MarshalAs(UnmanagedType.BStr)] string bstrTime, [In] int lType, [In] int lOrderID, [In] double dbLots, [In] double dbPrice, [In] double dbStopLoss, [In] double dbTakeProfit, [In] double dbBalance, [In] int lExchangeCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrWareCode);

        [DispId(51)]
        void AddTradeOrderInfo2([In] int lSequenceID, [In, MarshalAs(UnmanagedType.BStr)] string bstrTime, [In] int lType, [In] int lOrderID, [In] double dbLots, [In] double dbPrice, [In] double dbStopLoss, [In] double dbTakeProfit, [In] double dbBalance, [In] int lExchangeCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrWareCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrSignalID, [In, MarshalAs(UnmanagedType.BStr)] string bstrOpenID, [In, MarshalAs(UnmanagedType.BStr)] string bstrCloseID);

        [DispId(52)]
        void AddTradeOrderInfo3([In] int lSequenceID, [In, MarshalAs(UnmanagedType.BStr)] string bstrTime, [In] int lType, [In] int lOrderID, [In] double dbLots, [In] double dbPrice, [In] double dbStopLoss, [In] double dbTakeProfit, [In] double dbBalance, [In] int lExchangeCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrWareCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrSignalID, [In, MarshalAs(UnmanagedType.BStr)] string bstrOpenID, [In, MarshalAs(UnmanagedType.BStr)] string bstrCloseID, [In, MarshalAs(UnmanagedType.BStr)] string bstrStrategyID);
    }
}
