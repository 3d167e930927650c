/*
 * Wraps a ring group record held by the tcxpscom_native library as a managed object that is both a
 * RingGroup and a Destination. The static constructor gives the WbaseT<Wringgroup> base the native
 * entry points for constructing, listing, saving, deleting and reloading records. Scalar fields
 * read and write straight through native getters and setters. The owning DN, the no-answer DN and
 * the member link rows are held in LazyEx caches and written back only by save(). Most public DN
 * members forward to the Wdn in fkiddn, and Save/Delete go through a PhoneSystem.WBatchUpdater
 * batch.
 */
namespace SOLLAVEX.Configuration.Interop {
using System.Runtime.InteropServices;
using System;
using static SOLLAVEX.Configuration.PhoneSystem;
using System.Linq;
#nullable enable
/// <summary>
/// A single object serves as both the ring group and its no-answer Destination. ForwardNoAnswer
/// returns this, so the explicit Destination members below read and write the noanswer* fields of
/// the same record.
/// </summary>
internal class Wringgroup: WbaseT<Wringgroup>, RingGroup, Destination, INativeDN, ISnapshotBuilder<RingGroup, Wdn> {
	/// <summary>
	/// This is a typed SafeHandle, so native constructors can return handles specific to
	/// Wringgroup. The marshaller creates SafeHandle return values through a parameterless
	/// constructor, which is why the private one exists.
	/// </summary>
	internal class WringgroupSafeHandle: WbaseT<Wringgroup>.TWbaseSafeHandle {
		private WringgroupSafeHandle(){}
		private WringgroupSafeHandle(IntPtr ptr) : base(ptr){}
	}
	/// <summary>
	/// Every import below uses the Cdecl convention against tcxpscom_native. This one builds a
	/// native record from a ParamListHolder and may receive null, as CreateNew shows.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private WringgroupSafeHandle construct_Wringgroup(ParamListHolder original_data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private WringgroupSafeHandle construct_Wringgroup_by_ID(int ID);

	/// <summary>
	/// This returns a pointer to a native array and writes its length to sz. The static constructor
	/// hands it to the base as _get_all, alongside ReleaseArray_Wringgroup as _release_ptr_array.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_all(out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private void ReleaseArray_Wringgroup(IntPtr add);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private void destruct_Wringgroup(IntPtr obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private int get_Wringgroup_ID(Wbase.WbaseSafeHandle obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private bool save_batch_Wringgroup(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private bool delete_batch_Wringgroup(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private bool refresh_Wringgroup(Wbase.WbaseSafeHandle obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private bool reload_Wringgroup(Wbase.WbaseSafeHandle obj, int id);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private bool reload_batch_Wringgroup(ParamListHolder.TParamListSafeHandle updateResult);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private int get_id_from_batch_Wringgroup(ParamListHolder.TParamListSafeHandle updateResult);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private bool reload_Wringgroup_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

	/// <summary>
	/// The member link rows travel as raw pointer arrays with an explicit count in both directions.
	/// The setter accepts a null array paired with size 0.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_list_ringgroup2dn_fkidringgroup(Wbase.WbaseSafeHandle obj, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private void set_Wringgroup_list_ringgroup2dn_fkidringgroup(Wbase.WbaseSafeHandle obj, IntPtr[]? data, int sz);

	/// <summary>
	/// Each DN reference has a handle getter, a setter that takes any Wbase handle, and a reverse
	/// lookup by DN ID that returns an array.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private Wdn.WdnSafeHandle get_Wringgroup_fkiddn(Wbase.WbaseSafeHandle obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private void set_Wringgroup_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_by_fkiddn(int ID, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private Wdn.WdnSafeHandle get_Wringgroup_fknoanswerdn(Wbase.WbaseSafeHandle obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private void set_Wringgroup_fknoanswerdn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_by_fknoanswerdn(int ID, out int sz);

	/// <summary>
	/// String getters return a UTF-8 buffer pointer plus its byte length in sz, which
	/// StringTOUTFExtention.fromUTF8 decodes. Setters marshal the managed string as UTF-8 through
	/// LPUTF8Str.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_cidprefix(Wbase.WbaseSafeHandle obj, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private void set_Wringgroup_cidprefix(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string? data);

