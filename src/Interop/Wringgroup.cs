/*
 * Wraps one native ring group record, reached through a handle, and exposes it through the public
 * ring group, number and destination interfaces. The static constructor hands this type's native
 * entry points to the generic base, which uses them to construct, look up, save, delete and reload
 * records. Name, caller ID prefix, strategy, ring time and the no-answer type and external target
 * pass straight to native getters and setters on every access. The linked number record, the
 * no-answer number and the member links sit in lazy slots: each loads on first read and is written
 * back in save. Most extension-number features are forwarded to the linked number record, and the
 * object acts as its own no-answer destination.
 */
using System;
using System.Linq;
using static SOLLAVEX.Configuration.PhoneSystem;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// The generic base takes this type as its parameter, so base helpers such as
	/// CreateFromIntPtrArray build Wringgroup instances directly.
	/// </summary>
	internal class Wringgroup : WbaseT<Wringgroup>, RingGroup, DN, IOMStorable, IOMRemovable, IOMSnapshot, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>, Destination, IEquatable<Destination>, INativeDN, ISnapshotBuilder<RingGroup, Wdn>
	{
		#region native interface
		/// <summary>
		/// Each native string getter returns a UTF-8 pointer and its byte length in sz, which
		/// fromUTF8 decodes. Each list getter returns a pointer array and its count. Strings sent
		/// to native code are marshalled as UTF-8.
		/// </summary>
		[DllImport("tcxpscom_native", EntryPoint = "construct_Wringgroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern WringgroupSafeHandle construct_Wringgroup(ParamListHolder original_data);
		[DllImport("tcxpscom_native", EntryPoint = "construct_Wringgroup_by_ID", CallingConvention = CallingConvention.Cdecl)]
		private static extern WringgroupSafeHandle construct_Wringgroup_by_ID(int ID);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_all", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_all(out int sz);
		[DllImport("tcxpscom_native", EntryPoint = "ReleaseArray_Wringgroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wringgroup(IntPtr add);
		[DllImport("tcxpscom_native", EntryPoint = "destruct_Wringgroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wringgroup(IntPtr obj);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_ID", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wringgroup_ID(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", EntryPoint = "save_batch_Wringgroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wringgroup(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", EntryPoint = "delete_batch_Wringgroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wringgroup(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", EntryPoint = "refresh_Wringgroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wringgroup(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", EntryPoint = "reload_Wringgroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wringgroup(WbaseSafeHandle obj, int id);
		[DllImport("tcxpscom_native", EntryPoint = "reload_batch_Wringgroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wringgroup(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", EntryPoint = "get_id_from_batch_Wringgroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wringgroup(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", EntryPoint = "reload_Wringgroup_from_batch", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wringgroup_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		/// <summary>
		/// The getter returns the link records for this group as a pointer array and its count. The
		/// setter takes raw handles and a count, and it replaces the whole list in one call.
		/// </summary>
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_list_ringgroup2dn_fkidringgroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_list_ringgroup2dn_fkidringgroup(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", EntryPoint = "set_Wringgroup_list_ringgroup2dn_fkidringgroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wringgroup_list_ringgroup2dn_fkidringgroup(WbaseSafeHandle obj, IntPtr[] data, int sz);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_fkiddn", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wringgroup_fkiddn(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", EntryPoint = "set_Wringgroup_fkiddn", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wringgroup_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);
		/// <summary>
		/// Lookups by a related number record take that record's integer ID, not a handle.
		/// </summary>
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_by_fkiddn", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_by_fkiddn(int ID, out int sz);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_fknoanswerdn", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wringgroup_fknoanswerdn(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", EntryPoint = "set_Wringgroup_fknoanswerdn", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wringgroup_fknoanswerdn(WbaseSafeHandle obj, WbaseSafeHandle data);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_by_fknoanswerdn", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_by_fknoanswerdn(int ID, out int sz);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_cidprefix", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_cidprefix(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", EntryPoint = "set_Wringgroup_cidprefix", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wringgroup_cidprefix(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", EntryPoint = "construct_Wringgroup_by_cidprefix", CallingConvention = CallingConvention.Cdecl)]
		private static extern WringgroupSafeHandle construct_Wringgroup_by_cidprefix([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_by_cidprefix", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_by_cidprefix([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_name(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", EntryPoint = "set_Wringgroup_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wringgroup_name(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", EntryPoint = "construct_Wringgroup_by_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern WringgroupSafeHandle construct_Wringgroup_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_by_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_noanswertoout", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_noanswertoout(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", EntryPoint = "set_Wringgroup_noanswertoout", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wringgroup_noanswertoout(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", EntryPoint = "construct_Wringgroup_by_noanswertoout", CallingConvention = CallingConvention.Cdecl)]
		private static extern WringgroupSafeHandle construct_Wringgroup_by_noanswertoout([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_by_noanswertoout", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_by_noanswertoout([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_noanswertype", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wringgroup_noanswertype(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", EntryPoint = "set_Wringgroup_noanswertype", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wringgroup_noanswertype(WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", EntryPoint = "construct_Wringgroup_by_noanswertype", CallingConvention = CallingConvention.Cdecl)]
		private static extern WringgroupSafeHandle construct_Wringgroup_by_noanswertype(int search_for);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_by_noanswertype", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_by_noanswertype(int search_for, out int sz);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_ringstrategy", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wringgroup_ringstrategy(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", EntryPoint = "set_Wringgroup_ringstrategy", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wringgroup_ringstrategy(WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", EntryPoint = "construct_Wringgroup_by_ringstrategy", CallingConvention = CallingConvention.Cdecl)]
		private static extern WringgroupSafeHandle construct_Wringgroup_by_ringstrategy(int search_for);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_by_ringstrategy", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_by_ringstrategy(int search_for, out int sz);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_ringtime", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wringgroup_ringtime(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", EntryPoint = "set_Wringgroup_ringtime", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wringgroup_ringtime(WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", EntryPoint = "construct_Wringgroup_by_ringtime", CallingConvention = CallingConvention.Cdecl)]
		private static extern WringgroupSafeHandle construct_Wringgroup_by_ringtime(int search_for);
		[DllImport("tcxpscom_native", EntryPoint = "get_Wringgroup_by_ringtime", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup_by_ringtime(int search_for, out int sz);

		/// <summary>
		/// Fills the base class's static delegate slots once, before the type is first used.
		/// Generic operations such as construct, get all, save batch and reload then reach this
		/// type's native functions.
		/// </summary>
		static Wringgroup()
		{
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

		/// <summary>
		/// Gives native constructors a typed return value. The private constructors are there for
		/// the marshaller, which creates the handle instance.
		/// </summary>
		internal class WringgroupSafeHandle : TWbaseSafeHandle
		{
			private WringgroupSafeHandle() { }
			private WringgroupSafeHandle(IntPtr ptr) : base(ptr) { }
		}

		/// <summary>
		/// Builds an empty wrapper with no native object passed in. InitLazyReaders runs here as it
		/// does in the handle constructor.
		/// </summary>
		public Wringgroup() { InitLazyReaders(); }
		internal Wringgroup(WringgroupSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }
		/// <summary>
		/// CreateNew passes null here to get a new, unsaved native record.
		/// </summary>
		internal Wringgroup(ParamListHolder original_data) : this(construct_Wringgroup(original_data)){}
		/// <summary>
		/// Cached member link records. Nothing is fetched until the first read, which goes through
		/// the initor. An assignment replaces only the cached array, and save writes it to native
		/// code through the saver.
		/// </summary>
		private LazyEx<Wringgroup2dn[]> _list_ringgroup2dn_fkidringgroup;
		internal Wringgroup2dn[] list_ringgroup2dn_fkidringgroup
		{
			get { return _list_ringgroup2dn_fkidringgroup.getValue(_list_ringgroup2dn_fkidringgroup__initor); }
			set { _list_ringgroup2dn_fkidringgroup.Value = value; }
		}
		/// <summary>
		/// Slot for the number record this ring group is built on. Almost every forwarded property
		/// reads it, so the first such access loads it from native code.
		/// </summary>
		internal LazyEx<Wdn> _fkiddn;
		internal Wdn fkiddn
		{
			get { return _fkiddn.getValue(_fkiddn__initor); }
			set { _fkiddn.Value = value;  }
		}
		/// <summary>
		/// A null record sends ID 0 to the native lookup.
		/// </summary>
		internal static Wringgroup[] get_by_fkiddn(Wdn data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wringgroup_by_fkiddn(data?.ID ?? 0, out sz); });
		}
		internal LazyEx<Wdn> _fknoanswerdn;
		internal Wdn fknoanswerdn
		{
			get { return _fknoanswerdn.getValue(_fknoanswerdn__initor); }
			set { _fknoanswerdn.Value = value;  }
		}
		internal static Wringgroup[] get_by_fknoanswerdn(Wdn data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wringgroup_by_fknoanswerdn(data?.ID ?? 0, out sz); });
		}
		
		/// <summary>
		/// Unlike the lazy slots, this property reads and writes the native object on every access,
		/// so a set takes effect on the native side at once.
		/// </summary>
		internal string cidprefix
		{
			get
			{
				int len;
				return get_Wringgroup_cidprefix(Ptr, out len).fromUTF8(len);
			}
			set { set_Wringgroup_cidprefix(Ptr, value); }
		}
		/// <summary>
		/// Returns null when no record matches. On that path remove_active is called before null is
		/// returned, and it is not called on the success path.
		/// </summary>
		internal static Wringgroup create_by_cidprefix(string data)
		{
			var h = construct_Wringgroup_by_cidprefix(data);
			if (h.IsInvalid)
			WbaseSafeHandle.remove_active();
			return h.IsInvalid? null : new Wringgroup(h);
		}
		/// <summary>
		/// Returns every record whose prefix matches, as one array, where create_by_cidprefix
		/// returns a single record.
		/// </summary>
		internal static Wringgroup[] get_by_cidprefix(string data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wringgroup_by_cidprefix(data, out sz); });
		}

		internal string name
		{
			get
			{
				int len;
				return get_Wringgroup_name(Ptr, out len).fromUTF8(len);
			}
			set { set_Wringgroup_name(Ptr, value); }
		}
		internal static Wringgroup create_by_name(string data)
		{
			var h = construct_Wringgroup_by_name(data);
			if (h.IsInvalid)
			WbaseSafeHandle.remove_active();
			return h.IsInvalid? null : new Wringgroup(h);
		}
		internal static Wringgroup[] get_by_name(string data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wringgroup_by_name(data, out sz); });
		}

		/// <summary>
		/// External no-answer target, behind the explicit Destination.External implementation.
		/// </summary>
		internal string noanswertoout
		{
			get
			{
				int len;
				return get_Wringgroup_noanswertoout(Ptr, out len).fromUTF8(len);
			}
			set { set_Wringgroup_noanswertoout(Ptr, value); }
		}
		internal static Wringgroup create_by_noanswertoout(string data)
		{
			var h = construct_Wringgroup_by_noanswertoout(data);
			if (h.IsInvalid)
			WbaseSafeHandle.remove_active();
			return h.IsInvalid? null : new Wringgroup(h);
		}
		internal static Wringgroup[] get_by_noanswertoout(string data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wringgroup_by_noanswertoout(data, out sz); });
		}
		
		
		/// <summary>
		/// Integer store behind Destination.To; the cast there is unchecked in both directions.
		/// </summary>
		internal int noanswertype
		{
			get { return get_Wringgroup_noanswertype(Ptr); }
			set { set_Wringgroup_noanswertype(Ptr, value); }
		}
		internal static Wringgroup create_by_noanswertype(int data)
		{
			var h = construct_Wringgroup_by_noanswertype(data);
			if (h.IsInvalid)
			WbaseSafeHandle.remove_active();
			return h.IsInvalid? null : new Wringgroup(h);
		}
		internal static Wringgroup[] get_by_noanswertype(int data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wringgroup_by_noanswertype(data, out sz); });
		}

		/// <summary>
		/// Integer store behind the RingStrategy enum property.
		/// </summary>
		internal int ringstrategy
		{
			get { return get_Wringgroup_ringstrategy(Ptr); }
			set { set_Wringgroup_ringstrategy(Ptr, value); }
		}
		internal static Wringgroup create_by_ringstrategy(int data)
		{
			var h = construct_Wringgroup_by_ringstrategy(data);
			if (h.IsInvalid)
			WbaseSafeHandle.remove_active();
			return h.IsInvalid? null : new Wringgroup(h);
		}
		internal static Wringgroup[] get_by_ringstrategy(int data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wringgroup_by_ringstrategy(data, out sz); });
		}

		/// <summary>
		/// Integer store behind RingTime, which narrows it to ushort on read.
		/// </summary>
		internal int ringtime
		{
			get { return get_Wringgroup_ringtime(Ptr); }
			set { set_Wringgroup_ringtime(Ptr, value); }
		}
		internal static Wringgroup create_by_ringtime(int data)
		{
			var h = construct_Wringgroup_by_ringtime(data);
			if (h.IsInvalid)
			WbaseSafeHandle.remove_active();
			return h.IsInvalid? null : new Wringgroup(h);
		}
		internal static Wringgroup[] get_by_ringtime(int data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wringgroup_by_ringtime(data, out sz); });
		}

		/// <summary>
		/// Wraps each returned link and sets its back reference to this group through InitWith. A
		/// link that reads its group later then gets this same instance and does not make another
		/// native fetch.
		/// </summary>
		private Wringgroup2dn[] _list_ringgroup2dn_fkidringgroup__initor()
		{
			return WbaseT<Wringgroup2dn>.CreateFromIntPtrArray(delegate(out int sz) {return get_Wringgroup_list_ringgroup2dn_fkidringgroup(Ptr, out sz);}, (x) => { x._fkidringgroup.InitWith(this); });
		}
		/// <summary>
		/// Each link is saved before its raw handle is taken, so the native list receives records
		/// that are already stored. GC.KeepAlive keeps the array and its wrappers, and with them
		/// their handles, reachable until the native call returns. A null array sends null and a
		/// count of 0, which empties the list.
		/// </summary>
		private void _list_ringgroup2dn_fkidringgroup__saver(Wringgroup2dn[] value)
		{
			if (value != null) foreach (var p in value) p.save();
			set_Wringgroup_list_ringgroup2dn_fkidringgroup(Ptr, (value != null) ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, (value != null) ? value.Length : 0);
			GC.KeepAlive(value);
		}

		/// <summary>
		/// An invalid handle means no linked record, so the slot holds null. Same remove_active
		/// pattern as the create_by methods.
		/// </summary>
		private Wdn _fkiddn__initor()
		{
			var h = get_Wringgroup_fkiddn(Ptr);
			if (h.IsInvalid)
			WbaseSafeHandle.remove_active();
			return h.IsInvalid? null : new Wdn(h);
		}
		/// <summary>
		/// A null record is sent as InvalidHandleValue, which clears the native link.
		/// </summary>
		private void _fkiddn__saver(Wdn value)
		{
			set_Wringgroup_fkiddn(Ptr, value?.Ptr ?? InvalidHandleValue);
		}
		private Wdn _fknoanswerdn__initor()
		{
			var h = get_Wringgroup_fknoanswerdn(Ptr);
			if (h.IsInvalid)
			WbaseSafeHandle.remove_active();
			return h.IsInvalid? null : new Wdn(h);
		}
		private void _fknoanswerdn__saver(Wdn value)
		{
			set_Wringgroup_fknoanswerdn(Ptr, value?.Ptr ?? InvalidHandleValue);
		}
		private void InitLazyReaders()
		{
		}
		/// <summary>
		/// The guard stops re-entry when saving a related record leads back to this object: a
		/// nested call finds the flag set and does nothing. The earlier flag value is put back in
		/// finally, so an exception cannot leave it stuck true. The no-answer target and the number
		/// record are written before the member list.
		/// </summary>
		internal override void save()
		{
			var _ = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					
					_fknoanswerdn.SaveNoReset(_fknoanswerdn__saver);
					_fkiddn.SaveNoReset(_fkiddn__saver);
					
					_list_ringgroup2dn_fkidringgroup.SaveNoReset(_list_ringgroup2dn_fkidringgroup__saver);
				}
			}
			finally
			{
				update_recursion_protect = _;
			}
		}

		/// <summary>
		/// Same re-entry guard as save. deletelist receives both the saver and the initor, so it
		/// can load the member links if needed and write the emptied list.
		/// </summary>
		internal override void delete()
		{
			var _ = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;

					deletelist(_list_ringgroup2dn_fkidringgroup, _list_ringgroup2dn_fkidringgroup__saver, _list_ringgroup2dn_fkidringgroup__initor);
				}
			}
			finally
			{
				update_recursion_protect = _;
			}
		}

		/// <summary>
		/// Uses its own guard, separate from save and delete, so a reset that runs during a save is
		/// not blocked. disposeAll goes unchanged to each of the three slots.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			var _ = reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					
					_fknoanswerdn.Reset(disposeAll);
					_fkiddn.Reset(disposeAll);

					_list_ringgroup2dn_fkidringgroup.Reset(disposeAll);
				}
			}
			finally
			{
				reset_recursion_protect = _;
			}
		}
		
		/// <summary>
		/// The number record's changes join the same batch only if the slot was loaded or assigned.
		/// An untouched record is neither fetched nor written.
		/// </summary>
		internal override void before_batch_upsert(WBatchUpdater update)
		{
			if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged)
			{
				fkiddn.apply_changes(update);
			}
		}
		
		/// <summary>
		/// Reading fkiddn here loads the number record from native code if it has not been loaded
		/// yet.
		/// </summary>
		internal override void after_batch_delete(WBatchUpdater update)
		{
			fkiddn.apply_delete(update);
		}

		#endregion


		#region interface RingGroup impl

		/// <summary>
		/// Two numbers are equal when their underlying number records are equal, whatever wrapper
		/// type each one has.
		/// </summary>
		public bool Equals(DN other) => ((INativeDN)this).fkiddn.Equals(((INativeDN)other)?.fkiddn);
		#endregion

		#region NativeInterop impl

		/// <summary>
		/// Builds an unsaved ring group together with a new number record. The record's ring group
		/// list is then pointed back at this object, so both sides refer to each other before the
		/// first save.
		/// </summary>
		internal static Wringgroup CreateNew(string dnName)
		{
			var result = new Wringgroup((ParamListHolder)null)
			{
				fkiddn = Wdn.CreateNew(dnName)
			};
			result.fkiddn.list_ringgroup_fkiddn = new Wringgroup[] {result};
			return result;
		}

		/// <summary>
		/// A record that was never saved has ID 0 and returns false without any native call.
		/// Otherwise the number record is refreshed first, and the ring group is refreshed only if
		/// that succeeds.
		/// </summary>
		public bool Refresh()
		{
			return ID != 0 && fkiddn.refreshBatch() && refresh();
		}

		/// <summary>
		/// The batch label combines the type name, the hash code and the Number. apply_changes
		/// gathers the changes, Commit writes them, and ReloadFromBatch updates this object from
		/// the commit result, for example with a new ID. Both the updater and the result are
		/// disposed.
		/// </summary>
		public void Save()
		{
			using (var updater = new WBatchUpdater($"Save {GetType().Name}.{GetHashCode()} - '{Number}'"))
			{
				updater.apply_changes(this);
				using (var r = updater.Commit())
					r.ReloadFromBatch(this);
			}
		}

		/// <summary>
		/// The object returned by DeleteBatch is disposed at once; the statement body is empty.
		/// </summary>
		public void Delete()
		{
			using (WBatchUpdater.DeleteBatch(this, this)) ;
		}
		#endregion

		/// <summary>
		/// Unchecked cast: a stored integer with no matching StrategyType name is still returned as
		/// that enum value.
		/// </summary>
		public StrategyType RingStrategy
		{
			get { return (StrategyType) ringstrategy; }
			set { ringstrategy = (int) value; }
		}

		/// <summary>
		/// Members are returned in ascending priority, not in native list order. For example, links
		/// with priorities 2, 0 and 1 come back as the members at 0, 1 and 2.
		/// </summary>
		public DN[] Members
		{
			get { return list_ringgroup2dn_fkidringgroup.OrderBy(x => x.priority).Select(x => Wdn.BuildEntity(x.fkiddn)).ToArray(); }
			// One counter is passed by reference to every BuildWringgroup2dn call, so all links
			// share it in the order of the input array. Each member must implement INativeDN, or
			// Cast throws. A null array empties the list at the next save. Only the cached array
			// changes until save runs.
			set
			{
				var i = 0;
				list_ringgroup2dn_fkidringgroup = value?.Cast<INativeDN>().Select(x => x.fkiddn.BuildWringgroup2dn(this, ref i)).ToArray();
			}
		}
		/// <summary>
		/// The group is its own no-answer destination, so ForwardNoAnswer and the explicit
		/// Destination members below read the same no-answer fields.
		/// </summary>
		public Destination ForwardNoAnswer { get { return this; } }

		/// <summary>
		/// The cast is unchecked, so a stored value outside 0 to 65535 wraps. For example, 65566
		/// reads as 30.
		/// </summary>
		public ushort RingTime
		{
			get { return (ushort) ringtime; }
			set { ringtime = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Casting to Destination reaches the explicit implementations below. Internal is compared
		/// so that two null internal targets count as equal, and a null on only one side counts as
		/// unequal.
		/// </summary>
		public bool Equals(Destination other)
		{
			var dest = (Destination) this;
			return
				dest.External.Equals(other.External) &&
				dest.To.Equals(other.To) &&
				(dest.Internal?.Equals(other?.Internal) ?? other?.Internal == null);
		}

		#region interface DN impl

		/// <summary>
		/// Each of these forwards to the number record, loading it on first use, and returns its
		/// result unchanged.
		/// </summary>
		public PhoneBookEntry CreatePhoneBookEntry() { return fkiddn.CreatePhoneBookEntry(); }
		public bool DeleteProperty(string name) { return fkiddn.DeleteProperty(name); }
		public PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue) { return fkiddn.FindContacts(number, min_len); }
		public ActiveConnection[] GetActiveConnections() { return fkiddn.GetActiveConnections(); }
		public PhoneBookEntry[] GetPhoneBookEntries() { return fkiddn.GetPhoneBookEntries(); }
		public DNProperty[] GetProperties() { return fkiddn.GetProperties(); }
		public DNProperty GetPropertyByName(string name) { return fkiddn.GetPropertyByName(name); }
		public DNProperty GetPropertyByName(string name, bool last_modified_value) { return fkiddn.GetPropertyByName(name, last_modified_value); }
		public string GetPropertyValue(string name) { return fkiddn.GetPropertyValue(name); }
		public Queue[] GetQueues() { return fkiddn.GetQueues(); }
		public string[] GetRegistrarContacts() { return fkiddn.GetRegistrarContacts(); }
		public RegistrarRecord[] GetRegistrarContactsEx() { return fkiddn.GetRegistrarContactsEx(); }
		public RingGroup[] GetRingGroups() { return fkiddn.GetRingGroups(); }
		public Tenant GetTenant() { return fkiddn.GetTenant(); }
		public bool SetProperty(string name, string value) { return fkiddn.SetProperty(name, value); }
		public bool SetProperty(string name, string value, PropertyType type, string desc) { return fkiddn.SetProperty(name, value, type, desc); }

		#endregion

		/// <summary>
		/// Reads and writes the native no-answer external target directly.
		/// </summary>
		string Destination.External
		{
			get { return noanswertoout; }
			set { noanswertoout = value; }
		}

		/// <summary>
		/// The getter wraps the stored number record as a public DN. The setter keeps only the
		/// underlying number record of the given DN, and null clears the target.
		/// </summary>
		DN Destination.Internal
		{
			get { return Wdn.BuildEntity(fknoanswerdn); }
			set { fknoanswerdn = ((INativeDN) value)?.fkiddn; }
		}

		/// <summary>
		/// Unchecked cast in both directions between DestinationType and the stored integer.
		/// </summary>
		DestinationType Destination.To
		{
			get { return (DestinationType) noanswertype; }
			set { noanswertype = (int) value; }
		}

		/// <summary>
		/// Copies the type first, then the internal and external targets. Each assignment goes
		/// through the explicit members above.
		/// </summary>
		void Destination.CopyFrom(Destination source)
		{
			ForwardNoAnswer.To = source.To;
			ForwardNoAnswer.Internal = source.Internal;
			ForwardNoAnswer.External = source.External;
		}

		/// <summary>
		/// Writes the same three values to the other destination, in the same order as CopyFrom.
		/// </summary>
		void Destination.CopyTo(Destination destination)
		{
			destination.To = ForwardNoAnswer.To;
			destination.Internal = ForwardNoAnswer.Internal;
			destination.External = ForwardNoAnswer.External;
		}

		/// <summary>
		/// The address and contact fields below are stored on the number record, not on the ring
		/// group.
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
		/// Returns the number record's own INativeDN value instead of the slot. Equals(DN)
		/// therefore compares the same kind of object for both sides.
		/// </summary>
		Wdn INativeDN.fkiddn
		{
			get { return ((INativeDN)fkiddn).fkiddn; }
		}
		public PhoneBookEntry[] PhoneBookEntries
		{
			get { return fkiddn.PhoneBookEntries; }
		}
		/// <summary>
		/// Built by the same GetProperties call that DN callers use, so each read is a new query.
		/// </summary>
		public DNProperty[] Properties
		{
			get { return GetProperties(); }
		}
		public QueueAgent[] QueueMembership
		{
			get { return fkiddn.QueueMembership; }
		}
		public ExternalLineRule[] InOfficeInboundReferences
		{
			get { return fkiddn.InOfficeInboundReferences; }
		}
		public ExternalLineRule[] OutOfOfficeInboundReferences
		{
			get { return fkiddn.OutOfOfficeInboundReferences; }
		}
		public ExternalLineRule[] HolidayInboundReferences
		{
			get { return fkiddn.HolidayInboundReferences; }
		}
		public HolidaysHandling HolidaysActivity
		{
			get { return fkiddn.HolidaysActivity; }
			set { fkiddn.HolidaysActivity = value; }
		}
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
		public bool SystemDN
		{
			get { return fkiddn.SystemDN; }
		}

		/// <summary>
		/// Reading Number loads the number record if it has not been loaded yet.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + ": " + Number;
		}

		/// <summary>
		/// Places an already loaded number record into the slot without a native fetch, then
		/// returns this object as a RingGroup.
		/// </summary>
		public RingGroup CatchData(Wdn dn)
		{
			_fkiddn.Value = dn;
			return this;
		}

		/// <summary>
		/// Forwarded, so the primary group belongs to the number record.
		/// </summary>
		public bool ResetPrimaryGroup(Group g)
		{
			return fkiddn.ResetPrimaryGroup(g);
		}

		/// <summary>
		/// The time-based routes and their prompt settings below belong to the number record. Like
		/// its other fields, they are saved through that record's changes in the batch.
		/// </summary>
		public DestinationStruct HolidaysRoute
		{
			get { return fkiddn.HolidaysRoute; }
			set { fkiddn.HolidaysRoute = value; }
		}
		public DestinationStruct OutOfOfficeHoursRoute
		{
			get { return fkiddn.OutOfOfficeHoursRoute; }
			set { fkiddn.OutOfOfficeHoursRoute = value; }
		}
		public DestinationStruct BreakTimeRoute
		{
			get { return fkiddn.BreakTimeRoute; }
			set { fkiddn.BreakTimeRoute = value; }
		}
		public DestinationStruct OfficeHoursRoute
		{
			get { return fkiddn.OfficeHoursRoute; }
			set { fkiddn.OfficeHoursRoute = value; }
		}
		public string HolidaysRoutePrompt
		{
			get { return fkiddn.HolidaysRoutePrompt; }
			set { fkiddn.HolidaysRoutePrompt = value; }
		}
		public bool HolidaysRoutePromptEnabled
		{
			get { return fkiddn.HolidaysRoutePromptEnabled; }
			set { fkiddn.HolidaysRoutePromptEnabled = value; }
		}
		public string OutOfOfficeHoursRoutePrompt
		{
			get { return fkiddn.OutOfOfficeHoursRoutePrompt; }
			set { fkiddn.OutOfOfficeHoursRoutePrompt = value; }
		}
		public bool OutOfOfficeHoursRoutePromptEnabled
		{
			get { return fkiddn.OutOfOfficeHoursRoutePromptEnabled; }
			set { fkiddn.OutOfOfficeHoursRoutePromptEnabled = value; }
		}
		public string BreakTimeRoutePrompt
		{
			get { return fkiddn.BreakTimeRoutePrompt; }
			set { fkiddn.BreakTimeRoutePrompt = value; }
		}
		public bool BreakTimeRoutePromptEnabled
		{
			get { return fkiddn.BreakTimeRoutePromptEnabled; }
			set { fkiddn.BreakTimeRoutePromptEnabled = value; }
		}
		public string OfficeHoursRoutePrompt
		{
			get { return fkiddn.OfficeHoursRoutePrompt; }
			set { fkiddn.OfficeHoursRoutePrompt = value; }
		}
		public bool OfficeHoursRoutePromptEnabled
		{
			get { return fkiddn.OfficeHoursRoutePromptEnabled; }
			set { fkiddn.OfficeHoursRoutePromptEnabled = value; }
		}
	}
}
