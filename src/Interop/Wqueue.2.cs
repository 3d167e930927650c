/*
 * Wraps one queue record held by the tcxpscom_native library as a managed object that implements
 * the public Queue, DN and Destination interfaces. Scalar fields such as name, ring time and the
 * announcement flags go straight to native getters and setters on every access. The linked DN
 * record, the no-answer DN and the agent and manager lists are kept in LazyEx caches and written
 * back only when save() runs their saver methods. Most DN-level members forward to the linked Wdn
 * in fkiddn, so the queue shares number, properties and routing with that record. Save() drives a
 * WBatchUpdater, during which before_batch_upsert renumbers agent priorities, and then reloads
 * this object from the batch result.
 */
using System.Runtime.InteropServices;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using static SOLLAVEX.Configuration.PhoneSystem;

namespace SOLLAVEX.Configuration.Interop
{
/// <summary>
/// The static constructor hands this class's native entry points to the shared WbaseT&lt;Wqueue&gt;
/// code as delegates, so the base class can construct, look up, save, delete and reload queues
/// through them.
/// </summary>
internal class Wqueue
	: WbaseT<Wqueue>, Queue, DN, IOMStorable, IOMRemovable, IOMSnapshot, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>, Destination, IEquatable<Destination>, INativeDN, ISnapshotBuilder<Queue, Wdn>
{
	///	Constructors
	public Wqueue() { InitLazyReaders(); }
	///	Native pointer based constructors
	internal Wqueue(WqueueSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }

	/// <summary>
	/// Passes the parameter list to the native constructor. CreateNew passes null here to get a
	/// fresh, unsaved record whose ID is 0.
	/// </summary>
	internal Wqueue(ParamListHolder original_data) : this(construct_Wqueue(original_data)) { }

	// native 

internal Wqueue2dn[] list_queue2dn_fkidqueue
{
	// The getter hands the initor to the LazyEx cache, which supplies the agent rows loaded from
	// native. Members and QueueAgents sort this cached array in place.
	get { return _list_queue2dn_fkidqueue.getValue(_list_queue2dn_fkidqueue__initor); }
	// Setting only replaces the cached array. The native list is written later, when save() or
	// before_batch_upsert passes _list_queue2dn_fkidqueue__saver to SaveNoReset.
	set { _list_queue2dn_fkidqueue.Value = value; }
}

private Wqueue2dn[] _list_queue2dn_fkidqueue__initor()
{
	// The native call returns a pointer array and its length in sz. Each wrapper built from it has
	// its _fkidqueue back-reference pre-filled with this instance, so it points at this object
	// rather than at a separately loaded queue.
	return WbaseT<Wqueue2dn>.CreateFromIntPtrArray((out int sz) => get_Wqueue_list_queue2dn_fkidqueue(Ptr, out sz), x => { 
		x._fkidqueue.InitWith(this);
	} );
}

private void _list_queue2dn_fkidqueue__saver(Wqueue2dn[] value)
{
	// Each child row is saved before the handles are passed on, so the native list receives rows
	// that have already been stored. A null list is sent as a null array with size 0.
	if (value != null)
		foreach (Wqueue2dn e in value) e.save();

	// DangerousGetHandle yields raw pointers without holding the safe handles, so the next line
	// keeps the array and its wrappers reachable until the native call has returned.
	set_Wqueue_list_queue2dn_fkidqueue(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null,  value != null ? value.Length : 0);
	GC.KeepAlive(value);
}

/// <summary>
/// Manager rows follow the same lazy-cache pattern as the agent list, but nothing here sorts or
/// renumbers them.
/// </summary>
internal Wqueue2managerdn[] list_queue2managerdn_fkidqueue
{
	get { return _list_queue2managerdn_fkidqueue.getValue(_list_queue2managerdn_fkidqueue__initor); }
	set { _list_queue2managerdn_fkidqueue.Value = value; }
}

private Wqueue2managerdn[] _list_queue2managerdn_fkidqueue__initor()
{
	// Pre-fills each manager row's _fkidqueue with this instance, in the same way as the agent
	// initor.
	return WbaseT<Wqueue2managerdn>.CreateFromIntPtrArray((out int sz) => get_Wqueue_list_queue2managerdn_fkidqueue(Ptr, out sz), x => { 
		x._fkidqueue.InitWith(this);
	} );
}

/// <summary>
/// Saves each manager row first, then passes the raw handles and the count. A null list sends a
/// null array with size 0.
/// </summary>
private void _list_queue2managerdn_fkidqueue__saver(Wqueue2managerdn[] value)
{
	if (value != null)
		foreach (Wqueue2managerdn e in value) e.save();

	set_Wqueue_list_queue2managerdn_fkidqueue(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null,  value != null ? value.Length : 0);
	// Keeps the array and its handle owners alive across the native call above.
	GC.KeepAlive(value);
}

/// <summary>
/// The DN record that carries this queue's number, properties and routing. Nearly every DN
/// interface member below reads this property, so its first use loads the record.
/// </summary>
internal Wdn fkiddn
{
	get { return _fkiddn.getValue(_fkiddn__initor); }
	set { _fkiddn.Value = value; }
}

internal static Wqueue[] get_by_fkiddn(Wdn data)
{
	// A null Wdn is looked up as ID 0.
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_fkiddn((data == null)? 0 : data.ID,out sz));
}

internal Wdn fknoanswerdn
{
	get { return _fknoanswerdn.getValue(_fknoanswerdn__initor); }
	set { _fknoanswerdn.Value = value; }
}

internal static Wqueue[] get_by_fknoanswerdn(Wdn data)
{
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_fknoanswerdn((data == null)? 0 : data.ID,out sz));
}

