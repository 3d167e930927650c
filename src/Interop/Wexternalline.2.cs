/*
 * Wraps one external-line record that lives in the native "tcxpscom_native" library and exposes it
 * through the ExternalLine and DN interfaces. Plain string and integer fields go straight to
 * native getters and setters on every access. The links to the DN, the fax DN, the gateway and the
 * inbound-rule list sit in LazyEx holders: initor methods load them on first read, and saver
 * methods write them back during save. The static constructor hands the native construct, list,
 * save, delete, refresh and reload functions to the base class. Save builds a batch in which
 * before_batch_upsert renumbers rule priorities and after_batch_upsert finishes the rules and
 * removes calendars of dropped rules. Most DN-level members forward to the linked Wdn.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Runtime;
using SOLLAVEX.Configuration.Exceptions;

namespace SOLLAVEX.Configuration.Interop
{
	internal class Wexternalline : WbaseT<Wexternalline>, ExternalLine, DN, IOMStorable, IOMRemovable, IOMSnapshot, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>, INativeDN, ISnapshotBuilder<ExternalLine, Wdn>
	{
		/// <summary>
		/// Holder for the inbound rules that point at this line. It is filled by
		/// _list_inboundrule_fkidexternalline__initor on first read and written out by
		/// _list_inboundrule_fkidexternalline__saver.
		/// </summary>
		LazyEx<Winboundrule[]> _list_inboundrule_fkidexternalline;
		/// <summary>
		/// Reading goes through the lazy holder, so the first read loads the rules from native
		/// code. Assigning only replaces the held array; the saver passed to SaveNoReset in save is
		/// what sends the list to the native object.
		/// </summary>
		internal Winboundrule[] list_inboundrule_fkidexternalline
		{
			get
			{
				return _list_inboundrule_fkidexternalline.getValue(_list_inboundrule_fkidexternalline__initor);
			}
			set
			{
				_list_inboundrule_fkidexternalline.Value = value;
			}
		}

		/// <summary>
		/// Returns a native array of rule object pointers and puts its element count in sz.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_list_inboundrule_fkidexternalline(WbaseSafeHandle obj, out int sz);

		/// <summary>
		/// Saves each rule first, then passes the raw handle of every rule with the array length. A
		/// null list is sent as a null array with size 0. GC.KeepAlive keeps the array, and with it
		/// the rules and their safe handles, reachable until the native call returns. This matters
		/// because DangerousGetHandle does not hold a reference on the SafeHandle.
		/// </summary>
		void _list_inboundrule_fkidexternalline__saver(Winboundrule[] value)
		{
			if (value != null) foreach (var ptr in value) ptr.save();
			set_Wexternalline_list_inboundrule_fkidexternalline(Ptr, (value != null) ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, (value != null) ? value.Length : 0);
			GC.KeepAlive(value);
		}

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wexternalline_list_inboundrule_fkidexternalline(WbaseSafeHandle obj, nint[] data, int sz);

		/// <summary>
		/// Wraps each native pointer in a Winboundrule and seeds that rule's _fkidexternalline
		/// holder with this instance. A rule reached from this line then already knows its parent
		/// without another native lookup.
		/// </summary>
		Winboundrule[] _list_inboundrule_fkidexternalline__initor()
		{
			return CreateFromIntPtrArray((out int sz) => get_Wexternalline_list_inboundrule_fkidexternalline(Ptr, out sz), (x) => x._fkidexternalline.InitWith(this));
		}


		/// <summary>
		/// Length and range limits published for callers. The setters in this class pass values to
		/// native code without comparing them to these limits.
		/// </summary>
		public static readonly UInt16 MaxFieldLengthAuthID = 255;
		public static readonly UInt16 MaxFieldLengthAuthPassword = 255;
		public static readonly UInt16 MaxFieldLengthExternalNumber = 255;
		public static readonly UInt16 MaxFieldLengthOutboundCallerID = 255;
		public static readonly UInt16 MinSimultaneousCalls = 0;
		public static readonly UInt16 MaxSimultaneousCalls = 100;
		public static readonly UInt16 MinAnswerAfter = 0;
		public static readonly UInt16 MaxAnswerAfter = 1000;
		public static readonly UInt16 MaxFieldLengthDIDNumbers = 255;
		/// <summary>
		/// Matches one to 255 digits with optional surrounding whitespace, for example "  0123 ".
		/// There are no ^ or $ anchors in this pattern, unlike RegexDIDNumbers.
		/// </summary>
		public static readonly string RegexExternalNumber = "\\s*[0-9]{1,255}\\s*";
		/// <summary>
		/// Anchored pattern for a comma-separated list of numbers or "a-b" ranges, with whitespace
		/// allowed around the separators. "100, 200-205" matches, and so does an empty or
		/// all-whitespace string because the whole group is optional. "200-" does not match.
		/// </summary>
		public static readonly string RegexDIDNumbers = "^\\s*(\\d+(\\s*-\\s*\\d+)?(\\s*,\\s*\\d+(\\s*-\\s*\\d+)?)*\\s*)?$";


		/// <summary>
		/// SafeHandle type specific to this entity, so the native constructors below return a typed
		/// handle. The P/Invoke marshaller creates it through the parameterless constructor even
		/// though that constructor is private.
		/// </summary>
		internal class WexternallineSafeHandle : TWbaseSafeHandle
		{
			WexternallineSafeHandle() : base() { }
			WexternallineSafeHandle(nint ptr) : base(ptr) { }
		}

		/// <summary>
		/// Builds a native object from a parameter list. The constructor that takes a
		/// ParamListHolder calls this, and CreateNew passes null.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WexternallineSafeHandle construct_Wexternalline( /*const*/ ParamListHolder original_data);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WexternallineSafeHandle construct_Wexternalline_by_ID(int ID);

		/// <summary>
		/// Returns a pointer to an array of every native object and puts the count in sz.
		/// ReleaseArray_Wexternalline frees such an array.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_all(out Int32 sz);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void ReleaseArray_Wexternalline(nint add);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void destruct_Wexternalline(nint obj);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern int get_Wexternalline_ID(WbaseSafeHandle obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool save_batch_Wexternalline(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool delete_batch_Wexternalline(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool refresh_Wexternalline(WbaseSafeHandle obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool reload_Wexternalline(WbaseSafeHandle obj, Int32 id);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool reload_batch_Wexternalline(ParamListHolder.TParamListSafeHandle updateResult);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Int32 get_id_from_batch_Wexternalline(ParamListHolder.TParamListSafeHandle updateResult);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool reload_Wexternalline_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		/// <summary>
		/// Puts this entity's native entry points into the delegate slots inherited from the base
		/// class. The shared base logic for construction, listing, batch save and delete, refresh
		/// and reload then calls these functions. As a static constructor, it runs before the type
		/// is first used.
		/// </summary>
		static Wexternalline()
		{

			_construct = construct_Wexternalline;
			_construct_by_ID = construct_Wexternalline_by_ID;
			_get_all = get_Wexternalline_all;
			_release_ptr_array = ReleaseArray_Wexternalline;
			_destruct = destruct_Wexternalline;
			_get_ID = get_Wexternalline_ID;
			_save_batch = save_batch_Wexternalline;
			_delete_batch = delete_batch_Wexternalline;
			_refresh = refresh_Wexternalline;
			_reload = reload_Wexternalline;
			_get_id_from_batch = get_id_from_batch_Wexternalline;
			_reload_from_batch = reload_Wexternalline_from_batch;
			_reload_batch = reload_batch_Wexternalline;
		}

		/// <summary>
		/// Returns a handle to the DN linked to this line. The handle is invalid when no DN is
		/// linked.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Wdn.WdnSafeHandle get_Wexternalline_fkiddn(WbaseSafeHandle obj);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wexternalline_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);

		/// <summary>
		/// Returns the external lines whose DN has the given ID, as a pointer array with its count
		/// in sz.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_by_fkiddn(Int32 ID, out Int32 sz);
		/// <summary>
		/// Loads the linked DN on first read of fkiddn. An invalid handle yields null, after
		/// Wbase.WbaseSafeHandle.remove_active is called; every handle lookup in this class follows
		/// the same pattern.
		/// </summary>
		Wdn _fkiddn__initor()
		{
			var tmp0 = get_Wexternalline_fkiddn(Ptr);
			if (tmp0.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return (tmp0.IsInvalid) ? null : new Wdn(tmp0);
		}

		/// <summary>
		/// A null DN is sent as InvalidHandleValue because the parameter is a SafeHandle, and
		/// marshalling a null SafeHandle reference throws.
		/// </summary>
		void _fkiddn__saver(Wdn value)
		{
			set_Wexternalline_fkiddn(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}
		/// <summary>
		/// Lazy holder for the DN link. save writes it, reset clears it, and CatchData fills it
		/// directly.
		/// </summary>
		internal LazyEx<Wdn> _fkiddn;
		internal Wdn fkiddn
		{
			get
			{
				return _fkiddn.getValue(_fkiddn__initor);
			}
			set
			{
				_fkiddn.Value = value;
			}
		}

		/// <summary>
		/// A null DN searches with ID 0.
		/// </summary>
		internal static Wexternalline[] get_by_fkiddn(Wdn data) => CreateFromIntPtrArray((out int sz) => get_Wexternalline_by_fkiddn((data?.ID ?? 0), out sz));

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Wdn.WdnSafeHandle get_Wexternalline_fkidfaxdn(WbaseSafeHandle obj);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wexternalline_fkidfaxdn(WbaseSafeHandle obj, WbaseSafeHandle data);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_by_fkidfaxdn(Int32 ID, out Int32 sz);
		/// <summary>
		/// Same loading pattern as _fkiddn__initor, but for the fax DN link.
		/// </summary>
		Wdn _fkidfaxdn__initor()
		{
			var tmp0 = get_Wexternalline_fkidfaxdn(Ptr);
			if (tmp0.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return (tmp0.IsInvalid) ? null : new Wdn(tmp0);
		}

		/// <summary>
		/// Like the DN saver, a null fax DN becomes InvalidHandleValue.
		/// </summary>
		void _fkidfaxdn__saver(Wdn value)
		{
			set_Wexternalline_fkidfaxdn(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}
		internal LazyEx<Wdn> _fkidfaxdn;
		internal Wdn fkidfaxdn
		{
			get
			{
				return _fkidfaxdn.getValue(_fkidfaxdn__initor);
			}
			set
			{
				_fkidfaxdn.Value = value;
			}
		}

		/// <summary>
		/// A null fax DN searches with ID 0.
		/// </summary>
		internal static Wexternalline[] get_by_fkidfaxdn(Wdn data) => CreateFromIntPtrArray((out int sz) => get_Wexternalline_by_fkidfaxdn((data?.ID ?? 0), out sz));

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Wgateway.WgatewaySafeHandle get_Wexternalline_fkidgateway(WbaseSafeHandle obj);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wexternalline_fkidgateway(WbaseSafeHandle obj, WbaseSafeHandle data);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_by_fkidgateway(Int32 ID, out Int32 sz);
		/// <summary>
		/// Loads the owning gateway. The public Gateway property builds its entity from this
		/// Wgateway.
		/// </summary>
		Wgateway _fkidgateway__initor()
		{
			var tmp0 = get_Wexternalline_fkidgateway(Ptr);
			if (tmp0.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return (tmp0.IsInvalid) ? null : new Wgateway(tmp0);
		}

		/// <summary>
		/// A null gateway is sent as InvalidHandleValue.
		/// </summary>
		void _fkidgateway__saver(Wgateway value)
		{
			set_Wexternalline_fkidgateway(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}
		internal LazyEx<Wgateway> _fkidgateway;
		internal Wgateway fkidgateway
		{
			get
			{
				return _fkidgateway.getValue(_fkidgateway__initor);
			}
			set
			{
				_fkidgateway.Value = value;
			}
		}

		/// <summary>
		/// A null gateway searches with ID 0.
		/// </summary>
		internal static Wexternalline[] get_by_fkidgateway(Wgateway data) => CreateFromIntPtrArray((out int sz) => get_Wexternalline_by_fkidgateway((data?.ID ?? 0), out sz));

		/// <summary>
		/// The native getter returns a pointer and a byte length, which fromUTF8 decodes. The
		/// setter marshals the string as UTF-8. Unlike the lazy links, these string fields are read
		/// and written on the native object at every access.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_authid(WbaseSafeHandle obj, out Int32 sz);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wexternalline_authid(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		internal string authid
		{
			get
			{
				int sz;
				return get_Wexternalline_authid(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wexternalline_authid(Ptr, value);
			}
		}

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WexternallineSafeHandle construct_Wexternalline_by_authid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		/// <summary>
		/// Returns a wrapper for the native object the lookup produced, or null when the lookup
		/// returned an invalid handle.
		/// </summary>
		internal static Wexternalline create_by_authid(string data)
		{
			var tmp = construct_Wexternalline_by_authid(data);
			if (tmp.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return tmp.IsInvalid ? null : new Wexternalline(tmp);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_by_authid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);

		/// <summary>
		/// Returns every external line whose authid matches the given text.
		/// </summary>
		internal static Wexternalline[] get_by_authid(string data) => CreateFromIntPtrArray((out int sz) => get_Wexternalline_by_authid(data, out sz));

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_authpswd(WbaseSafeHandle obj, out Int32 sz);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wexternalline_authpswd(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		/// <summary>
		/// Stored and read the same way as authid: a UTF-8 string written straight to the native
		/// object.
		/// </summary>
		internal string authpswd
		{
			get
			{
				int sz;
				return get_Wexternalline_authpswd(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wexternalline_authpswd(Ptr, value);
			}
		}

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WexternallineSafeHandle construct_Wexternalline_by_authpswd([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		/// <summary>
		/// Same lookup pattern as create_by_authid, keyed on authpswd.
		/// </summary>
		internal static Wexternalline create_by_authpswd(string data)
		{
			var tmp = construct_Wexternalline_by_authpswd(data);
			if (tmp.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return tmp.IsInvalid ? null : new Wexternalline(tmp);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_by_authpswd([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);

		internal static Wexternalline[] get_by_authpswd(string data) => CreateFromIntPtrArray((out int sz) => get_Wexternalline_by_authpswd(data, out sz));

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_didnumbers(WbaseSafeHandle obj, out Int32 sz);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wexternalline_didnumbers(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		/// <summary>
		/// Raw DID list string, exposed publicly as DIDNumbers. The expected format is the one in
		/// RegexDIDNumbers, but nothing here checks it.
		/// </summary>
		internal string didnumbers
		{
			get
			{
				int sz;
				return get_Wexternalline_didnumbers(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wexternalline_didnumbers(Ptr, value);
			}
		}

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WexternallineSafeHandle construct_Wexternalline_by_didnumbers([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		/// <summary>
		/// Same lookup pattern as create_by_authid, keyed on the DID string.
		/// </summary>
		internal static Wexternalline create_by_didnumbers(string data)
		{
			var tmp = construct_Wexternalline_by_didnumbers(data);
			if (tmp.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return tmp.IsInvalid ? null : new Wexternalline(tmp);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_by_didnumbers([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);

		internal static Wexternalline[] get_by_didnumbers(string data) => CreateFromIntPtrArray((out int sz) => get_Wexternalline_by_didnumbers(data, out sz));

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Int32 get_Wexternalline_direction(WbaseSafeHandle obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wexternalline_direction(WbaseSafeHandle obj, Int32 data);
		/// <summary>
		/// Raw integer behind the public Direction property, which casts it to and from
		/// DirectionType.
		/// </summary>
		internal int direction
		{
			get
			{
				return get_Wexternalline_direction(Ptr);
			}
			set
			{
				set_Wexternalline_direction(Ptr, value);
			}
		}

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WexternallineSafeHandle construct_Wexternalline_by_direction(Int32 search_for);

		/// <summary>
		/// Returns a wrapper for the object the native lookup by direction value produced, or null
		/// on an invalid handle.
		/// </summary>
		internal static Wexternalline create_by_direction(Int32 data)
		{
			var tmp = construct_Wexternalline_by_direction(data);
			if (tmp.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return tmp.IsInvalid ? null : new Wexternalline(tmp);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_by_direction(Int32 search_for, out Int32 sz);

		internal static Wexternalline[] get_by_direction(Int32 data) => CreateFromIntPtrArray((out int sz) => get_Wexternalline_by_direction(data, out sz));

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Int32 get_Wexternalline_faxbehaviour(WbaseSafeHandle obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wexternalline_faxbehaviour(WbaseSafeHandle obj, Int32 data);
		/// <summary>
		/// Raw integer with no public wrapper in this class. It is read and written directly on the
		/// native object.
		/// </summary>
		internal int faxbehaviour
		{
			get
			{
				return get_Wexternalline_faxbehaviour(Ptr);
			}
			set
			{
				set_Wexternalline_faxbehaviour(Ptr, value);
			}
		}

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WexternallineSafeHandle construct_Wexternalline_by_faxbehaviour(Int32 search_for);

		internal static Wexternalline create_by_faxbehaviour(Int32 data)
		{
			var tmp = construct_Wexternalline_by_faxbehaviour(data);
			if (tmp.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return tmp.IsInvalid ? null : new Wexternalline(tmp);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_by_faxbehaviour(Int32 search_for, out Int32 sz);

		internal static Wexternalline[] get_by_faxbehaviour(Int32 data) => CreateFromIntPtrArray((out int sz) => get_Wexternalline_by_faxbehaviour(data, out sz));

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_linenumber(WbaseSafeHandle obj, out Int32 sz);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wexternalline_linenumber(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		/// <summary>
		/// Raw string behind the public ExternalNumber property.
		/// </summary>
		internal string linenumber
		{
			get
			{
				int sz;
				return get_Wexternalline_linenumber(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wexternalline_linenumber(Ptr, value);
			}
		}

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WexternallineSafeHandle construct_Wexternalline_by_linenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		internal static Wexternalline create_by_linenumber(string data)
		{
			var tmp = construct_Wexternalline_by_linenumber(data);
			if (tmp.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return tmp.IsInvalid ? null : new Wexternalline(tmp);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_by_linenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);

		internal static Wexternalline[] get_by_linenumber(string data) => CreateFromIntPtrArray((out int sz) => get_Wexternalline_by_linenumber(data, out sz));

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Int32 get_Wexternalline_maxcalls(WbaseSafeHandle obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wexternalline_maxcalls(WbaseSafeHandle obj, Int32 data);
		/// <summary>
		/// Raw integer behind SimultaneousCalls. MinSimultaneousCalls and MaxSimultaneousCalls are
		/// not applied here.
		/// </summary>
		internal int maxcalls
		{
			get
			{
				return get_Wexternalline_maxcalls(Ptr);
			}
			set
			{
				set_Wexternalline_maxcalls(Ptr, value);
			}
		}

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WexternallineSafeHandle construct_Wexternalline_by_maxcalls(Int32 search_for);

		internal static Wexternalline create_by_maxcalls(Int32 data)
		{
			var tmp = construct_Wexternalline_by_maxcalls(data);
			if (tmp.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return tmp.IsInvalid ? null : new Wexternalline(tmp);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_by_maxcalls(Int32 search_for, out Int32 sz);

		internal static Wexternalline[] get_by_maxcalls(Int32 data) => CreateFromIntPtrArray((out int sz) => get_Wexternalline_by_maxcalls(data, out sz));

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_outcid(WbaseSafeHandle obj, out Int32 sz);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wexternalline_outcid(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		/// <summary>
		/// Raw string behind the public OutboundCallerID property.
		/// </summary>
		internal string outcid
		{
			get
			{
				int sz;
				return get_Wexternalline_outcid(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wexternalline_outcid(Ptr, value);
			}
		}

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WexternallineSafeHandle construct_Wexternalline_by_outcid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		internal static Wexternalline create_by_outcid(string data)
		{
			var tmp = construct_Wexternalline_by_outcid(data);
			if (tmp.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return tmp.IsInvalid ? null : new Wexternalline(tmp);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern nint get_Wexternalline_by_outcid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);

		internal static Wexternalline[] get_by_outcid(string data) => CreateFromIntPtrArray((out int sz) => get_Wexternalline_by_outcid(data, out sz));

		/// <summary>
		/// Called by every constructor; it has no body.
		/// </summary>
		void InitLazyReaders()
		{
		}
		public Wexternalline() : base()
		{
			InitLazyReaders();
		}
		/// <summary>
		/// Wraps an existing native handle, for example one returned by a create_by_ lookup.
		/// </summary>
		internal Wexternalline(WexternallineSafeHandle nativeObjPtr) : base(nativeObjPtr)
		{
			InitLazyReaders();
		}
		/// <summary>
		/// Builds a new native object from a parameter list. CreateNew uses this with null to make
		/// a line that has no stored data yet.
		/// </summary>
		internal Wexternalline(ParamListHolder original_data) : this(construct_Wexternalline(original_data)) { }
    /// <summary>
    /// Writes the lazy links back in this order: gateway, fax DN, DN, then the rule list.
    /// update_recursion_protect stops a save that reaches this object again through a related
    /// object from running twice. The previous flag value is restored in finally, so the flag is
    /// reset even when a saver throws.
    /// </summary>
    override internal void save()
		{
			var rp = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					// Wexternalline._fkidgateway
					_fkidgateway.SaveNoReset(_fkidgateway__saver);
					// Wexternalline._fkidfaxdn
					_fkidfaxdn.SaveNoReset(_fkidfaxdn__saver);
					// Wexternalline._fkiddn
					_fkiddn.SaveNoReset(_fkiddn__saver);
					// Wexternalline._list_inboundrule_fkidexternalline
					_list_inboundrule_fkidexternalline.SaveNoReset(_list_inboundrule_fkidexternalline__saver);
				}
			}
			finally { update_recursion_protect = rp; }
		}
    /// <summary>
    /// Under the same recursion guard as save, hands the rule list to deletelist together with its
    /// saver and initor. No other link is touched here.
    /// </summary>
    override internal void delete()
		{
			var rp = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					// Wexternalline._list_inboundrule_fkidexternalline
					deletelist(_list_inboundrule_fkidexternalline, _list_inboundrule_fkidexternalline__saver, _list_inboundrule_fkidexternalline__initor);
				}
			}
			finally { update_recursion_protect = rp; }
		}
		/// <summary>
		/// Clears all four lazy holders, passing disposeAll to each. It uses its own
		/// reset_recursion_protect flag, so a reset running inside a save is not blocked.
		/// </summary>
		override internal void reset(bool disposeAll = false)
		{
			var rp = reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					_fkidgateway.Reset(disposeAll);
					_fkidfaxdn.Reset(disposeAll);
					_fkiddn.Reset(disposeAll);
					_list_inboundrule_fkidexternalline.Reset(disposeAll);
				}
			}
			finally { reset_recursion_protect = rp; }
		}
		/// <summary>
		/// Adds gateway changes to the batch every time. DN changes are added only when the DN
		/// holder was loaded or changed. When the rule list changed, rule priorities are renumbered
		/// in array order before the batch is committed.
		/// </summary>
		override internal void before_batch_upsert(PhoneSystem.WBatchUpdater update)
		{
		  (Gateway as Wbase).apply_changes(update);
		  if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged)  fkiddn.apply_changes(update);
		  if (_list_inboundrule_fkidexternalline.IsValueChanged || _list_inboundrule_fkidexternalline.IsValueCreated)
		  {
			if (_list_inboundrule_fkidexternalline.IsValueChanged)
			{
			// IDs of the stored rules. Each existing rule must remove its ID from this set exactly
			// once; a failed Remove means a duplicate, or a rule that belongs to another line.
			var saved = new HashSet<int>(_list_inboundrule_fkidexternalline.getOriginal(_list_inboundrule_fkidexternalline__initor).Select(x => x.ID));
			// seq is the lowest priority the next rule may take. renum is the 1-based position of
			// the rule, used only in the error message.
			int seq = 1;
			int renum = 0;
			var rules = _list_inboundrule_fkidexternalline.getValue(_list_inboundrule_fkidexternalline__initor);
			var ruleCount = rules.Length;
			for (int i = 0; i < ruleCount; ++i)
			{
				++renum;
				var rule = rules[i];
				var id = rule.ID;
				if (id != 0)
				{
				if (!saved.Remove(id)) {
					var eSb = new StringBuilder();
					eSb.AppendFormat("Inconsistent rule set: ExternalLineRule ID={0} at position {1} is duplicated or not a rule of ExternalLine {2}", id, renum, fkiddn.value);
					throw new ObjectSavingException(eSb.ToString());
				}
				var prio = rule.priority;
				// An existing rule whose priority is below seq is raised to seq. For example, a
				// second rule with priority 2 after seq has reached 3 becomes 3, and seq moves on
				// to 4.
				if (seq > prio) {
					rule.priority = seq;
					++seq;
				} else if (i+1 < ruleCount) {
					var rule2 = rules[i+1];
					var prio2 = rule2.priority;
					if ((rule2.ID != 0) && (prio2 < prio) && (prio2 >= seq)) {
						rule.priority = prio2;
						rule2.priority = prio;
						seq = prio;
					} else {
					seq = prio + 1;
					}
				}
				} else {
				// A new rule (ID 0) takes the next free priority.
				rule.priority = seq;
				++seq;
				}
			}

			// Temporarily replaces the list with only those stored rules that are still present,
			// then saves it. The native side receives the reduced list before the batch runs. The
			// caller's array is put back afterwards.
			var orig = list_inboundrule_fkidexternalline;
			var updatedIds = new HashSet<int>(rules.Where(x => ((x != null) && (x.ID != 0))).Select(x => x.ID));
			list_inboundrule_fkidexternalline = _list_inboundrule_fkidexternalline.getOriginal(_list_inboundrule_fkidexternalline__initor).Where(x => updatedIds.Contains(x.ID)).ToArray();
			_list_inboundrule_fkidexternalline.SaveNoReset(_list_inboundrule_fkidexternalline__saver);
			// Calendars of stored rules that are no longer in the list. They are kept in
			// toDeleteCalendars, or null when there are none, so that after_batch_upsert can
			// delete them.
			var toDelete = _list_inboundrule_fkidexternalline.getOriginal(_list_inboundrule_fkidexternalline__initor).Where(x => (!updatedIds.Contains(x.ID)) && (x.fkidcalendar != null)).Select(x => x.fkidcalendar);
			toDeleteCalendars = toDelete.Any()? toDelete.ToList() : null;
			list_inboundrule_fkidexternalline = orig;
			}
		  }
		}
		/// <summary>
		/// Set only by before_batch_upsert and emptied by after_batch_upsert. It carries the
		/// calendar list between those two calls on the same instance.
		/// </summary>
		List<Wcalendar> toDeleteCalendars;
		/// <summary>
		/// Adds a delete for each calendar of a dropped rule, then clears the list so a later batch
		/// does not repeat the deletes. After that, each current rule is applied when the rule list
		/// was loaded or changed.
		/// </summary>
		override internal void after_batch_upsert(PhoneSystem.WBatchUpdater update)
		{
			if (toDeleteCalendars != null)
			{
			  foreach (var tdc in toDeleteCalendars) update.Delete(tdc);
			  toDeleteCalendars.Clear();
			  toDeleteCalendars = null;
			}
			if (_list_inboundrule_fkidexternalline.IsValueCreated || _list_inboundrule_fkidexternalline.IsValueChanged)
			foreach (var o in _list_inboundrule_fkidexternalline.getValue(_list_inboundrule_fkidexternalline__initor)) o.apply_changes(update);
		}
		/// <summary>
		/// Runs delete follow-up for every stored rule, then adds deletes for the linked DN and for
		/// the gateway.
		/// </summary>
		override internal void after_batch_delete(PhoneSystem.WBatchUpdater update)
		{
			foreach (var o in _list_inboundrule_fkidexternalline.getOriginal(_list_inboundrule_fkidexternalline__initor)) o.after_batch_delete(update);
			fkiddn.apply_delete(update);
			(Gateway as Wbase).apply_delete(update);
		}
		


		/// <summary>
		/// Two DNs are equal when their linked Wdn objects are equal. Any other value that does not
		/// implement INativeDN is compared against null.
		/// </summary>
		public bool Equals(DN other) => fkiddn.Equals((other as INativeDN)?.fkiddn);
		INativeGateway _myGateway => Wgateway.BuildEntity(fkidgateway);

		/// <summary>
		/// Makes an unsaved line owned by the given gateway, with a new DN for the number. The DN's
		/// own line list is set to just this line, so each side references the other before the
		/// first save.
		/// </summary>
		internal static ExternalLine CreateNew(Wgateway owner, string number)
		{
			var o = new Wexternalline((ParamListHolder)null) { fkidgateway = owner, fkiddn = Wdn.CreateNew(number) };
			o.fkiddn.list_externalline_fkiddn = new Wexternalline[] { o };
			return o;
		}

		/// <summary>
		/// Always returns an empty array.
		/// </summary>
		public OutboundRule[] GetOutboundRules() => Array.Empty<OutboundRule>();
		public ExternalLineRule CreateRoutingRule()
		{
			return Winboundrule.CreateNew(this);
		}
		/// <summary>
		/// An unsaved line (ID 0) returns false without any native call. rules_sorted is cleared so
		/// the next RoutingRules read sorts again. Because of the &amp;&amp;, the line's own
		/// refresh runs only when the DN refresh succeeds.
		/// </summary>
		public bool Refresh()
		{
			if (ID == 0) return false;
			rules_sorted = false;
			return fkiddn.refreshBatch() && refresh() ;
		}
		/// <summary>
		/// Saves everything in one batch named after the type, the hash code and the number. The
		/// gateway is captured before the commit so it can reload from the same batch result after
		/// this line has reloaded. Both the result and the updater are disposed when the using
		/// blocks end.
		/// </summary>
		public void Save()
		{
			using (var bu = new PhoneSystem.WBatchUpdater($"Save {GetType().Name}.{GetHashCode()} - '{Number}'"))
			{
				var gw = (Gateway as INativeGateway);
				bu.apply_changes(this);
				using (var br = bu.Commit())
				{
					br.ReloadFromBatch(this);
					gw.ReloadFromBatch(br);
					rules_sorted = false;
				}
			}
		}
		/// <summary>
		/// The batch returned by DeleteBatch for this object is disposed right away, with nothing
		/// else added to it.
		/// </summary>
		public void Delete()
		{
			using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this)) { }
		}
		/// <summary>
		/// Adds deletes for this line and its DN to the caller's batch, but not for the gateway,
		/// unlike after_batch_delete.
		/// </summary>
		internal void deleteBatchNoGateway(PhoneSystem.WBatchUpdater updater)
		{
			apply_delete(updater);
			fkiddn.apply_delete(updater);
		}

		/// <summary>
		/// True once RoutingRules has sorted or assigned the rule array. Refresh and Save set it
		/// back to false.
		/// </summary>
		bool rules_sorted = false;
		/// <summary>
		/// The first read after a load or save sorts the held array in place by priority.
		/// Array.Sort is not stable, so rules with equal priority can come back in any order. Later
		/// reads return the same array without sorting again.
		/// </summary>
		public ExternalLineRule[] RoutingRules
		{
			get
			{
				if (!rules_sorted)
				{
				Array.Sort(list_inboundrule_fkidexternalline, (x, y) => x.priority.CompareTo(y.priority));
				rules_sorted = true;
				}
				var r = list_inboundrule_fkidexternalline;
				return r;
			}
			// Every element must be a Winboundrule, otherwise Cast throws InvalidCastException.
			// The array keeps the caller's order and is marked sorted; before_batch_upsert later
			// renumbers priorities in that order.
			set
			{
				rules_sorted = true;
				list_inboundrule_fkidexternalline = (value != null) ? value.Cast<Winboundrule>().ToArray() : null;
			}
		}
		/// <summary>
		/// The same array as RoutingRules, returned without sorting.
		/// </summary>
		public ExternalLineRule[] RoutingRulesSet
		{
			get
			{
				var r = list_inboundrule_fkidexternalline;
				return r;
			}
		}
		/// <summary>
		/// Builds the gateway entity from the lazy gateway link on every read. The setter needs an
		/// INativeGateway; a null value or any other type makes the member access throw
		/// NullReferenceException.
		/// </summary>
		public Gateway Gateway
		{
			get
			{
				return Wgateway.BuildEntity(fkidgateway);
			}
			set
			{
				fkidgateway = (value as INativeGateway).fkidgateway;
			}
		}

		public string DIDNumbers
		{
			get
			{
				return didnumbers;
			}
			set
			{
				didnumbers = value;
			}
		}
		/// <summary>
		/// Always returns 0, and the setter discards its value. MinAnswerAfter and MaxAnswerAfter
		/// are not used by it.
		/// </summary>
		public int AnswerAfter
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
    /// <summary>
    /// Casts the stored integer to DirectionType with no range check, so an unknown stored value
    /// comes back as an unnamed enum value.
    /// </summary>
    public DirectionType Direction
		{
			get
			{
				return (DirectionType)direction;
			}
			set
			{
				direction = (int)value;
			}
		}
    public int SimultaneousCalls
		{
			get
			{
				return maxcalls;
			}
			set
			{
				maxcalls = value;
			}
		}
    public string OutboundCallerID
		{
			get
			{
				return outcid;
			}
			set
			{
				outcid = value;
			}
		}
		public string ExternalNumber
		{
			get
			{
				return linenumber;
			}
			set
			{
				linenumber = value;
			}
		}
    public string AuthPassword
		{
			get
			{
				return authpswd;
			}
			set
			{
				authpswd = value;
			}
		}
    public string AuthID
		{
			get
			{
				return authid;
			}
			set
			{
				authid = value;
			}
		}
  
		/// <summary>
		/// AddressNumberOrData0 through AddressNumberOrData9 and the members after them read and
		/// write the linked DN. Each access loads the DN link if it is not loaded yet.
		/// </summary>
		public string AddressNumberOrData0 

		{
			get
			{
				return fkiddn.AddressNumberOrData0 ;
			}
			set
			{
				fkiddn.AddressNumberOrData0  = value;
			}
		}

		
			
			public string AddressNumberOrData1 

		{
			get
			{
				return fkiddn.AddressNumberOrData1 ;
			}
			set
			{
				fkiddn.AddressNumberOrData1  = value;
			}
		}

		
			
			public string AddressNumberOrData2 

		{
			get
			{
				return fkiddn.AddressNumberOrData2 ;
			}
			set
			{
				fkiddn.AddressNumberOrData2  = value;
			}
		}

		
			
			public string AddressNumberOrData3 

		{
			get
			{
				return fkiddn.AddressNumberOrData3 ;
			}
			set
			{
				fkiddn.AddressNumberOrData3  = value;
			}
		}

		
			
			public string AddressNumberOrData4 

		{
			get
			{
				return fkiddn.AddressNumberOrData4 ;
			}
			set
			{
				fkiddn.AddressNumberOrData4  = value;
			}
		}

		
			
			public string AddressNumberOrData5 

		{
			get
			{
				return fkiddn.AddressNumberOrData5 ;
			}
			set
			{
				fkiddn.AddressNumberOrData5  = value;
			}
		}

		
			
			public string AddressNumberOrData6 

		{
			get
			{
				return fkiddn.AddressNumberOrData6 ;
			}
			set
			{
				fkiddn.AddressNumberOrData6  = value;
			}
		}

		
			
			public string AddressNumberOrData7 

		{
			get
			{
				return fkiddn.AddressNumberOrData7 ;
			}
			set
			{
				fkiddn.AddressNumberOrData7  = value;
			}
		}

		
			
			public string AddressNumberOrData8 

		{
			get
			{
				return fkiddn.AddressNumberOrData8 ;
			}
			set
			{
				fkiddn.AddressNumberOrData8  = value;
			}
		}

		
			
			public string AddressNumberOrData9 

		{
			get
			{
				return fkiddn.AddressNumberOrData9 ;
			}
			set
			{
				fkiddn.AddressNumberOrData9  = value;
			}
		}

		public string ContactImage
		{
			get
			{
				return fkiddn.ContactImage;
			}
			set
			{
				fkiddn.ContactImage = value;
			}
		}

		public GroupMember[] GroupMembership
		{
			get
			{
				return fkiddn.GroupMembership;
			}
			set
			{
				fkiddn.GroupMembership = value;
			}
		}

		public Group[] Groups
		{
			get
			{
				return fkiddn.Groups;
			}
			set
			{
				fkiddn.Groups = value;
			}
		}

			public bool IsRegistered => fkiddn.IsRegistered;

		public string Number
		{
			get
			{
				return fkiddn.Number;
			}
			set
			{
				fkiddn.Number = value;
			}
		}

		public VMBInformation VoiceMailBox
		{
			get
			{
				return fkiddn.VoiceMailBox;
			}
			set
			{
				fkiddn.VoiceMailBox = value;
			}
		}

		public Schedule Hours
		{
			get
			{
				return fkiddn.Hours;
			}
			set
			{
				fkiddn.Hours = value;
			}
		}

		public RuleHoursType CalendarHoursType
		{
			get
			{
				return fkiddn.CalendarHoursType;
			}
			set
			{
				fkiddn.CalendarHoursType = value;
			}
		}

		public RuleHours CalendarHours
		{
			get
			{
				return fkiddn.CalendarHours;
			}
			set
			{
				fkiddn.CalendarHours = value;
			}
		}

			/// <summary>
			/// Explicit implementation so that Equals can reach the linked Wdn of another DN.
			/// </summary>
			Wdn INativeDN.fkiddn => fkiddn;

			public PhoneBookEntry[] PhoneBookEntries => fkiddn.PhoneBookEntries;

			/// <summary>
			/// Calls GetProperties, and so the DN, on every read.
			/// </summary>
			public DNProperty[] Properties => GetProperties();

			public QueueAgent[] QueueMembership => fkiddn.QueueMembership;

			public ExternalLineRule[] InOfficeInboundReferences => fkiddn.InOfficeInboundReferences;

			public ExternalLineRule[] OutOfOfficeInboundReferences => fkiddn.OutOfOfficeInboundReferences;

			public ExternalLineRule[] HolidayInboundReferences => fkiddn.HolidayInboundReferences;

			/// <summary>
			/// Looked up by this line's own ID, not by the DN's ID, on every read.
			/// </summary>
			public TrunkRegTimes TrunkRegTimes => Wtrunkregtimes.create_by_ID(ID);

		public HolidaysHandling HolidaysActivity
		{
			get
			{
				return fkiddn.HolidaysActivity;
			}
			set
			{
				fkiddn.HolidaysActivity = value;
			}
		}

		public bool DialCodePrefix
		{
			get
			{
				return fkiddn.DialCodePrefix;
			}
			set
			{
				fkiddn.DialCodePrefix = value;
			}
		}

		public string SendTo
		{
			get
			{
				return fkiddn.SendTo;
			}
			set
			{
				fkiddn.SendTo = value;
			}
		}

		public bool RemovePrefixOnDelivery
		{
			get
			{
				return fkiddn.RemovePrefixOnDelivery;
			}
			set
			{
				fkiddn.RemovePrefixOnDelivery = value;
			}
		}

			public bool SystemDN => fkiddn.SystemDN;

		/// <summary>
		/// When Gateway is null, the interpolation leaves the part after "on" empty.
		/// </summary>
		public override string ToString() => $"{base.ToString()}: {Number} on {Gateway?.ToString()}";

		public PhoneBookEntry CreatePhoneBookEntry() => fkiddn.CreatePhoneBookEntry();

		public bool DeleteProperty(string name) => fkiddn.DeleteProperty(name);

		public PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue) => fkiddn.FindContacts(number, min_len);

		public ActiveConnection[] GetActiveConnections() => fkiddn.GetActiveConnections();

		public PhoneBookEntry[] GetPhoneBookEntries() => fkiddn.GetPhoneBookEntries();

		public DNProperty[] GetProperties() => fkiddn.GetProperties();

		public DNProperty GetPropertyByName(string name) => fkiddn.GetPropertyByName(name);

		public DNProperty GetPropertyByName(string name, bool last_modified_value) => fkiddn.GetPropertyByName(name, last_modified_value);

		public string GetPropertyValue(string name) => fkiddn.GetPropertyValue(name);

		public Queue[] GetQueues() => fkiddn.GetQueues();

		public string[] GetRegistrarContacts() => fkiddn.GetRegistrarContacts();

		public RegistrarRecord[] GetRegistrarContactsEx() => fkiddn.GetRegistrarContactsEx();

		public RingGroup[] GetRingGroups() => fkiddn.GetRingGroups();

		public Tenant GetTenant() => fkiddn.GetTenant();

		public bool SetProperty(string name, string value) => fkiddn.SetProperty(name, value);

		public bool SetProperty(string name, string value, PropertyType type, string desc) => fkiddn.SetProperty(name, value, type, desc);

		/// <summary>
		/// Puts an already loaded DN into the holder so that no native lookup is needed, and
		/// returns this for chaining.
		/// </summary>
		public ExternalLine CatchData(Wdn dn)
		{
			_fkiddn.Value = dn;
			return this;
		}

		/// <summary>
		/// Works on the stored rules. Max throws InvalidOperationException when there are none. The
		/// stored array is sorted in place so that last is the rule with the highest priority.
		/// </summary>
		public ExternalLineRule[] AppendRules(int count)
		{
			var rules = _list_inboundrule_fkidexternalline.getOriginal(_list_inboundrule_fkidexternalline__initor);
			var start = rules.Max(x => x.priority);
			Array.Sort(rules, (x, y) => x.priority.CompareTo(y.priority));
			var last = rules.Last();
			// Creates count new rules with priorities from start to start+count-1. The Select is
			// lazy, so rules are created only when one of the returns below enumerates it.
			var added = Enumerable.Range(start, count).Select(x =>
			{
				var rule = CreateRoutingRule() as Winboundrule;
				rule.priority = x;
				return rule;
			});
			// A trailing forward-all rule is moved below the new rules and returned first.
			// Example: priorities 1, 2, 5 with count 2 gives new rules 5 and 6, and the last rule
			// becomes 7. Without a forward-all rule, only the new rules 5 and 6 are returned.
			if (last.Conditions.Condition.Type == RuleConditionType.ForwardAll)
			{
				last.priority = last.priority + count;
				return new Winboundrule[] { last }.Union(added).ToArray();
			}
			return added.ToArray();
		}

		/// <summary>
		/// Forwards to the linked DN.
		/// </summary>
		public bool ResetPrimaryGroup(Group g) => fkiddn.ResetPrimaryGroup(g);

		/// <summary>
		/// The route, prompt and prompt-enabled properties from here to the end read and write the
		/// linked DN.
		/// </summary>
		public DestinationStruct HolidaysRoute
		{
			get
			{
				return fkiddn.HolidaysRoute;
			}
			set
			{
				fkiddn.HolidaysRoute = value;
			}
		}

		public DestinationStruct OutOfOfficeHoursRoute
		{
			get
			{
				return fkiddn.OutOfOfficeHoursRoute;
			}
			set
			{
				fkiddn.OutOfOfficeHoursRoute = value;
			}
		}

		public DestinationStruct BreakTimeRoute
		{
			get
			{
				return fkiddn.BreakTimeRoute;
			}
			set
			{
				fkiddn.BreakTimeRoute = value;
			}
		}

		public DestinationStruct OfficeHoursRoute
		{
			get
			{
				return fkiddn.OfficeHoursRoute;
			}
			set
			{
				fkiddn.OfficeHoursRoute = value;
			}
		}

		public string HolidaysRoutePrompt
		{
			get
			{
				return fkiddn.HolidaysRoutePrompt;
			}
			set
			{
				fkiddn.HolidaysRoutePrompt = value;
			}
		}

		public bool HolidaysRoutePromptEnabled
		{
			get
			{
				return fkiddn.HolidaysRoutePromptEnabled;
			}
			set
			{
				fkiddn.HolidaysRoutePromptEnabled = value;
			}
		}

		public string OutOfOfficeHoursRoutePrompt
		{
			get
			{
				return fkiddn.OutOfOfficeHoursRoutePrompt;
			}
			set
			{
				fkiddn.OutOfOfficeHoursRoutePrompt = value;
			}
		}

		public bool OutOfOfficeHoursRoutePromptEnabled
		{
			get
			{
				return fkiddn.OutOfOfficeHoursRoutePromptEnabled;
			}
			set
			{
				fkiddn.OutOfOfficeHoursRoutePromptEnabled = value;
			}
		}

		public string BreakTimeRoutePrompt
		{
			get
			{
				return fkiddn.BreakTimeRoutePrompt;
			}
			set
			{
				fkiddn.BreakTimeRoutePrompt = value;
			}
		}

		public bool BreakTimeRoutePromptEnabled
		{
			get
			{
				return fkiddn.BreakTimeRoutePromptEnabled;
			}
			set
			{
				fkiddn.BreakTimeRoutePromptEnabled = value;
			}
		}

		public string OfficeHoursRoutePrompt
		{
			get
			{
				return fkiddn.OfficeHoursRoutePrompt;
			}
			set
			{
				fkiddn.OfficeHoursRoutePrompt = value;
			}
		}

		public bool OfficeHoursRoutePromptEnabled
		{
			get
			{
				return fkiddn.OfficeHoursRoutePromptEnabled;
			}
			set
			{
				fkiddn.OfficeHoursRoutePromptEnabled = value;
			}
		}

	}


}