	/// <summary>
	/// construct_by_X returns one matching record handle, which may be invalid when nothing
	/// matches. get_by_X returns every match as a pointer array with a count.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private WringgroupSafeHandle construct_Wringgroup_by_cidprefix([MarshalAs(UnmanagedType.LPUTF8Str)] string? search_for);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_by_cidprefix([MarshalAs(UnmanagedType.LPUTF8Str)] string? search_for, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_name(Wbase.WbaseSafeHandle obj, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private void set_Wringgroup_name(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string? data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private WringgroupSafeHandle construct_Wringgroup_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string? search_for);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string? search_for, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_noanswertoout(Wbase.WbaseSafeHandle obj, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private void set_Wringgroup_noanswertoout(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string? data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private WringgroupSafeHandle construct_Wringgroup_by_noanswertoout([MarshalAs(UnmanagedType.LPUTF8Str)] string? search_for);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_by_noanswertoout([MarshalAs(UnmanagedType.LPUTF8Str)] string? search_for, out int sz);

	/// <summary>
	/// Integer fields such as noanswertype, ringstrategy and ringtime follow the same
	/// getter/setter/construct_by/get_by pattern as the strings, without UTF-8 marshalling.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private int get_Wringgroup_noanswertype(Wbase.WbaseSafeHandle obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private void set_Wringgroup_noanswertype(Wbase.WbaseSafeHandle obj, int data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private WringgroupSafeHandle construct_Wringgroup_by_noanswertype(int search_for);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_by_noanswertype(int search_for, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private int get_Wringgroup_ringstrategy(Wbase.WbaseSafeHandle obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private void set_Wringgroup_ringstrategy(Wbase.WbaseSafeHandle obj, int data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private WringgroupSafeHandle construct_Wringgroup_by_ringstrategy(int search_for);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_by_ringstrategy(int search_for, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private int get_Wringgroup_ringtime(Wbase.WbaseSafeHandle obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private void set_Wringgroup_ringtime(Wbase.WbaseSafeHandle obj, int data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private WringgroupSafeHandle construct_Wringgroup_by_ringtime(int search_for);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	extern static private IntPtr get_Wringgroup_by_ringtime(int search_for, out int sz);

