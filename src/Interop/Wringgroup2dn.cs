/*
 * Binds a native record holding a ring group link, a Wdn link and an integer priority to a managed
 * object built on WbaseT. The static constructor hands native create, load-by-ID, save, delete and
 * reload entry points to the base, so shared code drives them. The two links live in LazyEx
 * fields. They are fetched through initor methods and written back by save through saver methods.
 * Priority crosses to native on every get and set. Static finders turn native arrays into managed
 * objects through CreateFromIntPtrArray. Save and reset each return without doing anything while
 * their guard flag is already set.
 */
using System;
using System.Runtime.InteropServices;

// ReSharper disable once CheckNamespace
namespace SOLLAVEX.Configuration.Interop {
	internal class Wringgroup2dn : WbaseT<Wringgroup2dn> {
		#region Operators
		#endregion Operators

		/// <summary>
		/// Link to the Wdn record. Reads go through getValue with _fkiddn__initor, assignments set
		/// Value, and save writes it back through _fkiddn__saver.
		/// </summary>
		internal LazyEx<Wdn> _fkiddn;
		/// <summary>
		/// Ring group link, handled the same way as _fkiddn with its own initor and saver.
		/// </summary>
		internal LazyEx<Wringgroup> _fkidringgroup;

		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		private static extern Wringgroup2dnSafeHandle construct_Wringgroup2dn(ParamListHolder original_data);
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		private static extern Wringgroup2dnSafeHandle construct_Wringgroup2dn_by_ID(int ID);
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup2dn_all(out int sz);
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wringgroup2dn(IntPtr add);
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		private static extern void destruct_Wringgroup2dn(IntPtr obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wringgroup2dn_ID(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wringgroup2dn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wringgroup2dn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wringgroup2dn(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		private static extern bool reload_Wringgroup2dn(Wbase.WbaseSafeHandle obj, int id);
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wringgroup2dn(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wringgroup2dn(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		private static extern bool reload_Wringgroup2dn_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wringgroup2dn_fkiddn(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wringgroup2dn_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup2dn_by_fkiddn(int ID, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wringgroup.WringgroupSafeHandle get_Wringgroup2dn_fkidringgroup(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wringgroup2dn_fkidringgroup(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup2dn_by_fkidringgroup(int ID, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wringgroup2dn_priority(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wringgroup2dn_priority(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wringgroup2dnSafeHandle construct_Wringgroup2dn_by_priority(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wringgroup2dn_by_priority(int search_for, out int sz);
		/// <summary>
		/// Typed handle, so native functions can return this record directly. P/Invoke creates
		/// SafeHandle results through the parameterless constructor, which may be private.
		/// </summary>
		internal class Wringgroup2dnSafeHandle : TWbaseSafeHandle {
			private Wringgroup2dnSafeHandle() : base() { }
			private Wringgroup2dnSafeHandle(IntPtr ptr) : base(ptr) { }
		}
		/// <summary>
		/// Fills the base's delegate slots with this type's native functions, so the shared WbaseT
		/// code calls the right entry points. A static constructor runs before the first instance
		/// is made or any static member of the class is used.
		/// </summary>
		static Wringgroup2dn() {
			_construct = construct_Wringgroup2dn;
			_construct_by_ID = construct_Wringgroup2dn_by_ID;
			_get_all = get_Wringgroup2dn_all;
			_release_ptr_array = ReleaseArray_Wringgroup2dn;
			_destruct = destruct_Wringgroup2dn;
			_get_ID = get_Wringgroup2dn_ID;
			_save_batch = save_batch_Wringgroup2dn;
			_delete_batch = delete_batch_Wringgroup2dn;
			_refresh = refresh_Wringgroup2dn;
			_reload = reload_Wringgroup2dn;
			_get_id_from_batch = get_id_from_batch_Wringgroup2dn;
			_reload_from_batch = reload_Wringgroup2dn_from_batch;
			_reload_batch = reload_batch_Wringgroup2dn;
		}
		public Wringgroup2dn() {
			InitLazyReaders();
		}
		internal Wringgroup2dn(Wringgroup2dnSafeHandle nativeObjPtr) : base(nativeObjPtr) => InitLazyReaders();
		/// <summary>
		/// Builds the native record from the parameter list first, then wraps the returned handle
		/// through the handle constructor.
		/// </summary>
		internal Wringgroup2dn(ParamListHolder original_data) : this(construct_Wringgroup2dn(original_data)) { }
		internal Wdn fkiddn {
			get => _fkiddn.getValue(_fkiddn__initor);
			set => _fkiddn.Value = value;
		}
		/// <summary>
		/// Asks native for the linked Wdn. An invalid handle means there is no link, so
		/// remove_active is called and null is returned instead of a wrapper.
		/// </summary>
		private Wdn _fkiddn__initor() {
			var tmpPtr = get_Wringgroup2dn_fkiddn(Ptr);
			if(tmpPtr.IsInvalid) WbaseSafeHandle.remove_active();
			return tmpPtr.IsInvalid ? null : new Wdn(tmpPtr);
		}
		/// <summary>
		/// Null clears the link by passing InvalidHandleValue; otherwise the Wdn's own handle is
		/// passed.
		/// </summary>
		private void _fkiddn__saver(Wdn value) => set_Wringgroup2dn_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		/// <summary>
		/// A null Wdn is sent to native as ID 0.
		/// </summary>
		internal static Wringgroup2dn[] get_by_fkiddn(Wdn data) => CreateFromIntPtrArray((out int sz) => get_Wringgroup2dn_by_fkiddn(data?.ID ?? 0, out sz));
		internal Wringgroup fkidringgroup {
			get => _fkidringgroup.getValue(_fkidringgroup__initor);
			set => _fkidringgroup.Value = value;
		}
		private Wringgroup _fkidringgroup__initor() {
			var tmpPtr = get_Wringgroup2dn_fkidringgroup(Ptr);
			if(tmpPtr.IsInvalid) WbaseSafeHandle.remove_active();
			return tmpPtr.IsInvalid ? null : new Wringgroup(tmpPtr);
		}
		private void _fkidringgroup__saver(Wringgroup value) => set_Wringgroup2dn_fkidringgroup(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		/// <summary>
		/// Same pattern as get_by_fkiddn: a null ring group is sent as ID 0.
		/// </summary>
		internal static Wringgroup2dn[] get_by_fkidringgroup(Wringgroup data) => CreateFromIntPtrArray((out int sz) => get_Wringgroup2dn_by_fkidringgroup(data?.ID ?? 0, out sz));
		/// <summary>
		/// Not cached. Every get and set crosses to native at once, so save and reset never touch
		/// it.
		/// </summary>
		internal int priority {
			get => get_Wringgroup2dn_priority(Ptr);
			set => set_Wringgroup2dn_priority(Ptr, value);
		}
		/// <summary>
		/// Returns null when native yields an invalid handle, calling remove_active first, the same
		/// way as the link initors.
		/// </summary>
		internal static Wringgroup2dn create_by_priority(int data) {
			var nativeObjPtr = construct_Wringgroup2dn_by_priority(data);
			if(nativeObjPtr.IsInvalid) WbaseSafeHandle.remove_active();
			return nativeObjPtr.IsInvalid ? null : new Wringgroup2dn(nativeObjPtr);
		}
		internal static Wringgroup2dn[] get_by_priority(int data) => CreateFromIntPtrArray((out int sz) => get_Wringgroup2dn_by_priority(data, out sz));
		/// <summary>
		/// The flag stops re-entry: if a save is already in progress, the call does nothing.
		/// Otherwise the ring group link is written before the Wdn link. The finally block restores
		/// the flag's earlier value even if a native call throws.
		/// </summary>
		internal override void save() {
			bool original_update_state = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					_fkidringgroup.SaveNoReset(_fkidringgroup__saver);
					_fkiddn.SaveNoReset(_fkiddn__saver);
				}
			}
			finally
			{
				update_recursion_protect = original_update_state;
			}
		}
		/// <summary>
		/// Uses the same guard as save and passes disposeAll to both lazy links, ring group first.
		/// </summary>
		internal override void reset(bool disposeAll = false) {
			bool original_reset_state = reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					_fkidringgroup.Reset(disposeAll);
					_fkiddn.Reset(disposeAll);
				}
			}
			finally
			{
				reset_recursion_protect = original_reset_state;
			}
		}
		#region InitLazy
		private void InitLazyReaders() {
		}
		#endregion InitLazy
	}
}