/// <summary>
/// Native returns a UTF-8 buffer and its byte length, which fromUTF8 decodes. The setter marshals
/// the string back as UTF-8.
/// </summary>
internal string cidprefix
{
	get { int sz; return get_Wqueue_cidprefix(Ptr, out sz).fromUTF8(sz); }
	set { set_Wqueue_cidprefix(Ptr, value); }
}

internal static Wqueue create_by_cidprefix(string data)
{
	// Every create_by_ method follows this pattern: an invalid handle leads to remove_active and a
	// null result, otherwise the handle is wrapped in a new Wqueue.
	var ptr = construct_Wqueue_by_cidprefix(data);
	if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
	return (ptr.IsInvalid) ? null : new Wqueue(ptr);
}

internal static Wqueue[] get_by_cidprefix(string data)
{
	// Returns every queue whose field matches, as an array of wrappers.
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_cidprefix(data,out sz));
}

/// <summary>
/// Stored as an int. EnableIntro reports true for any non-zero value and writes back 1 or 0.
/// </summary>
internal int enableintro
{
	get { return get_Wqueue_enableintro(Ptr); }
	set { set_Wqueue_enableintro(Ptr, value); }
}

internal static Wqueue create_by_enableintro(int data)
{
	var ptr = construct_Wqueue_by_enableintro(data);
	if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
	return (ptr.IsInvalid) ? null : new Wqueue(ptr);
}

internal static Wqueue[] get_by_enableintro(int data)
{
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_enableintro(data,out sz));
}

/// <summary>
/// Backs AnnounceQueuePosition, which treats any non-zero value as true.
/// </summary>
internal int enablesm
{
	get { return get_Wqueue_enablesm(Ptr); }
	set { set_Wqueue_enablesm(Ptr, value); }
}

internal static Wqueue create_by_enablesm(int data)
{
	var ptr = construct_Wqueue_by_enablesm(data);
	if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
	return (ptr.IsInvalid) ? null : new Wqueue(ptr);
}

internal static Wqueue[] get_by_enablesm(int data)
{
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_enablesm(data,out sz));
}

/// <summary>
/// Backs IntroFile.
/// </summary>
internal string introfile
{
	get { int sz; return get_Wqueue_introfile(Ptr, out sz).fromUTF8(sz); }
	set { set_Wqueue_introfile(Ptr, value); }
}

internal static Wqueue create_by_introfile(string data)
{
	var ptr = construct_Wqueue_by_introfile(data);
	if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
	return (ptr.IsInvalid) ? null : new Wqueue(ptr);
}

internal static Wqueue[] get_by_introfile(string data)
{
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_introfile(data,out sz));
}

/// <summary>
/// MasterTimeout casts this to ushort. MinMasterTimeout and MaxMasterTimeout give 1 and 1800 as its
/// limits.
/// </summary>
internal int mastertimeout
{
	get { return get_Wqueue_mastertimeout(Ptr); }
	set { set_Wqueue_mastertimeout(Ptr, value); }
}

internal static Wqueue create_by_mastertimeout(int data)
{
	var ptr = construct_Wqueue_by_mastertimeout(data);
	if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
	return (ptr.IsInvalid) ? null : new Wqueue(ptr);
}

internal static Wqueue[] get_by_mastertimeout(int data)
{
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_mastertimeout(data,out sz));
}

/// <summary>
/// Backs Name. MaxFieldLengthName gives 255 as its limit.
/// </summary>
internal string name
{
	get { int sz; return get_Wqueue_name(Ptr, out sz).fromUTF8(sz); }
	set { set_Wqueue_name(Ptr, value); }
}

internal static Wqueue create_by_name(string data)
{
	var ptr = construct_Wqueue_by_name(data);
	if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
	return (ptr.IsInvalid) ? null : new Wqueue(ptr);
}

internal static Wqueue[] get_by_name(string data)
{
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_name(data,out sz));
}

/// <summary>
/// The External part of the no-answer Destination, reached through the explicit
/// Destination.External.
/// </summary>
internal string noanswertoout
{
	get { int sz; return get_Wqueue_noanswertoout(Ptr, out sz).fromUTF8(sz); }
	set { set_Wqueue_noanswertoout(Ptr, value); }
}

internal static Wqueue create_by_noanswertoout(string data)
{
	var ptr = construct_Wqueue_by_noanswertoout(data);
	if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
	return (ptr.IsInvalid) ? null : new Wqueue(ptr);
}

internal static Wqueue[] get_by_noanswertoout(string data)
{
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_noanswertoout(data,out sz));
}

/// <summary>
/// The To part of the no-answer Destination, exposed as a DestinationType cast of this int.
/// </summary>
internal int noanswertype
{
	get { return get_Wqueue_noanswertype(Ptr); }
	set { set_Wqueue_noanswertype(Ptr, value); }
}

internal static Wqueue create_by_noanswertype(int data)
{
	var ptr = construct_Wqueue_by_noanswertype(data);
	if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
	return (ptr.IsInvalid) ? null : new Wqueue(ptr);
}

internal static Wqueue[] get_by_noanswertype(int data)
{
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_noanswertype(data,out sz));
}

/// <summary>
/// Backs OnHoldFile.
/// </summary>
internal string onholdfile
{
	get { int sz; return get_Wqueue_onholdfile(Ptr, out sz).fromUTF8(sz); }
	set { set_Wqueue_onholdfile(Ptr, value); }
}

internal static Wqueue create_by_onholdfile(string data)
{
	var ptr = construct_Wqueue_by_onholdfile(data);
	if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
	return (ptr.IsInvalid) ? null : new Wqueue(ptr);
}

internal static Wqueue[] get_by_onholdfile(string data)
{
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_onholdfile(data,out sz));
}

/// <summary>
/// Exposed as PollingStrategyType through a plain enum cast, so an unnamed int value passes through
/// unchanged.
/// </summary>
internal int pollingstrategy
{
	get { return get_Wqueue_pollingstrategy(Ptr); }
	set { set_Wqueue_pollingstrategy(Ptr, value); }
}