	/// <summary>
	/// The static constructor stores the native functions in the generic base, so each closed
	/// WbaseT&lt;T&gt; has its own set. The language runs it once, before the first use of
	/// Wringgroup.
	/// </summary>
	static Wringgroup() {
		_construct = construct_Wringgroup;
		_construct_by_ID = construct_Wringgroup_by_ID;
		_get_all = get_Wringgroup_all;
		_release_ptr_array = ReleaseArray_Wringgroup;
		_destruct = destruct_Wringgroup;
		_get_ID = get_Wringgroup_ID;
		_save_batch = save_batch_Wringgroup;
		_delete_batch = delete_batch_Wringgroup;
		_refresh = refresh_Wringgroup;
		_reload = reload_Wringgroup;
		_get_id_from_batch = get_id_from_batch_Wringgroup;
		_reload_from_batch = reload_Wringgroup_from_batch;
		_reload_batch = reload_batch_Wringgroup;
	}
	public Wringgroup(){
		InitLazyReaders();
	}
	/// <summary>
	/// This wraps an existing native handle. The ParamListHolder constructor below and every
	/// create_by_ method reach the base through it.
	/// </summary>
	internal Wringgroup(WringgroupSafeHandle nativeObjPtr) : base(nativeObjPtr){
		InitLazyReaders();
	}
	internal Wringgroup(ParamListHolder original_data) : this(construct_Wringgroup(original_data)) {}
	/// <summary>
	/// This caches the ring group's member link rows. It is loaded on first read and written back
	/// only in save().
	/// </summary>
	private LazyEx<Wringgroup2dn[]>? _list_ringgroup2dn_fkidringgroup;
	/// <summary>
	/// This builds Wringgroup2dn wrappers from the native pointer array. The callback seeds each
	/// row's _fkidringgroup cache with this instance, so the back-reference is the same object and
	/// no second wrapper is created for it.
	/// </summary>
	private Wringgroup2dn[]? _list_ringgroup2dn_fkidringgroup__initor()
		=>  WbaseT<Wringgroup2dn>.CreateFromIntPtrArray((out int sz)=>get_Wringgroup_list_ringgroup2dn_fkidringgroup(Ptr, out sz), x=> x._fkidringgroup.InitWith<Wringgroup>(this));
	/// <summary>
	/// Each row is saved first so its native state is current before the raw handles are passed on.
	/// DangerousGetHandle takes no reference, so GC.KeepAlive keeps the array and its rows
	/// reachable until the native setter returns. A null value sends a null array with size 0.
	/// </summary>
	private void _list_ringgroup2dn_fkidringgroup__saver(Wringgroup2dn[]? value) {
		if(value != null) foreach(var p in value) p.save();
		set_Wringgroup_list_ringgroup2dn_fkidringgroup(Ptr, value?.Select(x=>x.Ptr.DangerousGetHandle()).ToArray(), value!=null?value.Length:0);
		GC.KeepAlive(value);
	}
	internal Wringgroup2dn[]? list_ringgroup2dn_fkidringgroup
	{
		// Reading triggers the native load on first access only. Assigning replaces the cached
		// array and reaches native code only when save() runs the saver.
		get => _list_ringgroup2dn_fkidringgroup!.getValue(_list_ringgroup2dn_fkidringgroup__initor);
		set => _list_ringgroup2dn_fkidringgroup!.Value = value;
	}
	internal LazyEx<Wdn>? _fkiddn;
	/// <summary>
	/// An invalid handle means the record has no linked DN. remove_active is then called before
	/// returning null, the same pattern every create_by_ method below follows.
	/// </summary>
	private Wdn? _fkiddn__initor() {
		var a = get_Wringgroup_fkiddn(Ptr);
		if (a.IsInvalid) Wbase.WbaseSafeHandle.remove_active(); 
		if (a.IsInvalid)
			return null;
		return new Wdn(a);
	}
	/// <summary>
	/// A null value sends InvalidHandleValue, which clears the link in the native record instead of
	/// skipping the write.
	/// </summary>
	private void _fkiddn__saver(Wdn? value) {
		set_Wringgroup_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
	}
	internal Wdn? fkiddn
	{
		get => _fkiddn!.getValue(_fkiddn__initor);
		set => _fkiddn!.Value = value;
	}
	/// <summary>
	/// This finds every ring group whose owning DN has the given ID. A null DN is sent as ID 0.
	/// </summary>
	internal static Wringgroup[] get_by_fkiddn(Wdn? data) => CreateFromIntPtrArray((out int sz)=>get_Wringgroup_by_fkiddn(data?.ID ?? 0,out sz));
	/// <summary>
	/// This caches the no-answer target DN behind Destination.Internal. It has the same load, save
	/// and null rules as _fkiddn.
	/// </summary>
	internal LazyEx<Wdn>? _fknoanswerdn;
	private Wdn? _fknoanswerdn__initor() {
		var a = get_Wringgroup_fknoanswerdn(Ptr);
		if (a.IsInvalid) Wbase.WbaseSafeHandle.remove_active(); 
		if (a.IsInvalid)
			return null;
		return new Wdn(a);
	}
	private void _fknoanswerdn__saver(Wdn? value) {
		set_Wringgroup_fknoanswerdn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
	}
	internal Wdn? fknoanswerdn
	{
		get => _fknoanswerdn!.getValue(_fknoanswerdn__initor);
		set => _fknoanswerdn!.Value = value;
	}
	internal static Wringgroup[] get_by_fknoanswerdn(Wdn? data) => CreateFromIntPtrArray((out int sz)=>get_Wringgroup_by_fknoanswerdn(data?.ID ?? 0,out sz));
	/// <summary>
	/// cidprefix is not cached. Each get crosses into native code and decodes a fresh string, and
	/// each set writes to the native record at once rather than waiting for save().
	/// </summary>
	internal string? cidprefix
	{
		get => StringTOUTFExtention.fromUTF8(get_Wringgroup_cidprefix(Ptr, out var p_sz), p_sz);
		set => set_Wringgroup_cidprefix(Ptr, value);
	}
	/// <summary>
	/// This returns the single record the native side picks for this value, or null when the handle
	/// comes back invalid.
	/// </summary>
	internal static Wringgroup? create_by_cidprefix(string? data) {
		var a = construct_Wringgroup_by_cidprefix(data);
		if (a.IsInvalid) Wbase.WbaseSafeHandle.remove_active(); 
		if (a.IsInvalid)
			return null;
		return new Wringgroup(a);
	}
	/// <summary>
	/// Unlike create_by_cidprefix, this returns all matching records, possibly an empty array.
	/// </summary>
	internal static Wringgroup[] get_by_cidprefix(string? data) => CreateFromIntPtrArray((out int sz)=>get_Wringgroup_by_cidprefix(data,out sz));
	internal string? name
	{
		get => StringTOUTFExtention.fromUTF8(get_Wringgroup_name(Ptr, out var p_sz), p_sz);
		set => set_Wringgroup_name(Ptr, value);
	}
	internal static Wringgroup? create_by_name(string? data) {
		var a = construct_Wringgroup_by_name(data);
		if (a.IsInvalid) Wbase.WbaseSafeHandle.remove_active(); 
		if (a.IsInvalid)
			return null;
		return new Wringgroup(a);
	}
	internal static Wringgroup[] get_by_name(string? data) => CreateFromIntPtrArray((out int sz)=>get_Wringgroup_by_name(data,out sz));
	internal string? noanswertoout
	{
		get => StringTOUTFExtention.fromUTF8(get_Wringgroup_noanswertoout(Ptr, out var p_sz), p_sz);
		set => set_Wringgroup_noanswertoout(Ptr, value);
	}
	internal static Wringgroup? create_by_noanswertoout(string? data) {
		var a = construct_Wringgroup_by_noanswertoout(data);
		if (a.IsInvalid) Wbase.WbaseSafeHandle.remove_active(); 
		if (a.IsInvalid)
			return null;
		return new Wringgroup(a);
	}
	internal static Wringgroup[] get_by_noanswertoout(string? data) => CreateFromIntPtrArray((out int sz)=>get_Wringgroup_by_noanswertoout(data,out sz));
	/// <summary>
	/// The integer fields pass straight through with no range check. The public RingStrategy,
	/// RingTime and Destination.To properties cast them.
	/// </summary>
	internal int noanswertype
	{
		get => get_Wringgroup_noanswertype(Ptr);
		set => set_Wringgroup_noanswertype(Ptr, value);
	}
	internal static Wringgroup? create_by_noanswertype(int data) {
		var a = construct_Wringgroup_by_noanswertype(data);
		if (a.IsInvalid) Wbase.WbaseSafeHandle.remove_active(); 
		if (a.IsInvalid)
			return null;
		return new Wringgroup(a);
	}
	internal static Wringgroup[] get_by_noanswertype(int data) => CreateFromIntPtrArray((out int sz)=>get_Wringgroup_by_noanswertype(data,out sz));
	internal int ringstrategy
	{
		get => get_Wringgroup_ringstrategy(Ptr);
		set => set_Wringgroup_ringstrategy(Ptr, value);
	}
	internal static Wringgroup? create_by_ringstrategy(int data) {
		var a = construct_Wringgroup_by_ringstrategy(data);
		if (a.IsInvalid) Wbase.WbaseSafeHandle.remove_active(); 
		if (a.IsInvalid)
			return null;
		return new Wringgroup(a);
	}
	internal static Wringgroup[] get_by_ringstrategy(int data) => CreateFromIntPtrArray((out int sz)=>get_Wringgroup_by_ringstrategy(data,out sz));
	internal int ringtime
	{
		get => get_Wringgroup_ringtime(Ptr);
		set => set_Wringgroup_ringtime(Ptr, value);
	}
	internal static Wringgroup? create_by_ringtime(int data) {
		var a = construct_Wringgroup_by_ringtime(data);
		if (a.IsInvalid) Wbase.WbaseSafeHandle.remove_active(); 
		if (a.IsInvalid)
			return null;
		return new Wringgroup(a);
	}
	internal static Wringgroup[] get_by_ringtime(int data) => CreateFromIntPtrArray((out int sz)=>get_Wringgroup_by_ringtime(data,out sz));
	private void InitLazyReaders(){
	}
	/// <summary>
	/// The flag is saved and restored in finally, so a re-entrant save() on this object during the
	/// writes does nothing and an exception still restores it. The order is no-answer DN, then
	/// owning DN, then member rows, each through its saver.
	/// </summary>
	internal override void save() {
		Boolean t_update_recursion_protect = update_recursion_protect;
		try {
			if (!update_recursion_protect) {
				update_recursion_protect = true;
				_fknoanswerdn!.SaveNoReset(_fknoanswerdn__saver);
				_fkiddn!.SaveNoReset(_fkiddn__saver);
				_list_ringgroup2dn_fkidringgroup!.SaveNoReset(_list_ringgroup2dn_fkidringgroup__saver);
			}
		}
		finally {
			update_recursion_protect = t_update_recursion_protect;
		}
	}
	/// <summary>
	/// This uses the same guard as save(). Only the member list is handled here, through deletelist
	/// with both the saver and the initor, so an unloaded list can be fetched first.
	/// </summary>
	internal override void delete() {
		Boolean t_update_recursion_protect = update_recursion_protect;
		try {
			if (!update_recursion_protect) {
				update_recursion_protect = true;
				deletelist(_list_ringgroup2dn_fkidringgroup, _list_ringgroup2dn_fkidringgroup__saver,_list_ringgroup2dn_fkidringgroup__initor);
			}
		}
		finally {
			update_recursion_protect = t_update_recursion_protect;
		}
	}
	/// <summary>
	/// This uses its own reset_recursion_protect flag, so a reset is not blocked while a save or
	/// delete guard is set. disposeAll is passed unchanged to all three caches.
	/// </summary>
	internal override void reset(bool disposeAll=false) {
		Boolean t_reset_recursion_protect = reset_recursion_protect;
		try {
			if (!reset_recursion_protect) {
				reset_recursion_protect = true;
				_fknoanswerdn!.Reset(disposeAll);
				_fkiddn!.Reset(disposeAll);
				_list_ringgroup2dn_fkidringgroup!.Reset(disposeAll);
			}
		}
		finally {
			reset_recursion_protect = t_reset_recursion_protect;
		}
	}
	/// <summary>
	/// The owning DN is applied only when its cache has been loaded or assigned. Checking the cache
	/// flags first avoids a native load just to apply an untouched DN.
	/// </summary>
	internal override void before_batch_upsert(WBatchUpdater update) {
		if(_fkiddn!.IsValueCreated || _fkiddn!.IsValueChanged )
			fkiddn!.apply_changes(update);
	}
	/// <summary>
	/// This runs unconditionally and reads fkiddn, so it loads the owning DN if it was never
	/// cached.
	/// </summary>
	internal override void after_batch_delete(WBatchUpdater update) {
		fkiddn!.apply_delete(update);
	}


