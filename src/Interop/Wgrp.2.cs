/*
 * Wraps a native group record from the tcxpscom_native library as a managed object, reading and
 * writing its scalar columns directly through P/Invoke calls on the held handle. Linked records
 * (the group's own DN, its calendar, a destination DN, and the lists of member and outbound-rule
 * links) sit in LazyEx fields: they are read on demand, written back by save() and cleared by
 * reset(). Most of the public Group and DN surface forwards to the linked Wdn in fkiddn, which
 * holds routing, prompts and named properties. Save and Delete run through a
 * PhoneSystem.WBatchUpdater, whose before/after hooks here add the dependent DN, calendar,
 * holidays and caller-ID blocks to the same batch.
 */
#pragma warning disable 1591
namespace SOLLAVEX.Configuration.Interop {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Dynamic;
	

	internal class Wgrp : WbaseT<Wgrp>, Group, DN, IOMStorable, IOMRemovable, IOMSnapshot, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>, INativeDN, ISnapshotBuilder<Group,Wdn> {
		/// <summary>
		/// Typed safe handle returned by the Wgrp native constructors, so results can be wrapped by
		/// the internal constructor that takes a WgrpSafeHandle.
		/// </summary>
		internal class WgrpSafeHandle:TWbaseSafeHandle { 
			private WgrpSafeHandle():base() { }
			private WgrpSafeHandle(IntPtr ptr):base(ptr){ }
		}


		/// <summary>
		/// Creates a native group from a parameter list; CreateNew passes null to get a fresh
		/// record.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgrpSafeHandle construct_Wgrp(ParamListHolder original_data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_ID(int ID);