internal static Wqueue create_by_pollingstrategy(int data)
{
	var ptr = construct_Wqueue_by_pollingstrategy(data);
	if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
	return (ptr.IsInvalid) ? null : new Wqueue(ptr);
}

internal static Wqueue[] get_by_pollingstrategy(int data)
{
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_pollingstrategy(data,out sz));
}

/// <summary>
/// RingTimeout casts this to ushort, so a native value of -1 would read as 65535. The declared
/// limits are 1 and 300.
/// </summary>
internal int ringtime
{
	get { return get_Wqueue_ringtime(Ptr); }
	set { set_Wqueue_ringtime(Ptr, value); }
}

internal static Wqueue create_by_ringtime(int data)
{
	var ptr = construct_Wqueue_by_ringtime(data);
	if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
	return (ptr.IsInvalid) ? null : new Wqueue(ptr);
}

internal static Wqueue[] get_by_ringtime(int data)
{
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_ringtime(data,out sz));
}

/// <summary>
/// Backs AnnouncementInterval. The declared limits are 1 and 300.
/// </summary>
internal int smtimeout
{
	get { return get_Wqueue_smtimeout(Ptr); }
	set { set_Wqueue_smtimeout(Ptr, value); }
}

internal static Wqueue create_by_smtimeout(int data)
{
	var ptr = construct_Wqueue_by_smtimeout(data);
	if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
	return (ptr.IsInvalid) ? null : new Wqueue(ptr);
}