		/// <summary>
		/// Two DNs are equal when their underlying Wdn objects, reached through INativeDN, are
		/// equal. A null other passes null into Wdn.Equals.
		/// </summary>
		public bool Equals(DN? other) {
			return ((INativeDN)this).fkiddn.Equals(((INativeDN?)other)?.fkiddn);
		}
		/// <summary>
		/// This creates a record with no initial native data and a new owning DN. It then sets that
		/// DN's ring group list to contain only this record, so both sides point at each other
		/// before the first Save.
		/// </summary>
		internal static Wringgroup CreateNew(string dnName) {
			var rec = new Wringgroup((ParamListHolder)null!){fkiddn = Wdn.CreateNew(dnName)};
			rec.fkiddn!.list_ringgroup_fkiddn = new[]{rec};
			return rec;
		}
		/// <summary>
		/// ID 0 returns false without any native call. Otherwise the DN is refreshed first, and
		/// refresh() on this record runs only if that succeeds, because &amp;&amp; short-circuits.
		/// </summary>
		public bool Refresh() => ID == 0 ? false : fkiddn!.refreshBatch() && refresh();
		/// <summary>
		/// The batch label includes the type name, hash code and Number, and reading Number loads
		/// fkiddn. The steps run as apply, commit, then reload this object from the commit result.
		/// Both the updater and the result are disposed when the method exits.
		/// </summary>
		public void Save() {
			using var updater = new PhoneSystem.WBatchUpdater($"Save {this.GetType().Name}.{this.GetHashCode()} - '{this.Number}'");
			updater.apply_changes(this);
			using var result = updater.Commit();
			result.ReloadFromBatch<Wringgroup>(this);
		}
		/// <summary>
		/// The object returned by DeleteBatch is only disposed. Disposal at the end of the
		/// statement completes the delete.
		/// </summary>
		public void Delete() {
			using var ignore = WBatchUpdater.DeleteBatch<Wringgroup>(this, this);
		}

