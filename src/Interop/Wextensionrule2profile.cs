/*
 * Wraps one native link record that ties a call-forwarding rule to a forwarding profile with an
 * integer priority. The static constructor stores this record's native entry points in inherited
 * delegate fields of WbaseT. Each of the two linked objects sits in a lazy holder: its getter
 * passes an initor method that fetches the object from the native record, and save pushes held
 * values back through the saver methods. Priority instead goes straight to native code on every
 * read and write. The static lookups by rule, profile or priority turn a native pointer array into
 * wrapper objects.
 */
using System;
using System.Runtime.InteropServices;
namespace SOLLAVEX.Configuration.Interop
{
	#region отношение 2 сущностей "много ко многим"
	/// <summary>
	/// Cоответствие профиля DND и целей форварда правилу 
	/// </summary>
	internal class Wextensionrule2profile : WbaseT<Wextensionrule2profile>
	{
		/// <summary>
		/// Typed handle that the interop marshaller creates for every native call in this class
		/// that returns a Wextensionrule2profile object.
		/// </summary>
		internal class Wextensionrule2profileSafeHandle : TWbaseSafeHandle
		{
			/// <summary>
			/// The parameterless constructor, even though it is private, is what lets P/Invoke
			/// build this handle type as a return value.
			/// </summary>
			private Wextensionrule2profileSafeHandle() { }
			private Wextensionrule2profileSafeHandle(IntPtr ptr) : base(ptr) { }
		}

