/*
 * Wraps one native group record behind the Group interface, keeping a native handle and sending
 * scalar fields straight to native getter and setter calls on every access. Related records (the
 * DN, the calendar, the custom operator DN and the two child link lists) sit in lazy fields. These
 * are read from native on first use and written back by save(), which saves each child before the
 * parent's list is set. Most DN-level settings, routes, prompts and properties are not stored on
 * the group at all; they are delegated to the fkiddn record. Save() and Delete() run everything
 * through one WBatchUpdater, whose before and after hooks pull the calendar, DN, holidays and
 * blocked caller IDs into the same batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections;
namespace SOLLAVEX.Configuration.Interop
{
	using SOLLAVEX.Configuration;
	using static SOLLAVEX.Configuration.PhoneSystem;
	/// <summary>
	/// The static constructor binds the base class's delegate slots to this type's native entry
	/// points. The interfaces are implemented mostly by forwarding to fkiddn or fkidcalendar.
	/// </summary>
	internal class Wgrp:WbaseT<Wgrp>, Group, ICalendarHolder, INativeDN, ISnapshotBuilder<Group, Wdn>
	{

		/// <summary>
		/// The imports follow one pattern per field. A getter and setter work on a handle.
		/// construct_Wgrp_by_X returns one matching record as a handle. get_Wgrp_by_X returns an
		/// unmanaged pointer array with its element count in sz. Strings are marshalled as UTF-8
		/// through LPUTF8Str.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp(ParamListHolder original_data);
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_ID(int ID);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_all(out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wgrp(IntPtr add);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wgrp(IntPtr obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wgrp_ID(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wgrp(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wgrp(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wgrp(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wgrp(Wbase.WbaseSafeHandle obj, int id);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wgrp(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wgrp(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wgrp_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		/// <summary>
		/// List getters return a pointer array plus its count in sz; list setters take an array of
		/// raw handles and its length.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_list_dngrp_fkidgrp(Wbase.WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_list_dngrp_fkidgrp(Wbase.WbaseSafeHandle obj, IntPtr[] data, int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_list_rule2grp_fkidgrp(Wbase.WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_list_rule2grp_fkidgrp(Wbase.WbaseSafeHandle obj, IntPtr[] data, int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wgrp_fkdestinationdn(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_fkdestinationdn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_fkdestinationdn(int ID, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wcalendar.WcalendarSafeHandle get_Wgrp_fkidcalendar(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_fkidcalendar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_fkidcalendar(int ID, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wgrp_fkiddn(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_fkiddn(int ID, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wgrp_allowaallservice(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_allowaallservice(Wbase.WbaseSafeHandle obj, int data);
		/// <summary>
		/// Each searchable field gets a single-record constructor and a multi-record lookup; the
		/// wrappers for both appear below the field's property.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_allowaallservice(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_allowaallservice(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wgrp_answerafter(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_answerafter(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_answerafter(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_answerafter(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wgrp_callhandlingmode(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_callhandlingmode(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_callhandlingmode(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_callhandlingmode(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_destinationout(Wbase.WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_destinationout(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_destinationout([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_destinationout([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wgrp_destinationtype(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_destinationtype(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_destinationtype(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_destinationtype(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_name(Wbase.WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_name(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		/// <summary>
		/// Runs once before Wgrp is first used. Because WbaseT&lt;Wgrp&gt; is its own closed
		/// generic type, these static slots belong to Wgrp alone, and the shared base code reaches
		/// the native functions for groups only through them.
		/// </summary>
		static Wgrp()
		{
			_construct = construct_Wgrp;
			_construct_by_ID = construct_Wgrp_by_ID;
			_get_all = get_Wgrp_all;
			_release_ptr_array = ReleaseArray_Wgrp;
			_destruct = destruct_Wgrp;
			_get_ID = get_Wgrp_ID;
			_save_batch = save_batch_Wgrp;
			_delete_batch = delete_batch_Wgrp;
			_refresh = refresh_Wgrp;
			_reload = reload_Wgrp;
			_get_id_from_batch = get_id_from_batch_Wgrp;
			_reload_from_batch = reload_Wgrp_from_batch;
			_reload_batch = reload_batch_Wgrp;
		}

		/// <summary>
		/// Typed handle returned by the construct functions; the private parameterless constructor
		/// is what the P/Invoke marshaller uses to create an instance when a native call returns
		/// one.
		/// </summary>
		internal class WgrpSafeHandle : WbaseT<Wgrp>.TWbaseSafeHandle
		{ 
			private WgrpSafeHandle(): base() { }
			private WgrpSafeHandle(IntPtr ptr): base(ptr) { }
		}
		
		public Wgrp()
		{
			InitLazyReaders();
		}

		internal  Wgrp(WgrpSafeHandle nativeObjPtr):base(nativeObjPtr)
		{
			InitLazyReaders();
		}
		/// <summary>
		/// Asks native code to build a record from original_data and wraps the returned handle; the
		/// factories in this class call it with a null ParamListHolder.
		/// </summary>
		internal  Wgrp(ParamListHolder original_data):this(construct_Wgrp(original_data))
		{}

		/// <summary>
		/// Lazy caches for related records. Each property getter passes its __initor to getValue,
		/// which loads from native on first read. Setters replace the cached value, and save()
		/// later writes it back through the matching __saver.
		/// </summary>
		private LazyEx<Wdngrp[]> _list_dngrp_fkidgrp;
		private LazyEx<Wrule2grp[]> _list_rule2grp_fkidgrp;
		internal LazyEx<Wdn> _fkdestinationdn;
		internal LazyEx<Wcalendar> _fkidcalendar;
		internal LazyEx<Wdn> _fkiddn;
		internal Wdngrp[] list_dngrp_fkidgrp
		{
			get => _list_dngrp_fkidgrp.getValue(_list_dngrp_fkidgrp__initor);
			set => _list_dngrp_fkidgrp.Value=value;
		}

		/// <summary>
		/// Reads this group's member link rows. Each row's _fkidgrp is set to this instance through
		/// InitWith, so a row's group reference points back to this wrapper instead of loading
		/// another copy.
		/// </summary>
		Wdngrp[] _list_dngrp_fkidgrp__initor()
		{
			return WbaseT<Wdngrp>.CreateFromIntPtrArray((out int sz) => get_Wgrp_list_dngrp_fkidgrp(Ptr, out sz), x => x._fkidgrp.InitWith(this));
		}
		/// <summary>
		/// Saves each child first so its native state is current, then replaces the native list
		/// with the children's raw handles. A null list is sent as a null array with size 0.
		/// </summary>
		void _list_dngrp_fkidgrp__saver(Wdngrp[] value)
		{
			if (value!=null)
			{
				foreach (var p in value)
					p.save();
			}			
			set_Wgrp_list_dngrp_fkidgrp(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, value != null ? value.Length : 0);
			// DangerousGetHandle yields bare pointers that do not keep the wrappers reachable, so
			// KeepAlive holds the array, and through it every wrapper, until the native call above
			// has returned.
			GC.KeepAlive(value);
		}

		internal  Wrule2grp[] list_rule2grp_fkidgrp
		{
			get => _list_rule2grp_fkidgrp.getValue(_list_rule2grp_fkidgrp__initor);
			set => _list_rule2grp_fkidgrp.Value=value;
		}

		/// <summary>
		/// Same pattern as the member list: each rule link row gets this instance as its _fkidgrp.
		/// </summary>
		Wrule2grp[] _list_rule2grp_fkidgrp__initor()
		{
			return WbaseT<Wrule2grp>.CreateFromIntPtrArray((out int sz) => get_Wgrp_list_rule2grp_fkidgrp(Ptr, out sz), x => x._fkidgrp.InitWith(this));
		}
		/// <summary>
		/// Same order as the member list: every link row is saved before the handles are collected
		/// and sent as the new native list.
		/// </summary>
		void _list_rule2grp_fkidgrp__saver(Wrule2grp[] value)
		{
			if (value!=null)
			{
				foreach (var p in value)
					p.save();
			}			
			set_Wgrp_list_rule2grp_fkidgrp(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, value != null ? value.Length : 0);
			GC.KeepAlive(value);
		}


		/// <summary>
		/// Destination DN for CustomOperator when its type points to an internal DN.
		/// </summary>
		internal Wdn fkdestinationdn
		{
			get => _fkdestinationdn.getValue(_fkdestinationdn__initor);
			set => _fkdestinationdn.Value=value;
		}

		/// <summary>
		/// An invalid handle means no related record: remove_active is called for it and the cached
		/// value becomes null.
		/// </summary>
		Wdn _fkdestinationdn__initor()
		{
			var nativeObjPtr = get_Wgrp_fkdestinationdn(Ptr);
			if (nativeObjPtr.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return (nativeObjPtr.IsInvalid)? null: new Wdn(nativeObjPtr);
		}
		/// <summary>
		/// A null value is sent as InvalidHandleValue, which clears the reference on the native
		/// side.
		/// </summary>
		void _fkdestinationdn__saver(Wdn value)
		{
			set_Wgrp_fkdestinationdn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}

		/// <summary>
		/// A null argument searches with ID 0. The result is built from the native pointer array of
		/// every group whose fkdestinationdn has that ID.
		/// </summary>
		internal static Wgrp[] get_by_fkdestinationdn(Wdn data)
		{
			return CreateFromIntPtrArray((out int x) => get_Wgrp_by_fkdestinationdn(data?.ID ?? 0, out x));
		}

		/// <summary>
		/// Calendar record behind BreakTime; CreateNew gives every new group a fresh one marked
		/// OfficeHours.
		/// </summary>
		internal Wcalendar fkidcalendar
		{
			get => _fkidcalendar.getValue(_fkidcalendar__initor);
			set => _fkidcalendar.Value=value;
		}

		/// <summary>
		/// Same handling as fkdestinationdn: an invalid handle calls remove_active and yields null.
		/// </summary>
		Wcalendar _fkidcalendar__initor()
		{
			var nativeObjPtr = get_Wgrp_fkidcalendar(Ptr);
			if (nativeObjPtr.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return (nativeObjPtr.IsInvalid)? null: new Wcalendar(nativeObjPtr);
		}
		void _fkidcalendar__saver(Wcalendar value)
		{
			set_Wgrp_fkidcalendar(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}

		/// <summary>
		/// A null calendar searches with ID 0.
		/// </summary>
		internal static Wgrp[] get_by_fkidcalendar(Wcalendar data)
		{
			return CreateFromIntPtrArray((out int x) => get_Wgrp_by_fkidcalendar(data?.ID ?? 0, out x));
		}

		/// <summary>
		/// The DN record behind this group. Most public members below forward to it, so the first
		/// read of any of them loads it.
		/// </summary>
		internal Wdn fkiddn
		{
			get => _fkiddn.getValue(_fkiddn__initor);
			set => _fkiddn.Value=value;
		}

		/// <summary>
		/// Same invalid-handle handling as the other single references.
		/// </summary>
		Wdn _fkiddn__initor()
		{
			var nativeObjPtr = get_Wgrp_fkiddn(Ptr);
			if (nativeObjPtr.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return (nativeObjPtr.IsInvalid)? null: new Wdn(nativeObjPtr);
		}
		void _fkiddn__saver(Wdn value)
		{
			set_Wgrp_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}

		/// <summary>
		/// A null DN searches with ID 0.
		/// </summary>
		internal static Wgrp[] get_by_fkiddn(Wdn data)
		{
			return CreateFromIntPtrArray((out int x) => get_Wgrp_by_fkiddn(data?.ID ?? 0, out x));
		}

		/// <summary>
		/// Scalar fields are not cached: every get and set goes straight to native.
		/// AllowCallService maps this int to a bool.
		/// </summary>
		internal int allowaallservice
		{
			get=>get_Wgrp_allowaallservice(Ptr);
			set=>set_Wgrp_allowaallservice(Ptr, value);			
		}
		/// <summary>
		/// Returns the single group whose field equals data, or null when native returns an invalid
		/// handle, after calling remove_active for that handle. Every create_by_ method below works
		/// the same way.
		/// </summary>
		internal static Wgrp create_by_allowaallservice(int data)
        {
            var p = construct_Wgrp_by_allowaallservice(data);
			if (p.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return (p.IsInvalid ? null : new Wgrp(p));
		}
		/// <summary>
		/// Returns every matching group as a managed array built from the native pointer array.
		/// </summary>
		internal static Wgrp[] get_by_allowaallservice(int data)
		{
			return CreateFromIntPtrArray((out int x) => get_Wgrp_by_allowaallservice(data, out x));
		}

		internal int answerafter
		{
			get=>get_Wgrp_answerafter(Ptr);
			set=>set_Wgrp_answerafter(Ptr, value);			
		}
		internal static Wgrp create_by_answerafter(int data)
        {
            var p = construct_Wgrp_by_answerafter(data);
			if (p.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return (p.IsInvalid ? null : new Wgrp(p));
		}
		internal static Wgrp[] get_by_answerafter(int data)
		{
			return CreateFromIntPtrArray((out int x) => get_Wgrp_by_answerafter(data, out x));
		}

		/// <summary>
		/// Stored as an int; CallHandlingMode casts it to and from CallHandlingFlags.
		/// </summary>
		internal int callhandlingmode
		{
			get=>get_Wgrp_callhandlingmode(Ptr);
			set=>set_Wgrp_callhandlingmode(Ptr, value);			
		}
		internal static Wgrp create_by_callhandlingmode(int data)
        {
            var p = construct_Wgrp_by_callhandlingmode(data);
			if (p.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return (p.IsInvalid ? null : new Wgrp(p));
		}
		internal static Wgrp[] get_by_callhandlingmode(int data)
		{
			return CreateFromIntPtrArray((out int x) => get_Wgrp_by_callhandlingmode(data, out x));
		}

		/// <summary>
		/// Text comes back as a pointer plus a byte length in sz, decoded by fromUTF8; the setter
		/// marshals the string as UTF-8.
		/// </summary>
		internal string destinationout
		{
			get => get_Wgrp_destinationout(Ptr, out var sz).fromUTF8(sz);
			set => set_Wgrp_destinationout(Ptr, value);
		}
		/// <summary>
		/// The search string goes to native as UTF-8; null comes back when nothing matches.
		/// </summary>
		internal static Wgrp create_by_destinationout(string data)
        {
            var p = construct_Wgrp_by_destinationout(data);
			if (p.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return (p.IsInvalid ? null : new Wgrp(p));
		}
		internal static Wgrp[] get_by_destinationout(string data)
		{
			return CreateFromIntPtrArray((out int x) => get_Wgrp_by_destinationout(data, out x));
		}

		internal int destinationtype
		{
			get=>get_Wgrp_destinationtype(Ptr);
			set=>set_Wgrp_destinationtype(Ptr, value);			
		}
		internal static Wgrp create_by_destinationtype(int data)
        {
            var p = construct_Wgrp_by_destinationtype(data);
			if (p.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return (p.IsInvalid ? null : new Wgrp(p));
		}
		internal static Wgrp[] get_by_destinationtype(int data)
		{
			return CreateFromIntPtrArray((out int x) => get_Wgrp_by_destinationtype(data, out x));
		}

		/// <summary>
		/// Backing field for the public Name property.
		/// </summary>
		internal string name
		{
			get => get_Wgrp_name(Ptr, out var sz).fromUTF8(sz);
			set => set_Wgrp_name(Ptr, value);
		}
		internal static Wgrp create_by_name(string data)
        {
            var p = construct_Wgrp_by_name(data);
			if (p.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return (p.IsInvalid ? null : new Wgrp(p));
		}
		internal static Wgrp[] get_by_name(string data)
		{
			return CreateFromIntPtrArray((out int x) => get_Wgrp_by_name(data, out x));
		}
		
		private void InitLazyReaders()
		{}
		/// <summary>
		/// Writes pending related-record changes to native in a fixed order: fkiddn, calendar,
		/// destination DN, then the member and rule lists. Scalar fields are missing here because
		/// their setters already write to native. update_recursion_protect makes a re-entrant
		/// save() on this same object do nothing. The finally restores the previous flag, so only
		/// the outermost call clears it.
		/// </summary>
		internal override void save()
		{
			var backup_update_recursion_protect=update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					// SaveNoReset is given each field's saver; the list savers in turn save every
					// child row before sending the handles.
					_fkiddn.SaveNoReset(_fkiddn__saver);
					_fkidcalendar.SaveNoReset(_fkidcalendar__saver);
					_fkdestinationdn.SaveNoReset(_fkdestinationdn__saver);
					_list_dngrp_fkidgrp.SaveNoReset(_list_dngrp_fkidgrp__saver);
					_list_rule2grp_fkidgrp.SaveNoReset(_list_rule2grp_fkidgrp__saver);
				}
			}
			finally
			{
				update_recursion_protect = backup_update_recursion_protect;
			}
		}
		/// <summary>
		/// Handles only the two child lists, each through deletelist with its saver and initor. The
		/// same re-entrancy guard as save() applies.
		/// </summary>
		internal override void delete()
		{
			var backup_update_recursion_protect=update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					deletelist(_list_dngrp_fkidgrp, _list_dngrp_fkidgrp__saver, _list_dngrp_fkidgrp__initor);
					deletelist(_list_rule2grp_fkidgrp, _list_rule2grp_fkidgrp__saver, _list_rule2grp_fkidgrp__initor);
				}
			}
			finally
			{
				update_recursion_protect = backup_update_recursion_protect;
			}
		}
		/// <summary>
		/// Passes disposeAll to every lazy field's Reset. reset_recursion_protect guards against
		/// re-entry and is restored the same way as the flag in save().
		/// </summary>
		internal override void reset(bool disposeAll=false)
		{
			var backup_reset_recursion_protect=reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					_fkiddn.Reset(disposeAll);
					_fkidcalendar.Reset(disposeAll);
					_fkdestinationdn.Reset(disposeAll);
					_list_dngrp_fkidgrp.Reset(disposeAll);
					_list_rule2grp_fkidgrp.Reset(disposeAll);
				}
			}
			finally
			{
				reset_recursion_protect = backup_reset_recursion_protect;
			}
		}

		/// <summary>
		/// Sets the free string "u" on this record to empty. The DN and the calendar are then added
		/// to the same batch through apply_changes, but only if they were loaded or changed; a
		/// cache that was never touched is not loaded just to be saved.
		/// </summary>
		internal override void before_batch_upsert(WBatchUpdater update)
        {
			ParamListHolder.SetFreeString(this, "u", string.Empty);
			if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged)
				fkiddn.apply_changes(update);
			if (_fkidcalendar.IsValueChanged || _fkidcalendar.IsValueCreated)
				_fkidcalendar.getValue(_fkidcalendar__initor).apply_changes(update);
		}
        /// <summary>
        /// Runs before the group is deleted. Each holiday attached to the group is deleted through
        /// apply_delete, with items that are not Wholiday skipped by the as cast. All blocked
        /// caller-ID entries are deleted in the batch. Both lists are empty for a group whose ID is
        /// 0.
        /// </summary>
        internal override void before_batch_delete(WBatchUpdater wBatchUpdater)
        {
			foreach (var item in OfficeHolidays)
				(item as Wholiday)?.apply_delete(wBatchUpdater);
			wBatchUpdater.Delete(InboundCallerIDBlock.Cast<Winboundcalleridblock>().ToArray());
		}
        /// <summary>
        /// Runs after the group is deleted, so the calendar and the DN go only after the group row
        /// that references them.
        /// </summary>
        internal override void after_batch_delete(WBatchUpdater update)
        {
			update.Delete(_fkidcalendar.getValue(_fkidcalendar__initor));
			fkiddn.apply_delete(update);
        }

		/// <summary>
		/// Builds an unsaved group with its own new DN, a new calendar, the given roles and
		/// optional members. Each members entry maps a DN to a role string.
		/// </summary>
		internal  static Wgrp CreateNew(Wtenant owner, string DNNumber, string name, IEnumerable<RoleDescription> roles, IDictionary<Wdn,string> members=null)
		{
			// Initializer assignments run in order. fkiddn must come first because the
			// OverridesHolidays setter writes DISABLE_HOLIDAY_OVERRIDE through SetProperty on
			// fkiddn. A null roles argument becomes an empty array.
			var retval = new Wgrp((ParamListHolder)null)
			{
				fkiddn = Wdn.CreateNew(DNNumber),
				name = name,
				Roles = roles?.ToArray() ?? Array.Empty<RoleDescription>(),
				fkidcalendar = new Wcalendar((ParamListHolder)null) { dummy = 1, CalendarHoursType=RuleHoursType.OfficeHours },
				OverridesHolidays = false,

			};
			// The DN is marked OfficeHours as well, matching the calendar set above.
			retval.fkiddn.CalendarHoursType = RuleHoursType.OfficeHours;
			// Each member entry becomes a link row created with this group and the entry's value
			// as its role. With no members dictionary the list is set to an empty array, not left
			// to load from native.
			retval.list_dngrp_fkidgrp = members?.Select(x => Wdngrp.CreateNew(x.Key, retval,x.Value)).ToArray() ?? Array.Empty<Wdngrp>();
			// Points the new DN's group list back at this group, so both sides reference each
			// other before the first save.
			retval.fkiddn.list_grp_fkiddn = new Wgrp[] { retval };
			return retval;
		}

		[Obsolete("Use Roles property")]
        public string[] RoleTags()
		{
			// Same key parsing as Roles; returns only the role names.
			return GetAllStringValues().Where(x => x.Key.StartsWith("pv_", StringComparison.Ordinal) && x.Key.EndsWith("_role", StringComparison.Ordinal)).Select(x => x.Key.Substring(3, x.Key.Length - 8)).ToArray();
		}

		public RoleDescription[] Roles
        {
			get
            {
				// Roles are free strings named pv_<name>_role. Substring(3, Length - 8) strips the
				// 3-character prefix and the 5-character suffix. Example: "pv_admins_role" has
				// length 14, so Substring(3, 6) gives "admins", and the stored value becomes
				// RightsData.
				return GetAllStringValues()
					.Where(x => x.Key.StartsWith("pv_", StringComparison.Ordinal) && x.Key.EndsWith("_role", StringComparison.Ordinal))
					.Select(x => new RoleDescription { Name = x.Key.Substring(3, x.Key.Length - 8), RightsData = x.Value })
					.ToArray();
            }
			// Each role is checked before anything is written. RightsData must parse as a rights
			// descriptor whose rolename equals Name, or MalformedRolesException is thrown. A
			// failure stops the loop, but roles written earlier in it stay written. Roles already
			// stored but absent from value are left in place.
			set 
			{
				foreach (var item in value)
				{
					if (!SOLLAVEX.Configuration.CommonRightsCache.RightsDescriptor.TryParse(item.RightsData, out var temp))
						throw new MalformedRolesException($"{this} \nMalformed role descriptor for '{item.Name}' role \n{item.RightsData}\n. Expected valid xml with <role name=\"{item.Name}\">\n...\n</role>");
					if (temp.rolename!=item.Name)
						throw new MalformedRolesException($"{this} \nMalformed role descriptor for '{item.Name}' role \n{item.RightsData}\n. Expected valid xml with <role name=\"{item.Name}\">\n...\n</role>");
					// The free string is written only when its text differs, so unchanged roles
					// leave the record untouched.
					if (ParamListHolder.GetFreeString(this, $"pv_{item.Name}_role")!= item.RightsData)
						ParamListHolder.SetFreeString(this, $"pv_{item.Name}_role", item.RightsData);
				}

					
            }

		}

		/// <summary>
		/// Returns the raw rights text stored under pv_&lt;name&gt;_role.
		/// </summary>
		public string GetRoleDescription(string name)
		{ 
			return ParamListHolder.GetFreeString(this, $"pv_{name}_role");
		}

		/// <summary>
		/// Public overload: creates an unsaved link row for dn's native DN with primary set to
		/// false. Adding it to the group still requires assigning GroupMembers.
		/// </summary>
		public GroupMember CreateGroupMember(DN dn, string role)
        {
			return Wdngrp.CreateNew(((INativeDN)dn).fkiddn, this, role, false);
		}
		internal GroupMember CreateGroupMember(DN dn, string role, bool primary)
        {
			return Wdngrp.CreateNew(((INativeDN)dn).fkiddn, this, role, primary);
		}
		/// <summary>
		/// Without a role, the member gets the minimal descriptor for the "users" role.
		/// </summary>
		public GroupMember CreateGroupMember(DN dn)
        {
			return CreateGroupMember(dn,"<role name=\"users\"/>");
		}
		public bool Refresh()=>refresh();
		/// <summary>
		/// Builds one batch holding this group and whatever its hooks add. The batch is committed,
		/// and this object is then reloaded from the commit result, so values assigned by native
		/// code, such as a new ID, become visible.
		/// </summary>
		public void Save()
        {
			using (var updater=new WBatchUpdater($"Save {this}"))
			{
				updater.apply_changes(this);
				using (var result = updater.Commit())
					result.ReloadFromBatch(this);
            }
        }
		/// <summary>
		/// The batch is created and disposed within this call; the same object is passed both as
		/// the record to delete and as the batch's subject.
		/// </summary>
		public void Delete()
        {
			using var _ = WBatchUpdater.DeleteBatch(this, this);
		}
		
		[Obsolete("Use Roles property to get descriptions")]
		public string get_RoleTagDescription(string idx) => ParamListHolder.GetFreeString(this, "pv_" + idx + "_role");

		[Obsolete("Use Roles property to set role description")]
		public void set_RoleTagDescription(string idx, string value) => ParamListHolder.SetFreeString(this, "pv_" +idx+"_role", value);

		/// <summary>
		/// Use to get or set list of group members along with the roles.
		/// </summary>
		/// <remarks>
		/// Cannot change group properties via this property.
		/// </remarks>
        public GroupMember[] GroupMembers
        { 
			// Returns the cached member list, loading it from native on first read.
			get 
			{
				return list_dngrp_fkidgrp;
			}
			// A non-null value must contain only members of this group and no member that is
			// itself a Group; otherwise InvalidOperationException is thrown and nothing changes.
			set 
			{
				if (value != null && !value.All(x=>x.Group.Equals(this)))
					throw new InvalidOperationException("GroupMember cannot be moved over the DN groups");
				if (value != null && !value.All(x => !(x is Group)))
					throw new InvalidOperationException("GroupMember cannot be a DN Group");
				// null becomes an empty array. Cast throws InvalidCastException if any element is
				// not a Wdngrp.
				list_dngrp_fkidgrp = value?.Cast<Wdngrp>().ToArray() ?? Array.Empty<Wdngrp>();


			} 
		}

		[Obsolete("Use GroupMembers property")]
        public DN[] Members
        {
			// Maps each link row's DN through Wdn.BuildEntity.
			get => list_dngrp_fkidgrp.Select(x => Wdn.BuildEntity(x.fkiddn)).ToArray();
			set
			{
				// A null value becomes an empty list; each DN's native record builds its link row
				// through BuildWdngrp.
				var toSet = value?.Cast<INativeDN>().Select(x=>x.fkiddn.BuildWdngrp(this)).ToArray() ?? Array.Empty<Wdngrp>();
				list_dngrp_fkidgrp = toSet;
			}
		}

		public string Name { get => name; set => name = value; }

		#region DN Mirrored Entries

		public DNProperty[] Properties => GetProperties();

		/// <summary>
		/// Returns the DN's own fkiddn, so asking either the group or its DN for its native DN
		/// yields the same record.
		/// </summary>
		Interop.Wdn INativeDN.fkiddn => ((INativeDN)fkiddn).fkiddn;

		/// <summary>
		/// Every member from here to the end of the region forwards to fkiddn. Reading any of them
		/// loads fkiddn if it is not yet loaded. Setters change the DN, which before_batch_upsert
		/// then adds to the batch on Save().
		/// </summary>
		public string AddressNumberOrData0 { get => fkiddn.AddressNumberOrData0; set => fkiddn.AddressNumberOrData0 = value; }
		public string AddressNumberOrData1 { get => fkiddn.AddressNumberOrData1; set => fkiddn.AddressNumberOrData1 = value; }
		public string AddressNumberOrData2 { get => fkiddn.AddressNumberOrData2; set => fkiddn.AddressNumberOrData2 = value; }
		public string AddressNumberOrData3 { get => fkiddn.AddressNumberOrData3; set => fkiddn.AddressNumberOrData3 = value; }
		public string AddressNumberOrData4 { get => fkiddn.AddressNumberOrData4; set => fkiddn.AddressNumberOrData4 = value; }
		public string AddressNumberOrData5 { get => fkiddn.AddressNumberOrData5; set => fkiddn.AddressNumberOrData5 = value; }
		public string AddressNumberOrData6 { get => fkiddn.AddressNumberOrData6; set => fkiddn.AddressNumberOrData6 = value; }
		public string AddressNumberOrData7 { get => fkiddn.AddressNumberOrData7; set => fkiddn.AddressNumberOrData7 = value; }
		public string AddressNumberOrData8 { get => fkiddn.AddressNumberOrData8; set => fkiddn.AddressNumberOrData8 = value; }
		public string AddressNumberOrData9 { get => fkiddn.AddressNumberOrData9; set => fkiddn.AddressNumberOrData9 = value; }
		public string ContactImage { get => fkiddn.ContactImage; set => fkiddn.ContactImage = value; }
		public GroupMember[] GroupMembership { get => fkiddn.GroupMembership; set => fkiddn.GroupMembership = value; }
		public Group[] Groups { get => fkiddn.Groups; set => fkiddn.Groups = value; }
		public bool IsRegistered => fkiddn.IsRegistered;
		public string Number { get => fkiddn.Number; set => fkiddn.Number = value; }
		public VMBInformation VoiceMailBox { get => fkiddn.VoiceMailBox; set => fkiddn.VoiceMailBox = value; }
		public PhoneBookEntry[] PhoneBookEntries => fkiddn.PhoneBookEntries;
		public QueueAgent[] QueueMembership => fkiddn.QueueMembership;
		public ExternalLineRule[] InOfficeInboundReferences => fkiddn.InOfficeInboundReferences;
		public ExternalLineRule[] OutOfOfficeInboundReferences => fkiddn.OutOfOfficeInboundReferences;
		public ExternalLineRule[] HolidayInboundReferences => fkiddn.HolidayInboundReferences;
		/// <summary>
		/// Hours comes from the DN's calendar data, while BreakTime below comes from fkidcalendar.
		/// </summary>
		public Schedule Hours { get => ((ICalendarHolder)fkiddn).Hours; set => ((ICalendarHolder)fkiddn).Hours = value; }

		public RuleHoursType CalendarHoursType { get => ((ICalendarHolder)fkiddn).CalendarHoursType; set => ((ICalendarHolder)fkiddn).CalendarHoursType = value; }
		public RuleHours CalendarHours { get => ((ICalendarHolder)fkiddn).CalendarHours; set => ((ICalendarHolder)fkiddn).CalendarHours = value; }
		/// <summary>
		/// Break time is kept in the group's own calendar record, not on the DN.
		/// </summary>
		public Schedule BreakTime { get => fkidcalendar.Hours; set => fkidcalendar.Hours = value; }
		public CallHandlingFlags CallHandlingMode { get => (CallHandlingFlags)callhandlingmode; set => callhandlingmode = (int)value; }
		/// <summary>
		/// Combines three separate fields into one DestinationStruct.
		/// </summary>
		public DestinationStruct CustomOperator
		{
			get => new((DestinationType)destinationtype, Wdn.BuildEntity(fkdestinationdn), destinationout);
			// Internal is stored only if it is an INativeDN; anything else clears fkdestinationdn.
			// The type and external text are written regardless.
			set { destinationtype = (int)value.To; fkdestinationdn = (value.Internal as INativeDN)?.fkiddn; destinationout = value.External; }
		}

		public int AnswerAfter { get => answerafter; set => answerafter = value; }

		/// <summary>
		/// Any nonzero stored value reads as true; setting writes exactly 1 or 0.
		/// </summary>
		public bool AllowCallService
		{
			get => allowaallservice != 0;
			set => allowaallservice = value ? 1 : 0;
		}
		
		/// <summary>
		/// These aliases go through the Route properties, so ProceedWithNoExceptions is replaced on
		/// both read and write.
		/// </summary>
		public DestinationStruct OpenedHoursOperator { get => OfficeHoursRoute; set => OfficeHoursRoute = value; }
		public DestinationStruct BreakTimeOperator { get => BreakTimeRoute; set => BreakTimeRoute = value; }
		public DestinationStruct ClosedHoursOperator { get => OutOfOfficeHoursRoute; set => OutOfOfficeHoursRoute = value; }
		public DestinationStruct HolidayHoursOperator { get => HolidaysRoute; set => HolidaysRoute = value; }

		public GroupHoursMode CurrentGroupHours
        {
			// A stored value that does not parse as GroupHoursMode reads as Default.
			get => Enum.TryParse(GetPropertyValue("GROUPHOURSMODE"), out GroupHoursMode currentHoursMode)? currentHoursMode: GroupHoursMode.Default;
			set => SetProperty("GROUPHOURSMODE", value.ToString());
		}

		public DateTime OverrideExpiresAt
		{
			// Stored as text in a DN property and converted with StringToDateTime and
			// DateTimeToString.
			get => GetPropertyValue("OVERRIDEEXPIRESAT").StringToDateTime();
			set => SetProperty("OVERRIDEEXPIRESAT", value.DateTimeToString());
		}

		/// <summary>
		/// Prompt text kept in the DN property CUSTOM_PROMPT.
		/// </summary>
		public string CustomPrompt
		{
			get => GetPropertyValue("CUSTOM_PROMPT");
			set => SetProperty("CUSTOM_PROMPT", value);
		}
		public string OpenedHoursPrompt { get => OfficeHoursRoutePrompt; set => OfficeHoursRoutePrompt = value; }
		public string BreakTimePrompt { get => BreakTimeRoutePrompt; set => BreakTimeRoutePrompt = value; }
		public string ClosedHoursPrompt { get => OutOfOfficeHoursRoutePrompt; set => OutOfOfficeHoursRoutePrompt = value; }
		public string HolidayHoursPrompt { get => HolidaysRoutePrompt; set => HolidaysRoutePrompt = value; }

		/// <summary>
		/// Runs a new query on every access; see GetOfficeHolidays.
		/// </summary>
		public OfficeHoliday[] OfficeHolidays => GetOfficeHolidays();

		public bool DisableOpenedHoursPrompt { get => !OfficeHoursRoutePromptEnabled; set => OfficeHoursRoutePromptEnabled = !value; }
		public bool DisableBreakTimePrompt { get => !BreakTimeRoutePromptEnabled; set => BreakTimeRoutePromptEnabled = !value; }
		public bool DisableClosedHoursPrompt { get => !OutOfOfficeHoursRoutePromptEnabled; set => OutOfOfficeHoursRoutePromptEnabled = !value; }
		/// <summary>
		/// Only the exact text "0" means the prompt is enabled. "1", an empty string or any other
		/// value reads as disabled.
		/// </summary>
		public bool DisableCustomPrompt { get => GetPropertyValue("DISABLE_CUSTOM_PROMPT") != "0"; set => SetProperty("DISABLE_CUSTOM_PROMPT", value ? "1" : "0"); }
		public bool DisableHolidayHoursPrompt { get => !HolidaysRoutePromptEnabled; set => HolidaysRoutePromptEnabled = !value; }
		/// <summary>
		/// Inverted flag: only the exact text "1" in DISABLE_HOLIDAY_OVERRIDE makes this false.
		/// Setting true writes "0".
		/// </summary>
		public bool OverridesHolidays { get => GetPropertyValue("DISABLE_HOLIDAY_OVERRIDE") != "1"; set => SetProperty("DISABLE_HOLIDAY_OVERRIDE", value ? "0" : "1"); }

		public HolidaysHandling HolidaysActivity { get => fkiddn.HolidaysActivity; set => fkiddn.HolidaysActivity = value; }
		public bool DialCodePrefix { get => fkiddn.DialCodePrefix; set => fkiddn.DialCodePrefix = value; }
		public string SendTo { get => fkiddn.SendTo; set => fkiddn.SendTo = value; }
		public bool RemovePrefixOnDelivery { get => fkiddn.RemovePrefixOnDelivery; set => fkiddn.RemovePrefixOnDelivery = value; }
		public bool SystemDN => fkiddn.SystemDN;

		#endregion
		/// <summary>
		/// Appends the group name to the base text, for example "&lt;base&gt;: Sales".
		/// </summary>
		public override string ToString()
		{
			return base.ToString()+": "+Name;
		}
		/// <summary>
		/// Builds an unsaved link row tying this group to an outbound rule; it is not added to
		/// list_rule2grp_fkidgrp here.
		/// </summary>
		internal Wrule2grp BuildWrule2grp(Woutboundrule rule)
		{
			return new Wrule2grp((ParamListHolder)null)
			{
				fkidgrp = this,
				fkidoutboundrule = rule
			};
		}

		/// <summary>
		/// dns is enumerated once into a HashSet, which matches by DN equality. The list is always
		/// reassigned, even when no row matched.
		/// </summary>
		public void RemoveMembers(IEnumerable<Configuration.DN> dns)
		{
			var hsdn = new HashSet<Configuration.DN>(dns);
			list_dngrp_fkidgrp = list_dngrp_fkidgrp.Where(x => !hsdn.Contains(x.DN)).ToArray();
		}

		/// <summary>
		/// Updates the role of members already in the group and adds new link rows for the others;
		/// members not named in the collection stay.
		/// </summary>
		public void UpsertMembers(IDictionary<Configuration.DN, string> upsert_collection)
		{
			// Keys the current rows by DN. ToDictionary throws ArgumentException if two rows share
			// a DN.
			var toUpdate = list_dngrp_fkidgrp.ToDictionary(x => x.DN, x => x);
			bool modified_rows = false;
			foreach (var item in upsert_collection)
				if (toUpdate.TryGetValue(item.Key, out var existing_row))
					existing_row.roletag = item.Value;
				else 
				{ 
					toUpdate[item.Key] = Wdngrp.CreateNew(((INativeDN)item.Key).fkiddn, this, item.Value, false);
					modified_rows = true;
				}
			// The list is reassigned only when a row was added. Role changes on existing rows are
			// made directly on the cached row objects.
			if (modified_rows)
				list_dngrp_fkidgrp = toUpdate.Values.ToArray();
		}

		/// <summary>
		/// Replaces this group's DN with dn and returns the same object, so the call can be
		/// chained.
		/// </summary>
		public Group CatchData(Wdn dn)
        {
			fkiddn = dn;
			return this;
        }
		/// <summary>
		/// The methods below forward to fkiddn unchanged.
		/// </summary>
		public  PhoneBookEntry CreatePhoneBookEntry()
		 => fkiddn.CreatePhoneBookEntry();

		public  bool DeleteProperty(string name)
		 => fkiddn.DeleteProperty(name);

		public  PhoneBookEntry[] FindContacts(string number, uint min_len = 0xFFFFFFFFu)
		 => fkiddn.FindContacts(number,min_len);

		public  ActiveConnection[] GetActiveConnections()
		 => fkiddn.GetActiveConnections();

		public  PhoneBookEntry[] GetPhoneBookEntries()
		 => fkiddn.GetPhoneBookEntries();

		public  DNProperty[] GetProperties()
		 => fkiddn.GetProperties();

		public  DNProperty GetPropertyByName(string name)
		 => fkiddn.GetPropertyByName(name);

		public  DNProperty GetPropertyByName(string name, bool last_modified_value)
		 => fkiddn.GetPropertyByName(name, last_modified_value);

		public  Queue[] GetQueues()
		 => fkiddn.GetQueues();

		public  string[] GetRegistrarContacts()
		 => fkiddn.GetRegistrarContacts();

		public  RegistrarRecord[] GetRegistrarContactsEx()
		 => fkiddn.GetRegistrarContactsEx();

		public  RingGroup[] GetRingGroups()
		 => fkiddn.GetRingGroups();

		public  bool SetProperty(string name, string value)
		 => fkiddn.SetProperty(name, value);

		public  bool SetProperty(string name, string value, PropertyType type, string desc)
		 => fkiddn.SetProperty(name, value, type, desc);

		/// <summary>
		/// Equality is the DN's equality, so a group equals its own DN.
		/// </summary>
		public bool Equals(DN other) => ((IEquatable<DN>)fkiddn).Equals(other);
		public string GetPropertyValue(string name)
		 => fkiddn.GetPropertyValue(name);

		public Tenant GetTenant()
		 => fkiddn.GetTenant();

		#region OfficeHoliday
		/// <summary>
		/// A group with ID 0 has no stored record yet, so no native query is made and an empty
		/// array is returned.
		/// </summary>
		public OfficeHoliday[] GetOfficeHolidays() => ID==0? Array.Empty<OfficeHoliday>(): Wholiday.get_by_fkidgrp(this);
		/// <summary>
		/// The tenant creates the holiday, which is then bound to this group through fkidgrp. It is
		/// not saved here.
		/// </summary>
		public OfficeHoliday CreateOfficeHoliday()
		{
			var office_holiday = CoreRoot.GetTenant().CreateOfficeHoliday() as Wholiday;
			office_holiday.fkidgrp = this;
			return office_holiday;
		}
		/// <summary>
		/// Same as the overload above, with every holiday field passed through to the tenant.
		/// </summary>
		public OfficeHoliday CreateOfficeHoliday(string name, byte daystart, byte monthstart, ushort yearstart = 0, TimeSpan? starttime = null, byte dayend = 0, byte monthend = 0, ushort yearend = 0, TimeSpan? endtime = null)
		{
			var office_holiday = CoreRoot.GetTenant().CreateOfficeHoliday(name, daystart, monthstart, yearstart, starttime, dayend, monthend, yearend, endtime) as Wholiday;
			office_holiday.fkidgrp = this;
			return office_holiday;
		}
		/// <summary>
		/// Uses the group's own holidays when OverridesHolidays is true, otherwise the tenant's. Of
		/// the holidays checked, the one that Wholiday.GetOfficeHolidayFor finds for now is
		/// returned, taken from that same list through Equals.
		/// </summary>
		public OfficeHoliday GetOfficeHolidayFor(DateTime now)
		{
			var toCheck = OverridesHolidays? OfficeHolidays: GetTenant().GetOfficeHolidays();
			var found = Wholiday.GetOfficeHolidayFor(now, toCheck);
			return toCheck.ExtractFirstOrDefault(x => x.Equals(found));
		}
		#endregion

		public bool ResetPrimaryGroup(Group g) => fkiddn.ResetPrimaryGroup(g);

		/// <summary>
		/// The group never stores or reports ProceedWithNoExceptions: it becomes None with no
		/// internal DN and empty external text. Every other value passes through unchanged.
		/// </summary>
		DestinationStruct substituteGroupDestination(DestinationStruct theValue)
		{
			if (theValue.To == DestinationType.ProceedWithNoExceptions)
				return new DestinationStruct(DestinationType.None, null, "");
			return theValue;
		}
		
		/// <summary>
		/// The substitution runs on both get and set, so any ProceedWithNoExceptions already on the
		/// DN also reads as None.
		/// </summary>
		public DestinationStruct HolidaysRoute { get => substituteGroupDestination(fkiddn.HolidaysRoute); set => fkiddn.HolidaysRoute = substituteGroupDestination(value); }
		public DestinationStruct OutOfOfficeHoursRoute { get => substituteGroupDestination(fkiddn.OutOfOfficeHoursRoute); set => fkiddn.OutOfOfficeHoursRoute = substituteGroupDestination(value); }
		public DestinationStruct BreakTimeRoute { get => substituteGroupDestination(fkiddn.BreakTimeRoute); set => fkiddn.BreakTimeRoute = substituteGroupDestination(value); }
		public DestinationStruct OfficeHoursRoute { get => substituteGroupDestination(fkiddn.OfficeHoursRoute); set => fkiddn.OfficeHoursRoute = substituteGroupDestination(value); }

		/// <summary>
		/// Prompt text and enabled flags live on the DN. The Disable... properties above invert
		/// these flags.
		/// </summary>
		public string HolidaysRoutePrompt { get => fkiddn.HolidaysRoutePrompt; set => fkiddn.HolidaysRoutePrompt = value; }
		public bool HolidaysRoutePromptEnabled { get => fkiddn.HolidaysRoutePromptEnabled; set => fkiddn.HolidaysRoutePromptEnabled = value; }
		public string OutOfOfficeHoursRoutePrompt { get => fkiddn.OutOfOfficeHoursRoutePrompt; set => fkiddn.OutOfOfficeHoursRoutePrompt = value; }
		public bool OutOfOfficeHoursRoutePromptEnabled { get => fkiddn.OutOfOfficeHoursRoutePromptEnabled; set => fkiddn.OutOfOfficeHoursRoutePromptEnabled = value; }
		public string BreakTimeRoutePrompt { get => fkiddn.BreakTimeRoutePrompt; set => fkiddn.BreakTimeRoutePrompt = value; }
		public bool BreakTimeRoutePromptEnabled { get => fkiddn.BreakTimeRoutePromptEnabled; set => fkiddn.BreakTimeRoutePromptEnabled = value; }
		public string OfficeHoursRoutePrompt { get => fkiddn.OfficeHoursRoutePrompt; set => fkiddn.OfficeHoursRoutePrompt = value; }
		public bool OfficeHoursRoutePromptEnabled { get => fkiddn.OfficeHoursRoutePromptEnabled; set => fkiddn.OfficeHoursRoutePromptEnabled = value; }
		#region Group Hours Override Properties
		/// <summary>
		/// Returns the current hours mode override. Note that it returns GroupHoursMode.Default even if mode is set to Schedule but expired. 
		/// </summary>
		
		public GroupHoursMode GetCurrentHoursModeOverride(DateTime now) => now < DateTime.SpecifyKind(OverrideExpiresAt, DateTimeKind.Local) ? CurrentGroupHours & GroupHoursMode.HasForcedMask : GroupHoursMode.Default;
		#endregion
		/// <summary>
		/// Creates an unsaved blocked caller-ID entry whose fkiddn is set to this group.
		/// </summary>
		public InboundCallerIDBlockEntry CreateInboundCallerIDBlockEntry(string callerid, string description)
		{
			return new Interop.Winboundcalleridblock((ParamListHolder)null) {
				fkiddn = this, callerid = callerid, description = description
			};
		}

        /// <summary>
        /// A group with ID 0 returns an empty array without a native query. Otherwise the entries
        /// are read through Winboundcalleridblock.get_by_fkiddn on each access.
        /// </summary>
        public InboundCallerIDBlockEntry[] InboundCallerIDBlock 
		{
			get => ID == 0 ? Array.Empty<InboundCallerIDBlockEntry>(): Interop.Winboundcalleridblock.get_by_fkiddn(this).ToArray();
		}
	}
}
