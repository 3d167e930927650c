/*
 * Maps one native link record that joins a Wdn to a Wqueue and exposes it through the QueueManager
 * interface. The static constructor binds the base class's construct, fetch, save, delete and
 * reload delegates to this type's native entry points, so base-class operations reach the matching
 * native functions. The two link ends are read from the native object through initor callbacks
 * handed to LazyEx fields, and written back only when save() passes the saver callbacks to
 * SaveNoReset. save() and reset() use per-object flags so that a nested call made while one is
 * running does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
	internal class Wqueue2managerdn : WbaseT<Wqueue2managerdn>, QueueManager
	{
		internal LazyEx<Wdn> _fkiddn;
		internal LazyEx<Wqueue> _fkidqueue;

		/// <summary>
		/// Safe handle type returned by the native constructors so this class's native objects are
		/// wrapped in a handle type of their own.
		/// </summary>
		internal class Wqueue2managerdnSafeHandle : WbaseT<Wqueue2managerdn>.TWbaseSafeHandle
		{
			private Wqueue2managerdnSafeHandle() : base() { }
			private Wqueue2managerdnSafeHandle(IntPtr ptr) : base(ptr) { }
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static Wqueue2managerdnSafeHandle construct_Wqueue2managerdn(ParamListHolder original_data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static Wqueue2managerdnSafeHandle construct_Wqueue2managerdn_by_ID(int ID);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr get_Wqueue2managerdn_all(out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static void ReleaseArray_Wqueue2managerdn(IntPtr add);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static void destruct_Wqueue2managerdn(IntPtr obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static int get_Wqueue2managerdn_ID(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static bool save_batch_Wqueue2managerdn(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static bool delete_batch_Wqueue2managerdn(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static bool refresh_Wqueue2managerdn(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static bool reload_Wqueue2managerdn(WbaseSafeHandle obj, int id);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static bool reload_batch_Wqueue2managerdn(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static int get_id_from_batch_Wqueue2managerdn(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static bool reload_Wqueue2managerdn_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		/// <summary>
		/// Runs before any instance or static member is used, so the base class finds its delegates
		/// set before it calls into the native library.
		/// </summary>
		static Wqueue2managerdn()
		{
			_construct = construct_Wqueue2managerdn;
			_construct_by_ID = construct_Wqueue2managerdn_by_ID;
			_get_all = get_Wqueue2managerdn_all;
			_release_ptr_array = ReleaseArray_Wqueue2managerdn;
			_destruct = destruct_Wqueue2managerdn;
			_get_ID = get_Wqueue2managerdn_ID;
			_save_batch = save_batch_Wqueue2managerdn;
			_delete_batch = delete_batch_Wqueue2managerdn;
			_refresh = refresh_Wqueue2managerdn;
			_reload = reload_Wqueue2managerdn;
			_get_id_from_batch = get_id_from_batch_Wqueue2managerdn;
			_reload_from_batch = reload_Wqueue2managerdn_from_batch;
			_reload_batch = reload_batch_Wqueue2managerdn;
		}

		public Wqueue2managerdn()
			: base()
		{
			InitLazyReaders();
		}
		internal Wqueue2managerdn(Wqueue2managerdnSafeHandle nativeObjPtr)
			: base(nativeObjPtr)
		{
			InitLazyReaders();
		}
		/// <summary>
		/// Builds a native object from the given field list and wraps its handle through the
		/// safe-handle constructor.
		/// </summary>
		internal Wqueue2managerdn(ParamListHolder original_data)
			: this(construct_Wqueue2managerdn(original_data)) { }

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static Wdn.WdnSafeHandle get_Wqueue2managerdn_fkiddn(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static void set_Wqueue2managerdn_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr get_Wqueue2managerdn_by_fkiddn(int ID, out int sz);
		internal Wdn fkiddn
		{
			get
			{
				// Passes _fkiddn__initor, which fetches the linked Wdn from the native object; the
				// setter only stores the value in the LazyEx and writes nothing to the native side
				// until save() runs.
				return _fkiddn.getValue(_fkiddn__initor);
			}
			set
			{
				_fkiddn.Value = value;
			}
		}
		internal static Wqueue2managerdn[] get_by_fkiddn(Wdn data)
		{
			return CreateFromIntPtrArray((out int sz) =>
			{
				// A null argument sends ID 0 to the native lookup; the returned pointer array and
				// its size are turned into wrappers by CreateFromIntPtrArray.
				return get_Wqueue2managerdn_by_fkiddn(data?.ID ?? 0, out sz);
			});
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static Wqueue.WqueueSafeHandle get_Wqueue2managerdn_fkidqueue(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static void set_Wqueue2managerdn_fkidqueue(WbaseSafeHandle obj, WbaseSafeHandle data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr get_Wqueue2managerdn_by_fkidqueue(int ID, out int sz);
		internal Wqueue fkidqueue
		{
			get
			{
				// Same read path as fkiddn, with _fkidqueue__initor fetching the linked Wqueue.
				return _fkidqueue.getValue(_fkidqueue__initor);
			}
			set
			{
				_fkidqueue.Value = value;
			}
		}
		internal static Wqueue2managerdn[] get_by_fkidqueue(Wqueue data)
		{
			return CreateFromIntPtrArray((out int sz) =>
			{
				// As in get_by_fkiddn, a null queue is sent as ID 0.
				return get_Wqueue2managerdn_by_fkidqueue(data?.ID ?? 0, out sz);
			});
		}
		private Wdn _fkiddn__initor()
		{
			Wdn.WdnSafeHandle result = get_Wqueue2managerdn_fkiddn(Ptr);

			// An invalid handle means no linked Wdn; remove_active is called before null is
			// returned, and no wrapper is built around the invalid handle.
			if (result.IsInvalid)
				WbaseSafeHandle.remove_active();
			if (result.IsInvalid)
				return null;
			else
				return new Wdn(result);
		}
		private void _fkiddn__saver(Wdn value)
		{
			// A null value is sent as InvalidHandleValue in place of a handle.
			set_Wqueue2managerdn_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}
		private Wqueue _fkidqueue__initor()
		{
			Wqueue.WqueueSafeHandle result = get_Wqueue2managerdn_fkidqueue(Ptr);

			if (result.IsInvalid)
				WbaseSafeHandle.remove_active();
			if (result.IsInvalid)
				return null;
			else
				return new Wqueue(result);
		}
		private void _fkidqueue__saver(Wqueue value)
		{
			set_Wqueue2managerdn_fkidqueue(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}
		private void InitLazyReaders()
		{
		}
		internal override void save()
		{
			// The previous flag value is kept and restored in finally, so only the outermost call
			// writes, and the flag is cleared even if a saver throws.
			bool precursion = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					// The queue link is written before the DN link; SaveNoReset hands any pending
					// value to the saver.
					_fkidqueue.SaveNoReset(_fkidqueue__saver);
					_fkiddn.SaveNoReset(_fkiddn__saver);
				}
			}
			finally { update_recursion_protect = precursion; }
		}
		internal override void reset(bool disposeAll = false)
		{
			// Same guard pattern as save(); disposeAll is passed on to both lazy fields.
			bool precursion = reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					_fkidqueue.Reset(disposeAll);
					_fkiddn.Reset(disposeAll);
				}
			}
			finally { reset_recursion_protect = precursion; }
		}
		internal static Wqueue2managerdn CreateNew(Wdn dn, Wqueue q)
		{
			// The cast selects the ParamListHolder constructor, because a bare null would be
			// ambiguous with the safe-handle constructor; the initializer assignments go through
			// the setters and are written natively only on a later save().
			return new Wqueue2managerdn((ParamListHolder)null)
			{
				fkiddn = dn,
				fkidqueue = q,
			};
		}

		#region QueueManager implementation
		public Queue Queue { get => fkidqueue; }
		/// <summary>
		/// DN builds an entity from the Wdn through Wdn.BuildEntity, while DNRef returns the Wdn
		/// object itself.
		/// </summary>
		public DN DN { get => Wdn.BuildEntity(fkiddn); }
		public DNRef DNRef { get => fkiddn; }

		#endregion
		public override string ToString()
		{
			return $"{base.ToString()}: {(this as QueueManager).Queue} - {(this as QueueManager).DN}";
		}


	}
}
