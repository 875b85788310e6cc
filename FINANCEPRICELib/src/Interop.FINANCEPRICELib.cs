/*
 * Connects .NET code to COM objects in two ways: it forwards a COM source's outgoing calls to .NET
 * delegates, and it declares a COM class and interface whose methods the runtime sends straight to
 * the COM object. Each add_ method locks its provider, looks up the connection point on first use,
 * advises one new sink helper per delegate and keeps that helper with its cookie. Each remove_
 * method finds the first helper holding an equal delegate and unadvises it by cookie. Once the
 * last helper is gone, it releases the connection point, so the next add starts over with a fresh
 * lookup.
 */
namespace FINANCEPRICELib
{
	/// <summary>
	/// Sink object that a COM source calls through the _IPriceChartEvents interface. FHidden keeps
	/// it out of type-library browsing, and ClassInterfaceType.None stops the runtime from building
	/// a class interface, so COM sees only the event interface. Each instance is advised separately
	/// and carries at most one subscriber.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class _IPriceChartEvents_SinkHelper : _IPriceChartEvents
	{
		/// <summary>
		/// Target for RequestHistoryPrice calls. It is set only by add_RequestHistoryPrice, and it
		/// stays null on helpers that were created for OnMenuMessage subscribers.
		/// </summary>
		public _IPriceChartEvents_RequestHistoryPriceEventHandler m_RequestHistoryPriceDelegate;
		
		/// <summary>
		/// Target for OnMenuMessage calls. It is set only by add_OnMenuMessage, and it stays null
		/// on helpers that were created for RequestHistoryPrice subscribers.
		/// </summary>
		public _IPriceChartEvents_OnMenuMessageEventHandler m_OnMenuMessageDelegate;
		
		/// <summary>
		/// Cookie returned by IConnectionPoint.Advise for this helper. The remove_ methods pass it
		/// to Unadvise, so it must hold the value from the same connection point that advised this
		/// helper.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Called by the COM source with the six request arguments, which are passed on unchanged.
		/// The source calls every advised helper, including those subscribed only to the menu
		/// event, so a helper with no history delegate simply returns.
		/// </summary>
		public void RequestHistoryPrice(int lWndID, string strAccount, string strStockNo, string strBeginDate, int lType, int lMarketNo)
		{
			// Because each helper is advised for the whole interface, this null check turns calls
			// meant for other subscribers into no-ops instead of NullReferenceExceptions. It also
			// covers a call that arrives between Advise and the delegate assignment in the add_
			// methods.
			if ((m_RequestHistoryPriceDelegate != null))
			{
				this.m_RequestHistoryPriceDelegate(lWndID, strAccount, strStockNo, strBeginDate, lType, lMarketNo);
			}
		}
		
		/// <summary>
		/// Forwards the menu notification's five arguments to the delegate. bFuture arrives as an
		/// int and is passed on as an int, without conversion to bool.
		/// </summary>
		public void OnMenuMessage(int hWndID, int nMenuID, int bFuture, string strAccount, string strFunctionName)
		{
			if ((this.m_OnMenuMessageDelegate != null))
			{
				this.m_OnMenuMessageDelegate(hWndID, nMenuID, bFuture, strAccount, strFunctionName);
			}
		}
		
		/// <summary>
		/// Internal, so only code in this assembly, such as the add_ methods, creates helpers. The
		/// cookie starts at 0 and is overwritten right after Advise succeeds.
		/// </summary>
		internal _IPriceChartEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_RequestHistoryPriceDelegate = null;
			this.m_OnMenuMessageDelegate = null;
		}
	}
	
	internal sealed partial class _IPriceChartEvents_EventProvider : _IPriceChartEvents_Event, global::System.IDisposable
	{
		/// <summary>
		/// The COM object given to the constructor, viewed as a connection point container. It is
		/// used only in Init, to look up the connection point for the event interface.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		
		/// <summary>
		/// One entry per successful add_ call, in subscription order. It is null before the first
		/// add and again after the last helper is removed, and the remove_ methods treat null as
		/// "nothing subscribed".
		/// </summary>
		private global::System.Collections.ArrayList m_aEventSinkHelpers;
		
		/// <summary>
		/// Connection point for the event interface. Null means not yet looked up, or already
		/// released; the add_ methods use this null as their signal to call Init again.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the event interface and starts an empty helper list.
		/// It is called only by the add_ methods, while they hold the provider's lock, whenever
		/// m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			global::System.Guid tmp_guid = default(global::System.Guid);
			// The 16 bytes below are handed as-is to the Guid(byte[]) constructor. Changing any of
			// them makes FindConnectionPoint look up a different interface.
			byte[] tmp_byteArray = new byte[16];
			tmp_byteArray[0] = (byte)67;
			tmp_byteArray[1] = (byte)44;
			tmp_byteArray[2] = (byte)251;
			tmp_byteArray[3] = (byte)213;
			tmp_byteArray[4] = (byte)124;
			tmp_byteArray[5] = (byte)97;
			tmp_byteArray[6] = (byte)24;
			tmp_byteArray[7] = (byte)65;
			tmp_byteArray[8] = (byte)141;
			tmp_byteArray[9] = (byte)167;
			tmp_byteArray[10] = (byte)116;
			tmp_byteArray[11] = (byte)164;
			tmp_byteArray[12] = (byte)111;
			tmp_byteArray[13] = (byte)110;
			tmp_byteArray[14] = (byte)224;
			tmp_byteArray[15] = (byte)200;
			tmp_guid = new global::System.Guid(tmp_byteArray);
			// The interface id is passed by ref to match the ComTypes signature. The result
			// arrives through pCP and is stored only after the call returns.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pCP);
			this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
			// Replaces any earlier list. This is reached only when m_ConnectionPoint was null,
			// which after a full removal means the list was already set to null.
			this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
		}

		/// <summary>
		/// Subscribes one delegate by advising a brand-new helper. Adding the same delegate twice
		/// therefore creates two helpers with two cookies, and the COM source will call that
		/// delegate twice per event.
		/// </summary>
		public void add_RequestHistoryPrice(_IPriceChartEvents_RequestHistoryPriceEventHandler newDelegate)
		{
			// Locks on the provider itself, so every add_ and remove_ call on this provider runs
			// one at a time. The lock is released in the finally block even if Init or Advise
			// throws.
			global::System.Threading.Monitor.Enter(this);
			try
			{
				// Connects lazily: no COM lookup happens until the first subscriber arrives, or
				// until the first new subscriber after the last one was removed.
				if ((this.m_ConnectionPoint == null))
				{
					this.Init();
				}
				// A separate helper per delegate gives each subscription its own cookie, so one
				// subscription can be unadvised without touching the others.
				FINANCEPRICELib._IPriceChartEvents_SinkHelper eventSinkHelper = new FINANCEPRICELib._IPriceChartEvents_SinkHelper();
				int tmp_cookie = ((int)(0));
				// Advise runs before the delegate is stored. If it throws, the helper is never
				// added to the list and no delegate is attached to anything.
				this.m_ConnectionPoint.Advise(((object)(eventSinkHelper)), out tmp_cookie);
				eventSinkHelper.m_dwCookie = ((int)(tmp_cookie));
				// Combining the helper's null delegate with newDelegate yields newDelegate itself.
				// Each helper therefore holds a single delegate, and the Equals match in the
				// remove_ method compares against exactly what the caller passed in.
				eventSinkHelper.m_RequestHistoryPriceDelegate = ((_IPriceChartEvents_RequestHistoryPriceEventHandler)(global::System.Delegate.Combine(eventSinkHelper.m_RequestHistoryPriceDelegate, newDelegate)));
				// The list is added to only after Advise succeeds, so every entry has a valid
				// cookie for m_ConnectionPoint.
				this.m_aEventSinkHelpers.Add(eventSinkHelper);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Unsubscribes the first helper whose history delegate equals oldDelegate. If nothing
		/// matches, including when no add was ever made, it returns without changing anything.
		/// </summary>
		public void remove_RequestHistoryPrice(_IPriceChartEvents_RequestHistoryPriceEventHandler oldDelegate)
		{
			global::System.Threading.Monitor.Enter(this);
			try
			{
				// The list is null before any add and after the last helper was released, so in
				// both cases the method does nothing.
				if ((this.m_aEventSinkHelpers != null))
				{
					// The count is captured once, before anything is removed. The loop and the
					// "last helper" test below both use this value, not the current count.
					int tmp_intIndex = ((int)(((this.m_aEventSinkHelpers != null)
								? this.m_aEventSinkHelpers.Count
								: 0)));
					int tmp_intIndex0 = ((int)(0));
					if ((tmp_intIndex0 < tmp_intIndex))
					{
						do
						{
							_IPriceChartEvents_SinkHelper eventSinkHelper = ((_IPriceChartEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_intIndex0]));
							// Delegate equality compares the target object and method. Helpers
							// created for menu subscribers have a null history delegate, so they
							// are skipped here.
							if (((eventSinkHelper.m_RequestHistoryPriceDelegate != null)
										&& eventSinkHelper.m_RequestHistoryPriceDelegate.Equals(oldDelegate)))
							{
								// The helper is dropped from the list before Unadvise. If Unadvise
								// throws, the list no longer holds the helper, even though the COM
								// source may still be calling it.
								this.m_aEventSinkHelpers.RemoveAt(tmp_intIndex0);
								this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
								// For example, with 3 helpers captured as the count, one is
								// removed and 2 stay advised, so the loop just stops. With a count
								// of 1, the list is now empty, and the code falls through to tear
								// down the connection.
								if ((tmp_intIndex > 1))
								{
									break;
								}
								// Releases the runtime callable wrapper for the connection point
								// once no helpers are advised on it.
								global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								// Setting both fields to null returns the provider to its initial
								// state. The next add_ call will therefore run Init again, doing a
								// new FindConnectionPoint and creating a new list.
								this.m_aEventSinkHelpers = null;
								break;
							}
							// Only reached when the current helper did not match; any match exits
							// the loop through one of the two breaks.
							tmp_intIndex0 = ((int)((tmp_intIndex0 + 1)));
						}
						while ((tmp_intIndex0 < tmp_intIndex));
					}
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same subscription steps as add_RequestHistoryPrice, but the helper's menu delegate is
		/// filled instead. Because of that, a history event reaching this helper is dropped by its
		/// null check.
		/// </summary>
		public void add_OnMenuMessage(_IPriceChartEvents_OnMenuMessageEventHandler newDelegate)
		{
			global::System.Threading.Monitor.Enter(this);
			try
			{
				if ((this.m_ConnectionPoint == null))
				{
					this.Init();
				}
				// Menu and history subscribers share one list and one connection point, so either
				// kind of add can be the one that triggers Init.
				FINANCEPRICELib._IPriceChartEvents_SinkHelper eventSinkHelper = new FINANCEPRICELib._IPriceChartEvents_SinkHelper();
				int tmp_cookie = ((int)(0));
				this.m_ConnectionPoint.Advise(((object)(eventSinkHelper)), out tmp_cookie);
				eventSinkHelper.m_dwCookie = ((int)(tmp_cookie));
				// As in the history case, combining with the helper's null delegate leaves exactly
				// newDelegate stored on the helper.
				eventSinkHelper.m_OnMenuMessageDelegate = ((_IPriceChartEvents_OnMenuMessageEventHandler)(global::System.Delegate.Combine(eventSinkHelper.m_OnMenuMessageDelegate, newDelegate)));
				this.m_aEventSinkHelpers.Add(eventSinkHelper);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Mirror of remove_RequestHistoryPrice that matches on the menu delegate. Because both
		/// event kinds share the list, this can release the connection point only when the list
		/// held one helper of any kind.
		/// </summary>
		public void remove_OnMenuMessage(_IPriceChartEvents_OnMenuMessageEventHandler oldDelegate)
		{
			global::System.Threading.Monitor.Enter(this);
			try
			{
				if ((this.m_aEventSinkHelpers != null))
				{
					int tmp_intIndex = ((int)(((this.m_aEventSinkHelpers != null)
								? this.m_aEventSinkHelpers.Count
								: 0)));
					int tmp_intIndex0 = ((int)(0));
					if ((tmp_intIndex0 < tmp_intIndex))
					{
						do
						{
							_IPriceChartEvents_SinkHelper eventSinkHelper = ((_IPriceChartEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_intIndex0]));
							// Helpers that carry only a history delegate fail this test and are
							// stepped over, so removing a menu handler never unadvises a history
							// subscriber.
							if (((eventSinkHelper.m_OnMenuMessageDelegate != null)
										&& eventSinkHelper.m_OnMenuMessageDelegate.Equals(oldDelegate)))
							{
								this.m_aEventSinkHelpers.RemoveAt(tmp_intIndex0);
								this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
								// The same pre-removal count rule applies as in the history case.
								// For example, one history helper plus one menu helper gives a
								// count of 2, so removing the menu helper leaves the connection
								// point open for the history one.
								if ((tmp_intIndex > 1))
								{
									break;
								}
								global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							tmp_intIndex0 = ((int)((tmp_intIndex0 + 1)));
						}
						while ((tmp_intIndex0 < tmp_intIndex));
					}
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Only stores the container; the connection point lookup waits until the first add_ call.
		/// </summary>
		public _IPriceChartEvents_EventProvider(object container)
		{
			// Casting a COM object to this interface queries it for IConnectionPointContainer. An
			// object that does not support it makes the constructor throw InvalidCastException.
			this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
		}

		/// <summary>
		/// Runs the finalizer's cleanup, then suppresses finalization so that cleanup does not run a
		/// second time.
		/// </summary>
		public void Dispose()
		{
			this.ReleaseSinks();
			global::System.GC.SuppressFinalize(this);
		}
	}
	
	/// <summary>
	/// Sink object for the _IGoodInfoEvents interface, with the same hidden, no-class-interface
	/// setup as the price chart helper. It carries no delegate fields, only the Advise cookie.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class _IGoodInfoEvents_SinkHelper : _IGoodInfoEvents
	{
		/// <summary>
		/// Holds the Advise cookie for this helper, to be passed to Unadvise on the same connection
		/// point.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Internal, so only this assembly creates these helpers. The cookie stays 0 until Advise
		/// fills it in.
		/// </summary>
		internal _IGoodInfoEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
		}
	}
	
	internal sealed partial class _IGoodInfoEvents_EventProvider : _IGoodInfoEvents_Event, global::System.IDisposable
	{
		/// <summary>
		/// The COM object given to this provider's constructor, cast to a connection point
		/// container. Init is the only code here that queries it.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		
		/// <summary>
		/// Helper list for this provider. It is null until Init runs.
		/// </summary>
		private global::System.Collections.ArrayList m_aEventSinkHelpers;
		
		/// <summary>
		/// Connection point for _IGoodInfoEvents. It is null until Init stores the lookup result.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Works the same way as the price chart provider's Init, but uses its own 16-byte
		/// interface id. The connection point and list it sets up belong to this provider alone.
		/// </summary>
		private void Init()
		{
			global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			global::System.Guid tmp_guid = default(global::System.Guid);
			byte[] tmp_byteArray = new byte[16];
			tmp_byteArray[0] = (byte)71;
			tmp_byteArray[1] = (byte)59;
			tmp_byteArray[2] = (byte)19;
			tmp_byteArray[3] = (byte)3;
			tmp_byteArray[4] = (byte)196;
			tmp_byteArray[5] = (byte)195;
			tmp_byteArray[6] = (byte)135;
			tmp_byteArray[7] = (byte)76;
			tmp_byteArray[8] = (byte)182;
			tmp_byteArray[9] = (byte)190;
			tmp_byteArray[10] = (byte)53;
			tmp_byteArray[11] = (byte)32;
			tmp_byteArray[12] = (byte)5;
			tmp_byteArray[13] = (byte)20;
			tmp_byteArray[14] = (byte)79;
			tmp_byteArray[15] = (byte)211;
			tmp_guid = new global::System.Guid(tmp_byteArray);
			// Looks up the connection point for the id built above and hands the result back
			// through pCP.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pCP);
			this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
			this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
		}

		/// <summary>
		/// Stores the container without contacting the COM object beyond the cast, which throws
		/// InvalidCastException if the object lacks IConnectionPointContainer.
		/// </summary>
		public _IGoodInfoEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
		}

		/// <summary>
		/// Runs the finalizer's cleanup, then suppresses finalization so it does not run twice.
		/// </summary>
		public void Dispose()
		{
			this.ReleaseSinks();
			global::System.GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// ComImport class whose GUID is the COM class id. Creating it with new asks COM to create that
	/// class, and calls on its methods go to the COM object, not to managed code. TypeLibType 2 is
	/// FCanCreate, and ClassInterface 0 is ClassInterfaceType.None.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("913D5DF0-D33E-423E-BBFD-B35BB252C016")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute((short)0)]
	public class GlobalAttribClass : GlobalAttrib, IGlobalAttrib
	{
		/// <summary>
		/// Like every method in this class, it is extern with InternalCall and has no managed body;
		/// the runtime routes the call to the COM object. The DispId must equal the one on the
		/// matching IGlobalAttrib member.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetRuning([global::System.Runtime.InteropServices.InAttribute()] int bState);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetRuning(out int bState);
		
		/// <summary>
		/// The string comes back as a BSTR that the interop marshaller turns into a .NET string.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetHistoryServerURL([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string strServerURL);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetHistoryServerURL([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strServerURL);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetThreadSize(out int lThreadSize);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetThreadSize([global::System.Runtime.InteropServices.InAttribute()] int lThreadSize);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetSendTimeout(out int lSendTimeout);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(8)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetSendTimeout([global::System.Runtime.InteropServices.InAttribute()] int lSetSendTimeout);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(9)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetRecvTimeout(out int lRecvTimeout);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(10)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetRecvTimeout([global::System.Runtime.InteropServices.InAttribute()] int lRecvTimeout);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(11)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetWaitNotice([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string strWaitNotice);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(12)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetWaitNotice([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strWaitNotice);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(13)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetMaxDataPriceNum(out int lMaxDataPriceNum);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(14)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetMaxDataPriceNum([global::System.Runtime.InteropServices.InAttribute()] int lMaxDataPriceNum);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(15)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetMaxChartPriceNum(out int lMaxChartPriceNum);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(16)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetMaxChartPriceNum([global::System.Runtime.InteropServices.InAttribute()] int lMaxChartPriceNum);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(17)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetDefaultColorType(out int lDefaultColorType);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(18)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetDefaultColorType([global::System.Runtime.InteropServices.InAttribute()] int lDefaultColorType);
		
		/// <summary>
		/// The lack of an In attribute makes no difference for a by-value int, which is only ever
		/// passed into the call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(19)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetHistoryEdition(int lHistoryEdition);
		
		/// <summary>
		/// Declared with ref, not out, so C# callers must assign the variable before passing it in,
		/// even though a Get method would be expected to fill it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(20)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetHistoryEdition(ref int plHistoryEdition);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(21)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetDllType(int nDllType);
		
		/// <summary>
		/// Another ref parameter: the caller's variable must be initialized before the call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(22)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetDllType(ref int nDllType);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(23)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetSystemDateTime([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strDateTime);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(24)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetSystemDateTime([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string strDateTime);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(25)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetUseVirtualVolume(out int bUseVirtualVolume);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(26)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetUseVirtualVolume([global::System.Runtime.InteropServices.InAttribute()] int bUseVirtualVolume);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(27)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetMaxHistoryRequestNum([global::System.Runtime.InteropServices.InAttribute()] int lNum);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(28)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetMaxHistoryRequestNum(out int lNum);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(29)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetUseSingleViewConfig([global::System.Runtime.InteropServices.InAttribute()] int bUseSingleViewConfig);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(30)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetUseSingleViewConfig(out int bUseSingleViewConfig);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(31)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetSystemFileName([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strSystemFileName);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(32)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetSystemFileName([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string strSystemFileName);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(33)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetUserFileName([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strUserFileName);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(34)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetUserFileName([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string strUserFileName);
	}
	
	/// <summary>
	/// TypeLibType 4160 is FDual (64) plus FDispatchable (4096), so callers can reach members
	/// either through vtable slots or through IDispatch by DispId. For the vtable path, the
	/// declaration order of the members below has to match the COM interface's method order.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)4160)]
	[global::System.Runtime.InteropServices.GuidAttribute("190B4258-47E0-4118-8597-6AE0384FB4E4")]
	public interface IGlobalAttrib
	{
		/// <summary>
		/// DispIds here run from 1 to 34 without gaps, in declaration order, and GlobalAttribClass
		/// repeats the same ids on its matching methods. Reordering members would move the vtable
		/// slots they bind to.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetRuning([global::System.Runtime.InteropServices.InAttribute()] int bState);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetRuning(out int bState);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetHistoryServerURL([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string strServerURL);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetHistoryServerURL([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strServerURL);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetThreadSize(out int lThreadSize);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetThreadSize([global::System.Runtime.InteropServices.InAttribute()] int lThreadSize);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetSendTimeout(out int lSendTimeout);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(8)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetSendTimeout([global::System.Runtime.InteropServices.InAttribute()] int lSetSendTimeout);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(9)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetRecvTimeout(out int lRecvTimeout);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(10)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetRecvTimeout([global::System.Runtime.InteropServices.InAttribute()] int lRecvTimeout);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(11)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetWaitNotice([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string strWaitNotice);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(12)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetWaitNotice([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strWaitNotice);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(13)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetMaxDataPriceNum(out int lMaxDataPriceNum);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(14)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetMaxDataPriceNum([global::System.Runtime.InteropServices.InAttribute()] int lMaxDataPriceNum);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(15)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetMaxChartPriceNum(out int lMaxChartPriceNum);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(16)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetMaxChartPriceNum([global::System.Runtime.InteropServices.InAttribute()] int lMaxChartPriceNum);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(17)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetDefaultColorType(out int lDefaultColorType);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(18)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetDefaultColorType([global::System.Runtime.InteropServices.InAttribute()] int lDefaultColorType);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(19)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetHistoryEdition(int lHistoryEdition);
		
		/// <summary>
		/// Uses ref like GlobalAttribClass.GetHistoryEdition; the two signatures must stay
		/// identical for the class method to implement this member.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(20)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetHistoryEdition(ref int plHistoryEdition);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(21)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetDllType(int nDllType);
		
		/// <summary>
		/// Also ref, matching GlobalAttribClass.GetDllType.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(22)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetDllType(ref int nDllType);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(23)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetSystemDateTime([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strDateTime);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(24)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetSystemDateTime([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string strDateTime);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(25)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetUseVirtualVolume(out int bUseVirtualVolume);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(26)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetUseVirtualVolume([global::System.Runtime.InteropServices.InAttribute()] int bUseVirtualVolume);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(27)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetMaxHistoryRequestNum([global::System.Runtime.InteropServices.InAttribute()] int lNum);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(28)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetMaxHistoryRequestNum(out int lNum);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(29)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetUseSingleViewConfig([global::System.Runtime.InteropServices.InAttribute()] int bUseSingleViewConfig);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(30)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetUseSingleViewConfig(out int bUseSingleViewConfig);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(31)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetSystemFileName([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strSystemFileName);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(32)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetSystemFileName([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string strSystemFileName);
		
		[global::System.Runtime.InteropServices.DispIdAttribute(33)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetUserFileName([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strUserFileName);
		
		/// <summary>
		/// Last member, DispId 34. A new member appended below would take the next vtable slot
		/// after this one.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(34)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetUserFileName([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string strUserFileName);
	}
}
