/*
 * Wraps a native record that links a Wgwpar to a Wgwparvalue with an integer linktype, reaching it
 * through P/Invoke calls into tcxpscom_native. The static constructor hands this type's exports
 * for construction, listing, destruction and batch save, delete and reload to delegate fields of
 * WbaseT, so the shared base logic drives this record. The two links are held in LazyEx caches
 * that read the native object on first access and are written back by the saver methods when save
 * runs. linktype goes straight to the native object on every get and set. save and reset each
 * guard against re-entry with a flag that is restored afterwards.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SOLLAVEX.Configuration;

namespace SOLLAVEX.Configuration.Interop
{
    internal class Wgwpar2parvalue : WbaseT<Wgwpar2parvalue>
    {
		/// <summary>
		/// Cache for the Wgwpar link; _fkidgwpar__initor fills it on first read and
		/// _fkidgwpar__saver pushes it to native during save.
		/// </summary>
		internal LazyEx<Wgwpar> _fkidgwpar;
		/// <summary>
		/// Cache for the Wgwparvalue link, handled like _fkidgwpar but through
		/// _fkidgwparvalue__initor and _fkidgwparvalue__saver.
		/// </summary>
		internal LazyEx<Wgwparvalue> _fkidgwparvalue;
		#region DLLImport
		/// <summary>
		/// A typed safe handle, so native calls that return this record marshal into a handle of
		/// exactly this type; the interop marshaller uses the private parameterless constructor
		/// when it creates the handle for a return value.
		/// </summary>
		internal class Wgwpar2parvalueSafeHandle : TWbaseSafeHandle
		{
			private Wgwpar2parvalueSafeHandle() : base() {}
			private Wgwpar2parvalueSafeHandle(IntPtr ptr) : base(ptr) {}
		}

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static private extern Wgwpar2parvalueSafeHandle construct_Wgwpar2parvalue(ParamListHolder original_data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern Wgwpar2parvalueSafeHandle construct_Wgwpar2parvalue_by_ID(int ID);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern IntPtr get_Wgwpar2parvalue_all(out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern void ReleaseArray_Wgwpar2parvalue(IntPtr add);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern void destruct_Wgwpar2parvalue(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static private extern int get_Wgwpar2parvalue_ID(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern bool save_batch_Wgwpar2parvalue(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static private extern bool delete_batch_Wgwpar2parvalue(WbaseSafeHandle obj, WbaseSafeHandle updateList);
			
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static private extern bool refresh_Wgwpar2parvalue(WbaseSafeHandle obj);
			
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static private extern bool reload_Wgwpar2parvalue(WbaseSafeHandle obj, int id);
			
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static private extern bool reload_batch_Wgwpar2parvalue(ParamListHolder.TParamListSafeHandle updateResult);
			
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static private extern int get_id_from_batch_Wgwpar2parvalue(ParamListHolder.TParamListSafeHandle updateResult);
			
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static private extern bool reload_Wgwpar2parvalue_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
	
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern Wgwpar.WgwparSafeHandle get_Wgwpar2parvalue_fkidgwpar(WbaseSafeHandle obj);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern void set_Wgwpar2parvalue_fkidgwpar(WbaseSafeHandle obj, WbaseSafeHandle data);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern IntPtr get_Wgwpar2parvalue_by_fkidgwpar(int ID, out int sz);
	
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern Wgwparvalue.WgwparvalueSafeHandle get_Wgwpar2parvalue_fkidgwparvalue(WbaseSafeHandle obj);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern void set_Wgwpar2parvalue_fkidgwparvalue(WbaseSafeHandle obj, WbaseSafeHandle data);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern IntPtr get_Wgwpar2parvalue_by_fkidgwparvalue(int ID, out int sz);
	
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern int get_Wgwpar2parvalue_linktype(WbaseSafeHandle obj);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern void set_Wgwpar2parvalue_linktype(WbaseSafeHandle obj, int data);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern Wgwpar2parvalueSafeHandle construct_Wgwpar2parvalue_by_linktype(int search_for);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static private extern IntPtr get_Wgwpar2parvalue_by_linktype(int search_for, out int sz);
		#endregion


        /// <summary>
        /// Binds each native export to the matching WbaseT delegate field, which lets the generic
        /// base code serve this type; it runs once, before the type is first used.
        /// </summary>
        static Wgwpar2parvalue()
        {
			_construct = construct_Wgwpar2parvalue;
			_construct_by_ID = construct_Wgwpar2parvalue_by_ID;
			_get_all = get_Wgwpar2parvalue_all;
			_release_ptr_array = ReleaseArray_Wgwpar2parvalue;
			_destruct = destruct_Wgwpar2parvalue;
            _get_ID = get_Wgwpar2parvalue_ID;
			_save_batch = save_batch_Wgwpar2parvalue;
            _delete_batch = delete_batch_Wgwpar2parvalue;
            _refresh = refresh_Wgwpar2parvalue;
            _reload = reload_Wgwpar2parvalue;
            _get_id_from_batch = get_id_from_batch_Wgwpar2parvalue;
            _reload_from_batch = reload_Wgwpar2parvalue_from_batch;
			_reload_batch = reload_batch_Wgwpar2parvalue;
        }

        /// <summary>
        /// You can create your own instance
        /// </summary>
        public Wgwpar2parvalue() { InitLazyReaders(); }

        /// <summary>
        /// Internal use only, creates instance and holds native link
        /// </summary>
        /// <param name="nativeObjPtr">Native link to instance</param>
        internal Wgwpar2parvalue(Wgwpar2parvalueSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders();  }
			
        /// <summary>
        /// Internal use only, creates instance and holds native link
        /// </summary>
        /// <param name="original_data">Data to construct the native instance from</param>
        internal Wgwpar2parvalue(ParamListHolder original_data) : this(construct_Wgwpar2parvalue(original_data))
        {
        }

	
		#region Properties 
		internal Wgwpar fkidgwpar
		{
			// The first read calls _fkidgwpar__initor to fetch the link from native code; a value
			// assigned through the setter stays in the LazyEx until save passes it to the saver.
			get { return _fkidgwpar.getValue(_fkidgwpar__initor); }
			set { _fkidgwpar.Value = value; }
		}
		internal static Wgwpar2parvalue[] get_by_fkidgwpar(Wgwpar data)
		{
			// A null data yields ID 0, so the native lookup is asked for records linked to ID 0
			// instead of throwing.
			return WbaseT<Wgwpar2parvalue>.CreateFromIntPtrArray((out int sz) => get_Wgwpar2parvalue_by_fkidgwpar(data?.ID??0, out sz));
		}
		internal Wgwparvalue fkidgwparvalue
		{
			get { return _fkidgwparvalue.getValue(_fkidgwparvalue__initor); }
			set { _fkidgwparvalue.Value = value; }
		}
		internal static Wgwpar2parvalue[] get_by_fkidgwparvalue(Wgwparvalue data)
		{
			// Same null rule as get_by_fkidgwpar: a missing Wgwparvalue is looked up as ID 0.
			return WbaseT<Wgwpar2parvalue>.CreateFromIntPtrArray((out int sz) => get_Wgwpar2parvalue_by_fkidgwparvalue(data?.ID??0, out sz));
		}
		internal int linktype
		{
			// Unlike the two links, linktype has no cache: each get and set crosses into native
			// code, so save and reset never touch it.
			get { return get_Wgwpar2parvalue_linktype(Ptr); }
			set { set_Wgwpar2parvalue_linktype(Ptr, value); }
		}
		internal static Wgwpar2parvalue create_by_linktype(int data)
		{
			var tmp = construct_Wgwpar2parvalue_by_linktype(data);
			// An invalid handle means the native side found no match; remove_active is then called
			// and the method returns null instead of a wrapper.
			if (tmp.IsInvalid)
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			return tmp.IsInvalid ? null : new Wgwpar2parvalue(tmp);
		}
		internal static Wgwpar2parvalue[] get_by_linktype(int data)
		{
			// The integer is passed through unchanged, and CreateFromIntPtrArray turns the
			// returned pointer array and its count into managed instances.
			return WbaseT<Wgwpar2parvalue>.CreateFromIntPtrArray((out int sz) => get_Wgwpar2parvalue_by_linktype(data, out sz));
		}

		// init/save wrapers
		

		private Wgwpar _fkidgwpar__initor()
		{
			var tmp = get_Wgwpar2parvalue_fkidgwpar(Ptr);
			// Same pattern as create_by_linktype: a record with no Wgwpar link gives an invalid
			// handle, and the getter then returns null.
			if (tmp.IsInvalid)
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			return tmp.IsInvalid ? null : new Wgwpar(tmp);
		}
		private void _fkidgwpar__saver(Wgwpar value)
		{
			// Assigning null clears the link by passing InvalidHandleValue, so value is never
			// dereferenced.
			set_Wgwpar2parvalue_fkidgwpar(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}

		private Wgwparvalue _fkidgwparvalue__initor()
		{
			// Reads the Wgwparvalue link from native code for the LazyEx cache; an invalid handle
			// again produces null.
			var tmp = get_Wgwpar2parvalue_fkidgwparvalue(Ptr);
			if (tmp.IsInvalid)
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			return tmp.IsInvalid ? null : new Wgwparvalue(tmp);
		}
		private void _fkidgwparvalue__saver(Wgwparvalue value)
		{
			// A null value is sent as InvalidHandleValue, exactly as in _fkidgwpar__saver.
			set_Wgwpar2parvalue_fkidgwparvalue(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}

		#endregion
		
		// Call before LazyEx calls
		private void InitLazyReaders()
		{
		}

		internal override void save()
		{
			// защита от множественных вызовов save из объявлений
			// объектов. Сейчас достаточно по set-у на каждое LazyEx
			// свойство, но на будущее - прикрываем всю функцию в целом
			// Это процедура делается во всех генерируемых методах save,
			// чтобы не было лишних глубоких вызовов
			bool _update_recursion_protect__so = update_recursion_protect;
			try
			{
				// If an outer save on this instance already set the flag, nothing is written,
				// which stops linked objects from saving each other in a loop.
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;

					// Обновляем все объекты, что нельзя пометить Lazy из за риска рекурсии.
					_fkidgwparvalue.SaveNoReset(_fkidgwparvalue__saver);
					// The Wgwparvalue link is written before the Wgwpar link; SaveNoReset keeps
					// both cached values after writing them.
					_fkidgwpar.SaveNoReset(_fkidgwpar__saver);
				}
			}
			finally
			{
				// Restoring the saved value instead of clearing it leaves an outer call's guard in
				// place, and the finally block runs even when a saver throws.
				update_recursion_protect = _update_recursion_protect__so;
			}
		}

		// Resets all property objaccess objects
		internal override void reset(bool disposeAll = false)
		{
			// защита от множественных вызовов reset из объявлений
			// объектов. Сейчас достаточно по set-у на каждое LazyEx
			// свойство, но на будущее - прикрываем всю функцию в целом
			bool _reset_recursion_protect__so = reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;

					// Both caches are cleared in the same order as in save, and disposeAll is
					// passed to each LazyEx unchanged.
					_fkidgwparvalue.Reset(disposeAll);
					_fkidgwpar.Reset(disposeAll);
				}
			}
			finally
			{
				// As in save, the previous flag value is restored so that a nested reset does not
				// lift the guard of the outer one.
				reset_recursion_protect = _reset_recursion_protect__so;
			}
		}
    }
}