        /// <summary>
        /// The native value is cast straight to StrategyType, so an int with no named member still
        /// comes through as that number.
        /// </summary>
        public StrategyType RingStrategy
        {
            get => (StrategyType)ringstrategy;
            set => ringstrategy = (int)value;
        }

        /// <summary>
        /// The getter sorts the link rows by priority and returns each row's DN as a public entity.
        /// The setter starts a counter at 0 and passes it by ref, so BuildWringgroup2dn can carry
        /// it from one member to the next. A null value clears the list. A member that is not
        /// INativeDN makes Cast throw InvalidCastException.
        /// </summary>
        public DN[] Members
        {
            get => list_ringgroup2dn_fkidringgroup!.OrderBy(x=>x.priority).Select(x=>Wdn.BuildEntity(x.fkiddn)!).ToArray();
            set {
            	var priority = 0;
            	list_ringgroup2dn_fkidringgroup = value?.Cast<INativeDN>().Select(x=>x.fkiddn.BuildWringgroup2dn(this, ref priority)).ToArray();
            }
        }

        /// <summary>
        /// This returns the record itself, so ForwardNoAnswer.To and similar members hit the
        /// explicit Destination implementations below.
        /// </summary>
        public Destination ForwardNoAnswer => this;

        /// <summary>
        /// The getter truncates to 16 bits. For example, a stored ringtime of 70000 reads as 70000
        /// - 65536 = 4464. The setter widens a ushort, so values set here always fit.
        /// </summary>
        public ushort RingTime
        {
            get => (ushort)ringtime;
            set => ringtime = value;
        }

