/*
 * Wraps one native record that links a Wextensionforward to a Wfwdprofile with an integer
 * priority, reaching it through P/Invoke calls on an opaque safe handle. The static constructor
 * hands the generic lifecycle entry points (construct, fetch all, batch save, delete and reload,
 * destruct) to the WbaseT base, while this class's own members call the link and priority
 * accessors directly. The two links sit in LazyEx wrappers, read through initor delegates that
 * query native code and written back only when save passes them to saver delegates. The priority
 * field is read and written on the native record on every access, and reset discards the cached
 * links.
 */
namespace SOLLAVEX.Configuration.Interop
{
	using _System_Runtime_InteropServices_CallingConvention = System.Runtime.InteropServices.CallingConvention;
	using _System_Runtime_InteropServices_DllImportAttribute = System.Runtime.InteropServices.DllImportAttribute;
	using _System_Runtime_InteropServices_MarshalAsAttribute = System.Runtime.InteropServices.MarshalAsAttribute;
	using _System_Runtime_InteropServices_UnmanagedType = System.Runtime.InteropServices.UnmanagedType;
	using _System_IntPtr = System.IntPtr;
	internal
	class Wextensionrule2profile : WbaseT<Wextensionrule2profile>
	{
		/// <summary>
		/// Cached link to the related Wextensionforward; the fkidextensionforward property reads
		/// and writes it, and only save pushes a change to native code.
		/// </summary>
		internal LazyEx<Wextensionforward> _fkidextensionforward;
		internal LazyEx<Wfwdprofile> _fkidfwdprofile;
		#region P/Invokes
		/// <summary>
		/// Builds a new native record from a parameter list; the internal ParamListHolder
		/// constructor wraps the returned handle.
		/// </summary>
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		Wextensionrule2profileSafeHandle
		construct_Wextensionrule2profile(ParamListHolder original_data)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		Wextensionrule2profileSafeHandle
		construct_Wextensionrule2profile_by_ID(int ID)
		;
		/// <summary>
		/// The IntPtr plus out sz return describes a native array of sz elements;
		/// ReleaseArray_Wextensionrule2profile is registered beside it as the matching release
		/// routine.
		/// </summary>
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		_System_IntPtr
		get_Wextensionrule2profile_all
		(
			out int sz
		)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		void
		ReleaseArray_Wextensionrule2profile
		(
			_System_IntPtr add
		)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		void
		destruct_Wextensionrule2profile(
			_System_IntPtr obj)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		int
		get_Wextensionrule2profile_ID
		(
			Wbase.WbaseSafeHandle obj)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private static extern bool save_batch_Wextensionrule2profile(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		bool
		delete_batch_Wextensionrule2profile(
			Wbase.WbaseSafeHandle obj,
			Wbase.WbaseSafeHandle updateList)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		bool
		refresh_Wextensionrule2profile(
			Wbase.WbaseSafeHandle obj)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		bool
		reload_Wextensionrule2profile(
			Wbase.WbaseSafeHandle obj,
			int id)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		bool
		reload_batch_Wextensionrule2profile(
			ParamListHolder
				.TParamListSafeHandle updateResult)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		int
		get_id_from_batch_Wextensionrule2profile(
			ParamListHolder
				.TParamListSafeHandle updateResult)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private static extern bool reload_Wextensionrule2profile_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		Wextensionforward.
		WextensionforwardSafeHandle
		get_Wextensionrule2profile_fkidextensionforward(
			Wbase.WbaseSafeHandle obj)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		void
		set_Wextensionrule2profile_fkidextensionforward(
			Wbase.WbaseSafeHandle obj,
			Wbase.WbaseSafeHandle data)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		_System_IntPtr
		get_Wextensionrule2profile_by_fkidextensionforward
		(
			int ID
		,
			out int sz
		)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		Wfwdprofile.
		WfwdprofileSafeHandle
		get_Wextensionrule2profile_fkidfwdprofile(
			Wbase.WbaseSafeHandle obj)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		void
		set_Wextensionrule2profile_fkidfwdprofile(
			Wbase.WbaseSafeHandle obj,
			Wbase.WbaseSafeHandle data)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		_System_IntPtr
		get_Wextensionrule2profile_by_fkidfwdprofile
		(
			int ID
		,
			out int sz
		)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		int
		get_Wextensionrule2profile_priority(
			Wbase.WbaseSafeHandle obj)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		void
		set_Wextensionrule2profile_priority(
			Wbase.WbaseSafeHandle obj,
			int data)
		;
		/// <summary>
		/// This is not registered in the static constructor; only create_by_priority calls it, and
		/// an invalid handle in return means no match.
		/// </summary>
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		Wextensionrule2profileSafeHandle
		construct_Wextensionrule2profile_by_priority(int search_for)
		;
		[_System_Runtime_InteropServices_DllImportAttribute("tcxpscom_native", CallingConvention = _System_Runtime_InteropServices_CallingConvention.Cdecl)]
		private
		static
		extern
		_System_IntPtr
		get_Wextensionrule2profile_by_priority
		(
			int search_for
		,
			out int sz
		)
		;
		#endregion
		
		/// <summary>
		/// Runs once before the type is first used and binds each generic base hook to this type's
		/// native entry point. The link and priority entry points are not bound here, because only
		/// this class's own members call them.
		/// </summary>
		static
		Wextensionrule2profile()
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
		
		public
		Wextensionrule2profile()
		{
			InitLazyReaders();
		}
		internal
		Wextensionrule2profile(Wextensionrule2profileSafeHandle nativeObjPtr) : base(nativeObjPtr)
		{
			InitLazyReaders();
		}
		/// <summary>
		/// The native record is created first, then its handle goes through the handle constructor,
		/// so InitLazyReaders still runs exactly once.
		/// </summary>
		internal
		Wextensionrule2profile(ParamListHolder original_data) : this(construct_Wextensionrule2profile(original_data))
		{
		}
		
		/// <summary>
		/// The interop marshaler creates instances of this handle when a native call returns one,
		/// so a private parameterless constructor is enough.
		/// </summary>
		internal
		class Wextensionrule2profileSafeHandle : TWbaseSafeHandle
		{
			private
			Wextensionrule2profileSafeHandle()
			{
			}
			private
			Wextensionrule2profileSafeHandle(_System_IntPtr ptr) : base(ptr)
			{
			}
		}
		
		internal Wextensionforward
			fkidextensionforward
		{
			get
			{
				// getValue receives the initor, so the native lookup and the wrapping of the
				// related object happen inside this accessor rather than in the constructors.
				return _fkidextensionforward.getValue(_fkidextensionforward__initor);
			}
			set
			{
				// Only the cached value changes here; native code sees it when save hands it to
				// _fkidextensionforward__saver.
				_fkidextensionforward.Value = value;
			}
		}
		internal static
		Wextensionrule2profile[]
		get_by_fkidextensionforward
		(
			Wextensionforward data
		)
		{
			// A null argument is sent as ID 0, so the native lookup still runs instead of throwing
			// in managed code.
			return CreateFromIntPtrArray((out int sz) => get_Wextensionrule2profile_by_fkidextensionforward(data?.ID ?? 0, out sz));
		}
		internal Wfwdprofile fkidfwdprofile
		{
			get
			{
				return _fkidfwdprofile.getValue(_fkidfwdprofile__initor);
			}
			set
			{
				// As with the other link, the value stays cached until save writes it through
				// _fkidfwdprofile__saver.
				_fkidfwdprofile.Value = value;
			}
		}
		internal static
		Wextensionrule2profile[]
		get_by_fkidfwdprofile
		(
			Wfwdprofile data
		)
		{
			// Same null rule as get_by_fkidextensionforward: a null profile is looked up as ID 0.
			return CreateFromIntPtrArray((out int sz) => get_Wextensionrule2profile_by_fkidfwdprofile(data?.ID ?? 0, out sz));
		}
		internal int priority
		{
			get
			{
				// The value is not cached, so each read and write goes straight to the native
				// record, unlike the two links.
				return get_Wextensionrule2profile_priority(Ptr);
			}
			set
			{
				set_Wextensionrule2profile_priority(Ptr, value);
			}
		}
		internal static
		Wextensionrule2profile
		create_by_priority
		(
			int data
		)
		{
			var res = construct_Wextensionrule2profile_by_priority(data);
			// An invalid handle means native code found no record with this priority;
			// remove_active is called and null is returned, so no wrapper is ever built around an
			// invalid handle.
			if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			if (res.IsInvalid) return null;
			return new Wextensionrule2profile(res);
		}
		internal static
		Wextensionrule2profile[]
		get_by_priority
		(
			int data
		)
		{
			// Returns every record whose priority equals data; for example, data 5 yields all
			// records with priority 5.
			return CreateFromIntPtrArray((out int sz) => get_Wextensionrule2profile_by_priority(data, out sz));
		}
		private Wextensionforward _fkidextensionforward__initor()
		{
			// An invalid handle from native code gives null, the same rule create_by_priority
			// applies, instead of a wrapper around a dead handle.
			var res = get_Wextensionrule2profile_fkidextensionforward(Ptr);
			if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			if (res.IsInvalid) return null;
			return new Wextensionforward(res);
		}
		private void _fkidextensionforward__saver(Wextensionforward value)
		{
			// A null link is written as Wbase.InvalidHandleValue, which is how this saver clears
			// the link in native code.
			set_Wextensionrule2profile_fkidextensionforward(Ptr, (value == null) ? Wbase.InvalidHandleValue : value.Ptr);
		}
		private Wfwdprofile _fkidfwdprofile__initor()
		{
			// Mirrors _fkidextensionforward__initor: an invalid handle gives null, and otherwise
			// the handle becomes a new Wfwdprofile.
			var res = get_Wextensionrule2profile_fkidfwdprofile(Ptr);
			if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			if (res.IsInvalid) return null;
			return new Wfwdprofile(res);
		}
		private void _fkidfwdprofile__saver(Wfwdprofile value)
		{
			// A null profile is sent as Wbase.InvalidHandleValue, so assigning null and saving
			// clears the link.
			set_Wextensionrule2profile_fkidfwdprofile(Ptr, (value == null) ? Wbase.InvalidHandleValue : value.Ptr);
		}
		private void InitLazyReaders()
		{
		}
		internal
		override
		void
		save()
		{
			// The previous flag is kept so the finally block restores it rather than clearing it;
			// a save reached again while this one runs finds the flag set and does nothing, and
			// the outer call's guard survives.
			var temp = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					// The forward profile link is written before the extension forward link, and
					// SaveNoReset hands each cached value to its saver.
					_fkidfwdprofile.SaveNoReset(_fkidfwdprofile__saver);
					_fkidextensionforward.SaveNoReset(_fkidextensionforward__saver);
				}
			}
			finally
			{
				update_recursion_protect = temp;
			}
		}
		internal
		override
		void
		reset(bool disposeAll = false)
		{
			// Same guard pattern as save but with its own flag, so a save and a reset can nest
			// without blocking each other.
			var temp = reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					// disposeAll is passed on unchanged to both links, in the same order that save
					// uses.
					_fkidfwdprofile.Reset(disposeAll);
					_fkidextensionforward.Reset(disposeAll);
				}
			}
			finally
			{
				reset_recursion_protect = temp;
			}
		}
	}
}
