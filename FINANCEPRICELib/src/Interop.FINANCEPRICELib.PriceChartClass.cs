/*
 * Exposes a native COM chart component to managed code: each extern method marked InternalCall has
 * no managed body, and the runtime forwards the call to the COM object created for this class.
 * Strings cross as BSTR, object parameters as VARIANT and WareAttribute as a COM interface
 * pointer, and no managed fields are declared here. The ComSourceInterfaces attribute links the
 * class to _IPriceChartEvents, so the component can call back into the host through the two
 * dispatch events at the end. Several methods come in numbered forms whose signatures extend an
 * earlier form with extra parameters, mostly an exchange code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace FINANCEPRICELib
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("FINANCEPRICELib._IPriceChartEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("6CB85918-2A3D-4C21-B4DF-ABFDB834F50C")]
	public partial class PriceChartClass : IPriceChart, PriceChart, _IPriceChartEvents_Event
	{
		/// <summary>
		/// The window handle travels as a 32-bit int, and lCycle is a plain integer whose meaning
		/// is set by the component.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateChartView([In] int hWnd, [In][MarshalAs(UnmanagedType.BStr)] string bstrWare, [In] int lCycle);

		/// <summary>
		/// The four arguments follow the window-message shape (handle, message, wParam, lParam),
		/// each passed as a 32-bit int.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ProcessFrameMessage([In] int hWnd, [In] int dwMessage, [In] int wParam, [In] int lParam);

		/// <summary>
		/// interWare is marshaled as a COM interface pointer, so the component receives the object
		/// itself rather than a copy of its values.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddWare([In][MarshalAs(UnmanagedType.Interface)] WareAttribute interWare);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateWare([In][MarshalAs(UnmanagedType.Interface)] WareAttribute interWare);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteWare([In][MarshalAs(UnmanagedType.BStr)] string strWare);

		/// <summary>
		/// The component fills interWare through an interface pointer; if it hands back a null
		/// pointer, the out variable is null.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetWare([In][MarshalAs(UnmanagedType.BStr)] string strWare, [MarshalAs(UnmanagedType.Interface)] out WareAttribute interWare);

		/// <summary>
		/// varValue is marshaled as a VARIANT, so a boxed int, double or string arrives as the
		/// matching VARIANT type; lAttribute selects which attribute the component updates.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateWareAttribute([In] int lAttribute, [In][MarshalAs(UnmanagedType.BStr)] string strWare, [In][MarshalAs(UnmanagedType.Struct)] object varValue);

		/// <summary>
		/// The eleven prices and volumes are all doubles and bind by position only, so swapping two
		/// arguments still compiles but sends the wrong values.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateTickPrice([In][MarshalAs(UnmanagedType.BStr)] string strWare, [In] double dbBid, [In] double dbAsk, [In] double dbHigh, [In] double dbLow, [In] double dbNew, [In] double dbPreClose, [In] double dbOpen, [In] double dbVolume, [In] double dbHoldVol, [In] double dbBidVol, [In] double dbAskVol, [In][MarshalAs(UnmanagedType.BStr)] string bstrTime);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateWareOfView([In] int hWnd, [In][MarshalAs(UnmanagedType.BStr)] string bstrNewWare);

		/// <summary>
		/// The component fills all three out integers; the caller supplies no input.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersion(out int lMain, out int lSub, out int lLeast);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DelChartView([In] int hWnd);

		/// <summary>
		/// The view count and the view list come back separately, and the layout of strViewQueue is
		/// defined by the component.
		/// </summary>
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetChartViewConfig(out int lViewCount, [MarshalAs(UnmanagedType.BStr)] out string strViewQueue);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddChartView([In] int hWnd, [In][MarshalAs(UnmanagedType.BStr)] string strViewID);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetCurViewWareName([In][MarshalAs(UnmanagedType.BStr)] string bstrViewID, [MarshalAs(UnmanagedType.BStr)] out string bstrWareName);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Quit();

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PostFrameMessage([In] int hWnd, [In] int dwMessage, [In] int wParam, [In] int lParam);

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLanguageFileName([In][MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSelLang);

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLanguageItem([In] int lID, [In][MarshalAs(UnmanagedType.BStr)] string bstrValue);

		/// <summary>
		/// A System.Array marshals as a SAFEARRAY, and because it is passed by ref, the caller's
		/// variable reflects any array the component leaves in it.
		/// </summary>
		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLanguageAllItem([In] ref global::System.Array psaLanguageArray);

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelectLanguage([In][MarshalAs(UnmanagedType.BStr)] string bstrLanguageName);

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetWareName([In][MarshalAs(UnmanagedType.BStr)] string bstrWareCode, [In][MarshalAs(UnmanagedType.BStr)] string bstrWareName);

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Refresh();

		/// <summary>
		/// lLength is passed apart from vData, and nothing in this wrapper checks that the two
		/// agree.
		/// </summary>
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResponseHistoryPrice([In][MarshalAs(UnmanagedType.Struct)] object vData, [In] int lLength);

		/// <summary>
		/// Same as CreateChartView with a trailing exchange code; the other methods ending in 2
		/// follow the same pattern against their one-number forms.
		/// </summary>
		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateChartView2([In] int hWnd, [In][MarshalAs(UnmanagedType.BStr)] string bstrWare, [In] int lCycle, [In] int lExchangeCode);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteWare2([In][MarshalAs(UnmanagedType.BStr)] string strWare, [In] int lExchangeCode);

		/// <summary>
		/// Unlike the other numbered forms, the exchange code comes after the out parameter, so
		/// argument order differs from GetWare plus one.
		/// </summary>
		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetWare2([In][MarshalAs(UnmanagedType.BStr)] string strWare, [MarshalAs(UnmanagedType.Interface)] out WareAttribute interWare, [In] int lExchangeCode);

		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateWareAttribute2([In] int lAttribute, [In][MarshalAs(UnmanagedType.BStr)] string strWare, [In][MarshalAs(UnmanagedType.Struct)] object varValue, [In] int lExchangeCode);

		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateTickPrice2([In][MarshalAs(UnmanagedType.BStr)] string strWare, [In] double dbBid, [In] double dbAsk, [In] double dbHigh, [In] double dbLow, [In] double dbNew, [In] double dbPreClose, [In] double dbOpen, [In] double dbVolume, [In] double dbHoldVol, [In] double dbBidVol, [In] double dbAskVol, [In][MarshalAs(UnmanagedType.BStr)] string bstrTime, [In] int lExchangeCode);

		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateWareOfView2([In] int hWnd, [In][MarshalAs(UnmanagedType.BStr)] string bstrNewWare, [In] int lExchangeCode);

		/// <summary>
		/// Besides the ware name, the view's exchange code also comes back through an out int.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetCurViewWareName2([In][MarshalAs(UnmanagedType.BStr)] string bstrViewID, [MarshalAs(UnmanagedType.BStr)] out string bstrWareName, out int plExchangeCode);

		/// <summary>
		/// These parameters carry no [In] attribute, but by-value parameters marshal inward by
		/// default, so the call behaves like SetWareName plus an exchange code.
		/// </summary>
		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetWareName2([MarshalAs(UnmanagedType.BStr)] string bstrWareCode, [MarshalAs(UnmanagedType.BStr)] string bstrWareName, int lExchangeCode);

		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddMineInfo([In][MarshalAs(UnmanagedType.BStr)] string bstrID, [In] int nType, [In][MarshalAs(UnmanagedType.BStr)] string bstrTime, [In][MarshalAs(UnmanagedType.BStr)] string bstrTitle, [In][MarshalAs(UnmanagedType.BStr)] string bstrWareName, [In] int lExchangeCode);

		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HideTip();

		/// <summary>
		/// Extends UpdateWareOfView2 with a trailing cycle value, so a view can switch ware and
		/// cycle in one call.
		/// </summary>
		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateWareOfView3([In] int hWnd, [In][MarshalAs(UnmanagedType.BStr)] string bstrNewWare, [In] int lExchangeCode, [In] int lCycle);

		/// <summary>
		/// Eight doubles follow the time string, and here the ware code comes last, after the
		/// exchange code, instead of first as in most other methods.
		/// </summary>
		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddDataChangeDetailInfo([In][MarshalAs(UnmanagedType.BStr)] string bstrTime, [In] double dbBonusPShare, [In] double dbAllotPShare, [In] double dbSubdiPShare, [In] double dbConsoPShare, [In] double dbCashPShare1, [In] double dbScashPShare1, [In] double dbAllotPrice, [In] double dbTrunPShare, [In] int lExchangeCode, [In][MarshalAs(UnmanagedType.BStr)] string bstrWare);

		/// <summary>
		/// The component returns both a VARIANT and a separate length; the start and end strings
		/// are passed through in whatever format the component expects.
		/// </summary>
		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ExportHistoryPrice([In] int hWnd, [In] int lExchangeCode, [In][MarshalAs(UnmanagedType.BStr)] string bstrWareCode, [In][MarshalAs(UnmanagedType.BStr)] string bstrStart, [In][MarshalAs(UnmanagedType.BStr)] string bstrEnd, [In] int lCycle, [MarshalAs(UnmanagedType.Struct)] out object pvarData, out int plLength);

		/// <summary>
		/// Same shape as PostFrameMessage, except that wParam and lParam are sent as BSTR strings
		/// instead of integers.
		/// </summary>
		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PostFrameMessage2([In] int hWnd, [In] int dwMessage, [In][MarshalAs(UnmanagedType.BStr)] string bstrwParam, [In][MarshalAs(UnmanagedType.BStr)] string bstrlParam);

		/// <summary>
		/// bShow is a 32-bit int, not a bool, so callers pass an integer flag.
		/// </summary>
		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateChartView3([In] int hWnd, [In][MarshalAs(UnmanagedType.BStr)] string bstrWare, [In] int lCycle, [In] int lExchangeCode, [In] int bShow);

		/// <summary>
		/// pvarData is marshaled in both directions, so after the call the caller's variable holds
		/// whatever VARIANT the component leaves in it.
		/// </summary>
		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteBuffer([In][MarshalAs(UnmanagedType.Struct)] ref object pvarData);

		/// <summary>
		/// The result comes back as an int through pbShow, not as a bool.
		/// </summary>
		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsShowCrossLine([In] int lWnd, out int pbShow);

		[DispId(44)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAppendWareOfView([In] int hWnd, [MarshalAs(UnmanagedType.BStr)] out string pstrWare);

		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateTickPrice3([In][MarshalAs(UnmanagedType.BStr)] string strWare, [In] double dbBid, [In] double dbAsk, [In] double dbHigh, [In] double dbLow, [In] double dbNew, [In] double dbPreClose, [In] double dbOpen, [In] double dbVolume, [In] double dbHoldVol, [In] double dbBidVol, [In] double dbAskVol, [In][MarshalAs(UnmanagedType.BStr)] string bstrTime, [In] int lExchangeCode, [In] double dbTurnover);

		/// <summary>
		/// The component fills both out integers for the given window and message.
		/// </summary>
		[DispId(46)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFrameMessage([In] int hWnd, [In] int dwMessage, out int wParam, out int lParam);

		/// <summary>
		/// Both strings are marshaled in and back out, so their current values are sent and any
		/// replacement strings are copied back into the caller's variables.
		/// </summary>
		[DispId(47)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFrameMessage2([In] int hWnd, [In] int dwMessage, [Out][MarshalAs(UnmanagedType.BStr)] [In] ref string bstrwParam, [Out][MarshalAs(UnmanagedType.BStr)] [In] ref string bstrlParam);

		[DispId(48)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Destory();

		/// <summary>
		/// One double is sent per call, keyed by the index name and a time string.
		/// </summary>
		[DispId(49)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateCustomIndexTick([In][MarshalAs(UnmanagedType.BStr)] string strIndexName, [In] double dbData, [In][MarshalAs(UnmanagedType.BStr)] string bstrTime);

		/// <summary>
		/// Order fields bind by position: four doubles sit between the order ID and the balance, so
		/// argument order matters as much as the types.
		/// </summary>
		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddTradeOrderInfo([In] int lSequenceID, [In][MarshalAs(UnmanagedType.BStr)] string bstrTime, [In] int lType, [In] int lOrderID, [In] double dbLots, [In] double dbPrice, [In] double dbStopLoss, [In] double dbTakeProfit, [In] double dbBalance, [In] int lExchangeCode, [In][MarshalAs(UnmanagedType.BStr)] string bstrWareCode);

		/// <summary>
		/// Extends AddTradeOrderInfo with three trailing string identifiers.
		/// </summary>
		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddTradeOrderInfo2([In] int lSequenceID, [In][MarshalAs(UnmanagedType.BStr)] string bstrTime, [In] int lType, [In] int lOrderID, [In] double dbLots, [In] double dbPrice, [In] double dbStopLoss, [In] double dbTakeProfit, [In] double dbBalance, [In] int lExchangeCode, [In][MarshalAs(UnmanagedType.BStr)] string bstrWareCode, [In][MarshalAs(UnmanagedType.BStr)] string bstrSignalID, [In][MarshalAs(UnmanagedType.BStr)] string bstrOpenID, [In][MarshalAs(UnmanagedType.BStr)] string bstrCloseID);

		/// <summary>
		/// Extends AddTradeOrderInfo2 with one more trailing string identifier.
		/// </summary>
		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddTradeOrderInfo3([In] int lSequenceID, [In][MarshalAs(UnmanagedType.BStr)] string bstrTime, [In] int lType, [In] int lOrderID, [In] double dbLots, [In] double dbPrice, [In] double dbStopLoss, [In] double dbTakeProfit, [In] double dbBalance, [In] int lExchangeCode, [In][MarshalAs(UnmanagedType.BStr)] string bstrWareCode, [In][MarshalAs(UnmanagedType.BStr)] string bstrSignalID, [In][MarshalAs(UnmanagedType.BStr)] string bstrOpenID, [In][MarshalAs(UnmanagedType.BStr)] string bstrCloseID, [In][MarshalAs(UnmanagedType.BStr)] string bstrStrategyID);
	}

	/// <summary>
	/// A dispatch-only event interface: the component calls handlers through IDispatch by DispId,
	/// so the DispIds below must match those the component fires.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("D5FB2C43-617C-4118-8DA7-74A46F6EE0C8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IPriceChartEvents
	{
		/// <summary>
		/// Carries the exchange code, ware code, start and end date strings, a price count and a
		/// data cycle from the component to the host.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RequestHistoryPrice(int lExchangeCode, [MarshalAs(UnmanagedType.BStr)] string strWareCode, [MarshalAs(UnmanagedType.BStr)] string strStartDate, [MarshalAs(UnmanagedType.BStr)] string strEndDate, int lPriceNum, int lDataCycle);

		/// <summary>
		/// Passes a message type and subtype with the exchange code, ware and a free-form string
		/// parameter whose format the component decides.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnMenuMessage(int lMessageType, int lSubMessageType, int lExchangeCode, [MarshalAs(UnmanagedType.BStr)] string strWare, [MarshalAs(UnmanagedType.BStr)] string strParam);
	}
}
