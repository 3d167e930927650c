/*
 * Wraps a native record that links a Wdn to a Wqueue and carries a login flag, a priority and a
 * skill-group string, reached through P/Invoke calls into tcxpscom_native. The static constructor
 * hands this type's native entry points to the generic base as delegates, so the base's shared
 * create, load, save and delete logic calls the Wqueue2dn functions. The scalar properties read
 * and write native memory on every access. The two foreign-key references are held in LazyEx
 * wrappers that are loaded through an initor and written back only when save() runs their savers.
 * The same data is also exposed through the QueueAgent and IOMSnapshot members at the end.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace SOLLAVEX.Configuration
{
	namespace Interop
	{

		internal class Wqueue2dn : WbaseT<Wqueue2dn>, QueueAgent, IOMSnapshot
		{
			/// <summary>
			/// Link to the Wdn; the fkiddn getter passes _fkiddn__initor to getValue as the loader,
			/// and an assigned value reaches native memory only through _fkiddn__saver during
			/// save().
			/// </summary>
			internal LazyEx<Wdn> _fkiddn;
			/// <summary>
			/// Link to the Wqueue, handled the same way as _fkiddn through _fkidqueue__initor and
			/// _fkidqueue__saver.
			/// </summary>
			internal LazyEx<Wqueue> _fkidqueue;

			#region reader procs import
			/// <summary>
			/// All imports use Cdecl; the functions that return Wqueue2dnSafeHandle or another
			/// SafeHandle type let the marshaller wrap the native pointer in a handle object
			/// instead of exposing a raw IntPtr.
			/// </summary>
			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern Wqueue2dnSafeHandle construct_Wqueue2dn(ParamListHolder original_data);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern Wqueue2dnSafeHandle construct_Wqueue2dn_by_ID(int ID);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wqueue2dn_all(out int sz);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void ReleaseArray_Wqueue2dn(IntPtr add);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void destruct_Wqueue2dn(IntPtr obj);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern int get_Wqueue2dn_ID(WbaseSafeHandle obj);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern bool save_batch_Wqueue2dn(WbaseSafeHandle obj, WbaseSafeHandle updateList);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern bool delete_batch_Wqueue2dn(WbaseSafeHandle obj, WbaseSafeHandle updateList);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern bool refresh_Wqueue2dn(WbaseSafeHandle obj);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern bool reload_Wqueue2dn(WbaseSafeHandle obj, int id);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern bool reload_batch_Wqueue2dn(ParamListHolder.TParamListSafeHandle updateResult);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern int get_id_from_batch_Wqueue2dn(ParamListHolder.TParamListSafeHandle updateResult);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern bool reload_Wqueue2dn_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern Wdn.WdnSafeHandle get_Wqueue2dn_fkiddn(WbaseSafeHandle obj);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wqueue2dn_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wqueue2dn_by_fkiddn(int ID, out int sz);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern Wqueue.WqueueSafeHandle get_Wqueue2dn_fkidqueue(WbaseSafeHandle obj);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wqueue2dn_fkidqueue(WbaseSafeHandle obj, WbaseSafeHandle data);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wqueue2dn_by_fkidqueue(int ID, out int sz);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern int get_Wqueue2dn_is_logged_in(WbaseSafeHandle obj);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wqueue2dn_is_logged_in(WbaseSafeHandle obj, int data);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern Wqueue2dnSafeHandle construct_Wqueue2dn_by_is_logged_in(int search_for);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wqueue2dn_by_is_logged_in(int search_for, out int sz);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern int get_Wqueue2dn_priority(WbaseSafeHandle obj);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern void set_Wqueue2dn_priority(WbaseSafeHandle obj, int data);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern Wqueue2dnSafeHandle construct_Wqueue2dn_by_priority(int search_for);

			[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr get_Wqueue2dn_by_priority(int search_for, out int sz);

			#endregion
			#region statics
            
            /// <summary>
            /// Fills the inherited delegate slots with the native functions above, so calls the
            /// base class makes through these slots reach the Wqueue2dn versions.
            /// </summary>
            static Wqueue2dn()
            {
                _construct = construct_Wqueue2dn;
                _construct_by_ID = construct_Wqueue2dn_by_ID;
                _get_all = get_Wqueue2dn_all;
                _release_ptr_array = ReleaseArray_Wqueue2dn;
                _destruct = destruct_Wqueue2dn;
                _get_ID = get_Wqueue2dn_ID;
                _save_batch = save_batch_Wqueue2dn;
                _delete_batch = delete_batch_Wqueue2dn;
                _refresh = refresh_Wqueue2dn;
                _reload = reload_Wqueue2dn;
                _get_id_from_batch = get_id_from_batch_Wqueue2dn;
                _reload_from_batch = reload_Wqueue2dn_from_batch;
                _reload_batch = reload_batch_Wqueue2dn;
            }

            #endregion
			#region constructors
			
			public Wqueue2dn()
				: base()
			{
				// InitLazyReaders has an empty body, so this call adds no setup beyond the base
				// constructor.
				InitLazyReaders();
			}
			
			internal Wqueue2dn(Wqueue2dnSafeHandle nativeObjPtr)
				: base(nativeObjPtr)
			{
				InitLazyReaders();
			}
            
			/// <summary>
			/// Builds the native object from original_data first and then wraps the returned
			/// handle; CreateNew reaches this overload by passing a null ParamListHolder.
			/// </summary>
			internal Wqueue2dn(ParamListHolder original_data)
				: this(construct_Wqueue2dn(original_data))
			{ }

			#endregion
			#region property fkiddn
			internal Wdn fkiddn
			{
				get { return _fkiddn.getValue(_fkiddn__initor); }
				set { _fkiddn.Value = value; }
			}

			internal static Wqueue2dn[] get_by_fkiddn(Wdn data)
			{
				// A null Wdn is sent as ID 0; the delegate returns the native pointer array and
				// reports its length through sz for CreateFromIntPtrArray to turn into wrappers.
				return CreateFromIntPtrArray(delegate(out int sz) { return get_Wqueue2dn_by_fkiddn(data == null ? 0 : data.ID, out sz); });
			}
			#endregion
			#region property fkidqueue
			internal Wqueue fkidqueue
			{
				get { return _fkidqueue.getValue(_fkidqueue__initor); }
				set { _fkidqueue.Value = value; }
			}

			internal static Wqueue2dn[] get_by_fkidqueue(Wqueue data)
			{
				return CreateFromIntPtrArray(delegate(out int sz) { return get_Wqueue2dn_by_fkidqueue(data == null ? 0 : data.ID, out sz); });
			}
			#endregion
			#region property is_logged_in
			internal Int32 is_logged_in
			{
				get { return get_Wqueue2dn_is_logged_in(Ptr); }
				set { set_Wqueue2dn_is_logged_in(Ptr, value); }
			}
            internal static Wqueue2dn create_by_is_logged_in(Int32 data)
            {
                Wqueue2dnSafeHandle nativeOBJ = construct_Wqueue2dn_by_is_logged_in(data);
                // When the native call returns an invalid handle, remove_active is called and the
                // method returns null instead of wrapping the handle.
                if (nativeOBJ.IsInvalid) TWbaseSafeHandle.remove_active();
                if (nativeOBJ.IsInvalid)
                    return null;

                return new Wqueue2dn(nativeOBJ);
            }
            internal static Wqueue2dn[] get_by_is_logged_in(Int32 data)
            {
                // The cast to Int32 has no effect because data is already Int32.
                return CreateFromIntPtrArray(delegate(out int sz) { return get_Wqueue2dn_by_is_logged_in((Int32)data, out sz); });
            }
			#endregion
			#region property priority
			internal Int32 priority
			{
				get { return get_Wqueue2dn_priority(Ptr); }
				set { set_Wqueue2dn_priority(Ptr, value); }
			}
            internal static Wqueue2dn create_by_priority(Int32 data)
            {
                Wqueue2dnSafeHandle nativeOBJ = construct_Wqueue2dn_by_priority(data);
                // Same invalid-handle path as create_by_is_logged_in: remove_active is called,
                // then null is returned.
                if (nativeOBJ.IsInvalid) TWbaseSafeHandle.remove_active();
                if (nativeOBJ.IsInvalid)
                    return null;

                return new Wqueue2dn(nativeOBJ);
            }
            internal static Wqueue2dn[] get_by_priority(Int32 data)
            {
                return CreateFromIntPtrArray(delegate(out int sz) { return get_Wqueue2dn_by_priority((Int32)data, out sz); });
            }
			#endregion
            #region lazy readers
			private Wdn _fkiddn__initor()
			{
				// Loader for the fkiddn getter; if the native link is an invalid handle,
				// remove_active is called and null is returned, so fkiddn reads as null.
				var nativeObj = get_Wqueue2dn_fkiddn(Ptr);
                if (nativeObj.IsInvalid) WbaseSafeHandle.remove_active();
                if (nativeObj.IsInvalid) return null;
                return new Wdn(nativeObj);
			}

			private void _fkiddn__saver(Wdn value)
			{
				// A null Wdn is passed to native as InvalidHandleValue rather than as a null
				// handle.
				set_Wqueue2dn_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
			}
			private Wqueue _fkidqueue__initor()
			{
				// Loader for the fkidqueue getter, with the same invalid-handle path as
				// _fkiddn__initor.
				var nativeObj = get_Wqueue2dn_fkidqueue(Ptr);
                if (nativeObj.IsInvalid) WbaseSafeHandle.remove_active();
                if (nativeObj.IsInvalid) return null;
                return new Wqueue(nativeObj);
			}

			private void _fkidqueue__saver(Wqueue value)
			{
				// As with _fkiddn__saver, a null queue is sent as InvalidHandleValue.
				set_Wqueue2dn_fkidqueue(Ptr, value == null ? InvalidHandleValue : value.Ptr);
			}
            private void InitLazyReaders()
            {
            }
            #endregion
            #region save/reset
            internal override void save()
            {
                // The prior flag value is kept and restored in finally. The first call sees false,
                // sets the flag to true and saves both links; a nested save() during SaveNoReset
                // sees true and skips; the finally block then restores false.
                var tmp = update_recursion_protect;
                try
                {
                    if (!update_recursion_protect)
                    {
                        update_recursion_protect = true;
                        // The queue link is written before the DN link.
                        _fkidqueue.SaveNoReset(_fkidqueue__saver);
                        _fkiddn.SaveNoReset(_fkiddn__saver);
                    }
                }
                finally { update_recursion_protect = tmp; }

            }
            internal override void reset(bool disposeAll = false)
            {
                // Same guard pattern as save(), using a separate flag, so a reset can run while a
                // save is in progress.
                var tmp = reset_recursion_protect;
                try
                {
                    if (!reset_recursion_protect)
                    {
                        reset_recursion_protect = true;
                        _fkidqueue.Reset(disposeAll);
                        _fkiddn.Reset(disposeAll);
                    }
                }
                finally { reset_recursion_protect = tmp; }
            }
			#endregion

			internal static Wqueue2dn CreateNew(Wdn dn, Wqueue grp, QueueStatusType initialStatus)
			{
				// The null cast picks the ParamListHolder constructor over the SafeHandle one. The
				// two links go into the lazy wrappers and need save() to reach native memory,
				// while is_logged_in is written to native memory right away. This stores the
				// enum's numeric value directly, whereas the QueueStatus setter stores only 1 or
				// 0.
				return new Wqueue2dn((ParamListHolder)null) { fkiddn = dn, fkidqueue = grp, is_logged_in = (int)initialStatus };
			}

			#region QueueAgent Members

			public Queue Queue{get{ return this.fkidqueue; }}
			/// <summary>
			/// Each read goes through the fkiddn lazy getter and builds a new DN entity from the
			/// result with Wdn.BuildEntity.
			/// </summary>
			public DN DN { get { return Wdn.BuildEntity(this.fkiddn); } }
			public QueueStatusType QueueStatus
			{
				get
				{
					// Only 0 maps to LoggedOut; any other stored value, such as 2, reads as
					// LoggedIn.
					if(this.is_logged_in == 0) return QueueStatusType.LoggedOut;
					return QueueStatusType.LoggedIn;
				}

				set
				{
					// LoggedIn stores 1, and every other status value stores 0.
					this.is_logged_in = (value == QueueStatusType.LoggedIn) ? 1 : 0;
				}
			}


			override public string ToString()
			{
				// Reading Queue and DN here triggers both lazy loaders, and DN builds a new entity
				// on each call.
				return string.Format("{0}: {1} - {2}", base.ToString(), this.Queue, this.DN);
			}

			#endregion

			#region IOMSnapshot Members

			public string SkillGroup
			{
				get
				{
					// The skill group is not a native column; it is kept as a free string under
					// the key "pv_skillgroup" through ParamListHolder.
					return ParamListHolder.GetFreeString<Wqueue2dn>(this, "pv_skillgroup");
				}
				set
				{
					// A null value is stored as an empty string.
					ParamListHolder.SetFreeString<Wqueue2dn>(this, "pv_skillgroup", value ?? "");
				}
			}

			#endregion

			#region DNQueueRef Members

			public DNRef DNRef
			{
				// Returns the lazily loaded Wdn itself, whereas the DN property builds a separate
				// entity from it.
				get { return this.fkiddn; }
			}

			#endregion
			#region IOMSnapshot members
			/// <summary>
			/// Read-only view that reads the native priority value on each call.
			/// </summary>
			public int Priority { get { return this.priority; } }
			#endregion

			/// <summary>
			/// Typed handle for this record; the interop marshaller can create it through its
			/// private constructors when a native call returns Wqueue2dnSafeHandle.
			/// </summary>
			internal class Wqueue2dnSafeHandle : TWbaseSafeHandle
			{
				private Wqueue2dnSafeHandle()
				{
				}

				private Wqueue2dnSafeHandle(IntPtr ptr)
					: base(ptr)
				{
				}
			}
		}
	}
}