        /// <summary>
        /// The null-forgiving operator only silences the compiler. If the native name is null, the
        /// getter still returns null.
        /// </summary>
        public string Name
        {
            get => name!;
            set => name = value;
        }
        /// <summary>
        /// This compares through the Destination view: External by ordinal string equality, To by
        /// enum equality, and Internal by Equals, or both null. A null other gives false, because
        /// To.Equals receives null.
        /// </summary>
        public bool Equals(Destination? other) {
            Destination self = this;
            return string.Equals(self.External, other?.External) && self.To.Equals(other?.To) && (self.Internal?.Equals(other?.Internal) ?? other?.Internal == null);
        }
        /// <summary>
        /// Every method on this line forwards unchanged to the owning Wdn, and each one loads
        /// fkiddn on first use.
        /// </summary>
        public PhoneBookEntry? CreatePhoneBookEntry() => fkiddn!.CreatePhoneBookEntry();        public bool DeleteProperty(string name) => fkiddn!.DeleteProperty(name);        public PhoneBookEntry[] FindContacts(string number, uint min_len = UInt32.MaxValue) => fkiddn!.FindContacts(number,min_len);        public ActiveConnection[] GetActiveConnections() => fkiddn!.GetActiveConnections();        public PhoneBookEntry[] GetPhoneBookEntries() => fkiddn!.GetPhoneBookEntries();        public DNProperty[] GetProperties() => fkiddn!.GetProperties();        public DNProperty? GetPropertyByName(string name) => fkiddn!.GetPropertyByName(name);        public DNProperty? GetPropertyByName(string name,bool last_modified_value) => fkiddn!.GetPropertyByName(name,last_modified_value);        public string? GetPropertyValue(string name) => fkiddn!.GetPropertyValue(name);        public Queue[] GetQueues() => fkiddn!.GetQueues();        public string[] GetRegistrarContacts() => fkiddn!.GetRegistrarContacts();        public RegistrarRecord[] GetRegistrarContactsEx() => fkiddn!.GetRegistrarContactsEx();        public RingGroup[] GetRingGroups() => fkiddn!.GetRingGroups();        public Tenant? GetTenant() => fkiddn!.GetTenant();        public bool SetProperty(string name, string? value) => fkiddn!.SetProperty(name,value);        public bool SetProperty(string name, string? value, PropertyType type, string? desc) => fkiddn!.SetProperty(name,value,type,desc);
        string? Destination.External { get => noanswertoout; set => noanswertoout = value; }
        /// <summary>
        /// The getter wraps the cached no-answer DN as a public entity. The setter unwraps the
        /// given DN through INativeDN, so a value that is not INativeDN throws
        /// InvalidCastException. Null clears the link at the next save().
        /// </summary>
        DN? Destination.Internal { get => Wdn.BuildEntity(fknoanswerdn); set => fknoanswerdn = ((INativeDN?)value)?.fkiddn; }
        DestinationType Destination.To { get => (DestinationType)noanswertype; set => noanswertype = (int)value; }
        /// <summary>
        /// Because ForwardNoAnswer is this, CopyFrom overwrites this record's own no-answer fields
        /// in the order To, Internal, External. CopyTo writes to the target in the same order.
        /// </summary>
        void Destination.CopyFrom(Destination source) { ForwardNoAnswer.To= source.To; ForwardNoAnswer.Internal= source.Internal; ForwardNoAnswer.External= source.External; }
        void Destination.CopyTo(Destination destination) { destination.To= ForwardNoAnswer.To; destination.Internal= ForwardNoAnswer.Internal; destination.External= ForwardNoAnswer.External; }
        /// <summary>
        /// The ten AddressNumberOrData properties all forward to the owning DN. The null-forgiving
        /// operator does not stop a null from being returned.
        /// </summary>
        public string AddressNumberOrData0
        {
            get => fkiddn!.AddressNumberOrData0!;
            set => fkiddn!.AddressNumberOrData0 = value;
        }

