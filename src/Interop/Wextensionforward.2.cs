/*
 * Wraps one native record held by the tcxpscom_native library, making every read and write a
 * P/Invoke call on the handle in Ptr. Scalar columns such as conditiondata, forwardtypeto,
 * fwdtooutsidenumber and priority go straight to native on each get and set. The five linked
 * objects are held in LazyEx wrappers: they load on first read, and assignments stay in managed
 * memory until save() writes them in a fixed order, while reset() clears them. The static
 * constructor gives the native entry points to the WbaseT base as delegates, so the base's generic
 * create, load, batch and reload code runs against this type. The class also serves as its own
 * ExtensionRule, Destination and RuleConditionGroup: Forward and Conditions return this, and the
 * interface members map onto the columns and links, with hours taken from the linked calendar.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using static SOLLAVEX.Configuration.PhoneSystem;

namespace SOLLAVEX.Configuration.Interop
{
	internal class Wextensionforward:
		WbaseT<Wextensionforward>,
		ExtensionRule,
		IOMSnapshot,
		ICalendarHolder,
		Destination,
		RuleConditionGroup
	{
		/// <summary>
		/// Typed handle for this record. The private parameterless constructor is the one the
		/// P/Invoke marshaller uses to build the handles that the construct_* functions return.
		/// </summary>
		internal class WextensionforwardSafeHandle : WbaseT<Wextensionforward>.TWbaseSafeHandle
		{
			private WextensionforwardSafeHandle() : base() { }
			private WextensionforwardSafeHandle(IntPtr ptr) : base(ptr) { }
		}
		








		/// <summary>
		/// Builds a native record from a parameter list. Both the ParamListHolder constructor and
		/// the _construct delegate use it, and CreateNew passes null here.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextensionforwardSafeHandle construct_Wextensionforward( ParamListHolder original_data );


		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextensionforwardSafeHandle construct_Wextensionforward_by_ID( int ID );


		/// <summary>
		/// Returns a native array of all records and puts its element count in sz. The static
		/// constructor pairs it with ReleaseArray_Wextensionforward as the base's _get_all and
		/// _release_ptr_array delegates.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionforward_all(out int sz);


		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wextensionforward(IntPtr add);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wextensionforward(IntPtr obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wextensionforward_ID(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wextensionforward( Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList );


		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wextensionforward( Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList );


		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wextensionforward(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wextensionforward(Wbase.WbaseSafeHandle obj, int id);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wextensionforward(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wextensionforward(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wextensionforward_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);







		/// <summary>
		/// Cached linked objects. A value assigned through a property stays here and does not reach
		/// the native record until save() runs its saver. Reads go through the matching __initor
		/// the first time.
		/// </summary>
		internal LazyEx<Wdn>                         _fkforwardtodn;
		internal LazyEx<Wcalendar>                   _fkidcalendar;
		internal LazyEx<Wextension>                  _fkidextension;
		internal LazyEx<Wrulecalltype>               _fkidrulecalltype;
		internal LazyEx<Wrulecondition>              _fkidrulecondition;

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wextensionforward_fkforwardtodn(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextensionforward_fkforwardtodn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionforward_by_fkforwardtodn(int ID, out int sz );

		/// <summary>
		/// A null argument is sent as ID 0 rather than failing. For example,
		/// get_by_fkforwardtodn(null) asks native for records whose link ID is 0. The other
		/// get_by_fk* lookups follow the same pattern.
		/// </summary>
		internal static Wextensionforward[] get_by_fkforwardtodn(Wdn data)
		{
			return CreateFromIntPtrArray( (out int sz) => get_Wextensionforward_by_fkforwardtodn(data?.ID ?? 0, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wcalendar.WcalendarSafeHandle get_Wextensionforward_fkidcalendar(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextensionforward_fkidcalendar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionforward_by_fkidcalendar(int ID, out int sz );

		internal static Wextensionforward[] get_by_fkidcalendar(Wcalendar data)
		{
			return CreateFromIntPtrArray( (out int sz) => get_Wextensionforward_by_fkidcalendar(data?.ID ?? 0, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wextension.WextensionSafeHandle get_Wextensionforward_fkidextension(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextensionforward_fkidextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionforward_by_fkidextension(int ID, out int sz );

		internal static Wextensionforward[] get_by_fkidextension(Wextension data)
		{
			return CreateFromIntPtrArray( (out int sz) => get_Wextensionforward_by_fkidextension(data?.ID ?? 0, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wrulecalltype.WrulecalltypeSafeHandle get_Wextensionforward_fkidrulecalltype(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextensionforward_fkidrulecalltype(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionforward_by_fkidrulecalltype(int ID, out int sz );

		internal static Wextensionforward[] get_by_fkidrulecalltype(Wrulecalltype data)
		{
			return CreateFromIntPtrArray( (out int sz) => get_Wextensionforward_by_fkidrulecalltype(data?.ID ?? 0, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wrulecondition.WruleconditionSafeHandle get_Wextensionforward_fkidrulecondition(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextensionforward_fkidrulecondition(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionforward_by_fkidrulecondition(int ID, out int sz );

		internal static Wextensionforward[] get_by_fkidrulecondition(Wrulecondition data)
		{
			return CreateFromIntPtrArray( (out int sz) => get_Wextensionforward_by_fkidrulecondition(data?.ID ?? 0, out sz));
		}

		/// <summary>
		/// String getters return a pointer plus a byte count, which fromUTF8 decodes. Setters
		/// marshal the managed string as UTF-8 through LPUTF8Str.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionforward_conditiondata(Wbase.WbaseSafeHandle obj, out int sz );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextensionforward_conditiondata(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextensionforwardSafeHandle construct_Wextensionforward_by_conditiondata( [MarshalAs(UnmanagedType.LPUTF8Str)] string search_for );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionforward_by_conditiondata([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		/// <summary>
		/// Not cached: every get decodes a fresh string from native, and every set writes at once,
		/// without waiting for save().
		/// </summary>
		internal string   conditiondata
		{
			get
			{
				return StringTOUTFExtention.fromUTF8(get_Wextensionforward_conditiondata( this.Ptr, out int sz), sz);
			}
			set
			{
				set_Wextensionforward_conditiondata(this.Ptr, value);
			}
		}

		/// <summary>
		/// When native finds no match the handle comes back invalid. WbaseSafeHandle.remove_active
		/// is then called, and null is returned instead of a wrapper around the invalid handle.
		/// </summary>
		internal static Wextensionforward create_by_conditiondata(string data)
		{
			WextensionforwardSafeHandle hnd = construct_Wextensionforward_by_conditiondata(data);
			if( hnd.IsInvalid ) Wbase.WbaseSafeHandle.remove_active();
			return hnd.IsInvalid ? null : new Wextensionforward(hnd);
		}

		/// <summary>
		/// Each matching record comes back as its own wrapper, built by the base's
		/// CreateFromIntPtrArray from the native pointer array and count.
		/// </summary>
		internal static Wextensionforward[] get_by_conditiondata(string data)
		{
			return CreateFromIntPtrArray( (out int sz) => get_Wextensionforward_by_conditiondata(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wextensionforward_forwardtypeto( Wbase.WbaseSafeHandle obj );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextensionforward_forwardtypeto(Wbase.WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextensionforwardSafeHandle construct_Wextensionforward_by_forwardtypeto( int search_for );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionforward_by_forwardtypeto(int search_for, out int sz);

		/// <summary>
		/// Raw integer stored natively. Destination.To casts it to and from DestinationType.
		/// </summary>
		internal int   forwardtypeto
		{
			get
			{
				return get_Wextensionforward_forwardtypeto(this.Ptr);
			}
			set
			{
				set_Wextensionforward_forwardtypeto(this.Ptr, value);
			}
		}

		internal static Wextensionforward create_by_forwardtypeto(int data)
		{
			WextensionforwardSafeHandle hnd = construct_Wextensionforward_by_forwardtypeto(data);
			if( hnd.IsInvalid ) Wbase.WbaseSafeHandle.remove_active();
			return hnd.IsInvalid ? null : new Wextensionforward(hnd);
		}

		internal static Wextensionforward[] get_by_forwardtypeto(int data)
		{
			return CreateFromIntPtrArray( (out int sz) => get_Wextensionforward_by_forwardtypeto(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionforward_fwdtooutsidenumber(Wbase.WbaseSafeHandle obj, out int sz );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextensionforward_fwdtooutsidenumber(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextensionforwardSafeHandle construct_Wextensionforward_by_fwdtooutsidenumber( [MarshalAs(UnmanagedType.LPUTF8Str)] string search_for );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionforward_by_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		internal string   fwdtooutsidenumber
		{
			get
			{
				return StringTOUTFExtention.fromUTF8(get_Wextensionforward_fwdtooutsidenumber( this.Ptr, out int sz), sz);
			}
			set
			{
				set_Wextensionforward_fwdtooutsidenumber(this.Ptr, value);
			}
		}

		internal static Wextensionforward create_by_fwdtooutsidenumber(string data)
		{
			WextensionforwardSafeHandle hnd = construct_Wextensionforward_by_fwdtooutsidenumber(data);
			if( hnd.IsInvalid ) Wbase.WbaseSafeHandle.remove_active();
			return hnd.IsInvalid ? null : new Wextensionforward(hnd);
		}

		internal static Wextensionforward[] get_by_fwdtooutsidenumber(string data)
		{
			return CreateFromIntPtrArray( (out int sz) => get_Wextensionforward_by_fwdtooutsidenumber(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wextensionforward_priority( Wbase.WbaseSafeHandle obj );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextensionforward_priority(Wbase.WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextensionforwardSafeHandle construct_Wextensionforward_by_priority( int search_for );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionforward_by_priority(int search_for, out int sz);

		/// <summary>
		/// Read and written directly on the native record. The public Priority property is a
		/// pass-through to it.
		/// </summary>
		internal int   priority
		{
			get
			{
				return get_Wextensionforward_priority(this.Ptr);
			}
			set
			{
				set_Wextensionforward_priority(this.Ptr, value);
			}
		}

		internal static Wextensionforward create_by_priority(int data)
		{
			WextensionforwardSafeHandle hnd = construct_Wextensionforward_by_priority(data);
			if( hnd.IsInvalid ) Wbase.WbaseSafeHandle.remove_active();
			return hnd.IsInvalid ? null : new Wextensionforward(hnd);
		}

		internal static Wextensionforward[] get_by_priority(int data)
		{
			return CreateFromIntPtrArray( (out int sz) => get_Wextensionforward_by_priority(data, out sz));
		}

		/// <summary>
		/// Loader used by LazyEx on first read. An invalid handle means no linked object:
		/// remove_active is called and the property yields null.
		/// </summary>
		private Wdn _fkforwardtodn__initor()
		{
			Wdn.WdnSafeHandle obj = get_Wextensionforward_fkforwardtodn(this.Ptr);
			if( obj.IsInvalid ) Wbase.WbaseSafeHandle.remove_active(); 
			return obj.IsInvalid ? null : new Wdn(obj);
		}
		/// <summary>
		/// Writes the cached value to native. Null is sent as InvalidHandleValue, so assigning null
		/// and then saving clears the link.
		/// </summary>
		private void _fkforwardtodn__saver(Wdn value /*fkforwardtodn*/)
		{
			set_Wextensionforward_fkforwardtodn(this.Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}
		/// <summary>
		/// The getter hands the loader to LazyEx, which calls it only when no value is held. The
		/// setter only replaces the cached value, so the native link changes on the next save().
		/// </summary>
		internal Wdn fkforwardtodn
		{
			get
			{
				return _fkforwardtodn.getValue(_fkforwardtodn__initor);
			}
			set
			{
				_fkforwardtodn.Value = value;
			}
		}

		/// <summary>
		/// Same load rule as the other links. The calendar matters most, because the Hours,
		/// CalendarHoursType, CalendarHours and HolidaysActivity members all read through it.
		/// </summary>
		private Wcalendar _fkidcalendar__initor()
		{
			Wcalendar.WcalendarSafeHandle obj = get_Wextensionforward_fkidcalendar(this.Ptr);
			if (obj.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return obj.IsInvalid ? null : new Wcalendar(obj);
		}
		private void _fkidcalendar__saver(Wcalendar value /*fkidcalendar*/)
		{
			set_Wextensionforward_fkidcalendar(this.Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}
		internal Wcalendar fkidcalendar
		{
			get
			{
				return _fkidcalendar.getValue(_fkidcalendar__initor);
			}
			set
			{
				_fkidcalendar.Value = value;
			}
		}

		/// <summary>
		/// Loader for the extension link that CreateNew fills with the owner.
		/// </summary>
		private Wextension _fkidextension__initor()
		{
			Wextension.WextensionSafeHandle obj = get_Wextensionforward_fkidextension(this.Ptr);
			if (obj.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return obj.IsInvalid ? null : new Wextension(obj);
		}
		private void _fkidextension__saver(Wextension value /*fkidextension*/)
		{
			set_Wextensionforward_fkidextension(this.Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}
		internal Wextension fkidextension
		{
			get
			{
				return _fkidextension.getValue(_fkidextension__initor);
			}
			set
			{
				_fkidextension.Value = value;
			}
		}

		/// <summary>
		/// Loader for the call type link. RuleConditionGroup.CallType exposes this link.
		/// </summary>
		private Wrulecalltype _fkidrulecalltype__initor()
		{
			Wrulecalltype.WrulecalltypeSafeHandle obj = get_Wextensionforward_fkidrulecalltype(this.Ptr);
			if (obj.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return obj.IsInvalid ? null : new Wrulecalltype(obj);
		}
		private void _fkidrulecalltype__saver(Wrulecalltype value /*fkidrulecalltype*/)
		{
			set_Wextensionforward_fkidrulecalltype(this.Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}
		internal Wrulecalltype fkidrulecalltype
		{
			get
			{
				return _fkidrulecalltype.getValue(_fkidrulecalltype__initor);
			}
			set
			{
				_fkidrulecalltype.Value = value;
			}
		}

		/// <summary>
		/// Loader for the condition link. RuleConditionGroup.Condition exposes this link.
		/// </summary>
		private Wrulecondition _fkidrulecondition__initor()
		{
			Wrulecondition.WruleconditionSafeHandle obj = get_Wextensionforward_fkidrulecondition(this.Ptr);
			if (obj.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return obj.IsInvalid ? null : new Wrulecondition(obj);
		}
		private void _fkidrulecondition__saver(Wrulecondition value /*fkidrulecondition*/)
		{
			set_Wextensionforward_fkidrulecondition(this.Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}
		internal Wrulecondition fkidrulecondition
		{
			get
			{
				return _fkidrulecondition.getValue(_fkidrulecondition__initor);
			}
			set
			{
				_fkidrulecondition.Value = value;
			}
		}


		private void InitLazyReaders()
		{
		}

		/// <summary>
		/// Runs once, before the type is first used. It fills in the base's delegates so that
		/// generic operations in WbaseT, such as construct by ID, get all, batch save and delete,
		/// and the reload family, call this record's native functions.
		/// </summary>
		static Wextensionforward()
		{
			_construct = new __construct((ptrToKeep) => construct_Wextensionforward( ptrToKeep) );
			_construct_by_ID = new __construct_by_ID((ID) => construct_Wextensionforward_by_ID( ID) );
			_get_all = new __get_array((out int sz) => get_Wextensionforward_all(out sz));
			_release_ptr_array = new __release_ptr_array((add) => ReleaseArray_Wextensionforward(add));
			_destruct = new __destruct((obj) => destruct_Wextensionforward(obj));
			_get_ID = new __get_ID((obj) => get_Wextensionforward_ID(obj));
			_save_batch = new __save_batch((_this, updateList) => save_batch_Wextensionforward( _this, updateList));
			_delete_batch = new __delete_batch((_this, updateList) => delete_batch_Wextensionforward( _this, updateList));
			_refresh = new __refresh((_this) => refresh_Wextensionforward( _this));
			_reload = new __reload((_this, id) => reload_Wextensionforward( _this, id));
			_get_id_from_batch = new __get_id_from_batch((updateResult) => get_id_from_batch_Wextensionforward( updateResult));
			_reload_from_batch = new __reload_from_batch((_this, updateResult) => reload_Wextensionforward_from_batch(_this, updateResult));
			_reload_batch = new __reload_batch((updateResult) => reload_batch_Wextensionforward(updateResult));
		}
		/// <summary>
		/// Builds a wrapper with no native handle of its own. Only the base default constructor
		/// runs.
		/// </summary>
		public Wextensionforward()
		{
			InitLazyReaders();
		}

		internal Wextensionforward(WextensionforwardSafeHandle nativeObjPtr) : base((Wbase.WbaseSafeHandle)nativeObjPtr)
		{
			InitLazyReaders();
		}

		/// <summary>
		/// Creates the native record first, then wraps the returned handle through the handle
		/// constructor.
		/// </summary>
		internal Wextensionforward(ParamListHolder original_data) : this(construct_Wextensionforward(original_data))
		{
		}

		/// <summary>
		/// The flag stops re-entry if saving a linked object leads back into this save. The writes
		/// run in a fixed order from rule condition to forward-to link. The finally block clears
		/// the flag even when a saver throws, so later saves are not skipped.
		/// </summary>
		internal override void save()
		{
			if( update_recursion_protect )
				return;

			try
			{
				update_recursion_protect = true;

_fkidrulecondition.SaveNoReset(_fkidrulecondition__saver);
_fkidrulecalltype.SaveNoReset(_fkidrulecalltype__saver);
_fkidextension.SaveNoReset(_fkidextension__saver);
_fkidcalendar.SaveNoReset(_fkidcalendar__saver);
_fkforwardtodn.SaveNoReset(_fkforwardtodn__saver);
			}
			finally
			{
				update_recursion_protect = false;
			}
		}

		/// <summary>
		/// The same re-entry guard as save(). disposeAll is passed unchanged to each LazyEx, so
		/// every link is reset with the same mode.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			if( reset_recursion_protect )
				return;

			try
			{
				reset_recursion_protect = true;

_fkidrulecondition.Reset(disposeAll);
_fkidrulecalltype.Reset(disposeAll);
_fkidextension.Reset(disposeAll);
_fkidcalendar.Reset(disposeAll);
_fkforwardtodn.Reset(disposeAll);
			}
			finally
			{
				reset_recursion_protect = false;
			}
		}



		/// <summary>
		/// Only the calendar is pushed into the batch. Its pending changes go into the same updater
		/// when LazyEx reports it changed or created, for example the new Wcalendar that CreateNew
		/// assigns. The other links are not touched here.
		/// </summary>
		internal override void before_batch_upsert( PhoneSystem.WBatchUpdater update )
		{
			if (_fkidcalendar.IsValueChanged || _fkidcalendar.IsValueCreated)
				_fkidcalendar.getValue(_fkidcalendar__initor).apply_changes(update);
		}


		/// <summary>
		/// The calendar goes into the same batch delete. getValue loads it first if it was never
		/// read, so the calendar is included even when nothing touched it.
		/// </summary>
		internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
		{
			update.Delete(_fkidcalendar.getValue(_fkidcalendar__initor));
		}
		/// <summary>
		/// Two destinations are equal when External, To and Internal match; priority and conditions
		/// are not compared. Internal uses static object.Equals, so two null DNs count as equal.
		/// </summary>
		bool IEquatable<Destination>.Equals(Destination other)
		{
			return Forward.External.Equals(other.External) &&
				   Forward.To.Equals(other.To) &&
				   Equals(Forward.Internal, other.Internal);
		}

		/// <summary>
		/// A new rule for owner with default conditions: a fresh calendar set to all hours, the
		/// AllCalls call type and the BasedOnCallerID condition, looked up from CoreRoot. The `as`
		/// casts yield null if CoreRoot returns a non-native type. The forward target fields are
		/// left unset.
		/// </summary>
		internal static Wextensionforward CreateNew(Wextension owner)
		{
			return new Wextensionforward((ParamListHolder)null) {
				fkidextension = owner,
				fkidcalendar = new Wcalendar((ParamListHolder)null) { dummy = 1, CalendarHoursType = RuleHoursType.AllHours },
				fkidrulecalltype = PhoneSystem.CoreRoot.GetRuleCallTypeByType(RuleCallTypeType.AllCalls) as Wrulecalltype, 
				fkidrulecondition = PhoneSystem.CoreRoot.GetRuleConditionByType(RuleConditionType.BasedOnCallerID) as Wrulecondition
			};
		}
		/// <summary>
		/// Reads the condition, call type, hours and forward fields, so it queries native and may
		/// load links. Internal?.Number keeps an unset internal target from throwing.
		/// </summary>
		public override string ToString()
		{
			return $"{base.ToString()}- {Conditions.Condition}({Data}) - {Conditions.CallType} - {Conditions.Hours} - {Forward.To} - {Forward.Internal?.Number} - {Forward.External}";
		}

		/// <summary>
		/// Forward and Conditions both return the same object, seen through a different interface.
		/// </summary>
		public Destination Forward => this;

		public string Data
		{
			get => conditiondata;
			set => conditiondata = value;
		}

		public RuleConditionGroup Conditions => this;

		public int Priority
		{
			get => priority;
			set => priority = value;
		}

		/// <summary>
		/// These calendar members read through fkidcalendar and need that link to be present, as
		/// CreateNew ensures.
		/// </summary>
		public Schedule Hours
		{
			get => fkidcalendar.Hours;
			set => fkidcalendar.Hours = value;
		}

		public RuleHoursType CalendarHoursType
		{
			get => fkidcalendar.CalendarHoursType;
			set => fkidcalendar.CalendarHoursType = value;
		}

		public RuleHours CalendarHours
		{
			get => fkidcalendar.CalendarHours;
			set => fkidcalendar.CalendarHours = value;
		}

		string Destination.External
		{
			get { return fwdtooutsidenumber; }
			set => fwdtooutsidenumber = value;
		}

		/// <summary>
		/// The getter rebuilds a DN from the cached Wdn link. The setter requires a value that
		/// implements INativeDN and stores its fkiddn. Null clears the link once save() runs.
		/// </summary>
		DN Destination.Internal
		{
			get => Wdn.BuildEntity(fkforwardtodn);
			set => fkforwardtodn = ((INativeDN)value)?.fkiddn;
		}

		/// <summary>
		/// A plain cast, so an integer with no named DestinationType value passes through
		/// unchanged.
		/// </summary>
		DestinationType Destination.To
		{
			get => (DestinationType)forwardtypeto;
			set => forwardtypeto = (int)value;
		}

		/// <summary>
		/// The setter requires a Wrulecalltype; any other RuleCallType implementation fails the
		/// cast.
		/// </summary>
		RuleCallType RuleConditionGroup.CallType
		{
			get => fkidrulecalltype;
			set => fkidrulecalltype = (Wrulecalltype)value;
		}

		/// <summary>
		/// Unlike the public Hours, which returns the calendar's Schedule, this member returns
		/// CalendarHours.
		/// </summary>
		RuleHours RuleConditionGroup.Hours
		{
			get => fkidcalendar.CalendarHours;
			set => fkidcalendar.CalendarHours = value;
		}

		/// <summary>
		/// The setter requires a Wrulecondition; any other RuleCondition implementation fails the
		/// cast.
		/// </summary>
		RuleCondition RuleConditionGroup.Condition
		{
			get => fkidrulecondition;
			set => fkidrulecondition = (Wrulecondition)value;
		}

		public HolidaysHandling HolidaysActivity
		{
			get => fkidcalendar.HolidaysActivity;
			set => fkidcalendar.HolidaysActivity = value;
		}

		/// <summary>
		/// Copies To, then Internal, then External onto this record. To and External are written to
		/// native at once, while Internal waits in LazyEx until save().
		/// </summary>
		void Destination.CopyFrom(Destination source)
		{
			Forward.To = source.To;
			Forward.Internal = source.Internal;
			Forward.External = source.External;
		}

		/// <summary>
		/// Copies the same three fields the other way, in the same order, so the target sees its
		/// own write timing.
		/// </summary>
		void Destination.CopyTo(Destination destination)
		{
			destination.To = Forward.To;
			destination.Internal = Forward.Internal;
			destination.External = Forward.External;
		}
	}
}
