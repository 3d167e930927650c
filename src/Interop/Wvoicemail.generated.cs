/*
 * Wraps one voicemail record held by a native library. Its columns are exposed as properties and
 * its lookups as static methods. Most columns map to four native functions: a getter and a setter
 * on the record handle, a constructor that looks up one record by a value, and a search that
 * returns a pointer array together with a count. The static constructor passes the general record
 * functions to delegate slots, so code that works through those slots reaches this type's native
 * entry points. Scalar and string columns go to native memory on every access, while the linked
 * user is held in a lazy holder and is written back only by save().
 */
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
	#region Wvoicemail

	internal class Wvoicemail : WbaseT<Wvoicemail>
	{
		/// <summary>
		/// The constructors are private because the interop marshaller creates these handles itself
		/// when a native function declares WvoicemailSafeHandle as its return type.
		/// </summary>
		internal class WvoicemailSafeHandle : WbaseT<Wvoicemail>.TWbaseSafeHandle
		{
			private WvoicemailSafeHandle() : base() {}
			private WvoicemailSafeHandle(nint ptr) : base(ptr) {}
		}

		#region P/Invoke

		// general support
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WvoicemailSafeHandle construct_Wvoicemail(ParamListHolder original_data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WvoicemailSafeHandle construct_Wvoicemail_by_ID(int ID);
		/// <summary>
		/// Returns a native array of record pointers and reports the number of entries through sz;
		/// ReleaseArray_Wvoicemail takes such an array pointer.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern nint get_Wvoicemail_all(out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wvoicemail(nint add);
		/// <summary>
		/// Takes a raw pointer rather than a safe handle, unlike the instance functions around it.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wvoicemail(nint obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wvoicemail_ID(Wbase.WbaseSafeHandle obj);
		/// <summary>
		/// Both batch functions take the record handle and a second handle named updateList, and
		/// they report the outcome as a bool.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wvoicemail(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wvoicemail(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wvoicemail(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wvoicemail(Wbase.WbaseSafeHandle obj, int id);
		/// <summary>
		/// The three functions that work on a batch take the result as a parameter-list handle: one
		/// reloads from it, one reads the record ID from it, and one reloads a given record from
		/// it.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wvoicemail(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wvoicemail(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wvoicemail_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		
		// fkiduser support
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wusers.WusersSafeHandle get_Wvoicemail_fkiduser(Wbase.WbaseSafeHandle obj);
		/// <summary>
		/// The linked user is passed as a handle. The matching lookup below takes the user's
		/// integer ID instead.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wvoicemail_fkiduser(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern nint get_Wvoicemail_by_fkiduser(int ID, out int sz);
		
		// answafter support
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wvoicemail_answafter(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wvoicemail_answafter(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WvoicemailSafeHandle construct_Wvoicemail_by_answafter(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern nint get_Wvoicemail_by_answafter(int search_for, out int sz);
		
		// email support
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern nint get_Wvoicemail_email(Wbase.WbaseSafeHandle obj, out int sz);
		/// <summary>
		/// The attribute marshals the managed string as a UTF-8, null-terminated buffer for the
		/// duration of the call.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wvoicemail_email(Wbase.WbaseSafeHandle obj, [MarshalAs (UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WvoicemailSafeHandle construct_Wvoicemail_by_email([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern nint get_Wvoicemail_by_email([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		
		// emailopts support
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wvoicemail_emailopts(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wvoicemail_emailopts(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WvoicemailSafeHandle construct_Wvoicemail_by_emailopts(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern nint get_Wvoicemail_by_emailopts(int search_for, out int sz);
		
		// enablevm support
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wvoicemail_enablevm(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wvoicemail_enablevm(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WvoicemailSafeHandle construct_Wvoicemail_by_enablevm(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern nint get_Wvoicemail_by_enablevm(int search_for, out int sz);
		
		// pinnumber support
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern nint get_Wvoicemail_pinnumber(Wbase.WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wvoicemail_pinnumber(Wbase.WbaseSafeHandle obj, [MarshalAs (UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WvoicemailSafeHandle construct_Wvoicemail_by_pinnumber([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern nint get_Wvoicemail_by_pinnumber([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		
		// playcid support
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wvoicemail_playcid(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wvoicemail_playcid(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WvoicemailSafeHandle construct_Wvoicemail_by_playcid(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern nint get_Wvoicemail_by_playcid(int search_for, out int sz);
		
		// readmsgdt support
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wvoicemail_readmsgdt(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wvoicemail_readmsgdt(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WvoicemailSafeHandle construct_Wvoicemail_by_readmsgdt(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern nint get_Wvoicemail_by_readmsgdt(int search_for, out int sz);
		
		// use24hours support
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wvoicemail_use24hours(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wvoicemail_use24hours(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WvoicemailSafeHandle construct_Wvoicemail_by_use24hours(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern nint get_Wvoicemail_by_use24hours(int search_for, out int sz);
		#endregion

		/// <summary>
		/// A static constructor runs before the first instance is created or any static member is
		/// used, so these slots are filled before any native call that goes through them.
		/// </summary>
		static Wvoicemail()
		{
			_construct = construct_Wvoicemail;
			_construct_by_ID = construct_Wvoicemail_by_ID;
			_get_all = get_Wvoicemail_all;
			_release_ptr_array = ReleaseArray_Wvoicemail;
			_destruct = destruct_Wvoicemail;
			_get_ID = get_Wvoicemail_ID;
			_save_batch = save_batch_Wvoicemail;
			_delete_batch = delete_batch_Wvoicemail;
			_refresh = refresh_Wvoicemail;
			_reload = reload_Wvoicemail;
			_get_id_from_batch = get_id_from_batch_Wvoicemail;
			_reload_from_batch = reload_Wvoicemail_from_batch;
			_reload_batch = reload_batch_Wvoicemail;
		}


		/// <summary>
		/// InitLazyReaders has an empty body, so this adds no setup beyond the base constructor.
		/// </summary>
		public Wvoicemail() : base()
		{
			InitLazyReaders();
		}
		
		internal Wvoicemail(WvoicemailSafeHandle nativeObjPtr) : base(nativeObjPtr)
		{
			InitLazyReaders();
		}
		
		/// <summary>
		/// Creates the native object from the parameter list first, then hands the returned handle
		/// to the constructor that takes a handle. There is no invalid-handle check here, unlike in
		/// the create_by_ methods.
		/// </summary>
		internal Wvoicemail(ParamListHolder original_data) : this(construct_Wvoicemail(original_data))
		{
		}
		
		#region Lazy Readers and direct field
		
		/// <summary>
		/// Holds the linked user. It is filled on the first read by _fkiduser__initor. A value
		/// assigned through the property stays here until save() pushes it to native code.
		/// </summary>
		internal LazyEx<Wusers> _fkiduser;
				
		#endregion
		#region fkiduser support
		/// <summary>
		/// When the native getter returns an invalid handle, Wbase.WbaseSafeHandle.remove_active is
		/// called and null is returned, even though the declared type is not nullable. A valid
		/// handle is wrapped in a new Wusers.
		/// </summary>
		private Wusers _fkiduser__initor()
		{
			var ret = get_Wvoicemail_fkiduser(Ptr);
			if (ret.IsInvalid)
			{
				Wbase.WbaseSafeHandle.remove_active();
			}
			if (ret.IsInvalid)
			{
				return null!;
			}
			return new Wusers(ret);
		}
		
		private void _fkiduser__saver(Wusers value)
		{
			// A null user is sent as InvalidHandleValue in place of a real handle.
			set_Wvoicemail_fkiduser(Ptr, (null == value) ? InvalidHandleValue : value.Ptr);
		}
		
		/// <summary>
		/// The setter only updates the lazy holder. The native setter runs only through
		/// _fkiduser__saver, and that is called only from save(), so an assignment without a later
		/// save() never reaches the native record.
		/// </summary>
		internal Wusers fkiduser
		{
			get
			{
				return _fkiduser.getValue(_fkiduser__initor);
			}
			set
			{
				_fkiduser.Value = value;
			}
		}
		
		internal static Wvoicemail[] get_by_fkiduser(Wusers data)
		{
			// A null user becomes ID 0. The lambda returns the native pointer and its count to
			// CreateFromIntPtrArray, which produces the result array.
			return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_fkiduser(data?.ID ?? 0, out sz));
		}

		#endregion
		#region answafter support
		/// <summary>
		/// Reads and writes are not cached. Each get and set is a separate native call on the
		/// current handle.
		/// </summary>
		internal int answafter
		{
			get
			{
				return get_Wvoicemail_answafter(Ptr);
			}
			set
			{
				set_Wvoicemail_answafter(Ptr, value);
			}
		}
		
		/// <summary>
		/// When the native lookup returns an invalid handle, remove_active is called and the result
		/// is null. Any other handle becomes a new Wvoicemail wrapping it.
		/// </summary>
		internal static Wvoicemail? create_by_answafter(int data)
		{
			var ret = construct_Wvoicemail_by_answafter(data);
			if (ret.IsInvalid)
			{
				Wbase.WbaseSafeHandle.remove_active();
			}
			return ret.IsInvalid ? null : new Wvoicemail(ret);
		}

		internal static Wvoicemail[] get_by_answafter(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_answafter(data, out sz));
		}

		#endregion
		#region email support
		/// <summary>
		/// The setter passes value as UTF-8. The getter decodes exactly sz bytes from the returned
		/// pointer.
		/// </summary>
		internal string email
		{
			get
			{
				return StringTOUTFExtention.fromUTF8(get_Wvoicemail_email(Ptr, out int sz), sz);
			}
			set
			{
				set_Wvoicemail_email(Ptr, value);
			}
		}
		
		/// <summary>
		/// Follows the same invalid-handle path as create_by_answafter, with the search string sent
		/// as UTF-8.
		/// </summary>
		internal static Wvoicemail? create_by_email(string data)
		{
			var ret = construct_Wvoicemail_by_email(data);
			if (ret.IsInvalid)
			{
				Wbase.WbaseSafeHandle.remove_active();
			}
			return ret.IsInvalid ? null : new Wvoicemail(ret);
		}

		internal static Wvoicemail[] get_by_email(string data)
		{
			// data is captured by the lambda and is marshalled as UTF-8 when CreateFromIntPtrArray
			// calls it.
			return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_email(data, out sz));
		}

		#endregion
		#region emailopts support
		/// <summary>
		/// A plain integer column that goes straight to native code, like answafter.
		/// </summary>
		internal int emailopts
		{
			get
			{
				return get_Wvoicemail_emailopts(Ptr);
			}
			set
			{
				set_Wvoicemail_emailopts(Ptr, value);
			}
		}
		
		/// <summary>
		/// An invalid native handle leads to remove_active and a null result.
		/// </summary>
		internal static Wvoicemail? create_by_emailopts(int data)
		{
			var ret = construct_Wvoicemail_by_emailopts(data);
			if (ret.IsInvalid)
			{
				Wbase.WbaseSafeHandle.remove_active();
			}
			return ret.IsInvalid ? null : new Wvoicemail(ret);
		}

		internal static Wvoicemail[] get_by_emailopts(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_emailopts(data, out sz));
		}

		#endregion
		#region enablevm support
		/// <summary>
		/// Stored as an int. Nothing on the managed side limits which values may be written.
		/// </summary>
		internal int enablevm
		{
			get
			{
				return get_Wvoicemail_enablevm(Ptr);
			}
			set
			{
				set_Wvoicemail_enablevm(Ptr, value);
			}
		}
		
		/// <summary>
		/// Looks up one record by this integer value. An invalid handle gives null after
		/// remove_active.
		/// </summary>
		internal static Wvoicemail? create_by_enablevm(int data)
		{
			var ret = construct_Wvoicemail_by_enablevm(data);
			if (ret.IsInvalid)
			{
				Wbase.WbaseSafeHandle.remove_active();
			}
			return ret.IsInvalid ? null : new Wvoicemail(ret);
		}

		internal static Wvoicemail[] get_by_enablevm(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_enablevm(data, out sz));
		}

		#endregion
		#region pinnumber support
		/// <summary>
		/// Handled as a string in both directions: UTF-8 on the way in, decoded from a pointer and
		/// length on the way out.
		/// </summary>
		internal string pinnumber
		{
			get
			{
				return StringTOUTFExtention.fromUTF8(get_Wvoicemail_pinnumber(Ptr, out int sz), sz);
			}
			set
			{
				set_Wvoicemail_pinnumber(Ptr, value);
			}
		}
		
		/// <summary>
		/// The lookup string is marshalled as UTF-8. An invalid handle gives null.
		/// </summary>
		internal static Wvoicemail? create_by_pinnumber(string data)
		{
			var ret = construct_Wvoicemail_by_pinnumber(data);
			if (ret.IsInvalid)
			{
				Wbase.WbaseSafeHandle.remove_active();
			}
			return ret.IsInvalid ? null : new Wvoicemail(ret);
		}

		internal static Wvoicemail[] get_by_pinnumber(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_pinnumber(data, out sz));
		}

		#endregion
		#region playcid support
		/// <summary>
		/// Another integer column. Nothing is cached, so the value read always comes from the
		/// native record at the time of the call.
		/// </summary>
		internal int playcid
		{
			get
			{
				return get_Wvoicemail_playcid(Ptr);
			}
			set
			{
				set_Wvoicemail_playcid(Ptr, value);
			}
		}
		
		/// <summary>
		/// An invalid handle is dropped through remove_active, and callers receive null.
		/// </summary>
		internal static Wvoicemail? create_by_playcid(int data)
		{
			var ret = construct_Wvoicemail_by_playcid(data);
			if (ret.IsInvalid)
			{
				Wbase.WbaseSafeHandle.remove_active();
			}
			return ret.IsInvalid ? null : new Wvoicemail(ret);
		}

		internal static Wvoicemail[] get_by_playcid(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_playcid(data, out sz));
		}

		#endregion
		#region readmsgdt support
		/// <summary>
		/// The integer is passed through unchanged in both directions.
		/// </summary>
		internal int readmsgdt
		{
			get
			{
				return get_Wvoicemail_readmsgdt(Ptr);
			}
			set
			{
				set_Wvoicemail_readmsgdt(Ptr, value);
			}
		}
		
		/// <summary>
		/// Builds a wrapper only for a valid handle and returns null otherwise.
		/// </summary>
		internal static Wvoicemail? create_by_readmsgdt(int data)
		{
			var ret = construct_Wvoicemail_by_readmsgdt(data);
			if (ret.IsInvalid)
			{
				Wbase.WbaseSafeHandle.remove_active();
			}
			return ret.IsInvalid ? null : new Wvoicemail(ret);
		}

		internal static Wvoicemail[] get_by_readmsgdt(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_readmsgdt(data, out sz));
		}

		#endregion
		#region use24hours support
		/// <summary>
		/// Like the other integer columns, writes take effect in the native record at once, not at
		/// save().
		/// </summary>
		internal int use24hours
		{
			get
			{
				return get_Wvoicemail_use24hours(Ptr);
			}
			set
			{
				set_Wvoicemail_use24hours(Ptr, value);
			}
		}
		
		/// <summary>
		/// An invalid native handle gives null after remove_active.
		/// </summary>
		internal static Wvoicemail? create_by_use24hours(int data)
		{
			var ret = construct_Wvoicemail_by_use24hours(data);
			if (ret.IsInvalid)
			{
				Wbase.WbaseSafeHandle.remove_active();
			}
			return ret.IsInvalid ? null : new Wvoicemail(ret);
		}

		internal static Wvoicemail[] get_by_use24hours(int data)
		{
			// Returns whatever CreateFromIntPtrArray produces from the native pointer and count
			// for this value.
			return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_use24hours(data, out sz));
		}

		#endregion
		#region Lazy readers support
		private void InitLazyReaders()
		{
		}
		#endregion

		/// <summary>
		/// Only the linked user needs flushing, because every other column is written at the moment
		/// it is set. The flag stops a re-entrant call from flushing again while the first save is
		/// still running. The finally block restores the earlier value, so an exception does not
		/// leave the flag set.
		/// </summary>
		internal override void save()
		{
			bool old_val = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					_fkiduser.SaveNoReset(_fkiduser__saver);
				}
			}
			finally
			{
				update_recursion_protect = old_val;
			}
		}

		/// <summary>
		/// Uses the same guard pattern with its own flag and passes disposeAll (default false) on
		/// to the linked-user holder. Scalar columns have no managed copy, so there is nothing else
		/// to reset.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			bool old_val = reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					_fkiduser.Reset(disposeAll);
				}
			}
			finally
			{
				reset_recursion_protect = old_val;
			}
		}
	}

	#endregion
}
