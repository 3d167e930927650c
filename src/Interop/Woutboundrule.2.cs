/*
 * Wraps a native outbound-rule record in a managed class that implements the PhoneSystem
 * outbound-rule interface. Scalar fields are read and written straight through P/Invoke calls on
 * the object's safe handle. The tenant link and three child lists sit in LazyEx caches: initor
 * methods read them from native code, and saver methods push them back when save() runs. The
 * static constructor hands the native entry points to the generic base, so the base's shared
 * create, load, save, delete and reload logic can drive this type. Public members sort routes by
 * ID on first use, and Save and Delete go through one-item WBatchUpdater batches that
 * before_batch_upsert checks.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using SOLLAVEX.Configuration.Exceptions;
using static SOLLAVEX.Configuration.PhoneSystem;

namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// The WbaseT base supplies the native handle (Ptr), the ID and the generic lifecycle, which
	/// the delegates set in the static constructor plug into.
	/// </summary>
	internal class Woutboundrule : WbaseT<Woutboundrule>, OutboundRule
	{
		/// <summary>
		/// Typed safe handle returned by the native constructors. The P/Invoke marshaller uses the
		/// private parameterless constructor to create the handle for a returned value, so it must
		/// stay even though no managed code calls it.
		/// </summary>
		internal class WoutboundruleSafeHandle : WbaseT<Woutboundrule>.TWbaseSafeHandle
		{
			private WoutboundruleSafeHandle() : base()
			{
			}

			private WoutboundruleSafeHandle(IntPtr ptr) : base(ptr)
			{
			}
		}
		/// <summary>
		/// Set to 255 in the static constructor; being static readonly, these fields can only be
		/// assigned there.
		/// </summary>
		public static readonly ushort MaxFieldLengthName;
		public static readonly ushort MaxFieldLengthPrefix;
		/// <summary>
		/// Matches a whole string made of optional whitespace, then zero to 255 characters drawn
		/// from digits, '*' and '#', then optional whitespace. For example " 9*1# " matches and
		/// "9a" does not.
		/// </summary>
		public static readonly string RegexPrefix;

		/// <summary>
		/// Cache for the child list read by _list_dnrange2rule_fkidoutboundrule__initor and written
		/// by its __saver during save(); the next two fields follow the same pattern for routes and
		/// group links.
		/// </summary>
		private LazyEx<Wdnrange2rule[]> _list_dnrange2rule_fkidoutboundrule;
		private LazyEx<Woutboundroute[]> _list_outboundroute_fkidoutboundrule;
		private LazyEx<Wrule2grp[]> _list_rule2grp_fkidoutboundrule;
		/// <summary>
		/// Every entry point uses the cdecl convention. By default, the bool-returning ones are
		/// marshalled as 4-byte values.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule(ParamListHolder original_data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_ID(int ID);
		/// <summary>
		/// Returns a native array of object pointers and puts its length in sz.
		/// ReleaseArray_Woutboundrule is registered next to it in the static constructor as the
		/// matching release call.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_all(out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Woutboundrule(IntPtr add);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Woutboundrule(IntPtr obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Woutboundrule_ID(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Woutboundrule(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Woutboundrule(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Woutboundrule(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Woutboundrule(WbaseSafeHandle obj, int id);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Woutboundrule(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Woutboundrule(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Woutboundrule_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		/// <summary>
		/// The getter returns an array of child pointers plus its count. The setter takes raw
		/// IntPtr handles rather than safe handles, which is why the savers keep the managed array
		/// alive across the call.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_list_dnrange2rule_fkidoutboundrule(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_list_dnrange2rule_fkidoutboundrule(WbaseSafeHandle obj, IntPtr[] data, int sz);
		/// <summary>
		/// Reading goes through getValue with the initor, so the first read fills the cache from
		/// native code. Assigning replaces the cached value; the native list itself is written by
		/// the saver that save() passes to SaveNoReset.
		/// </summary>
		internal Wdnrange2rule[] list_dnrange2rule_fkidoutboundrule
		{
			get
			{
				return _list_dnrange2rule_fkidoutboundrule.getValue(_list_dnrange2rule_fkidoutboundrule__initor);
			}
			set
			{
				_list_dnrange2rule_fkidoutboundrule.Value = value;
			}
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_list_outboundroute_fkidoutboundrule(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_list_outboundroute_fkidoutboundrule(WbaseSafeHandle obj, IntPtr[] data, int sz);
		/// <summary>
		/// Same caching pattern as the dnrange list; this route list is also what sorting,
		/// NumberOfRoutes and the enumerators work on.
		/// </summary>
		internal Woutboundroute[] list_outboundroute_fkidoutboundrule
		{
			get
			{
				return _list_outboundroute_fkidoutboundrule.getValue(_list_outboundroute_fkidoutboundrule__initor);
			}
			set
			{
				_list_outboundroute_fkidoutboundrule.Value = value;
			}
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_list_rule2grp_fkidoutboundrule(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_list_rule2grp_fkidoutboundrule(WbaseSafeHandle obj, IntPtr[] data, int sz);
		/// <summary>
		/// Holds the rule-to-group link records behind DNGroups.
		/// </summary>
		internal Wrule2grp[] list_rule2grp_fkidoutboundrule
		{
			get
			{
				return _list_rule2grp_fkidoutboundrule.getValue(_list_rule2grp_fkidoutboundrule__initor);
			}
			set
			{
				_list_rule2grp_fkidoutboundrule.Value = value;
			}
		}

		/// <summary>
		/// Cached tenant link, loaded by _fkidtenant__initor and written back by _fkidtenant__saver
		/// during save().
		/// </summary>
		internal LazyEx<Wtenant> _fkidtenant;
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wtenant.WtenantSafeHandle get_Woutboundrule_fkidtenant(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_fkidtenant(WbaseSafeHandle obj, WbaseSafeHandle data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_fkidtenant(int ID, out int sz);
		internal Wtenant fkidtenant
		{
			get
			{
				return _fkidtenant.getValue(_fkidtenant__initor);
			}
			set
			{
				_fkidtenant.Value = value;
			}
		}
		/// <summary>
		/// A null tenant does not throw; it is sent to the native search as ID 0.
		/// </summary>
		internal static Woutboundrule[] get_by_fkidtenant(Wtenant data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_fkidtenant(data?.ID ?? 0, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Woutboundrule_calltype(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_calltype(WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_calltype(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_calltype(int search_for, out int sz);
		/// <summary>
		/// Unlike the lazy links, this has no cache: each get and set calls native code directly on
		/// the object, so a change reaches the native object at once, not through save().
		/// </summary>
		internal int calltype
		{
			get
			{
				return get_Woutboundrule_calltype(this.Ptr);
			}
			set
			{
				set_Woutboundrule_calltype(this.Ptr, value);
			}
		}
		/// <summary>
		/// Looks a rule up by call type through a native constructor. If the returned handle is
		/// invalid, remove_active is called and null is returned, so no wrapper is ever built
		/// around an invalid handle.
		/// </summary>
		internal static Woutboundrule create_by_calltype(int data)
		{
			var obj = construct_Woutboundrule_by_calltype(data);
			if (obj.IsInvalid)
				WbaseSafeHandle.remove_active();
			return obj.IsInvalid ? null : new Woutboundrule(obj);
		}
		/// <summary>
		/// Returns each rule whose calltype equals data; CreateFromIntPtrArray builds the result
		/// from the pointer array and the count the lambda obtains.
		/// </summary>
		internal static Woutboundrule[] get_by_calltype(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_calltype(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_masknumbers(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_masknumbers(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_masknumbers([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_masknumbers([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		/// <summary>
		/// The native getter returns a UTF-8 buffer and its byte count in sz, which fromUTF8 turns
		/// into a string. The setter marshals the managed string as UTF-8 with no length check
		/// here.
		/// </summary>
		internal string masknumbers
		{
			get
			{
				int sz = 0;
				return StringTOUTFExtention.fromUTF8(get_Woutboundrule_masknumbers(this.Ptr, out sz), sz);
			}
			set
			{
				set_Woutboundrule_masknumbers(this.Ptr, value);
			}
		}
		/// <summary>
		/// Same null-on-invalid-handle lookup as create_by_calltype, keyed on the prefix text.
		/// </summary>
		internal static Woutboundrule create_by_masknumbers(string data)
		{
			var obj = construct_Woutboundrule_by_masknumbers(data);
			if (obj.IsInvalid)
				WbaseSafeHandle.remove_active();
			return obj.IsInvalid ? null : new Woutboundrule(obj);
		}
		internal static Woutboundrule[] get_by_masknumbers(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_masknumbers(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_masktransform(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_masktransform(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_masktransform([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_masktransform([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		/// <summary>
		/// Same UTF-8 read/write scheme as masknumbers, but this field is not exposed through any
		/// public property in this class.
		/// </summary>
		internal string masktransform
		{
			get
			{
				int sz = 0;
				return StringTOUTFExtention.fromUTF8(get_Woutboundrule_masktransform(this.Ptr, out sz), sz);
			}
			set
			{
				set_Woutboundrule_masktransform(this.Ptr, value);
			}
		}
		/// <summary>
		/// Returns null when the native lookup gives an invalid handle.
		/// </summary>
		internal static Woutboundrule create_by_masktransform(string data)
		{
			var obj = construct_Woutboundrule_by_masktransform(data);
			if (obj.IsInvalid)
				WbaseSafeHandle.remove_active();
			return obj.IsInvalid ? null : new Woutboundrule(obj);
		}
		internal static Woutboundrule[] get_by_masktransform(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_masktransform(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_name(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_name(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		/// <summary>
		/// Backs the public Name property and ToString.
		/// </summary>
		internal string name
		{
			get
			{
				int sz = 0;
				return StringTOUTFExtention.fromUTF8(get_Woutboundrule_name(this.Ptr, out sz), sz);
			}
			set
			{
				set_Woutboundrule_name(this.Ptr, value);
			}
		}
		/// <summary>
		/// Single-rule lookup by name, with the same null-on-invalid-handle behaviour as the other
		/// create_by methods.
		/// </summary>
		internal static Woutboundrule create_by_name(string data)
		{
			var obj = construct_Woutboundrule_by_name(data);
			if (obj.IsInvalid)
				WbaseSafeHandle.remove_active();
			return obj.IsInvalid ? null : new Woutboundrule(obj);
		}
		internal static Woutboundrule[] get_by_name(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_name(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_numlength(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_numlength(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_numlength([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_numlength([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		/// <summary>
		/// Stored as text, not a number; the public NumberLengthRanges property exposes it
		/// unchanged.
		/// </summary>
		internal string numlength
		{
			get
			{
				int sz = 0;
				return StringTOUTFExtention.fromUTF8(get_Woutboundrule_numlength(this.Ptr, out sz), sz);
			}
			set
			{
				set_Woutboundrule_numlength(this.Ptr, value);
			}
		}
		/// <summary>
		/// Single-rule lookup by the numlength text.
		/// </summary>
		internal static Woutboundrule create_by_numlength(string data)
		{
			var obj = construct_Woutboundrule_by_numlength(data);
			if (obj.IsInvalid)
				WbaseSafeHandle.remove_active();
			return obj.IsInvalid ? null : new Woutboundrule(obj);
		}
		internal static Woutboundrule[] get_by_numlength(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_numlength(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Woutboundrule_priority(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_priority(WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_priority(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_priority(int search_for, out int sz);
		/// <summary>
		/// Integer field read and written straight on the native object; Priority and ToString use
		/// it.
		/// </summary>
		internal int priority
		{
			get
			{
				return get_Woutboundrule_priority(this.Ptr);
			}
			set
			{
				set_Woutboundrule_priority(this.Ptr, value);
			}
		}
		/// <summary>
		/// Single-rule lookup by priority value.
		/// </summary>
		internal static Woutboundrule create_by_priority(int data)
		{
			var obj = construct_Woutboundrule_by_priority(data);
			if (obj.IsInvalid)
				WbaseSafeHandle.remove_active();
			return obj.IsInvalid ? null : new Woutboundrule(obj);
		}
		internal static Woutboundrule[] get_by_priority(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_priority(data, out sz));
		}

		/// <summary>
		/// Registers this type's native entry points in the generic base's static delegate slots.
		/// As a static constructor, it runs before the first instance of Woutboundrule is created
		/// or any of its static members is used.
		/// </summary>
		static Woutboundrule()
		{
			WbaseT<Woutboundrule>._construct = construct_Woutboundrule;
			WbaseT<Woutboundrule>._construct_by_ID = construct_Woutboundrule_by_ID;
			WbaseT<Woutboundrule>._get_all = get_Woutboundrule_all;
			WbaseT<Woutboundrule>._release_ptr_array = ReleaseArray_Woutboundrule;
			WbaseT<Woutboundrule>._destruct = destruct_Woutboundrule;
			WbaseT<Woutboundrule>._get_ID = get_Woutboundrule_ID;
			WbaseT<Woutboundrule>._save_batch = save_batch_Woutboundrule;
			WbaseT<Woutboundrule>._delete_batch = delete_batch_Woutboundrule;
			WbaseT<Woutboundrule>._refresh = refresh_Woutboundrule;
			WbaseT<Woutboundrule>._reload = reload_Woutboundrule;
			WbaseT<Woutboundrule>._get_id_from_batch = get_id_from_batch_Woutboundrule;
			WbaseT<Woutboundrule>._reload_from_batch = reload_Woutboundrule_from_batch;
			WbaseT<Woutboundrule>._reload_batch = reload_batch_Woutboundrule;


			MaxFieldLengthName = 255;
			MaxFieldLengthPrefix = 255;
			RegexPrefix = @"^\s*[0-9*#]{0,255}\s*$";
		}

		public Woutboundrule() : base()
		{
			InitLazyReaders();
		}

		/// <summary>
		/// Wraps an existing native handle. Factory methods use this only after checking that the
		/// handle is valid.
		/// </summary>
		internal Woutboundrule(WoutboundruleSafeHandle nativeObjPtr) : base(nativeObjPtr)
		{
			InitLazyReaders();
		}

		/// <summary>
		/// Creates a new native object from the given parameters (CreateNew passes null) and wraps
		/// it through the handle constructor. Unlike the create_by methods, this path does not
		/// check the handle for validity.
		/// </summary>
		internal Woutboundrule(ParamListHolder original_data) : this(construct_Woutboundrule(original_data))
		{
		}

		/// <summary>
		/// Loads the dnrange links and, through the per-item callback, points each one's rule link
		/// at this instance, so child and parent share one managed object.
		/// </summary>
		private Wdnrange2rule[] _list_dnrange2rule_fkidoutboundrule__initor()
		{
			return CreateFromIntPtrArray((out int psz) => get_Woutboundrule_list_dnrange2rule_fkidoutboundrule(this.Ptr, out psz), x => { x._fkidoutboundrule.InitWith(this); });
		}

		/// <summary>
		/// Saves each child first, then passes their raw handles to native code; a null list is
		/// sent as a null array with size 0. GC.KeepAlive holds the array, and through it the
		/// items' safe handles, until the native call returns, because DangerousGetHandle does not
		/// keep them alive.
		/// </summary>
		private void _list_dnrange2rule_fkidoutboundrule__saver(Wdnrange2rule[] value)
		{
			if (value != null)
				foreach (var item in value)
					item.save();
			set_Woutboundrule_list_dnrange2rule_fkidoutboundrule(this.Ptr, value?.Select(x=>x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
			GC.KeepAlive(value);
		}

		/// <summary>
		/// Route loading also sets each route's rule link to this instance; before_batch_upsert
		/// relies on that link when it checks ownership.
		/// </summary>
		private Woutboundroute[] _list_outboundroute_fkidoutboundrule__initor()
		{
			return CreateFromIntPtrArray((out int psz) => get_Woutboundrule_list_outboundroute_fkidoutboundrule(this.Ptr, out psz), x => { x._fkidoutboundrule.InitWith(this); });
		}

		/// <summary>
		/// Same save-children-then-set-handles sequence as the dnrange saver, applied to routes.
		/// </summary>
		private void _list_outboundroute_fkidoutboundrule__saver(Woutboundroute[] value)
		{
			if (value != null)
				foreach (var item in value)
					item.save();
			set_Woutboundrule_list_outboundroute_fkidoutboundrule(this.Ptr, value?.Select(x=>x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
			GC.KeepAlive(value);
		}

		/// <summary>
		/// Loads group link records with their rule link set to this instance.
		/// </summary>
		private Wrule2grp[] _list_rule2grp_fkidoutboundrule__initor()
		{
			return CreateFromIntPtrArray((out int psz) => get_Woutboundrule_list_rule2grp_fkidoutboundrule(this.Ptr, out psz), x => { x._fkidoutboundrule.InitWith(this); });
		}

		/// <summary>
		/// Same saver pattern for the group links.
		/// </summary>
		private void _list_rule2grp_fkidoutboundrule__saver(Wrule2grp[] value)
		{
			if (value != null)
				foreach (var item in value)
					item.save();
			set_Woutboundrule_list_rule2grp_fkidoutboundrule(this.Ptr, value?.Select(x=>x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
			GC.KeepAlive(value);
		}

		/// <summary>
		/// Returns null when the rule has no valid tenant handle, calling remove_active first;
		/// otherwise it wraps the handle in a new Wtenant.
		/// </summary>
		private Wtenant _fkidtenant__initor()
		{
			var obj = get_Woutboundrule_fkidtenant(this.Ptr);
			if (obj.IsInvalid)
				WbaseSafeHandle.remove_active();
			return obj.IsInvalid ? null : new Wtenant(obj);
		}

		/// <summary>
		/// A null tenant is written as Wbase.InvalidHandleValue, which clears the link.
		/// </summary>
		private void _fkidtenant__saver(Wtenant value)
		{
			set_Woutboundrule_fkidtenant(this.Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
		}

		private void InitLazyReaders()
		{
		}

		/// <summary>
		/// Writes the cached links to native code: tenant first, then the three child lists. The
		/// flag blocks re-entry, since the child savers call save() on objects whose rule link
		/// points back to this instance. The prior flag value is restored in finally, so an outer
		/// call keeps its guard and an exception does not leave the flag set.
		/// </summary>
		internal override void save()
		{
			var recursion_save = this.update_recursion_protect;
			try
			{
				if (!this.update_recursion_protect)
				{
					this.update_recursion_protect = true;

					this._fkidtenant.SaveNoReset(this._fkidtenant__saver);
					this._list_dnrange2rule_fkidoutboundrule.SaveNoReset(this._list_dnrange2rule_fkidoutboundrule__saver);
					this._list_outboundroute_fkidoutboundrule.SaveNoReset(this._list_outboundroute_fkidoutboundrule__saver);
					this._list_rule2grp_fkidoutboundrule.SaveNoReset(this._list_rule2grp_fkidoutboundrule__saver);
				}
			}
			finally
			{
				this.update_recursion_protect = recursion_save;
			}
		}

		/// <summary>
		/// Removes the three child lists through deletelist, using the same saver and initor pairs
		/// as save(), under the same re-entry flag.
		/// </summary>
		internal override void delete()
		{
			var recursion_save = this.update_recursion_protect;
			try
			{
				if (!this.update_recursion_protect)
				{
					this.update_recursion_protect = true;

					this.deletelist(_list_dnrange2rule_fkidoutboundrule, this._list_dnrange2rule_fkidoutboundrule__saver, this._list_dnrange2rule_fkidoutboundrule__initor);
					this.deletelist(_list_outboundroute_fkidoutboundrule, this._list_outboundroute_fkidoutboundrule__saver, this._list_outboundroute_fkidoutboundrule__initor);
					this.deletelist(_list_rule2grp_fkidoutboundrule, this._list_rule2grp_fkidoutboundrule__saver, this._list_rule2grp_fkidoutboundrule__initor);
				}
			}
			finally
			{
				this.update_recursion_protect = recursion_save;
			}
		}

		/// <summary>
		/// Resets each cached link and passes disposeAll through. It uses its own flag, separate
		/// from the one save() and delete() share, so the two guards do not block each other.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			var recursion_save = this.reset_recursion_protect;
			try
			{
				if (!this.reset_recursion_protect)
				{
					this.reset_recursion_protect = true;

					this._fkidtenant.Reset(disposeAll);
					this._list_dnrange2rule_fkidoutboundrule.Reset(disposeAll);
					this._list_outboundroute_fkidoutboundrule.Reset(disposeAll);
					this._list_rule2grp_fkidoutboundrule.Reset(disposeAll);
				}
			}
			finally
			{
				this.reset_recursion_protect = recursion_save;
			}
		}

		/// <summary>
		/// Runs before a batch upsert. Every route must name this rule as its owner; otherwise a
		/// PropertyFormatException lists the stray routes, one per line.
		/// </summary>
		internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
		{
			var notowned_routes = _list_outboundroute_fkidoutboundrule.getValue(_list_outboundroute_fkidoutboundrule__initor).Where(x => !this.Equals(x.fkidoutboundrule));
			if (notowned_routes.Any())
				throw new SOLLAVEX.Configuration.Exceptions.PropertyFormatException("Some of OutboundRoutes are not belonging to the OutboundRule. " + string.Join("\n", notowned_routes.Select(x => x.ToString())));

			// Routes with ID 0 are unsaved and left out. Duplicates among the rest show up when
			// the set is smaller than the count: IDs 3, 3, 0 give the set {3} of size 1 against 2
			// routes and throw, while 3, 0, 0 pass.
			var valid_routes = _list_outboundroute_fkidoutboundrule.getValue(_list_outboundroute_fkidoutboundrule__initor).Where(x => x.ID != 0);
			if (new HashSet<int>(valid_routes.Select(x => x.ID)).Count != valid_routes.Count())
				throw new SOLLAVEX.Configuration.Exceptions.PropertyFormatException("OutboundRoutes contains duplicated objects");

			// When the caller never replaced the route list, the loaded list is assigned back and
			// written through the saver, so the batch still carries the rule's routes to native
			// code.
			if(!_list_outboundroute_fkidoutboundrule.IsValueChanged)
			{
				this.list_outboundroute_fkidoutboundrule = _list_outboundroute_fkidoutboundrule.getValue(_list_outboundroute_fkidoutboundrule__initor);
				_list_outboundroute_fkidoutboundrule.SaveNoReset(this._list_outboundroute_fkidoutboundrule__saver);
			}

		}

		/// <summary>
		/// Creates a native object from null parameters, then sets tenant, name and NumberOfRoutes
		/// = 5 in that order. The last step appends new routes when the loaded list holds fewer
		/// than five.
		/// </summary>
		internal static Woutboundrule CreateNew(Wtenant owner, string name)
		{
			return new Woutboundrule((ParamListHolder)null) { fkidtenant = owner, name = name, NumberOfRoutes = 5 };
		}

		/// <summary>
		/// Set once sort_routes has run; Refresh and Save clear it so the next route access sorts
		/// again.
		/// </summary>
		bool routes_sorted = false;
		/// <summary>
		/// Only a rule with a non-zero ID is refreshed; an unsaved rule returns false without any
		/// native call.
		/// </summary>
		public bool Refresh()
		{
			if (this.ID != 0)
			{
				routes_sorted = false;
				return this.refresh();
			}
			return false;
		}

		/// <summary>
		/// Saves this rule as a one-item batch and reloads it from the batch result before the
		/// operation is disposed.
		/// </summary>
		public void Save()
		{
			using (var operation = WBatchUpdater.SaveBatch(this, new[] { this }))
			{
				operation.ReloadFromBatch(this);
				routes_sorted = false;
			}
		}

		/// <summary>
		/// All the work happens in DeleteBatch and in disposing the operation it returns.
		/// </summary>
		public void Delete()
		{
			using (var operation = WBatchUpdater.DeleteBatch(this, new[] { this }))
			{
			}
		}

		public PhoneSystem.Tenant GetTenant()
		{
			return this.fkidtenant;
		}

		/// <summary>
		/// Delegates to Wdnrange2rule.CreateNew with this rule as the owner.
		/// </summary>
		public PhoneSystem.DNRange CreateDNRange()
		{
			return Wdnrange2rule.CreateNew(this);
		}

		public override string ToString()
		{
			// Prefix here is the masknumbers field.
			return string.Format("{0}: {1} - Priority={2} - Prefix={3}", base.ToString(), this.Name, this.Priority, this.Prefix);
		}

		/// <summary>
		/// The getter always returns a new empty array, and the setter discards whatever is
		/// assigned.
		/// </summary>
		public PhoneSystem.ExternalLine[] ExternalLines
		{
			get
			{
				return new ExternalLine[] { };
			}
			set
			{
			}
		}

		/// <summary>
		/// Groups are stored as rule-to-group link records. The getter maps each link to its group.
		/// The setter builds one link per group through BuildWrule2grp, so each value must be a
		/// Wgrp or the cast throws, and null stores null.
		/// </summary>
		public PhoneSystem.Group[] DNGroups
		{
			get
			{
				var rv = this.list_rule2grp_fkidoutboundrule.Select(x => x.fkidgrp).ToArray();
				return rv;
			}
			set
			{
				this.list_rule2grp_fkidoutboundrule = value?.Select(x=>((Wgrp)x).BuildWrule2grp(this)).ToArray();
			}
		}

		public PhoneSystem.DNRange[] DNRanges
		{
			get
			{
				var rv = this.list_dnrange2rule_fkidoutboundrule;
				return rv;
			}
			set
			{
				// Each element is cast to Wdnrange2rule, so any other DNRange implementation
				// throws InvalidCastException; null stores null.
				this.list_dnrange2rule_fkidoutboundrule = value?.Cast<Wdnrange2rule>().ToArray();
			}
		}

		/// <summary>
		/// Sorts the cached routes by ascending ID once, using double-checked locking on this
		/// instance. The sort is done in place, and only while the list is unchanged, so an order
		/// the caller set is kept. For example, IDs 7, 2, 0 become 0, 2, 7, which puts unsaved
		/// routes first. The flag is set even when no sort happens.
		/// </summary>
		private void sort_routes()
		{
			if (!routes_sorted)
			{
				lock (this)
				{
					if (!routes_sorted)
					{
						if (!_list_outboundroute_fkidoutboundrule.IsValueChanged)
							Array.Sort(list_outboundroute_fkidoutboundrule, (x, y) => { return x.ID.CompareTo(y.ID); });
						routes_sorted = true;
					}
				}
			}
		}

		/// <summary>
		/// Yields the routes in sorted order, cast to the public interface.
		/// </summary>
		public System.Collections.Generic.IEnumerator<OutboundRoute> GetEnumerator()
		{
			this.sort_routes();
			return list_outboundroute_fkidoutboundrule.Cast<OutboundRoute>().GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			this.sort_routes();
			return list_outboundroute_fkidoutboundrule.GetEnumerator();
		}

		public int NumberOfRoutes
		{
			get
			{
				// The count is read after sorting, from the cached list.
				this.sort_routes();
				return list_outboundroute_fkidoutboundrule.Length;
			}
			set
			{
				this.sort_routes();
				// Values outside 0-100 throw, and 0-4 are raised to 5. For example, setting 3 acts
				// as setting 5.
				if (value < 0 || value > 100)
					throw new ArgumentOutOfRangeException("Must be in the range 0-100");
				if (value < 5)
					value = 5;

				// Shrinking keeps the first entries, which after sorting have the lowest IDs: 8
				// routes set to 6 drop the two highest. Enlarging appends routes made by
				// Woutboundroute.CreateNew(this): 2 routes set to 5 add three, since
				// Enumerable.Range only supplies the count. An equal value changes nothing.
				if (value < list_outboundroute_fkidoutboundrule.Length)
				{
					// Shrink
					list_outboundroute_fkidoutboundrule = list_outboundroute_fkidoutboundrule.Take(value).ToArray();
				}
				else if (value > list_outboundroute_fkidoutboundrule.Length)
				{
					// Enlarge
					list_outboundroute_fkidoutboundrule = list_outboundroute_fkidoutboundrule.Concat(Enumerable.Range(list_outboundroute_fkidoutboundrule.Length, value - list_outboundroute_fkidoutboundrule.Length).Select(x => Woutboundroute.CreateNew(this))).ToArray();
				}
			}
		}

		/// <summary>
		/// idx indexes the sorted route array; an out-of-range value throws
		/// IndexOutOfRangeException.
		/// </summary>
		public PhoneSystem.OutboundRoute this[int idx]
		{
			get
			{
				this.sort_routes();
				return this.list_outboundroute_fkidoutboundrule[idx];
			}
		}

		public PhoneSystem.OutboundRoute[] OutboundRoutes
		{
			get
			{
				// Sorts first, so callers see routes in ID order unless the list was replaced.
				this.sort_routes();
				var rv = this.list_outboundroute_fkidoutboundrule;
				return rv;
			}
		}

		/// <summary>
		/// Public names map onto native fields: NumberLengthRanges to numlength, Priority to
		/// priority, Prefix to masknumbers and Name to name. Each access is a direct native read or
		/// write.
		/// </summary>
		public string NumberLengthRanges
		{
			get
			{
				return numlength;
			}
			set
			{
				this.numlength = value;
			}
		}

		public int Priority
		{
			get
			{
				return priority;
			}
			set
			{
				priority = value;
			}
		}

		public string Prefix
		{
			get
			{
				return masknumbers;
			}
			set
			{
				masknumbers = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				this.name = value;
			}
		}
	}
}
