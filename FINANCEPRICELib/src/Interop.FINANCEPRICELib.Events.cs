using System;
using System.Runtime.InteropServices;

namespace FINANCEPRICELib
{
	/// <summary>
	/// The class interface of the chart coclass: IPriceChart with the outgoing events.
	/// </summary>
	[ComImport]
	[Guid("D819B349-556B-4D04-B556-B930893CE985")]
	[CoClass(typeof(PriceChartClass))]
	public interface PriceChart : IPriceChart, _IPriceChartEvents_Event
	{
	}

	public delegate void _IPriceChartEvents_RequestHistoryPriceEventHandler(int lExchangeCode, string strWareCode, string strStartDate, string strEndDate, int lPriceNum, int lDataCycle);

	public delegate void _IPriceChartEvents_OnMenuMessageEventHandler(int lMessageType, int lSubMessageType, int lExchangeCode, string strWare, string strParam);

	/// <summary>
	/// The events of _IPriceChartEvents as .NET events; _IPriceChartEvents_EventProvider connects them to the component.
	/// </summary>
	[ComEventInterface(typeof(_IPriceChartEvents), typeof(_IPriceChartEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IPriceChartEvents_Event
	{
		event _IPriceChartEvents_RequestHistoryPriceEventHandler RequestHistoryPrice;
		event _IPriceChartEvents_OnMenuMessageEventHandler OnMenuMessage;
	}

	public partial class PriceChartClass
	{
		public virtual extern event _IPriceChartEvents_RequestHistoryPriceEventHandler RequestHistoryPrice;
		public virtual extern event _IPriceChartEvents_OnMenuMessageEventHandler OnMenuMessage;
	}

	internal sealed partial class _IPriceChartEvents_EventProvider
	{
		event _IPriceChartEvents_RequestHistoryPriceEventHandler _IPriceChartEvents_Event.RequestHistoryPrice
		{
			add { add_RequestHistoryPrice(value); }
			remove { remove_RequestHistoryPrice(value); }
		}

		event _IPriceChartEvents_OnMenuMessageEventHandler _IPriceChartEvents_Event.OnMenuMessage
		{
			add { add_OnMenuMessage(value); }
			remove { remove_OnMenuMessage(value); }
		}

		~_IPriceChartEvents_EventProvider()
		{
			ReleaseSinks();
		}

		/// <summary>
		/// Unadvises every helper and releases the connection point.
		/// </summary>
		private void ReleaseSinks()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (_IPriceChartEvents_SinkHelper helper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			catch (Exception) { }
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}

	/// <summary>
	/// The ware (goods) object that the chart methods take; the interop names no member of it, so
	/// these are the ones the program's QuoteChart fills: exchange, code, name, decimals and the
	/// trade day (yyyyMMdd).
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface WareAttribute
	{
		int ExchangeCode { get; set; }
		string WareCode { get; set; }
		string WareName { get; set; }
		int DecimalPoint { get; set; }
		string TradeDate { get; set; }
	}

	/// <summary>
	/// The outgoing interface of the ware object; it has no events.
	/// </summary>
	[ComImport]
	[Guid("03133B47-C3C4-4C87-B6BE-352005144FD3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _IGoodInfoEvents
	{
	}

	[ComEventInterface(typeof(_IGoodInfoEvents), typeof(_IGoodInfoEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IGoodInfoEvents_Event
	{
	}

	internal sealed partial class _IGoodInfoEvents_EventProvider
	{
		~_IGoodInfoEvents_EventProvider()
		{
			ReleaseSinks();
		}

		private void ReleaseSinks()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (_IGoodInfoEvents_SinkHelper helper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			catch (Exception) { }
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}

	/// <summary>
	/// The class interface of GlobalAttribClass.
	/// </summary>
	[ComImport]
	[Guid("190B4258-47E0-4118-8597-6AE0384FB4E4")]
	[CoClass(typeof(GlobalAttribClass))]
	public interface GlobalAttrib : IGlobalAttrib
	{
	}
}