		/// <summary>
		/// Native list getters return a pointer to an array of object pointers and its length in
		/// sz; ReleaseArray_Wgrp frees such an array.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]        
        private static extern IntPtr get_Wgrp_all(out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wgrp(IntPtr add);

        
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wgrp(IntPtr obj);

	    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wgrp_ID(WbaseSafeHandle obj);

	    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wgrp(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wgrp(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wgrp(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wgrp(WbaseSafeHandle obj, int id);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wgrp(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wgrp(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wgrp_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// List getter/setter pairs exchange raw arrays of native object pointers plus a count, and
        /// are used only by the lazy initors and savers below.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_list_dngrp_fkidgrp(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_list_dngrp_fkidgrp(WbaseSafeHandle obj, IntPtr[] data, int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_list_rule2grp_fkidgrp(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_list_rule2grp_fkidgrp(WbaseSafeHandle obj, IntPtr[] data, int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wgrp_fkdestinationdn(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_fkdestinationdn(WbaseSafeHandle obj, WbaseSafeHandle data);

		/// <summary>
		/// The get_Wgrp_by_* functions search by a column value and return a pointer array with its
		/// count; an ID of 0 is sent when no related object is given.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_fkdestinationdn(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wcalendar.WcalendarSafeHandle get_Wgrp_fkidcalendar(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_fkidcalendar(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_fkidcalendar(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wgrp_fkiddn(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_fkiddn(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wgrp_allowaallservice(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_allowaallservice(WbaseSafeHandle obj, int data);

		/// <summary>
		/// The construct_Wgrp_by_* functions return a single matching group, or an invalid handle
		/// when none matches.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_allowaallservice(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_allowaallservice(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wgrp_answerafter(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_answerafter(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_answerafter(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_answerafter(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wgrp_callhandlingmode(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_callhandlingmode(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_callhandlingmode(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_callhandlingmode(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_destinationout(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_destinationout(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_destinationout([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_destinationout([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wgrp_destinationtype(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_destinationtype(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_destinationtype(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_destinationtype(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_name(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wgrp_name(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WgrpSafeHandle construct_Wgrp_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wgrp_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		/// <summary>
		/// Registers this type's native entry points in the base class's delegate fields, so the
		/// shared WbaseT&lt;Wgrp&gt; code for construct, load, batch save/delete and reload calls
		/// the Wgrp functions. The static constructor runs before the first Wgrp is created or any
		/// Wgrp static member is used.
		/// </summary>
		static Wgrp() {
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

		public Wgrp() {
			InitLazyReaders();
		}

		/// <summary>
		/// Wraps an existing native handle; every factory in this class goes through here after
		/// checking the handle is valid.
		/// </summary>
		internal Wgrp(WgrpSafeHandle nativeObjPtr) : base(nativeObjPtr) {
			InitLazyReaders();
		}

		/// <summary>
		/// Chains to the handle constructor with a new native object built from the parameter list.
		/// </summary>
		internal Wgrp(ParamListHolder original_data) : this(construct_Wgrp(original_data)) {}
		/// <summary>
		/// Member links of this group. The getter hands LazyEx the initor so the list is read from
		/// the native object on demand; the setter stores a new array that save() later pushes
		/// through the saver.
		/// </summary>
		private LazyEx<Wdngrp[]> _list_dngrp_fkidgrp;
		internal Wdngrp[] list_dngrp_fkidgrp {
			get {
				return _list_dngrp_fkidgrp.getValue(_list_dngrp_fkidgrp__initor);
			}
			set {
				_list_dngrp_fkidgrp.Value = value;
			}
		}

		
		/// <summary>
		/// Builds Wdngrp wrappers from the native pointer array and points each wrapper's _fkidgrp
		/// back at this instance, so a member reached through the group resolves to the same group
		/// object without another native read.
		/// </summary>
		private Wdngrp[] _list_dngrp_fkidgrp__initor() {
			return WbaseT<Wdngrp>.CreateFromIntPtrArray((out int sz) => get_Wgrp_list_dngrp_fkidgrp(Ptr, out sz),
			                             x => x._fkidgrp.InitWith(this)
				);
		}
		/// <summary>
		/// Saves each member first so it has a committed native object, then hands the raw handles
		/// to the native setter; a null array is sent as null with a count of 0. GC.KeepAlive holds
		/// the array, and through it each member's safe handle, until after the call, because
		/// DangerousGetHandle gives bare pointers that do not keep the handles alive.
		/// </summary>
		private void _list_dngrp_fkidgrp__saver(Wdngrp[] value) {
			if (value != null) {
				foreach (Wdngrp i in value) {
					i.save();
				}
			}
			set_Wgrp_list_dngrp_fkidgrp(Ptr,value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray ()??null,value?.Length??0);
			System.GC.KeepAlive(value);
		}

		/// <summary>
		/// Outbound-rule links of this group; loaded, back-linked and saved the same way as the
		/// member list.
		/// </summary>
		private LazyEx<Wrule2grp[]> _list_rule2grp_fkidgrp;
		internal Wrule2grp[] list_rule2grp_fkidgrp {
			get {
				return _list_rule2grp_fkidgrp.getValue(_list_rule2grp_fkidgrp__initor);
			}
			set {
				_list_rule2grp_fkidgrp.Value = value;
			}
		}

		
		private Wrule2grp[] _list_rule2grp_fkidgrp__initor() {
			return WbaseT<Wrule2grp>.CreateFromIntPtrArray((out int sz) => get_Wgrp_list_rule2grp_fkidgrp(Ptr, out sz),
			                             x => x._fkidgrp.InitWith(this)
				);
		}
		private void _list_rule2grp_fkidgrp__saver(Wrule2grp[] value) {
			if (value != null) {
				foreach (Wrule2grp i in value) {
					i.save();
				}
			}
			set_Wgrp_list_rule2grp_fkidgrp(Ptr,value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray ()??null,value?.Length??0);
			System.GC.KeepAlive(value);
		}
		/// <summary>
		/// Destination DN used by CustomOperator for an internal target; null when the native side
		/// returns an invalid handle.
		/// </summary>
		internal LazyEx<Wdn> _fkdestinationdn;
		internal Wdn fkdestinationdn {
			get {
				return _fkdestinationdn.getValue(_fkdestinationdn__initor);
			}
			set {
				_fkdestinationdn.Value = value;
			}
		}

		
		/// <summary>
		/// An invalid handle means no linked DN: remove_active is called on it and null is returned
		/// instead of a wrapper.
		/// </summary>
		private Wdn _fkdestinationdn__initor() {
			Wdn.WdnSafeHandle retval = get_Wgrp_fkdestinationdn(Ptr);
			if (retval.IsInvalid) WbaseSafeHandle.remove_active();
			return retval.IsInvalid ? null : new Wdn(retval);
		}
		/// <summary>
		/// A null value is sent as InvalidHandleValue, which clears the link on the native side.
		/// </summary>
		private void _fkdestinationdn__saver(Wdn value) {
			set_Wgrp_fkdestinationdn(Ptr,value==null?InvalidHandleValue:value.Ptr);
		}


		/// <summary>
		/// Lists groups whose destination DN is the given one; a null argument searches for ID 0.
		/// </summary>
		internal static Wgrp[] get_by_fkdestinationdn(Wdn data) {
			return CreateFromIntPtrArray((out int sz) => get_Wgrp_by_fkdestinationdn(data?.ID ?? 0, out sz));
		}


		/// <summary>
		/// Calendar owned by the group; its Hours is exposed as BreakTime, and it is batch-applied
		/// before upserts and deleted after the group.
		/// </summary>
		internal LazyEx<Wcalendar> _fkidcalendar;
		internal Wcalendar fkidcalendar {
			get {
				return _fkidcalendar.getValue(_fkidcalendar__initor);
			}
			set {
				_fkidcalendar.Value = value;
			}
		}

		
		private Wcalendar _fkidcalendar__initor() {
			Wcalendar.WcalendarSafeHandle retval = get_Wgrp_fkidcalendar(Ptr);
			if (retval.IsInvalid) WbaseSafeHandle.remove_active();
			return retval.IsInvalid ? null : new Wcalendar(retval);
		}
		private void _fkidcalendar__saver(Wcalendar value) {
			set_Wgrp_fkidcalendar(Ptr,value==null?InvalidHandleValue:value.Ptr);
		}


		internal static Wgrp[] get_by_fkidcalendar(Wcalendar data) {
			return CreateFromIntPtrArray((out int sz) => get_Wgrp_by_fkidcalendar(data?.ID ?? 0, out sz));
		}


		/// <summary>
		/// The group's own DN record, which stores most of what the public DN-level properties read
		/// and write.
		/// </summary>
		internal LazyEx<Wdn> _fkiddn;
		internal Wdn fkiddn {
			get {
				return _fkiddn.getValue(_fkiddn__initor);
			}
			set {
				_fkiddn.Value = value;
			}
		}

		
		private Wdn _fkiddn__initor() {
			Wdn.WdnSafeHandle retval = get_Wgrp_fkiddn(Ptr);
			if (retval.IsInvalid) WbaseSafeHandle.remove_active();
			return retval.IsInvalid ? null : new Wdn(retval);
		}
		private void _fkiddn__saver(Wdn value) {
			set_Wgrp_fkiddn(Ptr,value==null?InvalidHandleValue:value.Ptr);
		}


		internal static Wgrp[] get_by_fkiddn(Wdn data) {
			return CreateFromIntPtrArray((out int sz) => get_Wgrp_by_fkiddn(data?.ID ?? 0, out sz));
		}


		/// <summary>
		/// Stored as an int; AllowCallService maps nonzero to true.
		/// </summary>
		internal int allowaallservice {
			get {
				return get_Wgrp_allowaallservice(Ptr);
			}
			set {
				set_Wgrp_allowaallservice(Ptr,value);
			}
		}


		internal static Wgrp create_by_allowaallservice(int data) {
			WgrpSafeHandle t = construct_Wgrp_by_allowaallservice(data);
			if (t.IsInvalid) WbaseSafeHandle.remove_active();
			return t.IsInvalid ? null : new Wgrp(t);
		}

		internal static Wgrp[] get_by_allowaallservice(int data) {
			return CreateFromIntPtrArray((out int sz) => get_Wgrp_by_allowaallservice(data, out sz));
		}


		internal int answerafter {
			get {
				return get_Wgrp_answerafter(Ptr);
			}
			set {
				set_Wgrp_answerafter(Ptr,value);
			}
		}


		internal static Wgrp create_by_answerafter(int data) {
			WgrpSafeHandle t = construct_Wgrp_by_answerafter(data);
			if (t.IsInvalid) WbaseSafeHandle.remove_active();
			return t.IsInvalid ? null : new Wgrp(t);
		}

		internal static Wgrp[] get_by_answerafter(int data) {
			return CreateFromIntPtrArray((out int sz) => get_Wgrp_by_answerafter(data, out sz));
		}


		internal int callhandlingmode {
			get {
				return get_Wgrp_callhandlingmode(Ptr);
			}
			set {
				set_Wgrp_callhandlingmode(Ptr,value);
			}
		}


		internal static Wgrp create_by_callhandlingmode(int data) {
			WgrpSafeHandle t = construct_Wgrp_by_callhandlingmode(data);
			if (t.IsInvalid) WbaseSafeHandle.remove_active();
			return t.IsInvalid ? null : new Wgrp(t);
		}

		internal static Wgrp[] get_by_callhandlingmode(int data) {
			return CreateFromIntPtrArray((out int sz) => get_Wgrp_by_callhandlingmode(data, out sz));
		}


		/// <summary>
		/// The native getter returns a UTF-8 buffer and its byte length, which fromUTF8 turns into
		/// a string.
		/// </summary>
		internal string destinationout {
			get {
				int sz;
				return get_Wgrp_destinationout(Ptr, out sz).fromUTF8(sz);
			}
			set {
				set_Wgrp_destinationout(Ptr,value);
			}
		}


		internal static Wgrp create_by_destinationout(string data) {
			WgrpSafeHandle t = construct_Wgrp_by_destinationout(data);
			if (t.IsInvalid) WbaseSafeHandle.remove_active();
			return t.IsInvalid ? null : new Wgrp(t);
		}

		internal static Wgrp[] get_by_destinationout(string data) {
			return CreateFromIntPtrArray((out int sz) => get_Wgrp_by_destinationout(data, out sz));
		}


		internal int destinationtype {
			get {
				return get_Wgrp_destinationtype(Ptr);
			}
			set {
				set_Wgrp_destinationtype(Ptr,value);
			}
		}


		internal static Wgrp create_by_destinationtype(int data) {
			WgrpSafeHandle t = construct_Wgrp_by_destinationtype(data);
			if (t.IsInvalid) WbaseSafeHandle.remove_active();
			return t.IsInvalid ? null : new Wgrp(t);
		}

		internal static Wgrp[] get_by_destinationtype(int data) {
			return CreateFromIntPtrArray((out int sz) => get_Wgrp_by_destinationtype(data, out sz));
		}


		internal string name {
			get {
				int sz;
				return get_Wgrp_name(Ptr, out sz).fromUTF8(sz);
			}
			set {
				set_Wgrp_name(Ptr,value);
			}
		}


		internal static Wgrp create_by_name(string data) {
			WgrpSafeHandle t = construct_Wgrp_by_name(data);
			if (t.IsInvalid) WbaseSafeHandle.remove_active();
			return t.IsInvalid ? null : new Wgrp(t);
		}

		internal static Wgrp[] get_by_name(string data) {
			return CreateFromIntPtrArray((out int sz) => get_Wgrp_by_name(data, out sz));
		}


		private void InitLazyReaders() {
		}

		/// <summary>
		/// Writes the pending lazy values back in a fixed order: the three single references, then
		/// the member and rule lists (whose savers also save each element). The flag stops
		/// re-entry: if saving a related object reaches this group again while the flag is set, the
		/// nested call does nothing. The finally restores the earlier value rather than false, so
		/// an outer call that set the flag keeps it.
		/// </summary>
		internal override void save() {
			var recursion_protector = update_recursion_protect;
			try {
				if(!update_recursion_protect) {
					update_recursion_protect = true;
					_fkiddn.SaveNoReset(_fkiddn__saver);
					_fkidcalendar.SaveNoReset(_fkidcalendar__saver);
					_fkdestinationdn.SaveNoReset(_fkdestinationdn__saver);
					_list_dngrp_fkidgrp.SaveNoReset(_list_dngrp_fkidgrp__saver);
					_list_rule2grp_fkidgrp.SaveNoReset(_list_rule2grp_fkidgrp__saver);
				}
			}
			finally {
				update_recursion_protect = recursion_protector;
			}
		}
		/// <summary>
		/// Removes both child lists through deletelist, which gets the list's saver and initor;
		/// guarded by the same update flag as save().
		/// </summary>
		internal override void delete() {
			var recursion_protector = update_recursion_protect;
			try {
				if(!update_recursion_protect) {
					update_recursion_protect = true;
					deletelist(_list_dngrp_fkidgrp,_list_dngrp_fkidgrp__saver,_list_dngrp_fkidgrp__initor);
					deletelist(_list_rule2grp_fkidgrp,_list_rule2grp_fkidgrp__saver,_list_rule2grp_fkidgrp__initor);
				}
			}
			finally {
				update_recursion_protect = recursion_protector;
			}
		}
		/// <summary>
		/// Clears every lazy field, passing disposeAll on, so later reads go back to the native
		/// object. It uses a separate flag from save(), so a reset can run while a save is in
		/// progress.
		/// </summary>
		internal override void reset(bool disposeAll = false) {
			var recursion_protector = reset_recursion_protect;
			try {
				if(!reset_recursion_protect) {
					reset_recursion_protect = true;
					_fkiddn.Reset(disposeAll);
					_fkidcalendar.Reset(disposeAll);
					_fkdestinationdn.Reset(disposeAll);
					_list_dngrp_fkidgrp.Reset(disposeAll);
					_list_rule2grp_fkidgrp.Reset(disposeAll);
				}
			}
			finally {
				reset_recursion_protect = recursion_protector;
			}
		}

		/// <summary>
		/// Batch hook before this group is inserted or updated. The DN and calendar are only
		/// applied when their lazy value was created or changed, so an untouched reference is not
		/// loaded just to be resent.
		/// </summary>
		internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update) {
			ParamListHolder.SetFreeString(this,"u","");
			if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged) {
				fkiddn.apply_changes(update);
			}
			if (_fkidcalendar.IsValueChanged || _fkidcalendar.IsValueCreated) {
				_fkidcalendar.getValue(_fkidcalendar__initor).apply_changes(update);
			}
		}
		/// <summary>
		/// Before the group row is removed, its own holidays and its inbound caller-ID blocks are
		/// added to the batch deletion; both return nothing for an unsaved group with ID 0.
		/// </summary>
		internal override void before_batch_delete(PhoneSystem.WBatchUpdater wBatchUpdater) {
			foreach ( OfficeHoliday i in OfficeHolidays)
				(i as Wholiday)?.apply_delete(wBatchUpdater);

			wBatchUpdater.Delete(InboundCallerIDBlock.Cast<Winboundcalleridblock>().ToArray() );
		}

		/// <summary>
		/// After the group is removed, its calendar and its DN are deleted in the same batch.
		/// </summary>
		internal override void after_batch_delete(PhoneSystem.WBatchUpdater update) {
			update.Delete(_fkidcalendar.getValue(_fkidcalendar__initor));

			fkiddn.apply_delete(update);
		}

		/// <summary>
		/// Builds an unsaved group: a new native record, a new DN with the given number, a calendar
		/// set to office hours, and holiday override switched off. Inside the object initializer
		/// fkiddn is assigned before OverridesHolidays, whose setter writes a property through
		/// fkiddn. Null roles become an empty array.
		/// </summary>
		internal static Wgrp CreateNew(
		    Wtenant owner,
		    string DNNumber,
		    string name,
		    IEnumerable<RoleDescription> roles,
		    IDictionary<Wdn, string> members = null
		) {
			Wgrp retval = new Wgrp((ParamListHolder)null) {
				fkiddn = Wdn.CreateNew(DNNumber),
				name = name,
				Roles = roles?.ToArray() ?? Array.Empty<RoleDescription>(),
				fkidcalendar = new Wcalendar((ParamListHolder)null) {
					dummy=1,
					CalendarHoursType = RuleHoursType.OfficeHours
				},
				OverridesHolidays = false
			};
			
			// Members are added after the initializer because each Wdngrp needs retval as its
			// group; a null dictionary gives an empty member list.
			retval.fkiddn.CalendarHoursType = RuleHoursType.OfficeHours;
			retval.list_dngrp_fkidgrp = members?.Select (x => Wdngrp.CreateNew(x.Key, retval, x.Value)).ToArray() ??Array.Empty<Wdngrp>();
			// Links the new DN back to this group so both sides of the pair point at each other
			// before the first save.
			retval.fkiddn.list_grp_fkiddn = new[] { retval };
			return retval;
		}

		[Obsolete("Use Roles property") ]
		public string[] RoleTags() {
			// Keeps only keys shaped pv_<name>_role and cuts 3 characters in front and 5 at the
			// end: "pv_users_role" (13 chars) gives Substring(3, 5) = "users".
			return GetAllStringValues().Where(x=>x.Key.StartsWith("pv_")&&x.Key.EndsWith("_role")).Select(x=>x.Key.Substring(3,x.Key.Length-8)).ToArray();
		}
		public RoleDescription[] Roles {
			get {
				// Each role is a stored string value under the key pv_<name>_role; the name is
				// sliced out as in RoleTags and the value is the role's rights XML.
				return GetAllStringValues().Where(x => x.Key.StartsWith("pv_") && x.Key.EndsWith("_role"))
				    .Select(
					    x => new RoleDescription {
						    Name = x.Key.Substring(
							    3,
							    x.Key.Length - 8
						    ),
						    RightsData = x.Value
					    }
				    ).ToArray();
			}
			// Checks every descriptor before writing it: the XML must parse as a rights descriptor
			// whose role name equals Name, or MalformedRolesException is thrown, and roles before
			// it in the sequence have already been written. Unchanged values are not rewritten,
			// and stored roles missing from value are left as they are.
			set {
				foreach (var i in value) {
					CommonRightsCache.RightsDescriptor verifier;
					if(!CommonRightsCache.RightsDescriptor.TryParse(i.RightsData,out verifier)|| verifier.rolename!=i.Name)
						throw new MalformedRolesException(String.Concat( $"{this} \nMalformed role descriptor for '{i.Name}' role ", $"\n{i.RightsData}\n. Expected valid xml with <role name=\"{i.Name}\">\n...\n</role>"));
					if (ParamListHolder.GetFreeString (this, "pv_" + i.Name + "_role") != i.RightsData ) {
						ParamListHolder.SetFreeString (this, "pv_" + i.Name + "_role", i.RightsData);
					}
				}
			}
		}
		
		public string GetRoleDescription(string name) {
			return ParamListHolder.GetFreeString(this, "pv_" + name  + "_role");
			
		}

		/// <summary>
		/// Creates a link object only; it joins the group once placed in GroupMembers or the member
		/// list and saved.
		/// </summary>
		public GroupMember CreateGroupMember(DN dn,string role) {
			return Wdngrp.CreateNew(((INativeDN)dn).fkiddn,this,role);
		}
		internal GroupMember CreateGroupMember(DN dn,string role,bool primary) {
			return Wdngrp.CreateNew(((INativeDN)dn).fkiddn,this,role, primary);
		}
		public GroupMember CreateGroupMember(DN dn) {
			// Default role descriptor given to a member when none is passed.
			return CreateGroupMember(dn,"<role name=\"users\"/>");
		}
		public bool Refresh() { return refresh(); }
		
		/// <summary>
		/// Adds this group and its pending changes to a single batch, commits it, then reloads this
		/// object from the commit result so IDs assigned by the native side become visible.
		/// </summary>
		public void Save() {
			using (PhoneSystem.WBatchUpdater wBatchUpdater = new PhoneSystem.WBatchUpdater( $"Save {this}")) {
				wBatchUpdater.apply_changes(this);
				using (var wBatchResult = wBatchUpdater.Commit()) {
					wBatchResult.ReloadFromBatch(this);
				}
			}
		}
		/// <summary>
		/// DeleteBatch does the work; the using block only disposes the returned object at once.
		/// </summary>
		public void Delete() { using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this)) { } }
		
		[Obsolete("Use Roles property to get descriptions")]
		public string get_RoleTagDescription(string idx) {
			return ParamListHolder.GetFreeString (this, "pv_" + idx + "_role");
			
		}
		[Obsolete("Use Roles property to set role description")]
		public void set_RoleTagDescription(string idx,string value) {
			ParamListHolder.SetFreeString (this, "pv_" + idx + "_role", value);
		}
		
		public GroupMember[] GroupMembers {
			get {
				var retval = list_dngrp_fkidgrp;
				return retval;
			}
			// Rejects members belonging to another group and members that are themselves groups;
			// Cast<Wdngrp> then needs each member to be a Wdngrp. Null stores an empty array.
			set {
				
				if (value != null && !value.All(x => x.Group.Equals( this )))
					throw new InvalidOperationException("GroupMember cannot be moved over the DN groups");
				if (value != null && !value.All(x => !(x is Group)))
					throw new InvalidOperationException("GroupMember cannot be a DN Group");
				list_dngrp_fkidgrp = value?.Cast<Wdngrp>().ToArray()??Array.Empty<Wdngrp> ();
			}
		}

		[Obsolete("Use GroupMembers property")]
		public DN[] Members {
			// Maps each member link to the entity built from its DN.
			get { return list_dngrp_fkidgrp.Select(x => Wdn.BuildEntity(x.fkiddn)).ToArray(); }
			set {
				// Turns each DN into a new link for this group through BuildWdngrp; earlier links
				// are replaced, not merged.
				list_dngrp_fkidgrp = value?.Cast<INativeDN>().Select(x=>x.fkiddn.BuildWdngrp(this)).ToArray()??Array.Empty<Wdngrp> (); 
			}
		}

		public string Name {
			get {
				return name;
			}
			set {
				name= value;
			}
		}
		public DNProperty[] Properties {
			get {
				return GetProperties();
			}
		}
		/// <summary>
		/// Explicit interface member: forwards to the linked DN's own INativeDN.fkiddn rather than
		/// returning the field directly.
		/// </summary>
		Wdn INativeDN.fkiddn { get { return ((INativeDN) fkiddn).fkiddn; } }
		/// <summary>
		/// DN-level data of a group lives on its linked Wdn; this property and the ones that follow
		/// only forward to fkiddn, loading it on first use.
		/// </summary>
		public String AddressNumberOrData0 {
			get {
				return fkiddn.AddressNumberOrData0;
			}
			set {
				fkiddn.AddressNumberOrData0 = value;
			}
		}
		public String AddressNumberOrData1 {
			get {
				return fkiddn.AddressNumberOrData1;
			}
			set {
				fkiddn.AddressNumberOrData1 = value;
			}
		}
		public String AddressNumberOrData2 {
			get {
				return fkiddn.AddressNumberOrData2;
			}
			set {
				fkiddn.AddressNumberOrData2 = value;
			}
		}
		public String AddressNumberOrData3 {
			get {
				return fkiddn.AddressNumberOrData3;
			}
			set {
				fkiddn.AddressNumberOrData3 = value;
			}
		}
		public String AddressNumberOrData4 {
			get {
				return fkiddn.AddressNumberOrData4;
			}
			set {
				fkiddn.AddressNumberOrData4 = value;
			}
		}
		public String AddressNumberOrData5 {
			get {
				return fkiddn.AddressNumberOrData5;
			}
			set {
				fkiddn.AddressNumberOrData5 = value;
			}
		}
		public String AddressNumberOrData6 {
			get {
				return fkiddn.AddressNumberOrData6;
			}
			set {
				fkiddn.AddressNumberOrData6 = value;
			}
		}
		public String AddressNumberOrData7 {
			get {
				return fkiddn.AddressNumberOrData7;
			}
			set {
				fkiddn.AddressNumberOrData7 = value;
			}
		}
		public String AddressNumberOrData8 {
			get {
				return fkiddn.AddressNumberOrData8;
			}
			set {
				fkiddn.AddressNumberOrData8 = value;
			}
		}
		public String AddressNumberOrData9 {
			get {
				return fkiddn.AddressNumberOrData9;
			}
			set {
				fkiddn.AddressNumberOrData9 = value;
			}
		}
		public String ContactImage {
			get {
				return fkiddn.ContactImage;
			}
			set {
				fkiddn.ContactImage = value;
			}
		}
		public GroupMember[] GroupMembership {
			get {
				return fkiddn.GroupMembership;
			}
			set {
				fkiddn.GroupMembership = value;
			}
		}
		public Group[] Groups {
			get {
				return fkiddn.Groups;
			}
			set {
				fkiddn.Groups = value;
			}
		}
		public Boolean IsRegistered {
			get {
				return fkiddn.IsRegistered;
			}
		}
		public String Number {
			get {
				return fkiddn.Number;
			}
			set {
				fkiddn.Number = value;
			}
		}
		public VMBInformation VoiceMailBox {
			get {
				return fkiddn.VoiceMailBox;
			}
			set {
				fkiddn.VoiceMailBox = value;
			}
		}
		public PhoneBookEntry[] PhoneBookEntries {
			get {
				return fkiddn.PhoneBookEntries;
			}
		}
		public QueueAgent[] QueueMembership {
			get {
				return fkiddn.QueueMembership;
			}
		}
		public ExternalLineRule[] InOfficeInboundReferences {
			get {
				return fkiddn.InOfficeInboundReferences;
			}
		}
		public ExternalLineRule[] OutOfOfficeInboundReferences {
			get {
				return fkiddn.OutOfOfficeInboundReferences;
			}
		}
		public ExternalLineRule[] HolidayInboundReferences {
			get {
				return fkiddn.HolidayInboundReferences;
			}
		}
		/// <summary>
		/// The schedule properties go through fkiddn's ICalendarHolder, while BreakTime below uses
		/// the group's own calendar record.
		/// </summary>
		public Schedule Hours {
			get {
				return ((ICalendarHolder)fkiddn).Hours;
			}
			set {
				((ICalendarHolder)fkiddn).Hours = value;
			}
		}
		public RuleHoursType CalendarHoursType {
			get {
				return ((ICalendarHolder)fkiddn).CalendarHoursType;
			}
			set {
				((ICalendarHolder)fkiddn).CalendarHoursType = value;
			}
		}
		public RuleHours CalendarHours {
			get {
				return ((ICalendarHolder)fkiddn).CalendarHours;
			}
			set {
				((ICalendarHolder)fkiddn).CalendarHours = value;
			}
		}

		public Schedule BreakTime {
			get {
				return fkidcalendar.Hours;
			}
			set {
				fkidcalendar.Hours = value;
			}
		}

		public CallHandlingFlags CallHandlingMode {
			get  {
				return (CallHandlingFlags)callhandlingmode;
			}
			set {
				callhandlingmode = (int)value;
			}
		}

		/// <summary>
		/// Packs three native columns into one struct: the destination type, the internal DN built
		/// from fkdestinationdn, and the external string. The setter writes them back and stores a
		/// null DN when Internal is null.
		/// </summary>
		public DestinationStruct CustomOperator {
			get {
				return new DestinationStruct((DestinationType) destinationtype,Wdn.BuildEntity(fkdestinationdn),destinationout);
			}
			set {
				destinationtype= (int) value.To;
				fkdestinationdn = ((INativeDN)value.Internal)?.fkiddn;
				destinationout=value.External;
			}
		}

		public Int32 AnswerAfter {
			get {
				return answerafter;
			}
			set {
				answerafter = value;
			}
		}

		public Boolean AllowCallService {
			get {
				return allowaallservice != 0;
			}
			set {
				allowaallservice = value ? 1 : 0;
			}
		}

		/// <summary>
		/// The *Operator properties are aliases for the matching *Route properties, so they get the
		/// same substitution.
		/// </summary>
		public DestinationStruct OpenedHoursOperator {
			get {
				return OfficeHoursRoute;
			}
			set {
				OfficeHoursRoute = value;
			}
		}
		public DestinationStruct BreakTimeOperator {
			get {
				return BreakTimeRoute;
			}
			set {
				BreakTimeRoute = value;
			}
		}

		public DestinationStruct ClosedHoursOperator {
			get {
				return OutOfOfficeHoursRoute;
			}
			set {
				OutOfOfficeHoursRoute = value;
			}
		}

		public DestinationStruct HolidayHoursOperator {
			get {
				return HolidaysRoute;
			}
			set {
				HolidaysRoute = value;
			}
		}

		/// <summary>
		/// Reads the stored GROUPHOURSMODE text and parses it as an enum name; a missing or
		/// unparsable value gives Default.
		/// </summary>
		public GroupHoursMode CurrentGroupHours {
			get {
				GroupHoursMode retval;
				if (!Enum.TryParse(GetPropertyValue("GROUPHOURSMODE"), out retval))
					return GroupHoursMode.Default;
				return retval;
			}
			set {

				SetProperty("GROUPHOURSMODE", value.ToString ());

			}
		}

		/// <summary>
		/// Stored as text through the StringToDateTime and DateTimeToString helpers.
		/// </summary>
		public DateTime OverrideExpiresAt {
			get {
				return GetPropertyValue("OVERRIDEEXPIRESAT").StringToDateTime();
			}
			set {
				SetProperty("OVERRIDEEXPIRESAT", value.DateTimeToString());
			}
		}
		

		public String CustomPrompt {
			get {
				return GetPropertyValue("CUSTOM_PROMPT");
			}
			set {
				SetProperty("CUSTOM_PROMPT", value);
			}
		}

		public String OpenedHoursPrompt {
			get {
				return OfficeHoursRoutePrompt;
			}
			set  {
				OfficeHoursRoutePrompt = value;
			}
		}

		public String BreakTimePrompt {
			get {
				return BreakTimeRoutePrompt;
			}
			set  {
				BreakTimeRoutePrompt = value;
			}
		}

		public String ClosedHoursPrompt {
			get {
				return OutOfOfficeHoursRoutePrompt;
			}
			set {
				OutOfOfficeHoursRoutePrompt = value;
			}
		}

		public String HolidayHoursPrompt {
			get {
				return HolidaysRoutePrompt;
			}
			set {
				HolidaysRoutePrompt = value;
			}
		}

		public OfficeHoliday[] OfficeHolidays {
			get {
				return GetOfficeHolidays();
			}
		}

		public Boolean DisableOpenedHoursPrompt {
			get {
				return !OfficeHoursRoutePromptEnabled;
			}
			set {
				OfficeHoursRoutePromptEnabled=!value;
			}
		}

		public Boolean DisableBreakTimePrompt {
			get {
				return !BreakTimeRoutePromptEnabled;
			}
			set {
				BreakTimeRoutePromptEnabled = !value;
			}
		}

		public Boolean DisableClosedHoursPrompt {
			get {
				return !OutOfOfficeHoursRoutePromptEnabled;
			}
			set {
				OutOfOfficeHoursRoutePromptEnabled = !value;
			}
		}

		/// <summary>
		/// Any stored value other than "0" counts as disabled; the setter writes "1" or "0".
		/// </summary>
		public Boolean DisableCustomPrompt {
			get {
				return GetPropertyValue("DISABLE_CUSTOM_PROMPT") != "0";
			}
			set {
				SetProperty("DISABLE_CUSTOM_PROMPT",value?"1":"0");
			}
		}

		public Boolean DisableHolidayHoursPrompt {
			get {
				return !HolidaysRoutePromptEnabled;
			}
			set {
				HolidaysRoutePromptEnabled = !value;
			}
		}

		/// <summary>
		/// Stored inverted: only "1" in DISABLE_HOLIDAY_OVERRIDE turns the override off, so any
		/// other value means the group's own holidays apply.
		/// </summary>
		public Boolean OverridesHolidays {
			get {
				return GetPropertyValue("DISABLE_HOLIDAY_OVERRIDE") != "1";
			}
			set {
				SetProperty("DISABLE_HOLIDAY_OVERRIDE",value?"0":"1");
			}
		}

		public HolidaysHandling HolidaysActivity {
			get {
				return fkiddn.HolidaysActivity;
			}
			set {
				fkiddn.HolidaysActivity = value;
			}
		}

		public Boolean DialCodePrefix {
			get {
				return fkiddn.DialCodePrefix;
			}
			set {
				fkiddn.DialCodePrefix = value;
			}
		}

		public String SendTo {
			get {
				return fkiddn.SendTo;
			}
			set {
				fkiddn.SendTo = value;
			}
		}

		public Boolean RemovePrefixOnDelivery {
			get {
				return fkiddn.RemovePrefixOnDelivery;
			}
			set {
				fkiddn.RemovePrefixOnDelivery = value;
			}
		}

		public Boolean SystemDN {
			get {
				return fkiddn.SystemDN;
			}
		}

		public override string ToString() {
			return base.ToString()+": "+Name;
		}

		internal Wrule2grp BuildWrule2grp(Woutboundrule rule) {
			return new Wrule2grp((ParamListHolder)null) { fkidgrp =this,fkidoutboundrule = rule};
		}
		/// <summary>
		/// Drops every member whose DN is in dns, using a HashSet for lookups; DNs that are not
		/// members are ignored.
		/// </summary>
		public void RemoveMembers(IEnumerable<DN> dns) {
			HashSet<DN> hsdn = new HashSet<DN>(dns);
			list_dngrp_fkidgrp = list_dngrp_fkidgrp.Where(x => !hsdn.Contains(x.DN)).ToArray();
		}
		/// <summary>
		/// Existing members get their role tag changed in place, which does not replace the list;
		/// new DNs get new links, and the list is reassigned only then. ToDictionary throws if two
		/// current members share a DN.
		/// </summary>
		public void UpsertMembers(IDictionary<DN, string> upsert_collection) {
			Dictionary<DN, Wdngrp> dir = list_dngrp_fkidgrp.ToDictionary(x => x.DN, x => x);
			bool was_changed = false;
			foreach (var i in upsert_collection) {
				Wdngrp dn;
				if (dir.TryGetValue(i.Key, out dn)) {
					dn.roletag = i.Value;
				} else {
					dir[i.Key] = Wdngrp.CreateNew(((INativeDN)i.Key).fkiddn, this, i.Value);
					was_changed = true;
				}
			}
			if (was_changed)
				list_dngrp_fkidgrp = dir.Values.ToArray();
		}
		/// <summary>
		/// Replaces the DN reference and returns this group.
		/// </summary>
		public Group CatchData(Wdn dn) { fkiddn = dn; return this; }
		public PhoneBookEntry CreatePhoneBookEntry() {
			return fkiddn.CreatePhoneBookEntry();
		}

        public bool DeleteProperty(string name) {
			return fkiddn.DeleteProperty(name);
        }

        public PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue) {
			return fkiddn.FindContacts(number,min_len);
        }

        public ActiveConnection[] GetActiveConnections() {
			return fkiddn.GetActiveConnections();
        }

        public PhoneBookEntry[] GetPhoneBookEntries() {
			return fkiddn.GetPhoneBookEntries();
        }

        public DNProperty[] GetProperties() {
			return fkiddn.GetProperties();
        }

        public DNProperty GetPropertyByName(string name) {
			return fkiddn.GetPropertyByName(name);
        }

        public DNProperty GetPropertyByName(string name, bool last_modified_value) {
			return fkiddn.GetPropertyByName(name,last_modified_value);
        }

        public Queue[] GetQueues() {
			return fkiddn.GetQueues();
        }

        public string[] GetRegistrarContacts() {
			return fkiddn.GetRegistrarContacts();
        }

        public RegistrarRecord[] GetRegistrarContactsEx() {
			return fkiddn.GetRegistrarContactsEx();
        }

        public RingGroup[] GetRingGroups() {
			return fkiddn.GetRingGroups();
        }

        public bool SetProperty(string name, string value) {
			return fkiddn.SetProperty(name,value);
        }

        public bool SetProperty(string name, string value, PropertyType type, string desc) {
			return fkiddn.SetProperty(name,value,type,desc);
        }
        public bool Equals(DN other) {
			return ((IEquatable<DN>)fkiddn).Equals(other);
        }

        public string GetPropertyValue(string name) {
			return fkiddn.GetPropertyValue(name);
        }

        public Tenant GetTenant() {
			return fkiddn.GetTenant();
        }

        /// <summary>
        /// A group with ID 0 has no stored holidays, so no native lookup is made.
        /// </summary>
        public OfficeHoliday[] GetOfficeHolidays() {
            if (ID == 0) {
                return Array.Empty<OfficeHoliday>();
            }
            return Wholiday.get_by_fkidgrp(this);
        }
        /// <summary>
        /// The holiday is created through the tenant of CoreRoot and then tied to this group.
        /// </summary>
        public OfficeHoliday CreateOfficeHoliday() {
			var retval=PhoneSystem.CoreRoot.GetTenant().CreateOfficeHoliday() as Wholiday;
            retval.fkidgrp = this;
            return retval;
        }

        public OfficeHoliday CreateOfficeHoliday(string name, byte daystart, byte monthstart, ushort yearstart = 0, TimeSpan? starttime = default, byte dayend = 0, byte monthend = 0, ushort yearend = 0, TimeSpan? endtime = default) {
			var retval = PhoneSystem.CoreRoot.GetTenant().CreateOfficeHoliday( name, daystart,monthstart,yearstart,starttime, dayend,monthend, yearend,endtime) as Wholiday;
            retval.fkidgrp = this;
            return retval;
        }

        /// <summary>
        /// Picks the master list: the group's own holidays when OverridesHolidays is true,
        /// otherwise the tenant's. Then it finds the holiday for now and returns the equal element
        /// taken from that list.
        /// </summary>
        public OfficeHoliday GetOfficeHolidayFor(DateTime now) {
			var masterList = (OverridesHolidays) ? OfficeHolidays : GetTenant().GetOfficeHolidays();
			var found = Wholiday.GetOfficeHolidayFor(now, masterList);
			return masterList.ExtractFirstOrDefault(x=>x.Equals(found));
        }

        public bool ResetPrimaryGroup(Group g) {
			return fkiddn.ResetPrimaryGroup(g);
        }
		/// <summary>
		/// A ProceedWithNoExceptions destination becomes None with no DN and an empty external
		/// number; every other value passes through unchanged. It is applied both when reading from
		/// and when writing to fkiddn.
		/// </summary>
		DestinationStruct substituteGroupDestination(DestinationStruct theValue) {
			if (theValue.To==DestinationType.ProceedWithNoExceptions ) {
				return new DestinationStruct(DestinationType.None,null,"");
			}
			return theValue;
		}

        public DestinationStruct HolidaysRoute {
			get {
				return substituteGroupDestination( fkiddn.HolidaysRoute);
			}
			set {
				fkiddn.HolidaysRoute = substituteGroupDestination( value);
			}
        }

        public DestinationStruct OutOfOfficeHoursRoute {
			get{
				return substituteGroupDestination( fkiddn.OutOfOfficeHoursRoute);
			}
			set {
				fkiddn.OutOfOfficeHoursRoute = substituteGroupDestination( value);
			}
        }

        public DestinationStruct BreakTimeRoute {
			get {
				return substituteGroupDestination( fkiddn.BreakTimeRoute);
			}
			set {
				fkiddn.BreakTimeRoute = substituteGroupDestination( value);
			}
        }

        public DestinationStruct OfficeHoursRoute {
			get {
				return substituteGroupDestination( fkiddn.OfficeHoursRoute);
			}
			set {
				fkiddn.OfficeHoursRoute = substituteGroupDestination( value);
			}
        }

        public string HolidaysRoutePrompt {
			get {
				return fkiddn.HolidaysRoutePrompt;
			}
			set {
				fkiddn.HolidaysRoutePrompt = value;
			}
        }

        public bool HolidaysRoutePromptEnabled {
			get {
				return fkiddn.HolidaysRoutePromptEnabled;
			}
			set {
				fkiddn.HolidaysRoutePromptEnabled = value;
			}
        }

        public string OutOfOfficeHoursRoutePrompt {
			get {
				return fkiddn.OutOfOfficeHoursRoutePrompt;
			}
			set {
				fkiddn.OutOfOfficeHoursRoutePrompt = value;
			}
        }

        public bool OutOfOfficeHoursRoutePromptEnabled {
			get {
				return fkiddn.OutOfOfficeHoursRoutePromptEnabled;
			}
			set {
				fkiddn.OutOfOfficeHoursRoutePromptEnabled = value;
			}
        }

        public string BreakTimeRoutePrompt {
			get {
				return fkiddn.BreakTimeRoutePrompt;
			}
			set {
				fkiddn.BreakTimeRoutePrompt = value;
			}
        }

        public bool BreakTimeRoutePromptEnabled {
			get {
				return fkiddn.BreakTimeRoutePromptEnabled;
			}
			set {
				fkiddn.BreakTimeRoutePromptEnabled = value;
			}
        }

        public string OfficeHoursRoutePrompt {
			get {
				return fkiddn.OfficeHoursRoutePrompt;
			}
			set {
				fkiddn.OfficeHoursRoutePrompt = value;
			}
        }

        public bool OfficeHoursRoutePromptEnabled {
			get {
				return fkiddn.OfficeHoursRoutePromptEnabled;
			}
			set {
				fkiddn.OfficeHoursRoutePromptEnabled = value;
			}
        }

        /// <summary>
        /// Once now reaches OverrideExpiresAt the override has lapsed and Default is returned;
        /// before then only the bits of CurrentGroupHours inside HasForcedMask are kept.
        /// </summary>
        public GroupHoursMode GetCurrentHoursModeOverride(DateTime now) {
			return now >= OverrideExpiresAt ? GroupHoursMode.Default : CurrentGroupHours & GroupHoursMode.HasForcedMask;
        }
		/// <summary>
		/// Builds a new caller-ID block entry linked to this group; it is stored only when saved.
		/// </summary>
		public InboundCallerIDBlockEntry CreateInboundCallerIDBlockEntry(string callerid,string description) {
			return new Winboundcalleridblock((ParamListHolder)null) {fkiddn=this,callerid=callerid,description=description};
		}
		/// <summary>
		/// Unsaved groups (ID 0) return an empty array without a native lookup.
		/// </summary>
		public InboundCallerIDBlockEntry[] InboundCallerIDBlock {
			get {
				if (ID == 0) {
					return Array.Empty<InboundCallerIDBlockEntry>();
				}
				return Winboundcalleridblock.get_by_fkiddn(this).ToArray();
			}
		}
	}
}
#pragma warning restore 1591