		#region import functions from dll
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wextensionrule2profile", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wextensionrule2profileSafeHandle construct_Wextensionrule2profile(ParamListHolder original_data);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wextensionrule2profile_by_ID", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wextensionrule2profileSafeHandle construct_Wextensionrule2profile_by_ID(Int32 ID);
		/// <summary>
		/// Returns a pointer to a native array of records and writes its element count into sz; the
		/// array is given back through ReleaseArray_Wextensionrule2profile.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wextensionrule2profile_all", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionrule2profile_all(out Int32 sz);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "ReleaseArray_Wextensionrule2profile", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wextensionrule2profile(IntPtr add);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "destruct_Wextensionrule2profile", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wextensionrule2profile(IntPtr obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wextensionrule2profile_ID", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 get_Wextensionrule2profile_ID(WbaseSafeHandle obj);
		/// <summary>
		/// The batch calls take the record plus a second handle that collects pending changes, and
		/// report success as a Boolean.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "save_batch_Wextensionrule2profile", CallingConvention = CallingConvention.Cdecl)]
		private static extern Boolean save_batch_Wextensionrule2profile(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "delete_batch_Wextensionrule2profile", CallingConvention = CallingConvention.Cdecl)]
		private static extern Boolean delete_batch_Wextensionrule2profile(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "refresh_Wextensionrule2profile", CallingConvention = CallingConvention.Cdecl)]
		private static extern Boolean refresh_Wextensionrule2profile(WbaseSafeHandle obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "reload_Wextensionrule2profile", CallingConvention = CallingConvention.Cdecl)]
		private static extern Boolean reload_Wextensionrule2profile(WbaseSafeHandle obj, Int32 id);
		/// <summary>
		/// These three calls work on a ParamListHolder result list: reload everything from it, read
		/// one ID out of it, or reload one record from it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "reload_batch_Wextensionrule2profile", CallingConvention = CallingConvention.Cdecl)]
		private static extern Boolean reload_batch_Wextensionrule2profile(ParamListHolder.TParamListSafeHandle updateResult);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_id_from_batch_Wextensionrule2profile", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 get_id_from_batch_Wextensionrule2profile(ParamListHolder.TParamListSafeHandle updateResult);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "reload_Wextensionrule2profile_from_batch", CallingConvention = CallingConvention.Cdecl)]
		private static extern Boolean reload_Wextensionrule2profile_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		
		#region отношения вида "многие к одному" или "один ко многим"
		/// <summary>
		/// The getter returns a typed handle for the linked rule, while the setter accepts any
		/// WbaseSafeHandle, which lets the saver pass InvalidHandleValue.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wextensionrule2profile_fkidextensionforward", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wextensionforward.WextensionforwardSafeHandle  get_Wextensionrule2profile_fkidextensionforward(WbaseSafeHandle obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wextensionrule2profile_fkidextensionforward", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextensionrule2profile_fkidextensionforward(WbaseSafeHandle obj, WbaseSafeHandle data);

		/// <summary>
		/// Finds every link whose rule has the given ID and returns a pointer array with its count
		/// in sz.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wextensionrule2profile_by_fkidextensionforward", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionrule2profile_by_fkidextensionforward(Int32 ID, out Int32 sz);
		
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wextensionrule2profile_fkidfwdprofile", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wfwdprofile.WfwdprofileSafeHandle  get_Wextensionrule2profile_fkidfwdprofile(WbaseSafeHandle obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wextensionrule2profile_fkidfwdprofile", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextensionrule2profile_fkidfwdprofile(WbaseSafeHandle obj, WbaseSafeHandle data);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wextensionrule2profile_by_fkidfwdprofile", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionrule2profile_by_fkidfwdprofile(Int32 ID, out Int32 sz);
		
		#endregion
		#region priority field
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wextensionrule2profile_priority", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wextensionrule2profile_priority(WbaseSafeHandle obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wextensionrule2profile_priority", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextensionrule2profile_priority(WbaseSafeHandle obj, int data);
		
		/// <summary>
		/// Builds a single native record matched by priority; get_by_priority below returns all
		/// matches instead.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wextensionrule2profile_by_priority", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wextensionrule2profileSafeHandle construct_Wextensionrule2profile_by_priority(int search_for);
		
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wextensionrule2profile_by_priority", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextensionrule2profile_by_priority(int search_for, out Int32 sz);
		#endregion
		#endregion
		/// <summary>
		/// Copies the native functions into the base-class delegate fields once per type, before
		/// any instance or static member of this class is used.
		/// </summary>
		static Wextensionrule2profile()
		{
			_construct = construct_Wextensionrule2profile;
			_construct_by_ID = construct_Wextensionrule2profile_by_ID;
			_get_all = get_Wextensionrule2profile_all;
			_release_ptr_array = ReleaseArray_Wextensionrule2profile;
			_destruct = destruct_Wextensionrule2profile;
			_get_ID = get_Wextensionrule2profile_ID;
			_save_batch = save_batch_Wextensionrule2profile;
			_delete_batch = delete_batch_Wextensionrule2profile;
			_refresh = refresh_Wextensionrule2profile;
			_reload = reload_Wextensionrule2profile;
			_get_id_from_batch = get_id_from_batch_Wextensionrule2profile;
			_reload_from_batch = reload_Wextensionrule2profile_from_batch;
			_reload_batch = reload_batch_Wextensionrule2profile;
		}
		
		public Wextensionrule2profile() :  base() 
		{
			InitLazyReaders();
		}
		/// <summary>
		/// Wraps a handle that already exists; create_by_priority and the ParamListHolder
		/// constructor both end up here.
		/// </summary>
		internal Wextensionrule2profile(Wextensionrule2profileSafeHandle nativeObjPtr) :  base(nativeObjPtr)
		{
			InitLazyReaders();
		}

		/// <summary>
		/// Creates a native record from the given parameter list, then takes the same path as the
		/// handle constructor.
		/// </summary>
		internal Wextensionrule2profile(ParamListHolder original_data) :  this(construct_Wextensionrule2profile(original_data))
		{
		}
		/// <summary>
		/// Holds the linked rule; it is filled on first read and written back only when save runs.
		/// </summary>
		internal LazyEx<Wextensionforward> _fkidextensionforward;
		internal Wextensionforward fkidextensionforward 
		{
			get
			{
				return _fkidextensionforward.getValue(this._fkidextensionforward__initor);
			}
			set
			{
				_fkidextensionforward.Value = value;
			} 
		}
		/// <summary>
		/// A null argument searches with ID 0 instead of throwing:
		/// get_by_fkidextensionforward(null) calls the native lookup with ID 0.
		/// CreateFromIntPtrArray receives the call as a delegate and gets the count through its out
		/// parameter.
		/// </summary>
		internal static Wextensionrule2profile[] get_by_fkidextensionforward(Wextensionforward data)
		{
			return CreateFromIntPtrArray((out Int32 sz) => get_Wextensionrule2profile_by_fkidextensionforward(data?.ID ?? 0, out sz));
		}
		internal LazyEx<Wfwdprofile> _fkidfwdprofile;
		internal Wfwdprofile fkidfwdprofile 
		{
			get
			{
				return _fkidfwdprofile.getValue(this._fkidfwdprofile__initor);
			}
			set
			{
				_fkidfwdprofile.Value = value;
			} 
		}
		internal static Wextensionrule2profile[] get_by_fkidfwdprofile(Wfwdprofile data)
		{
			return CreateFromIntPtrArray((out Int32 sz) => get_Wextensionrule2profile_by_fkidfwdprofile(data?.ID ?? 0, out sz));
		}

		/// <summary>
		/// Unlike the two links, priority is not cached: every get and set goes straight to the
		/// native object, and save and reset leave it untouched.
		/// </summary>
		internal int priority
		{
			get 
			{
				return get_Wextensionrule2profile_priority(this.Ptr);
			}
			set
			{
				set_Wextensionrule2profile_priority(this.Ptr, value);
			}
		}
		
		/// <summary>
		/// Returns null when the native call yields an invalid handle, so callers must check the
		/// result.
		/// </summary>
		internal static Wextensionrule2profile create_by_priority(int data)
		{
			Wextensionrule2profileSafeHandle native = construct_Wextensionrule2profile_by_priority(data);
			// On an invalid handle, WbaseSafeHandle.remove_active is called before returning,
			// which keeps that call on the failure path only.
			if(native.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if(native.IsInvalid)
				return null;
			return new Wextensionrule2profile(native);
		}
		/// <summary>
		/// Wraps every record with the given priority; the array comes from the native lookup
		/// through CreateFromIntPtrArray.
		/// </summary>
		internal static Wextensionrule2profile[] get_by_priority(int data)
		{
			return CreateFromIntPtrArray((out Int32 sz) => get_Wextensionrule2profile_by_priority(data, out sz));
		}

		#region init lazy readers
		/// <summary>
		/// Called by the lazy getter on first access: an invalid native handle gives null, so a
		/// record with no linked rule reads as null rather than throwing.
		/// </summary>
		private Wextensionforward _fkidextensionforward__initor()
		{
			Wextensionforward.WextensionforwardSafeHandle native = get_Wextensionrule2profile_fkidextensionforward(this.Ptr);
			if(native.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if(native.IsInvalid)
				return null;
			return new Wextensionforward(native);
		}
		/// <summary>
		/// Writing null sends InvalidHandleValue, so assigning null and saving clears the native
		/// link rather than skipping the update.
		/// </summary>
		private void _fkidextensionforward__saver(Wextensionforward value)
		{
			set_Wextensionrule2profile_fkidextensionforward(this.Ptr,value == null ? InvalidHandleValue : value.Ptr);
		}
		private Wfwdprofile _fkidfwdprofile__initor()
		{
			Wfwdprofile.WfwdprofileSafeHandle native = get_Wextensionrule2profile_fkidfwdprofile(this.Ptr);
			if(native.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if(native.IsInvalid)
				return null;
			return new Wfwdprofile(native);
		}
		private void _fkidfwdprofile__saver(Wfwdprofile value)
		{
			set_Wextensionrule2profile_fkidfwdprofile(this.Ptr,value == null ? InvalidHandleValue : value.Ptr);
		}
		private void InitLazyReaders()
		{
		}
		#endregion
		/// <summary>
		/// Writes both held links to the native object, the profile first and the rule second,
		/// while guarding against re-entry.
		/// </summary>
		internal override void save()
		{
			// The previous flag value is kept so the finally block puts it back rather than
			// forcing false, which leaves an enclosing save call still guarded.
			var restorer = this.update_recursion_protect;
			try {
				// A nested save that arrives while the flag is set does nothing, which stops a
				// cycle of linked objects from saving each other endlessly.
				if(!this.update_recursion_protect)
				{
					this.update_recursion_protect = true;
					// SaveNoReset passes each held value to its saver and, going by its name, does
					// not reset the holder afterwards.
					_fkidfwdprofile.SaveNoReset(this._fkidfwdprofile__saver);
					_fkidextensionforward.SaveNoReset(this._fkidextensionforward__saver);
				}
			} 
			finally{
				// Runs even when a saver throws, so an exception does not leave the flag set and
				// block later saves.
				this.update_recursion_protect = restorer;
			}//try
		}
		/// <summary>
		/// Resets both lazy holders, passing disposeAll on to each, and uses its own flag so that a
		/// nested reset returns at once.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			var restorer = this.reset_recursion_protect;
			try {
				if(!this.reset_recursion_protect)
				{
					this.reset_recursion_protect = true;
					_fkidfwdprofile.Reset(disposeAll);
					_fkidextensionforward.Reset(disposeAll);
				}
			} 
			finally{
				this.reset_recursion_protect = restorer;
			}//try
		}
	}
	#endregion
}
