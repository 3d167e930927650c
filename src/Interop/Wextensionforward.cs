/*
 * Wraps one native forwarding-rule record behind P/Invoke calls into the tcxpscom_native library.
 * Scalar fields map straight to native getters and setters, while the five linked records sit in
 * LazyEx holders. The static constructor hands the native entry points to the shared base, which
 * drives construction, lookup, batch save, delete and reload. Linked records are read through the
 * __initor methods and written back through the __saver methods when save runs, and reset clears
 * those holders. The members at the end present the record as a Destination and a
 * RuleConditionGroup, with the hour settings read and written through the linked calendar.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
#pragma warning disable 1591, 1572, 1573
namespace SOLLAVEX.Configuration.Interop
{
    internal class Wextensionforward : WbaseT<Wextensionforward>, ExtensionRule, IOMSnapshot, IEquatable<object>, ICalendarHolder, IDisposable, Destination, IEquatable<Destination>, RuleConditionGroup
    {
        /// <summary>
        /// Typed safe handle that lets the DllImport signatures return a handle specific to this
        /// record. The private parameterless constructor is the one the interop marshaller uses
        /// when it creates the handle for a native return value.
        /// </summary>
        internal class WextensionforwardSafeHandle : TWbaseSafeHandle
          {
              private WextensionforwardSafeHandle() : base() { }
              private WextensionforwardSafeHandle(IntPtr ptr) : base(ptr) { }
          }
         
        /// <summary>
        /// Holders for the five linked records. Each is read through getValue with its matching
        /// __initor and written back to native code only when save passes its __saver to
        /// SaveNoReset.
        /// </summary>
        internal LazyEx<Wdn> _fkforwardtodn;
        internal LazyEx<Wcalendar> _fkidcalendar;
        internal LazyEx<Wextension> _fkidextension;
        internal LazyEx<Wrulecalltype> _fkidrulecalltype;
        internal LazyEx<Wrulecondition> _fkidrulecondition;
        
		
#region Constructors from WinAPI
			/// <summary>
			/// construct takes a parameter list; CreateNew reaches it with a null list through the
			/// ParamListHolder constructor.
			/// </summary>
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern WextensionforwardSafeHandle construct_Wextensionforward(ParamListHolder original_data);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern WextensionforwardSafeHandle construct_Wextensionforward_by_ID(int ID);
			/// <summary>
			/// get_all returns a native array pointer and writes its element count to sz;
			/// ReleaseArray takes such a pointer. Both are handed to the base through the static
			/// constructor.
			/// </summary>
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wextensionforward_all(out int sz);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void ReleaseArray_Wextensionforward(IntPtr add);

#endregion Constructors from WinAPI

#region Destructors from WinAPI
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void destruct_Wextensionforward(IntPtr obj);
#endregion Destructors from WinAPI

#region Data properties imports from WinAPI
#region private import functions from WinAPI
			/// <summary>
			/// The base calls these batch, refresh and reload entry points through the delegates
			/// set in the static constructor, never directly from this class.
			/// </summary>
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern int get_Wextensionforward_ID(Wbase.WbaseSafeHandle obj);
            [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern bool save_batch_Wextensionforward(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern bool delete_batch_Wextensionforward(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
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
#endregion private import functions from WinAPI

			/// <summary>
			/// Each linked record has three imports: a getter returning a typed handle, a setter
			/// taking any base handle, and a lookup by the linked record's ID that returns a
			/// pointer and a count.
			/// </summary>
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern Wdn.WdnSafeHandle get_Wextensionforward_fkforwardtodn(Wbase.WbaseSafeHandle obj);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wextensionforward_fkforwardtodn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wextensionforward_by_fkforwardtodn(int ID, out int sz);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern Wcalendar.WcalendarSafeHandle get_Wextensionforward_fkidcalendar(Wbase.WbaseSafeHandle obj);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wextensionforward_fkidcalendar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wextensionforward_by_fkidcalendar(int ID, out int sz);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern Wextension.WextensionSafeHandle get_Wextensionforward_fkidextension(Wbase.WbaseSafeHandle obj);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wextensionforward_fkidextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wextensionforward_by_fkidextension(int ID, out int sz);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern Wrulecalltype.WrulecalltypeSafeHandle get_Wextensionforward_fkidrulecalltype(Wbase.WbaseSafeHandle obj);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wextensionforward_fkidrulecalltype(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wextensionforward_by_fkidrulecalltype(int ID, out int sz);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern Wrulecondition.WruleconditionSafeHandle get_Wextensionforward_fkidrulecondition(Wbase.WbaseSafeHandle obj);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wextensionforward_fkidrulecondition(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wextensionforward_by_fkidrulecondition(int ID, out int sz);
			/// <summary>
			/// Strings cross as UTF-8: setters marshal with LPUTF8Str, and getters return a pointer
			/// plus a length in sz that fromUTF8 turns back into a string.
			/// </summary>
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wextensionforward_conditiondata(Wbase.WbaseSafeHandle obj, out int sz);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wextensionforward_conditiondata(Wbase.WbaseSafeHandle obj,[MarshalAs(UnmanagedType.LPUTF8Str)] string data);
			/// <summary>
			/// construct_..._by_* yields a single matching record as a handle, while get_..._by_*
			/// yields every match as a pointer array with its count.
			/// </summary>
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern WextensionforwardSafeHandle construct_Wextensionforward_by_conditiondata([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wextensionforward_by_conditiondata([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern int get_Wextensionforward_forwardtypeto(Wbase.WbaseSafeHandle obj);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wextensionforward_forwardtypeto(Wbase.WbaseSafeHandle obj, int data);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern WextensionforwardSafeHandle construct_Wextensionforward_by_forwardtypeto(int search_for);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wextensionforward_by_forwardtypeto(int search_for, out int sz);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wextensionforward_fwdtooutsidenumber(Wbase.WbaseSafeHandle obj, out int sz);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wextensionforward_fwdtooutsidenumber(Wbase.WbaseSafeHandle obj,[MarshalAs(UnmanagedType.LPUTF8Str)] string data);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern WextensionforwardSafeHandle construct_Wextensionforward_by_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wextensionforward_by_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern int get_Wextensionforward_priority(Wbase.WbaseSafeHandle obj);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wextensionforward_priority(Wbase.WbaseSafeHandle obj, int data);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern WextensionforwardSafeHandle construct_Wextensionforward_by_priority(int search_for);
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wextensionforward_by_priority(int search_for, out int sz);
		

		
		/// <summary>
		/// Assigns this type's native functions to the static delegates the shared base code calls.
		/// A native entry point that is not assigned here cannot be reached by that shared code.
		/// </summary>
		static Wextensionforward()
		{
			_construct = construct_Wextensionforward;
			_construct_by_ID = construct_Wextensionforward_by_ID;
			_get_all = get_Wextensionforward_all;
			_release_ptr_array = ReleaseArray_Wextensionforward;
			_destruct = destruct_Wextensionforward;
			_get_ID = get_Wextensionforward_ID;
			_save_batch = save_batch_Wextensionforward;
			_delete_batch = delete_batch_Wextensionforward;
			_refresh = refresh_Wextensionforward;
			_reload = reload_Wextensionforward;
			_get_id_from_batch = get_id_from_batch_Wextensionforward;
			_reload_from_batch = reload_Wextensionforward_from_batch;
			_reload_batch = reload_batch_Wextensionforward;
		}
		public Wextensionforward() {InitLazyReaders();}
		/// <summary>
		/// Wraps a handle the native side already built; the create_by_* methods use it once they
		/// have checked that the handle is valid.
		/// </summary>
		internal Wextensionforward (WextensionforwardSafeHandle nativeObjPtr) : base(nativeObjPtr) {InitLazyReaders(); }
		
		internal Wextensionforward(ParamListHolder original_data) : this(construct_Wextensionforward(original_data)) { }
		
		/// <summary>
		/// The getter goes through getValue with _fkforwardtodn__initor. The setter only sets the
		/// holder's Value; the native setter is reached solely through _fkforwardtodn__saver when
		/// save runs.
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
		/// A null argument sends ID 0 to the native lookup. The lambda adapts the native call to
		/// the out-count shape that CreateFromIntPtrArray takes. Example:
		/// get_by_fkforwardtodn(null) calls get_Wextensionforward_by_fkforwardtodn(0, out a).
		/// </summary>
		internal static Wextensionforward[] get_by_fkforwardtodn(Wdn data)
		{
			return CreateFromIntPtrArray((out int a) => { return get_Wextensionforward_by_fkforwardtodn(data?.ID ?? 0, out a); });
		}
		
		/// <summary>
		/// Same read and write pattern as fkforwardtodn, and save writes it back through
		/// _fkidcalendar__saver.
		/// </summary>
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
		/// Same null-to-ID-0 rule as get_by_fkforwardtodn, here for the linked calendar.
		/// </summary>
		internal static Wextensionforward[] get_by_fkidcalendar(Wcalendar data)
		{
			return CreateFromIntPtrArray((out int a) => { return get_Wextensionforward_by_fkidcalendar(data?.ID ?? 0, out a); });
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
		/// Returns the rules linked to one Wextension; null data searches by ID 0.
		/// </summary>
		internal static Wextensionforward[] get_by_fkidextension(Wextension data)
		{
			return CreateFromIntPtrArray((out int a) => { return get_Wextensionforward_by_fkidextension(data?.ID ?? 0, out a); });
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
		
		
		internal static Wextensionforward[] get_by_fkidrulecalltype(Wrulecalltype data)
		{
			return CreateFromIntPtrArray((out int a) => { return get_Wextensionforward_by_fkidrulecalltype(data?.ID ?? 0, out a); });
		}
		
		/// <summary>
		/// Same pattern as the other linked records; the RuleConditionGroup.Condition view below
		/// reads and writes through this property.
		/// </summary>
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
		
		
		internal static Wextensionforward[] get_by_fkidrulecondition(Wrulecondition data)
		{
			return CreateFromIntPtrArray((out int a) => { return get_Wextensionforward_by_fkidrulecondition(data?.ID ?? 0, out a); });
		}
		/// <summary>
		/// Unlike the linked records, this scalar goes to native code on every get and set, so save
		/// and reset never touch it.
		/// </summary>
		internal string conditiondata
        {
		    get => get_Wextensionforward_conditiondata(Ptr, out var len).fromUTF8(len);
		    set => set_Wextensionforward_conditiondata(Ptr,value);
        }
		/// <summary>
		/// If the native lookup gives an invalid handle, remove_active is called and null is
		/// returned, so no wrapper is built around an invalid handle.
		/// </summary>
		internal static Wextensionforward create_by_conditiondata(string data)
		{
			var ptr = construct_Wextensionforward_by_conditiondata(data);
			if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
			return ptr.IsInvalid ? null : new Wextensionforward(ptr);
		}
		internal static Wextensionforward[] get_by_conditiondata(string data)
		{
			return CreateFromIntPtrArray((out int a) => { return get_Wextensionforward_by_conditiondata(data, out a); });
		}
		/// <summary>
		/// Holds a DestinationType as its int value; the Destination.To view converts in both
		/// directions.
		/// </summary>
		internal int forwardtypeto
        {
		    get => get_Wextensionforward_forwardtypeto(Ptr);
		    set => set_Wextensionforward_forwardtypeto(Ptr,value);
        }
		internal static Wextensionforward create_by_forwardtypeto(int data)
		{
			var ptr = construct_Wextensionforward_by_forwardtypeto(data);
			if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
			return ptr.IsInvalid ? null : new Wextensionforward(ptr);
		}
		/// <summary>
		/// Returns every record whose forwardtypeto equals data, as an array built by
		/// CreateFromIntPtrArray.
		/// </summary>
		internal static Wextensionforward[] get_by_forwardtypeto(int data)
		{
			return CreateFromIntPtrArray((out int a) => { return get_Wextensionforward_by_forwardtypeto(data, out a); });
		}
		/// <summary>
		/// The outside number used as Destination.External; a read-back copies the bytes from
		/// native memory each time.
		/// </summary>
		internal string fwdtooutsidenumber
        {
		    get => get_Wextensionforward_fwdtooutsidenumber(Ptr, out var len).fromUTF8(len);
		    set => set_Wextensionforward_fwdtooutsidenumber(Ptr,value);
        }
		internal static Wextensionforward create_by_fwdtooutsidenumber(string data)
		{
			var ptr = construct_Wextensionforward_by_fwdtooutsidenumber(data);
			if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
			return ptr.IsInvalid ? null : new Wextensionforward(ptr);
		}
		internal static Wextensionforward[] get_by_fwdtooutsidenumber(string data)
		{
			return CreateFromIntPtrArray((out int a) => { return get_Wextensionforward_by_fwdtooutsidenumber(data, out a); });
		}
		/// <summary>
		/// The public Priority property reads and writes this same native field.
		/// </summary>
		internal int priority
        {
		    get => get_Wextensionforward_priority(Ptr);
		    set => set_Wextensionforward_priority(Ptr,value);
        }
		/// <summary>
		/// Same invalid-handle rule as create_by_conditiondata: null comes back and remove_active
		/// is called.
		/// </summary>
		internal static Wextensionforward create_by_priority(int data)
		{
			var ptr = construct_Wextensionforward_by_priority(data);
			if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
			return ptr.IsInvalid ? null : new Wextensionforward(ptr);
		}
		internal static Wextensionforward[] get_by_priority(int data)
		{
			return CreateFromIntPtrArray((out int a) => { return get_Wextensionforward_by_priority(data, out a); });
		}
		
		
		/// <summary>
		/// An invalid handle from native code means there is no linked target. remove_active is
		/// called and null is returned; otherwise the handle is wrapped in a new Wdn.
		/// </summary>
		private Wdn _fkforwardtodn__initor()
			{
			 var lret = get_Wextensionforward_fkforwardtodn(Ptr);
			 if (lret.IsInvalid) WbaseSafeHandle.remove_active();
			 return lret.IsInvalid ? null : new Wdn(lret);
			}
		/// <summary>
		/// A null value is sent as InvalidHandleValue, so clearing the link in C# passes an invalid
		/// handle to the native setter.
		/// </summary>
		private void _fkforwardtodn__saver(Wdn value){set_Wextensionforward_fkforwardtodn(Ptr, value == null ? InvalidHandleValue : value.Ptr);}
		private Wcalendar _fkidcalendar__initor()
			{
			 var lret = get_Wextensionforward_fkidcalendar(Ptr);
			 if (lret.IsInvalid) WbaseSafeHandle.remove_active();
			 return lret.IsInvalid ? null : new Wcalendar(lret);
			}
		private void _fkidcalendar__saver(Wcalendar value){set_Wextensionforward_fkidcalendar(Ptr, value == null ? InvalidHandleValue : value.Ptr);}
		/// <summary>
		/// Same invalid-handle rule as _fkforwardtodn__initor, wrapping the result in a Wextension.
		/// </summary>
		private Wextension _fkidextension__initor()
			{
			 var lret = get_Wextensionforward_fkidextension(Ptr);
			 if (lret.IsInvalid) WbaseSafeHandle.remove_active();
			 return lret.IsInvalid ? null : new Wextension(lret);
			}
		private void _fkidextension__saver(Wextension value){set_Wextensionforward_fkidextension(Ptr, value == null ? InvalidHandleValue : value.Ptr);}
		private Wrulecalltype _fkidrulecalltype__initor()
			{
			 var lret = get_Wextensionforward_fkidrulecalltype(Ptr);
			 if (lret.IsInvalid) WbaseSafeHandle.remove_active();
			 return lret.IsInvalid ? null : new Wrulecalltype(lret);
			}
		private void _fkidrulecalltype__saver(Wrulecalltype value){set_Wextensionforward_fkidrulecalltype(Ptr, value == null ? InvalidHandleValue : value.Ptr);}
		/// <summary>
		/// Loader that the RuleConditionGroup.Condition view reaches through fkidrulecondition when
		/// it reads the linked condition.
		/// </summary>
		private Wrulecondition _fkidrulecondition__initor()
			{
			 var lret = get_Wextensionforward_fkidrulecondition(Ptr);
			 if (lret.IsInvalid) WbaseSafeHandle.remove_active();
			 return lret.IsInvalid ? null : new Wrulecondition(lret);
			}
		private void _fkidrulecondition__saver(Wrulecondition value){set_Wextensionforward_fkidrulecondition(Ptr, value == null ? InvalidHandleValue : value.Ptr);}
		
		
		private void InitLazyReaders()
			{
			}

		/// <summary>
		/// Writes each linked holder back through its saver. The flag guards re-entry: if save is
		/// already running on this object, the nested call does nothing, and finally restores the
		/// earlier flag value. Example: flag false, it becomes true, the five SaveNoReset calls
		/// run, and then it returns to false.
		/// </summary>
		internal override void save()
        {
			var c = update_recursion_protect; try { if (!update_recursion_protect){
			update_recursion_protect=true;
			_fkidrulecondition.SaveNoReset(_fkidrulecondition__saver);
			_fkidrulecalltype.SaveNoReset(_fkidrulecalltype__saver);
			_fkidextension.SaveNoReset(_fkidextension__saver);
			_fkidcalendar.SaveNoReset(_fkidcalendar__saver);
			_fkforwardtodn.SaveNoReset(_fkforwardtodn__saver);
			}} finally { update_recursion_protect = c; }
		}
		/// <summary>
		/// Uses the same re-entry guard as save, with its own flag, and passes disposeAll to every
		/// holder's Reset.
		/// </summary>
		internal override void reset(bool disposeAll = false)
        {
			var c = reset_recursion_protect; try { if (!reset_recursion_protect) {
			reset_recursion_protect = true;
			_fkidrulecondition.Reset(disposeAll);
			_fkidrulecalltype.Reset(disposeAll);
			_fkidextension.Reset(disposeAll);
			_fkidcalendar.Reset(disposeAll);
			_fkforwardtodn.Reset(disposeAll);
			}}finally {reset_recursion_protect = c;}
		}
		
		// Propagate changes to related entities
		internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
			{
			  // The calendar's apply_changes runs against the batch only when its holder reports a
			  // change or a created value, so getValue is not called for a holder that is still
			  // untouched.
			  if (_fkidcalendar.IsValueChanged || _fkidcalendar.IsValueCreated) _fkidcalendar.getValue(_fkidcalendar__initor).apply_changes(update);
			}
		/// <summary>
		/// Deleting a rule also queues its linked calendar for deletion in the same batch. getValue
		/// is given the initor so that the calendar can be read from native code if the holder has
		/// none.
		/// </summary>
		internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
            {
			update.Delete(_fkidcalendar.getValue(_fkidcalendar__initor));
			}
		
		/// <summary>
		/// Two destinations match when External and To are equal and Internal is equal. Example:
		/// with both Internal null, the ?. yields null, so the ?? branch checks other.Internal ==
		/// null and gives true.
		/// </summary>
		bool IEquatable<Destination>.Equals(Destination other) => (this as Destination).External.Equals(other.External) && (this as Destination).To.Equals(other.To) &&
			( (this as Destination).Internal?.Equals(other?.Internal) ?? other?.Internal == null);
		
		/// <summary>
		/// Builds a new rule for owner with a fresh calendar (dummy 1, AllHours), the AllCalls call
		/// type and the BasedOnCallerID condition taken from CoreRoot. All four go through the
		/// property setters, so they sit in the holders until save writes them. The as casts give
		/// null if CoreRoot returns another type.
		/// </summary>
		internal static Wextensionforward CreateNew(Wextension owner)=>
			new Wextensionforward((ParamListHolder)null)
			{
				fkidextension = owner,
				fkidcalendar = new Wcalendar((ParamListHolder)null) {dummy = 1 , CalendarHoursType=RuleHoursType.AllHours},
				fkidrulecalltype=PhoneSystem.CoreRoot.GetRuleCallTypeByType(RuleCallTypeType.AllCalls) as Wrulecalltype,
				fkidrulecondition=PhoneSystem.CoreRoot.GetRuleConditionByType(RuleConditionType.BasedOnCallerID) as Wrulecondition
			};
		/// <summary>
		/// Reads through the interface views, so calling it runs the getters for the linked
		/// condition, call type, calendar and target. Forward.Internal?.Number keeps a missing
		/// target from throwing here.
		/// </summary>
		public override string ToString() => $"{base.ToString()}- {Conditions.Condition}({Data}) - {Conditions.CallType} - {Conditions.Hours} - {Forward.To} - {Forward.Internal?.Number} - {Forward.External}";
		#endregion
		
		#region conversion to value interfaces
		/// <summary>
		/// Forward and Conditions both return this object, so changes made through either view
		/// change this rule.
		/// </summary>
		public Destination Forward => this;
		public string Data { get => conditiondata; set => conditiondata = value; }
		public RuleConditionGroup Conditions => this;
		/// <summary>
		/// Public view of the native priority field, with no range check in this class.
		/// </summary>
		public int Priority { get => priority; set => priority = value; }
		
		string Destination.External
        {
			get => fwdtooutsidenumber;
			set => fwdtooutsidenumber = value;
        }
		DN Destination.Internal
        {
			// The getter wraps the target through Wdn.BuildEntity. The setter casts to INativeDN
			// and stores its fkiddn: null clears the link, while a value that does not implement
			// INativeDN throws InvalidCastException.
			get => Wdn.BuildEntity( fkforwardtodn);
			set => fkforwardtodn = ((INativeDN)value)?.fkiddn;
        }
		DestinationType Destination.To
        {
			// The cast keeps the numeric value; for example, an enum member whose value is 2 is
			// stored as 2.
			get => (DestinationType)forwardtypeto;
			set => forwardtypeto= (int)value;
        }
		RuleCallType RuleConditionGroup.CallType
        {
			get => fkidrulecalltype;
			// The setter needs a Wrulecalltype. Any other implementation throws
			// InvalidCastException, and null passes through and clears the link.
			set => fkidrulecalltype = (Wrulecalltype)value;
        }
		public Schedule Hours
        {
			// This property and the two after it read and write through the linked calendar, so
			// each one needs fkidcalendar to be set.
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
		/// <summary>
		/// The explicit RuleConditionGroup.Hours maps to CalendarHours, not to the public Hours of
		/// type Schedule.
		/// </summary>
		RuleHours RuleConditionGroup.Hours
        {
			get => fkidcalendar.CalendarHours;
			set => fkidcalendar.CalendarHours = value;
        }
		RuleCondition RuleConditionGroup.Condition
        {
			get => fkidrulecondition;
			set => fkidrulecondition = (Wrulecondition)value;
        }
		public HolidaysHandling HolidaysActivity
        {
			// Also forwarded to the linked calendar, like the hour properties above.
			get => fkidcalendar.HolidaysActivity;
			set => fkidcalendar.HolidaysActivity = value;
        }
		/// <summary>
		/// Copies To, then Internal, then External from source. Internal goes through the INativeDN
		/// cast in the Destination.Internal setter.
		/// </summary>
		void Destination.CopyFrom(Destination source)
        {
			Forward.To = source.To;
			Forward.Internal = source.Internal;
			Forward.External = source.External;
        }
		/// <summary>
		/// Mirror of CopyFrom: it reads this rule's three values and writes them into destination
		/// in the same order.
		/// </summary>
		void Destination.CopyTo(Destination destination)
		{
			destination.To = Forward.To;
			destination.Internal = Forward.Internal;
			destination.External = Forward.External;
		}
		#endregion
		
	}
}