        public string AddressNumberOrData1
        {
            get => fkiddn!.AddressNumberOrData1!;
            set => fkiddn!.AddressNumberOrData1 = value;
        }

        public string AddressNumberOrData2
        {
            get => fkiddn!.AddressNumberOrData2!;
            set => fkiddn!.AddressNumberOrData2 = value;
        }

        public string AddressNumberOrData3
        {
            get => fkiddn!.AddressNumberOrData3!;
            set => fkiddn!.AddressNumberOrData3 = value;
        }

        public string AddressNumberOrData4
        {
            get => fkiddn!.AddressNumberOrData4!;
            set => fkiddn!.AddressNumberOrData4 = value;
        }

        public string AddressNumberOrData5
        {
            get => fkiddn!.AddressNumberOrData5!;
            set => fkiddn!.AddressNumberOrData5 = value;
        }

        public string AddressNumberOrData6
        {
            get => fkiddn!.AddressNumberOrData6!;
            set => fkiddn!.AddressNumberOrData6 = value;
        }

        public string AddressNumberOrData7
        {
            get => fkiddn!.AddressNumberOrData7!;
            set => fkiddn!.AddressNumberOrData7 = value;
        }

        public string AddressNumberOrData8
        {
            get => fkiddn!.AddressNumberOrData8!;
            set => fkiddn!.AddressNumberOrData8 = value;
        }

        public string AddressNumberOrData9
        {
            get => fkiddn!.AddressNumberOrData9!;
            set => fkiddn!.AddressNumberOrData9 = value;
        }

        public string ContactImage
        {
            get => fkiddn!.ContactImage!;
            set => fkiddn!.ContactImage = value;
        }

        /// <summary>
        /// Group membership is stored on the owning DN, so assigning here changes the DN rather
        /// than any ring group field.
        /// </summary>
        public GroupMember[] GroupMembership
        {
            get => fkiddn!.GroupMembership;
            set => fkiddn!.GroupMembership = value;
        }

        public Group[] Groups
        {
            get => fkiddn!.Groups;
            set => fkiddn!.Groups = value;
        }

        /// <summary>
        /// This is read-only and taken from the owning DN each time, with no caching at this level.
        /// </summary>
        public bool IsRegistered => fkiddn!.IsRegistered;

        /// <summary>
        /// Number belongs to the owning DN. Save() and ToString both read it, so both load fkiddn.
        /// </summary>
        public string Number
        {
            get => fkiddn!.Number!;
            set => fkiddn!.Number = value;
        }

        public VMBInformation VoiceMailBox
        {
            get => fkiddn!.VoiceMailBox!;
            set => fkiddn!.VoiceMailBox = value;
        }

        /// <summary>
        /// This goes through the Wdn's own INativeDN implementation instead of returning the cached
        /// field directly. Equals(DN) and the Members setter rely on this path.
        /// </summary>
        Wdn INativeDN.fkiddn => ((INativeDN)fkiddn!).fkiddn;
        /// <summary>
        /// Properties calls GetProperties, which forwards to the DN, so both give the same result.
        /// </summary>
        public PhoneBookEntry[] PhoneBookEntries => fkiddn!.PhoneBookEntries;        public DNProperty[] Properties => GetProperties();        public QueueAgent[] QueueMembership => fkiddn!.QueueMembership;
        /// <summary>
        /// The three inbound reference lists are read-only views taken from the owning DN.
        /// </summary>
        public ExternalLineRule[] InOfficeInboundReferences
            => fkiddn!.InOfficeInboundReferences;

        public ExternalLineRule[] OutOfOfficeInboundReferences
            => fkiddn!.OutOfOfficeInboundReferences;

        public ExternalLineRule[] HolidayInboundReferences
            => fkiddn!.HolidayInboundReferences;

        /// <summary>
        /// Holiday, dial-code and delivery settings below are stored on the owning DN. Setting them
        /// changes the DN object, not the ring group's native record.
        /// </summary>
        public HolidaysHandling HolidaysActivity
        {
            get => fkiddn!.HolidaysActivity;
            set => fkiddn!.HolidaysActivity = value;
        }
        public bool DialCodePrefix
        {
            get => fkiddn!.DialCodePrefix;
            set => fkiddn!.DialCodePrefix = value;
        }