internal static Wqueue[] get_by_smtimeout(int data)
{
	return CreateFromIntPtrArray((out int sz) => get_Wqueue_by_smtimeout(data,out sz));
}

	// lazy loaders 
	private LazyEx<Wqueue2dn[]> _list_queue2dn_fkidqueue;
	/// <summary>
	/// Caches for the agent and manager rows. reset() clears them, and save(), delete() and
	/// before_batch_upsert read their created and changed state.
	/// </summary>
	private LazyEx<Wqueue2managerdn[]> _list_queue2managerdn_fkidqueue;
	
	/// <summary>
	/// Internal so the linked DN can be pre-filled with InitWith, as CatchData does, instead of
	/// being read from native.
	/// </summary>
	internal LazyEx<Wdn> _fkiddn;

	private Wdn _fkiddn__initor()
	{
		// An invalid handle means no DN is linked. The getter then returns null after
		// remove_active.
		var ptr = get_Wqueue_fkiddn(Ptr);
		if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
		return (ptr.IsInvalid) ? null : new Wdn(ptr);
	}

	private void _fkiddn__saver(Wdn value)
	{
		// A null DN is written as InvalidHandleValue, which clears the link.
		set_Wqueue_fkiddn(Ptr,(value == null)? InvalidHandleValue : value.Ptr);
	}
	
	/// <summary>
	/// The DN that receives unanswered calls, exposed as Destination.Internal.
	/// </summary>
	internal LazyEx<Wdn> _fknoanswerdn;

	private Wdn _fknoanswerdn__initor()
	{
		// Same rule as the fkiddn initor: an invalid handle yields null.
		var ptr = get_Wqueue_fknoanswerdn(Ptr);
		if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
		return (ptr.IsInvalid) ? null : new Wdn(ptr);
	}

	private void _fknoanswerdn__saver(Wdn value)
	{
		// A null value clears the no-answer DN link by passing InvalidHandleValue.
		set_Wqueue_fknoanswerdn(Ptr,(value == null)? InvalidHandleValue : value.Ptr);
	}
	


	///	safe handle declaration 
	internal class WqueueSafeHandle
		: WbaseT<Wqueue>.TWbaseSafeHandle
	{
		/// <summary>
		/// SafeHandle return types need a parameterless constructor, which the interop marshaller
		/// uses when an extern function returns a WqueueSafeHandle. It may be private.
		/// </summary>
		private WqueueSafeHandle() : base() { }
		private WqueueSafeHandle(IntPtr ptr) : base(ptr) { }
	}
	
	///	safe handle functions import
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue(ParamListHolder original_data);
	/// <summary>
	/// Loads a single queue by its numeric ID.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_ID(int ID);
	/// <summary>
	/// Returns a pointer array of all queues, with its length in sz.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_all(out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void ReleaseArray_Wqueue(IntPtr add);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void destruct_Wqueue(IntPtr obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern int get_Wqueue_ID(WbaseSafeHandle obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern bool save_batch_Wqueue(WbaseSafeHandle obj, WbaseSafeHandle updateList);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern bool delete_batch_Wqueue(WbaseSafeHandle obj, WbaseSafeHandle updateList);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern bool refresh_Wqueue(WbaseSafeHandle obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern bool reload_Wqueue(WbaseSafeHandle obj, int id);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern bool reload_batch_Wqueue(ParamListHolder.TParamListSafeHandle updateResult);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern int get_id_from_batch_Wqueue(ParamListHolder.TParamListSafeHandle updateResult);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern bool reload_Wqueue_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
	/// <summary>
	/// List getters return a pointer array plus count, which CreateFromIntPtrArray turns into
	/// wrappers.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_list_queue2dn_fkidqueue(WbaseSafeHandle obj, out int sz);
	/// <summary>
	/// Takes raw row pointers and their count. The saver methods above build both.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_list_queue2dn_fkidqueue(WbaseSafeHandle obj,IntPtr[] data,int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_list_queue2managerdn_fkidqueue(WbaseSafeHandle obj, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_list_queue2managerdn_fkidqueue(WbaseSafeHandle obj,IntPtr[] data,int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern Wdn.WdnSafeHandle get_Wqueue_fkiddn(WbaseSafeHandle obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_fkiddn(WbaseSafeHandle obj,WbaseSafeHandle data);
	/// <summary>
	/// The by_ lookups return every queue matching a key, as a pointer array with its count in sz.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_fkiddn(int ID, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern Wdn.WdnSafeHandle get_Wqueue_fknoanswerdn(WbaseSafeHandle obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_fknoanswerdn(WbaseSafeHandle obj,WbaseSafeHandle data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_fknoanswerdn(int ID, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_cidprefix(WbaseSafeHandle obj, out int sz);
	/// <summary>
	/// LPUTF8Str marshals the managed string as UTF-8, matching the fromUTF8 decoding used by the
	/// getters.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_cidprefix(WbaseSafeHandle obj,[MarshalAs(UnmanagedType.LPUTF8Str)]String data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_cidprefix([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_cidprefix([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern int get_Wqueue_enableintro(WbaseSafeHandle obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_enableintro(WbaseSafeHandle obj,int data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_enableintro(int search_for);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_enableintro(int search_for, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern int get_Wqueue_enablesm(WbaseSafeHandle obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_enablesm(WbaseSafeHandle obj,int data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_enablesm(int search_for);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_enablesm(int search_for, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_introfile(WbaseSafeHandle obj, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_introfile(WbaseSafeHandle obj,[MarshalAs(UnmanagedType.LPUTF8Str)]String data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_introfile([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_introfile([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern int get_Wqueue_mastertimeout(WbaseSafeHandle obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_mastertimeout(WbaseSafeHandle obj,int data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_mastertimeout(int search_for);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_mastertimeout(int search_for, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_name(WbaseSafeHandle obj, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_name(WbaseSafeHandle obj,[MarshalAs(UnmanagedType.LPUTF8Str)]String data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_name([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_name([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_noanswertoout(WbaseSafeHandle obj, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_noanswertoout(WbaseSafeHandle obj,[MarshalAs(UnmanagedType.LPUTF8Str)]String data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_noanswertoout([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_noanswertoout([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern int get_Wqueue_noanswertype(WbaseSafeHandle obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_noanswertype(WbaseSafeHandle obj,int data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_noanswertype(int search_for);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_noanswertype(int search_for, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_onholdfile(WbaseSafeHandle obj, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_onholdfile(WbaseSafeHandle obj,[MarshalAs(UnmanagedType.LPUTF8Str)]String data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_onholdfile([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_onholdfile([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern int get_Wqueue_pollingstrategy(WbaseSafeHandle obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_pollingstrategy(WbaseSafeHandle obj,int data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_pollingstrategy(int search_for);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_pollingstrategy(int search_for, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern int get_Wqueue_ringtime(WbaseSafeHandle obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_ringtime(WbaseSafeHandle obj,int data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_ringtime(int search_for);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_ringtime(int search_for, out int sz);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern int get_Wqueue_smtimeout(WbaseSafeHandle obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern void set_Wqueue_smtimeout(WbaseSafeHandle obj,int data);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern WqueueSafeHandle construct_Wqueue_by_smtimeout(int search_for);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	static extern IntPtr get_Wqueue_by_smtimeout(int search_for, out int sz);

	/// <summary>
	/// Field limits exposed to callers. They are assigned in the static constructor, and nothing in
	/// this class enforces them.
	/// </summary>
	public static readonly ushort MaxFieldLengthName;
	public static readonly ushort MinRingTimeout;
	public static readonly ushort MaxRingTimeout;
	public static readonly ushort MinAnnouncementInterval;
	public static readonly ushort MaxAnnouncementInterval;
	public static readonly ushort MinMasterTimeout;
	public static readonly ushort MaxMasterTimeout;
	public static readonly ushort MinNoAnswerTimeout;
	public static readonly ushort MaxNoAnswerTimeout;

	/// <summary>
	/// True while the cached agent array is known to be in priority order. Refresh and Save clear
	/// it, and the Members and QueueAgents setters set it.
	/// </summary>
	private bool agents_sorted;

	/// <summary>
	/// Runs once, before first use of the type. It sets the limits and the base-class delegates, so
	/// nothing in WbaseT&lt;Wqueue&gt; can reach native before this has completed.
	/// </summary>
	static Wqueue()
	{
		MaxFieldLengthName = 255;
		MinRingTimeout = 1;
		MaxRingTimeout = 300;
		MinAnnouncementInterval = 1;
		MaxAnnouncementInterval = 300;
		MinMasterTimeout = 1;
		MaxMasterTimeout = 1800;
		MinNoAnswerTimeout = 1;
		MaxNoAnswerTimeout = 600;
		// Each cast binds one extern function to the delegate type the base class expects. The
		// signatures must match, or this cast fails when the type is initialised.
		_construct = (__construct)construct_Wqueue;
		_construct_by_ID = (__construct_by_ID)construct_Wqueue_by_ID;
		_get_all = (__get_array)get_Wqueue_all;
		_release_ptr_array = (__release_ptr_array)ReleaseArray_Wqueue;
		_destruct = (__destruct)destruct_Wqueue;
		_get_ID = (__get_ID)get_Wqueue_ID;
		_save_batch = (__save_batch)save_batch_Wqueue;
		_delete_batch = (__delete_batch)delete_batch_Wqueue;
		_refresh = (__refresh)refresh_Wqueue;
		_reload = (__reload)reload_Wqueue;
		_get_id_from_batch = (__get_id_from_batch)get_id_from_batch_Wqueue;
		_reload_from_batch = (__reload_from_batch)reload_Wqueue_from_batch;
		_reload_batch = (__reload_batch)reload_batch_Wqueue;
	}
	/// <summary>
	/// Called by both constructors. It has no body at present.
	/// </summary>
	private void InitLazyReaders()
	{
	}
	/// <summary>
	/// The guard returns at once if save re-enters on this instance, for example through a child
	/// row whose back-reference leads here.
	/// </summary>
	internal override void save()
	{
		if (update_recursion_protect) return;
		update_recursion_protect = true;
		try
		{
			// Writes the no-answer DN link, then the main DN link, then the agent and manager
			// lists, each through its saver.
			_fknoanswerdn.SaveNoReset(_fknoanswerdn__saver);
			_fkiddn.SaveNoReset(_fkiddn__saver);
			_list_queue2dn_fkidqueue.SaveNoReset(_list_queue2dn_fkidqueue__saver);
			_list_queue2managerdn_fkidqueue.SaveNoReset(_list_queue2managerdn_fkidqueue__saver);
		}
		finally
		{
			update_recursion_protect = false;
		}
	}
	/// <summary>
	/// Deletes the agent and manager rows through deletelist. The linked DN is handled separately,
	/// in after_batch_delete.
	/// </summary>
	internal override void delete()
	{
		if (update_recursion_protect) return;
		update_recursion_protect = true;
		try
		{
			deletelist(_list_queue2dn_fkidqueue, _list_queue2dn_fkidqueue__saver, _list_queue2dn_fkidqueue__initor);
			deletelist(_list_queue2managerdn_fkidqueue, _list_queue2managerdn_fkidqueue__saver, _list_queue2managerdn_fkidqueue__initor);
		}
		finally
		{
			update_recursion_protect = false;
		}
	}
	/// <summary>
	/// Has its own recursion guard. It clears all four caches and passes disposeAll through to
	/// each.
	/// </summary>
	internal override void reset(bool disposeAll = false)
	{
		if (reset_recursion_protect) return;
		reset_recursion_protect = true;
		try
		{
			_fknoanswerdn.Reset(disposeAll);
			_fkiddn.Reset(disposeAll);
			_list_queue2dn_fkidqueue.Reset(disposeAll);
			_list_queue2managerdn_fkidqueue.Reset(disposeAll);
		}
		finally
		{
			reset_recursion_protect = false;
		}
	}
	/// <summary>
	/// Runs inside a batch before this queue is upserted. It pushes DN changes into the batch and
	/// makes sure each agent row carries a priority number.
	/// </summary>
	internal override void before_batch_upsert(WBatchUpdater update)
	{
		// The linked DN is added to the batch whenever its cache was loaded or set, not only when
		// it changed.
		if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged) fkiddn.apply_changes(update);
		if (_list_queue2dn_fkidqueue.IsValueChanged || _list_queue2dn_fkidqueue.IsValueCreated)
		{
			// Stored queues renumber only when the current order is not strictly increasing. New
			// queues (ID 0) are always numbered 1..n.
			if (ID != 0)
			{
				var need_create = false;

				Wqueue2dn[] currents = list_queue2dn_fkidqueue;
				// Any pair where the earlier priority is greater than or equal to the later one
				// forces renumbering. For example, [2,2] and [3,1] both trigger it, while [1,4,9]
				// does not.
				for (int i = 1; i < list_queue2dn_fkidqueue.Length; ++i)
				{
					if (currents[i-1].priority >= currents[i].priority)
					{
						need_create = true;
						break;
					}
				}

				if (need_create)
				{
					Wqueue2dn[] originals = _list_queue2dn_fkidqueue.getOriginal(_list_queue2dn_fkidqueue__initor);

					// With no original rows, min and max both stay 0.
					int min = originals.Any() ? int.MaxValue : 0;
					int max = originals.Any() ? int.MinValue : 0;
					foreach (Wqueue2dn x in _list_queue2dn_fkidqueue.getOriginal(_list_queue2dn_fkidqueue__initor))
					{
						if (min > x.priority) min = x.priority;
						if (max < x.priority) max = x.priority;
					}
					
					int index = 0;
					// New numbers are chosen so they never overlap the original set. Example:
					// originals {1,2,3} and the list [3,1,2] give min 1, which is not above 3, so
					// numbering starts at max+1 and gives 4,5,6. Originals {5,6} with 3 rows give
					// min 5 > 3, so the rows get 1,2,3.
					if (min > list_queue2dn_fkidqueue.Length)
						index = 1;
					else
						index = max + 1;

					// Renumbers in the current array order, so the caller's arrangement becomes
					// the new priority order.
					foreach (Wqueue2dn x in _list_queue2dn_fkidqueue.getValue(_list_queue2dn_fkidqueue__initor))
						x.priority = index++;
				}

				// Writes the list back when it was renumbered, or when it was only loaded and not
				// replaced. A replaced list that was already in strictly increasing order is left
				// alone here.
				if (!_list_queue2dn_fkidqueue.IsValueChanged || need_create)
				{
					list_queue2dn_fkidqueue = _list_queue2dn_fkidqueue.getValue(_list_queue2dn_fkidqueue__initor);
					_list_queue2dn_fkidqueue.SaveNoReset(_list_queue2dn_fkidqueue__saver);
				}

			}
			else if(ID == 0)
			{
				// A queue not yet stored gets priorities 1,2,3… in list order.
				int i = 1;
				foreach (var x in _list_queue2dn_fkidqueue.getValue(_list_queue2dn_fkidqueue__initor))
					x.priority = i++;
			}
		}
	}
	/// <summary>
	/// Reading fkiddn loads the DN if it is not cached, then adds its deletion to the batch after
	/// this queue's own deletion.
	/// </summary>
	internal override void after_batch_delete(WBatchUpdater update)
	{
		fkiddn.apply_delete(update);
	}
	/// <summary>
	/// Two DNs are equal when their underlying Wdn records are equal. A null other compares the Wdn
	/// against null.
	/// </summary>
	public bool Equals(DN other)
	{
		return ((object)((INativeDN)this).fkiddn).Equals(((INativeDN)other)?.fkiddn);
	}
	/// <summary>
	/// Creates an unsaved queue and a new DN, and links them both ways, so the DN's queue list
	/// already holds this object before anything is saved.
	/// </summary>
	internal static Wqueue CreateNew(string dnName)
	{
		Wqueue newObj = new Wqueue((ParamListHolder)null);
		newObj.fkiddn = Wdn.CreateNew(dnName);
		newObj.fkiddn.list_queue_fkiddn = new[] { newObj };
		return newObj;
	}
	/// <summary>
	/// A queue not yet stored (ID 0) cannot be refreshed and returns false. The &amp;&amp; skips
	/// the queue refresh if the DN refresh fails.
	/// </summary>
	public bool Refresh()
	{
		if (ID == 0)
			return false;

		// Forces Members and QueueAgents to sort again after the reload.
		agents_sorted = false;

		return fkiddn.refreshBatch() && refresh();
	}
	public void Save()
	{
		// The batch label includes the type name, hash code and Number to identify this save.
		// Reading Number loads fkiddn.
		using (var b = new WBatchUpdater($"Save {GetType().Name}.{GetHashCode()} - '{Number}'"))
		{
			b.apply_changes(this);
			using (WBatchUpdater.WBatchResult r = b.Commit())
			{
				// Reloads this object from the committed result, then clears agents_sorted because
				// the agent cache may have changed.
				r.ReloadFromBatch(this);
				agents_sorted = false;
			}
		}
	}
	public void Delete()
	{
		// All the work happens in DeleteBatch and in the disposal that the using block guarantees.
		// The body is empty.
		using (WBatchUpdater.DeleteBatch(this, this)) { }
	}
	/// <summary>
	/// Returns the agents' DNs in priority order, each built from its row's linked Wdn.
	/// </summary>
	public DN[] Members
	{
		get
		{
			if (!agents_sorted)
			{
				// Sorts the cached array in place, once per load. Array.Sort is not stable, so
				// agents with equal priority may come back in any order.
				Array.Sort(list_queue2dn_fkidqueue, (x, y) => x.priority.CompareTo(y.priority));
				agents_sorted = true;
			}
			return list_queue2dn_fkidqueue.Select(x => Wdn.BuildEntity(x.fkiddn)).ToArray();
		}
		set
		{
			// The new rows are built in the given order, so no sort is needed.
			agents_sorted = true;
			int priorInd = 0;

			// priorInd is passed by ref through each BuildWqueue2dn call, so each row sees the
			// counter left by the previous one. A null value stores a null list, and an element
			// that is not an INativeDN throws InvalidCastException.
			list_queue2dn_fkidqueue = value?.Cast<INativeDN>().Select(x => x.fkiddn.BuildWqueue2dn(this, ref priorInd)).ToArray();
		}
	}
	/// <summary>
	/// Returns the cached Wqueue2dn array itself through array covariance, so changes to its
	/// elements act on the cache.
	/// </summary>
	public QueueAgent[] QueueAgents
	{
		get
		{
			if (!this.agents_sorted)
			{
				Array.Sort(list_queue2dn_fkidqueue, (x, y) => x.priority.CompareTo(y.priority));
				this.agents_sorted = true;
			}
			QueueAgent[] arr = list_queue2dn_fkidqueue;
			return arr;
		}
		set
		{
			agents_sorted = true;
			// Every element must be a Wqueue2dn, or Cast throws when ToArray enumerates it.
			list_queue2dn_fkidqueue = value?.Cast<Wqueue2dn>().ToArray();
		}
	}
	/// <summary>
	/// The same cached array as QueueAgents, but read without sorting.
	/// </summary>
	public QueueAgent[] QueueAgentsSet 
	{
		get
		{
			var arr = list_queue2dn_fkidqueue;
			return arr;
		}
	}
	/// <summary>
	/// The agent starts as LoggedIn. dn must implement INativeDN, because the as-cast result is
	/// dereferenced directly.
	/// </summary>
	public QueueAgent CreateAgent(DN dn) => Wqueue2dn.CreateNew((dn as INativeDN).fkiddn, this, QueueStatusType.LoggedIn);
	/// <summary>
	/// Returns null for a null dn. A null skillGroup leaves the new row's default skill group in
	/// place.
	/// </summary>
	internal QueueAgent createAgent(DN dn, QueueStatusType initialStatus, string skillGroup)
	{
		if (dn == null)
			return null;

		var new_entity = Wqueue2dn.CreateNew((dn as INativeDN).fkiddn, this, initialStatus);

		if (skillGroup != null)
			new_entity.SkillGroup = skillGroup;

		return new_entity;
	}

	/// <summary>
	/// dn must implement INativeDN, as in CreateAgent.
	/// </summary>
	public QueueManager CreateManager(DN dn) => Wqueue2managerdn.CreateNew((dn as INativeDN).fkiddn, this);
	// Return all the managers
	public QueueManager[] QueueManagers
	{
		get
		{
			var arr = list_queue2managerdn_fkidqueue;
			return arr;
		}
		set { list_queue2managerdn_fkidqueue = value?.Cast<Wqueue2managerdn>().ToArray(); }
	}
	/// <summary>
	/// Narrows the int field to ushort on read and widens it on write.
	/// </summary>
	public ushort MasterTimeout { get { return (ushort)mastertimeout; } set { mastertimeout = value; } }
	public string OnHoldFile { get { return onholdfile; } set { onholdfile = value; } }
	/// <summary>
	/// The announcement interval is stored in the smtimeout field.
	/// </summary>
	public ushort AnnouncementInterval { get { return (ushort)smtimeout; } set { smtimeout = value; } }
	public bool AnnounceQueuePosition { get { return enablesm != 0; } set { enablesm = value ? 1 : 0; } }
	public string IntroFile { get { return introfile; } set { introfile = value; } }
	public bool EnableIntro { get { return enableintro != 0; } set { enableintro = value ? 1 : 0; } }
	/// <summary>
	/// The queue is its own no-answer Destination. The explicit Destination members further down
	/// map onto its no-answer fields.
	/// </summary>
	public Destination ForwardNoAnswer { get { return this; } }
	public PollingStrategyType PollingStrategy { get { return (PollingStrategyType)pollingstrategy; } set { pollingstrategy = (int)value; } }
	public ushort RingTimeout { get { return (ushort)ringtime; } set { ringtime = value; } }
	public string Name { get { return name; } set { name = value; } }

	/// <summary>
	/// Compares External, then To, then Internal. A null Internal on this side matches only when
	/// the other side's Internal is also null.
	/// </summary>
	public bool Equals(Destination other)
	{
		var thisDest = this as Destination;
		if (thisDest.External.Equals(other.External))
			if (thisDest.To.Equals(other.To))
				return thisDest.Internal?.Equals(other?.Internal) ?? (other?.Internal == null);

		return false;
	}
	/// <summary>
	/// This member and the other DN operations below forward to the linked Wdn, loading it on first
	/// use.
	/// </summary>
	public PhoneBookEntry CreatePhoneBookEntry()
	{
		return fkiddn.CreatePhoneBookEntry();
	}

	public bool DeleteProperty(string name)
	{
		return fkiddn.DeleteProperty(name);
	}

	public PhoneBookEntry[] FindContacts(string number, uint min_len = 4294967295u)
	{
		return fkiddn.FindContacts(number, min_len);
	}

	public ActiveConnection[] GetActiveConnections()
	{
		return fkiddn.GetActiveConnections();
	}

	public PhoneBookEntry[] GetPhoneBookEntries()
	{
		return fkiddn.GetPhoneBookEntries();
	}

	public DNProperty[] GetProperties()
	{
		return fkiddn.GetProperties();
	}

	public DNProperty GetPropertyByName(string name)
	{
		return fkiddn.GetPropertyByName(name);
	}

	public DNProperty GetPropertyByName(string name, bool last_modified_value)
	{
		return fkiddn.GetPropertyByName(name, last_modified_value);
	}

	public string GetPropertyValue(string name)
	{
		return fkiddn.GetPropertyValue(name);
	}

	public Queue[] GetQueues()
	{
		return fkiddn.GetQueues();
	}

	public string[] GetRegistrarContacts()
	{
		return fkiddn.GetRegistrarContacts();
	}

	public RegistrarRecord[] GetRegistrarContactsEx()
	{
		return fkiddn.GetRegistrarContactsEx();
	}

	public RingGroup[] GetRingGroups()
	{
		return fkiddn.GetRingGroups();
	}

	public Tenant GetTenant()
	{
		return fkiddn.GetTenant();
	}

	public bool SetProperty(string name, string value)
	{
		return fkiddn.SetProperty(name, value);
	}

	public bool SetProperty(string name, string value, PropertyType type, string desc)
	{
		return fkiddn.SetProperty(name, value, type, desc);
	}

	string Destination.External { get { return noanswertoout; } set { noanswertoout = value; } }
	/// <summary>
	/// Stores the given DN's underlying Wdn. A null value, or one that does not implement
	/// INativeDN, clears the no-answer DN.
	/// </summary>
	DN Destination.Internal { get { return Wdn.BuildEntity(fknoanswerdn); } set { fknoanswerdn = (value as INativeDN)?.fkiddn; } }
	DestinationType Destination.To { get { return (DestinationType)noanswertype; } set { noanswertype = (int)value; } }

	/// <summary>
	/// Writes through ForwardNoAnswer, which is this object, in the order To, Internal, External.
	/// </summary>
	void Destination.CopyFrom(Destination source)
	{
		ForwardNoAnswer.To = source.To;
		ForwardNoAnswer.Internal = source.Internal;
		ForwardNoAnswer.External = source.External;
	}

	/// <summary>
	/// Reads this queue's no-answer fields and copies them into the destination in the same order.
	/// </summary>
	void Destination.CopyTo(Destination destination)
	{
		destination.To = ForwardNoAnswer.To;
		destination.Internal = ForwardNoAnswer.Internal;
		destination.External = ForwardNoAnswer.External;
	}

	/// <summary>
	/// The address, contact, group, registration and number members from here on are stored on the
	/// linked DN.
	/// </summary>
	public string AddressNumberOrData0
	{
		get { return fkiddn.AddressNumberOrData0; }

		set { fkiddn.AddressNumberOrData0 = value; }
	}
	public string AddressNumberOrData1
	{
		get { return fkiddn.AddressNumberOrData1; }

		set { fkiddn.AddressNumberOrData1 = value; }
	}
	public string AddressNumberOrData2
	{
		get { return fkiddn.AddressNumberOrData2; }

		set { fkiddn.AddressNumberOrData2 = value; }
	}
	public string AddressNumberOrData3
	{
		get { return fkiddn.AddressNumberOrData3; }

		set { fkiddn.AddressNumberOrData3 = value; }
	}
	public string AddressNumberOrData4
	{
		get { return fkiddn.AddressNumberOrData4; }

		set { fkiddn.AddressNumberOrData4 = value; }
	}
	public string AddressNumberOrData5
	{
		get { return fkiddn.AddressNumberOrData5; }

		set { fkiddn.AddressNumberOrData5 = value; }
	}
	public string AddressNumberOrData6
	{
		get { return fkiddn.AddressNumberOrData6; }

		set { fkiddn.AddressNumberOrData6 = value; }
	}
	public string AddressNumberOrData7
	{
		get { return fkiddn.AddressNumberOrData7; }

		set { fkiddn.AddressNumberOrData7 = value; }
	}
	public string AddressNumberOrData8
	{
		get { return fkiddn.AddressNumberOrData8; }

		set { fkiddn.AddressNumberOrData8 = value; }
	}
	public string AddressNumberOrData9
	{
		get { return fkiddn.AddressNumberOrData9; }

		set { fkiddn.AddressNumberOrData9 = value; }
	}
	public string ContactImage
	{
		get { return fkiddn.ContactImage; }

		set { fkiddn.ContactImage = value; }
	}
	public GroupMember[] GroupMembership
	{
		get { return fkiddn.GroupMembership; }

		set { fkiddn.GroupMembership = value; }
	}
	public Group[] Groups
	{
		get { return fkiddn.Groups; }

		set { fkiddn.Groups = value; }
	}
	public bool IsRegistered
	{
		get { return fkiddn.IsRegistered; }
	}
	public string Number
	{
		get { return fkiddn.Number; }

		set { fkiddn.Number = value; }
	}
	public VMBInformation VoiceMailBox
	{
		get { return fkiddn.VoiceMailBox; }

		set { fkiddn.VoiceMailBox = value; }
	}
	public Schedule Hours
	{
		get { return fkiddn.Hours; }
		set { fkiddn.Hours = value; }
	}
	public RuleHoursType CalendarHoursType
	{
		get { return fkiddn.CalendarHoursType; }
		set { fkiddn.CalendarHoursType = value; }
	}
	public RuleHours CalendarHours
	{
		get { return fkiddn.CalendarHours; }
		set { fkiddn.CalendarHours = value; }
	}
	/// <summary>
	/// Unwraps through the Wdn's own INativeDN implementation, so Equals(DN) compares whatever
	/// record the Wdn reports.
	/// </summary>
	Wdn INativeDN.fkiddn { get { return ((INativeDN)fkiddn).fkiddn; } }

	public PhoneBookEntry[] PhoneBookEntries => GetPhoneBookEntries();

	public DNProperty[] Properties => GetProperties();

	/// <summary>
	/// Queues the linked DN belongs to as an agent, as opposed to this queue's own agents.
	/// </summary>
	public QueueAgent[] QueueMembership => fkiddn.QueueMembership;

	public ExternalLineRule[] InOfficeInboundReferences => fkiddn.InOfficeInboundReferences;

	public ExternalLineRule[] OutOfOfficeInboundReferences => fkiddn.OutOfOfficeInboundReferences;

	public ExternalLineRule[] HolidayInboundReferences => fkiddn.HolidayInboundReferences;

	public HolidaysHandling HolidaysActivity { get { return fkiddn.HolidaysActivity; } set { fkiddn.HolidaysActivity = value; } }


	public bool DialCodePrefix
	{
		get { return fkiddn.DialCodePrefix; }
		set { fkiddn.DialCodePrefix = value; }
	}

	public string SendTo
	{
		get { return fkiddn.SendTo; }
		set { fkiddn.SendTo = value; }
	}

	public bool RemovePrefixOnDelivery
	{
		get { return fkiddn.RemovePrefixOnDelivery; }
		set { fkiddn.RemovePrefixOnDelivery = value; }
	}

	public bool SystemDN => fkiddn.SystemDN;

	/// <summary>
	/// Reading Number loads fkiddn if it is not yet cached.
	/// </summary>
	public override string ToString()
	{
		return base.ToString() + ": " + Number;
	}

	/// <summary>
	/// Pre-fills the DN cache with a known Wdn, so later reads of fkiddn return it. It returns this
	/// so the call can be chained.
	/// </summary>
	public Queue CatchData(Wdn dn)
	{
		_fkiddn.InitWith(dn);
		return this;
	}

	public bool ResetPrimaryGroup(Group g)
	{
		return fkiddn.ResetPrimaryGroup(g);
	}

	/// <summary>
	/// The time-based routes and their prompts below are stored on the linked DN record.
	/// </summary>
	public DestinationStruct HolidaysRoute 
	{ 
		get => fkiddn.HolidaysRoute; 
		set => fkiddn.HolidaysRoute = value;
	}
	public DestinationStruct OutOfOfficeHoursRoute
	{
		get => fkiddn.OutOfOfficeHoursRoute;
		set => fkiddn.OutOfOfficeHoursRoute = value;
	}
	public DestinationStruct BreakTimeRoute
	{
		get => fkiddn.BreakTimeRoute;
		set => fkiddn.BreakTimeRoute = value;
	}
	public DestinationStruct OfficeHoursRoute
	{
		get => fkiddn.OfficeHoursRoute;
		set => fkiddn.OfficeHoursRoute = value;
	}

	public string HolidaysRoutePrompt
	{
		get => fkiddn.HolidaysRoutePrompt;
		set => fkiddn.HolidaysRoutePrompt = value;
	}
	public bool HolidaysRoutePromptEnabled
	{
		get => fkiddn.HolidaysRoutePromptEnabled;
		set => fkiddn.HolidaysRoutePromptEnabled = value;
	}
	public string OutOfOfficeHoursRoutePrompt
	{
		get => fkiddn.OutOfOfficeHoursRoutePrompt;
		set => fkiddn.OutOfOfficeHoursRoutePrompt = value;
	}
	public bool OutOfOfficeHoursRoutePromptEnabled
	{
		get => fkiddn.OutOfOfficeHoursRoutePromptEnabled;
		set => fkiddn.OutOfOfficeHoursRoutePromptEnabled = value;
	}
	public string BreakTimeRoutePrompt
	{
		get => fkiddn.BreakTimeRoutePrompt;
		set => fkiddn.BreakTimeRoutePrompt = value;
	}
	public bool BreakTimeRoutePromptEnabled
	{
		get => fkiddn.BreakTimeRoutePromptEnabled;
		set => fkiddn.BreakTimeRoutePromptEnabled = value;
	}
	public string OfficeHoursRoutePrompt
	{
		get => fkiddn.OfficeHoursRoutePrompt;
		set => fkiddn.OfficeHoursRoutePrompt = value;
	}
	public bool OfficeHoursRoutePromptEnabled
	{
		get => fkiddn.OfficeHoursRoutePromptEnabled;
		set => fkiddn.OfficeHoursRoutePromptEnabled = value;
	}
}
}
