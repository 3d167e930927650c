/*
 * Binds one kind of audio feed content record in the native configuration library to a managed
 * object. The static constructor copies this type's native entry points into the generic base's
 * delegate slots, so that loading by ID, listing, batch saving and reloading in WbaseT reach these
 * functions. The name is read and written straight through the native handle. The linked audio
 * feed is cached in a lazy holder and written back only when save runs. save and reset use the
 * base's recursion flags so that a cycle of linked objects cannot re-enter them.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
	internal class Waudiofeedcontent : WbaseT<Waudiofeedcontent>
	{
		/// <summary>
		/// Holds the linked audio feed once loaded, plus any value assigned since then. The getter
		/// fills it through _fkidaudiofeed__initor, and save writes a pending value through
		/// _fkidaudiofeed__saver.
		/// </summary>
		internal LazyEx<Waudiofeed> _fkidaudiofeed;

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Waudiofeedcontent")]
		private static extern WaudiofeedcontentSafeHandle construct_Waudiofeedcontent(ParamListHolder original_data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Waudiofeedcontent_by_ID")]
		private static extern WaudiofeedcontentSafeHandle construct_Waudiofeedcontent_by_ID(int ID);

		/// <summary>
		/// Returns a native array of object pointers and puts its length in sz.
		/// CreateFromIntPtrArray wraps each pointer and then hands the array to
		/// ReleaseArray_Waudiofeedcontent.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Waudiofeedcontent_all")]
		private static extern IntPtr get_Waudiofeedcontent_all(out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReleaseArray_Waudiofeedcontent")]
		private static extern void ReleaseArray_Waudiofeedcontent(IntPtr add);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "destruct_Waudiofeedcontent")]
		private static extern void destruct_Waudiofeedcontent(IntPtr obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Waudiofeedcontent_ID")]
		private static extern int get_Waudiofeedcontent_ID(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "save_batch_Waudiofeedcontent")]
		private static extern bool save_batch_Waudiofeedcontent(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "delete_batch_Waudiofeedcontent")]
		private static extern bool delete_batch_Waudiofeedcontent(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "refresh_Waudiofeedcontent")]
		private static extern bool refresh_Waudiofeedcontent(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_Waudiofeedcontent")]
		private static extern bool reload_Waudiofeedcontent(WbaseSafeHandle obj, int id);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_batch_Waudiofeedcontent")]
		private static extern bool reload_batch_Waudiofeedcontent(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_id_from_batch_Waudiofeedcontent")]
		private static extern int get_id_from_batch_Waudiofeedcontent(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_Waudiofeedcontent_from_batch")]
		private static extern bool reload_Waudiofeedcontent_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Waudiofeedcontent_fkidaudiofeed")]
		private static extern Waudiofeed.WaudiofeedSafeHandle get_Waudiofeedcontent_fkidaudiofeed(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Waudiofeedcontent_fkidaudiofeed")]
		private static extern void set_Waudiofeedcontent_fkidaudiofeed(WbaseSafeHandle obj, WbaseSafeHandle data);

		/// <summary>
		/// Lists the records linked to the audio feed with the given ID, in the same pointer-array
		/// form as get_Waudiofeedcontent_all.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Waudiofeedcontent_by_fkidaudiofeed")]
		private static extern IntPtr get_Waudiofeedcontent_by_fkidaudiofeed(int ID, out int sz);

		/// <summary>
		/// Yields a UTF-8 buffer and puts its byte count in sz; the thename getter converts it with
		/// fromUTF8.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Waudiofeedcontent_thename")]
		private static extern IntPtr get_Waudiofeedcontent_thename(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Waudiofeedcontent_thename")]
		private static extern void set_Waudiofeedcontent_thename(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Waudiofeedcontent_by_thename")]
		private static extern WaudiofeedcontentSafeHandle construct_Waudiofeedcontent_by_thename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Waudiofeedcontent_by_thename")]
		private static extern IntPtr get_Waudiofeedcontent_by_thename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		/// <summary>
		/// The delegate slots live on the closed type WbaseT&lt;Waudiofeedcontent&gt;, so each
		/// concrete class fills its own set. When _construct is still null, WbaseT.verify
		/// constructs a T, which forces this constructor to run before any static base method uses
		/// the slots. _concrete_safe_handle keeps the base default, so objects built from pointer
		/// arrays hold a TWbaseSafeHandle rather than a WaudiofeedcontentSafeHandle.
		/// </summary>
		static Waudiofeedcontent()
		{
			Waudiofeedcontent._construct = new __construct(Waudiofeedcontent.construct_Waudiofeedcontent);
			Waudiofeedcontent._construct_by_ID = new __construct_by_ID(Waudiofeedcontent.construct_Waudiofeedcontent_by_ID);
			Waudiofeedcontent._get_all = new __get_array(Waudiofeedcontent.get_Waudiofeedcontent_all);
			Waudiofeedcontent._release_ptr_array = new __release_ptr_array(Waudiofeedcontent.ReleaseArray_Waudiofeedcontent);
			Waudiofeedcontent._destruct = new __destruct(Waudiofeedcontent.destruct_Waudiofeedcontent);
			Waudiofeedcontent._get_ID = new __get_ID(Waudiofeedcontent.get_Waudiofeedcontent_ID);
			Waudiofeedcontent._save_batch = new __save_batch(Waudiofeedcontent.save_batch_Waudiofeedcontent);
			Waudiofeedcontent._delete_batch = new __delete_batch(Waudiofeedcontent.delete_batch_Waudiofeedcontent);
			Waudiofeedcontent._refresh = new __refresh(Waudiofeedcontent.refresh_Waudiofeedcontent);
			Waudiofeedcontent._reload = new __reload(Waudiofeedcontent.reload_Waudiofeedcontent);
			Waudiofeedcontent._get_id_from_batch = new __get_id_from_batch(Waudiofeedcontent.get_id_from_batch_Waudiofeedcontent);
			Waudiofeedcontent._reload_from_batch = new __reload_from_batch(Waudiofeedcontent.reload_Waudiofeedcontent_from_batch);
			Waudiofeedcontent._reload_batch = new __reload_batch(Waudiofeedcontent.reload_batch_Waudiofeedcontent);
		}

		public Waudiofeedcontent() : base() { InitLazyReaders(); }
		internal Waudiofeedcontent(WaudiofeedcontentSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }

		/// <summary>
		/// Creates a new native record from the given parameter list and wraps the handle it
		/// returns.
		/// </summary>
		internal Waudiofeedcontent(ParamListHolder original_data) : this(construct_Waudiofeedcontent(original_data)) { }

		/// <summary>
		/// Gives the marshaller a concrete handle type for the native calls above. Its
		/// parameterless constructor goes through TWbaseSafeHandle, which adds to the active-handle
		/// count even when the returned pointer turns out to be null.
		/// </summary>
		internal class WaudiofeedcontentSafeHandle : TWbaseSafeHandle
		{
			private WaudiofeedcontentSafeHandle() : base() { }
			private WaudiofeedcontentSafeHandle(IntPtr ptr) : base(ptr) { }
		}

		internal Waudiofeed fkidaudiofeed
		{
			get
			{
				return _fkidaudiofeed.getValue(new LazyEx<Waudiofeed>.Initializer(this._fkidaudiofeed__initor));
			}
			set
			{
				// Makes no native call. The new feed reaches the native record only when save
				// passes it to _fkidaudiofeed__saver.
				_fkidaudiofeed.Value = value;
			}
		}

		internal static Waudiofeedcontent[] get_by_fkidaudiofeed(Waudiofeed data)
		{
			// A null feed is sent as ID 0.
			return CreateFromIntPtrArray((out int sz) => get_Waudiofeedcontent_by_fkidaudiofeed(data?.ID ?? 0, out sz));
		}

		internal string thename
		{
			get
			{
				int sz;
				// Reads from native code on every access; unlike fkidaudiofeed, nothing is cached
				// here.
				return get_Waudiofeedcontent_thename(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				// Written to the native record at once, marshalled as UTF-8.
				set_Waudiofeedcontent_thename(Ptr, value);
			}
		}

		internal static Waudiofeedcontent create_by_thename(string data)
		{
			var obj = construct_Waudiofeedcontent_by_thename(data);
			// The marshalled handle was already counted as active, and an invalid handle is never
			// released. The count is therefore taken back here before null is returned when no
			// record has that name.
			if (obj.IsInvalid) { WbaseSafeHandle.remove_active(); }
			if (obj.IsInvalid) { return null; }
			return new Waudiofeedcontent(obj);
		}

		internal static Waudiofeedcontent[] get_by_thename(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Waudiofeedcontent_by_thename(data, out sz));
		}

		private Waudiofeed _fkidaudiofeed__initor()
		{
			var ptr = get_Waudiofeedcontent_fkidaudiofeed(Ptr);
			// Applies the same count correction as create_by_thename; a record with no linked feed
			// yields null.
			if (ptr.IsInvalid) { WbaseSafeHandle.remove_active(); }
			if (ptr.IsInvalid) { return null; }
			return new Waudiofeed(ptr);
		}

		private void _fkidaudiofeed__saver(Waudiofeed value)
		{
			// A null feed is sent as the shared zero-valued InvalidHandleValue, so native code
			// receives a null pointer.
			set_Waudiofeedcontent_fkidaudiofeed(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private void InitLazyReaders()
		{
		}

		internal override void save()
		{
			// The old flag is kept and restored in finally. A nested call made during the save
			// sees true and returns at once, and the outermost call leaves the flag as it found
			// it, even if the saver throws.
			var __local_update_recursion_protect = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					// Writes the pending feed, if any, through _fkidaudiofeed__saver.
					_fkidaudiofeed.SaveNoReset(this._fkidaudiofeed__saver);
				}
			}
			finally { update_recursion_protect = __local_update_recursion_protect; }
		}

		internal override void reset(bool disposeAll = false)
		{
			var __local_reset_recursion_protect = reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					// Forwards disposeAll, which WbaseT.Dispose passes as true.
					_fkidaudiofeed.Reset(disposeAll);
				}
			}
			finally { reset_recursion_protect = __local_reset_recursion_protect; }
		}
	}
}