        public string SendTo
        {
            get => fkiddn!.SendTo!;
            set => fkiddn!.SendTo = value;
        }

        public bool RemovePrefixOnDelivery
        {
            get => fkiddn!.RemovePrefixOnDelivery;
            set => fkiddn!.RemovePrefixOnDelivery = value;
        }

        /// <summary>
        /// Hours, CalendarHoursType and CalendarHours are passed to and from the owning DN
        /// unchanged.
        /// </summary>
        public Schedule Hours
        {
            get => fkiddn!.Hours!;
            set => fkiddn!.Hours = value;
        }
        public RuleHoursType CalendarHoursType
        {
            get => fkiddn!.CalendarHoursType;
            set => fkiddn!.CalendarHoursType = value;
        }
        public RuleHours CalendarHours
        {
            get => fkiddn!.CalendarHours;
            set => fkiddn!.CalendarHours = value;
        }
        public bool SystemDN => fkiddn!.SystemDN;
        /// <summary>
        /// This appends the DN number to the base text, which loads fkiddn if it has not been read
        /// yet.
        /// </summary>
        public override string ToString() => base.ToString() + ": " + Number;
        /// <summary>
        /// This puts the given DN straight into the cache with no native call. The link reaches the
        /// native record only when save() runs _fkiddn__saver.
        /// </summary>
        public RingGroup CatchData(Wdn dn) {
        	_fkiddn!.Value=dn;
        	return this;
		}
        public bool ResetPrimaryGroup(Group g) => fkiddn!.ResetPrimaryGroup(g);
        /// <summary>
        /// The four route properties exchange DestinationStruct values with the owning DN.
        /// </summary>
        public DestinationStruct HolidaysRoute
        {
            get => fkiddn!.HolidaysRoute;
            set => fkiddn!.HolidaysRoute = value;
        }

        public DestinationStruct OutOfOfficeHoursRoute
        {
            get => fkiddn!.OutOfOfficeHoursRoute;
            set => fkiddn!.OutOfOfficeHoursRoute = value;
        }

        public DestinationStruct BreakTimeRoute
        {
            get => fkiddn!.BreakTimeRoute;
            set => fkiddn!.BreakTimeRoute = value;
        }

        public DestinationStruct OfficeHoursRoute
        {
            get => fkiddn!.OfficeHoursRoute;
            set => fkiddn!.OfficeHoursRoute = value;
        }

        /// <summary>
        /// Each route has a prompt string and an enabled flag, and all of them forward to the
        /// owning DN in both directions.
        /// </summary>
        public string HolidaysRoutePrompt
        {
            get => fkiddn!.HolidaysRoutePrompt;
            set => fkiddn!.HolidaysRoutePrompt = value;
        }

        public bool HolidaysRoutePromptEnabled
        {
            get => fkiddn!.HolidaysRoutePromptEnabled;
            set => fkiddn!.HolidaysRoutePromptEnabled = value;
        }

        public string OutOfOfficeHoursRoutePrompt
        {
            get => fkiddn!.OutOfOfficeHoursRoutePrompt;
            set => fkiddn!.OutOfOfficeHoursRoutePrompt = value;
        }

        public bool OutOfOfficeHoursRoutePromptEnabled
        {
            get => fkiddn!.OutOfOfficeHoursRoutePromptEnabled;
            set => fkiddn!.OutOfOfficeHoursRoutePromptEnabled = value;
        }

        public string BreakTimeRoutePrompt
        {
            get => fkiddn!.BreakTimeRoutePrompt;
            set => fkiddn!.BreakTimeRoutePrompt = value;
        }

        public bool BreakTimeRoutePromptEnabled
        {
            get => fkiddn!.BreakTimeRoutePromptEnabled;
            set => fkiddn!.BreakTimeRoutePromptEnabled = value;
        }

        public string OfficeHoursRoutePrompt
        {
            get => fkiddn!.OfficeHoursRoutePrompt;
            set => fkiddn!.OfficeHoursRoutePrompt = value;
        }

        public bool OfficeHoursRoutePromptEnabled
        {
            get => fkiddn!.OfficeHoursRoutePromptEnabled;
            set => fkiddn!.OfficeHoursRoutePromptEnabled = value;
        }
}}
