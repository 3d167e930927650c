/*
 * Wraps one native phone-model record from the tcxpscom_native library in a managed object whose
 * properties read and write the record's fields through P/Invoke calls, with no managed copy of
 * the values. The static constructor binds this type's native exports to the delegate fields
 * inherited from WbaseT, so the shared lifetime, listing, ID and batch logic there reaches the
 * Wphonedevice functions. Each stored field gets an internal accessor pair, a create_by lookup
 * returning one object or null, and a get_by lookup returning an array. Save and Delete run
 * through PhoneSystem.WBatchUpdater, and Save reloads this object from the batch result. The
 * public properties at the end present the raw int flags as bools and forward the strings to
 * satisfy PhoneModel.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// The native record is the only store: every property access below is a native call on Ptr, so
	/// a value read twice can differ if the record changed in between.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal class Wphonedevice : WbaseT<Wphonedevice>, PhoneModel
	{
		#region SafeHandle

		/// <summary>
		/// Typed SafeHandle so that native construct functions can return an owned handle directly,
		/// and the handle is released by the base handle logic rather than by hand.
		/// </summary>
		internal class WphonedeviceSafeHandle : TWbaseSafeHandle
		{
			/// <summary>
			/// The interop marshaller needs a parameterless constructor to create the handle when a
			/// native function returns one; it may stay private because the marshaller does not go
			/// through C# accessibility.
			/// </summary>
			WphonedeviceSafeHandle() {}
			
			WphonedeviceSafeHandle(IntPtr ptr) : base(ptr) {}
		}
		#endregion
		#region DllImports
		
		/// <summary>
		/// Record-level exports. The get_all call returns a pointer array and reports its length
		/// through sz; the static constructor hands ReleaseArray_Wphonedevice to the base class as
		/// the routine for releasing such arrays.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WphonedeviceSafeHandle construct_Wphonedevice(ParamListHolder original_data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WphonedeviceSafeHandle construct_Wphonedevice_by_ID(int ID);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_all(out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void ReleaseArray_Wphonedevice(IntPtr add);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void destruct_Wphonedevice(IntPtr obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Int32 get_Wphonedevice_ID(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool save_batch_Wphonedevice(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool delete_batch_Wphonedevice(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Boolean refresh_Wphonedevice(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Boolean reload_Wphonedevice(Wbase.WbaseSafeHandle obj, Int32 id);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Boolean reload_batch_Wphonedevice(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Int32 get_id_from_batch_Wphonedevice(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Boolean reload_Wphonedevice_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

#pragma warning disable 626

/// <summary>
/// Per-field exports, four for each field: getter, setter, a constructor that finds one record by
/// value, and a search that returns a pointer array with its count in sz. String getters return a
/// buffer plus a length for fromUTF8; string arguments are marshalled as UTF-8, and a null string
/// becomes a null pointer.
/// </summary>
[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static int get_Wphonedevice_canblanksdp(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static void set_Wphonedevice_canblanksdp(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static WphonedeviceSafeHandle construct_Wphonedevice_by_canblanksdp(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static IntPtr get_Wphonedevice_by_canblanksdp(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static int get_Wphonedevice_canrecvonly(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static void set_Wphonedevice_canrecvonly(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static WphonedeviceSafeHandle construct_Wphonedevice_by_canrecvonly(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static IntPtr get_Wphonedevice_by_canrecvonly(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static int get_Wphonedevice_canreinvite(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static void set_Wphonedevice_canreinvite(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static WphonedeviceSafeHandle construct_Wphonedevice_by_canreinvite(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static IntPtr get_Wphonedevice_by_canreinvite(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static int get_Wphonedevice_canreplaces(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static void set_Wphonedevice_canreplaces(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static WphonedeviceSafeHandle construct_Wphonedevice_by_canreplaces(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static IntPtr get_Wphonedevice_by_canreplaces(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static IntPtr get_Wphonedevice_manufacturer(Wbase.WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static void set_Wphonedevice_manufacturer(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static WphonedeviceSafeHandle construct_Wphonedevice_by_manufacturer([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static IntPtr get_Wphonedevice_by_manufacturer([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static IntPtr get_Wphonedevice_model(Wbase.WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static void set_Wphonedevice_model(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static WphonedeviceSafeHandle construct_Wphonedevice_by_model([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static IntPtr get_Wphonedevice_by_model([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static IntPtr get_Wphonedevice_revision(Wbase.WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static void set_Wphonedevice_revision(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static WphonedeviceSafeHandle construct_Wphonedevice_by_revision([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static IntPtr get_Wphonedevice_by_revision([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static IntPtr get_Wphonedevice_useragentidentifier(Wbase.WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static void set_Wphonedevice_useragentidentifier(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static WphonedeviceSafeHandle construct_Wphonedevice_by_useragentidentifier([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		extern static IntPtr get_Wphonedevice_by_useragentidentifier([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
#pragma warning restore 626

		#endregion DllImports
		/// <summary>
		/// Runs once, before the first instance is created or a static member is used, and binds
		/// every generic operation of the base class to this type's export. Base operations such as
		/// listing all records, reading the ID, batch save and delete, refresh and the reload
		/// variants call through these fields.
		/// </summary>
		static Wphonedevice()
		{
			_construct = construct_Wphonedevice;
			_construct_by_ID = construct_Wphonedevice_by_ID;
			_get_all = get_Wphonedevice_all;
			_release_ptr_array = ReleaseArray_Wphonedevice;
			_destruct = destruct_Wphonedevice;
			_get_ID = get_Wphonedevice_ID;
			_save_batch = save_batch_Wphonedevice;
			_delete_batch = delete_batch_Wphonedevice;
			_refresh = refresh_Wphonedevice;
			_reload = reload_Wphonedevice;
			_get_id_from_batch = get_id_from_batch_Wphonedevice;
			_reload_from_batch = reload_Wphonedevice_from_batch;
			_reload_batch = reload_batch_Wphonedevice;
		}

		#region Constructors
		/// <summary>
		/// Unlike CreateNew, this does not call construct_Wphonedevice itself; the object holds
		/// only what the base class's parameterless constructor sets up.
		/// </summary>
		public Wphonedevice()
		{
			InitLazyReaders();
		}

		/// <summary>
		/// Takes ownership of an already constructed native handle; the create_by lookups use this
		/// after checking that the handle is valid.
		/// </summary>
		internal Wphonedevice(WphonedeviceSafeHandle nativeObjPtr)
			: base(nativeObjPtr)
		{
			InitLazyReaders();
		}
		
		/// <summary>
		/// Builds a new native record from the given parameter list and wraps the returned handle
		/// through the handle constructor; CreateNew passes null here.
		/// </summary>
		internal Wphonedevice(ParamListHolder original_data)
			: this(construct_Wphonedevice(original_data))
		{
		}

		/// <summary>
		/// Raw integer flag as stored natively; CanBlankSDP treats any non-zero value as true and
		/// writes back 1 or 0.
		/// </summary>
		internal int canblanksdp
		{
			get { return get_Wphonedevice_canblanksdp(Ptr); }
			set { set_Wphonedevice_canblanksdp(Ptr, value); }
		}

		/// <summary>
		/// When the native lookup returns an invalid handle, Wbase.WbaseSafeHandle.remove_active is
		/// called first and then null is returned. Both IsInvalid tests read the same handle, so
		/// that call always happens before a null result. A valid handle becomes owned by the new
		/// object.
		/// </summary>
		internal static Wphonedevice create_by_canblanksdp(int data)
		{
			WphonedeviceSafeHandle handle = construct_Wphonedevice_by_canblanksdp(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			if (handle.IsInvalid)
				return null;
			else
				return new Wphonedevice(handle);
		}
		/// <summary>
		/// The anonymous delegate captures data so that CreateFromIntPtrArray can call the native
		/// search with its own out parameter for the count and build one object per returned
		/// pointer.
		/// </summary>
		internal static Wphonedevice[] get_by_canblanksdp(int data)
		{
			return WbaseT<Wphonedevice>.CreateFromIntPtrArray(delegate(out int sz) { return get_Wphonedevice_by_canblanksdp(data, out sz); });
		}
	
		/// <summary>
		/// Raw flag behind CanReceiveOnly; zero means false, and anything else means true.
		/// </summary>
		internal int canrecvonly
		{
			get { return get_Wphonedevice_canrecvonly(Ptr); }
			set { set_Wphonedevice_canrecvonly(Ptr, value); }
		}

		/// <summary>
		/// Same pattern as create_by_canblanksdp: an invalid handle triggers remove_active and
		/// yields null, and a valid one is wrapped.
		/// </summary>
		internal static Wphonedevice create_by_canrecvonly(int data)
		{
			WphonedeviceSafeHandle handle = construct_Wphonedevice_by_canrecvonly(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			if (handle.IsInvalid)
				return null;
			else
				return new Wphonedevice(handle);
		}
		/// <summary>
		/// Returns every record whose flag equals data, built by the base helper from the native
		/// pointer array and its count.
		/// </summary>
		internal static Wphonedevice[] get_by_canrecvonly(int data)
		{
			return WbaseT<Wphonedevice>.CreateFromIntPtrArray(delegate(out int sz) { return get_Wphonedevice_by_canrecvonly(data, out sz); });
		}
	
		/// <summary>
		/// Raw flag behind CanReinvite, read from and written to the native record on each access.
		/// </summary>
		internal int canreinvite
		{
			get { return get_Wphonedevice_canreinvite(Ptr); }
			set { set_Wphonedevice_canreinvite(Ptr, value); }
		}

		/// <summary>
		/// Single-record lookup by flag value; null when the native constructor gives back an
		/// invalid handle.
		/// </summary>
		internal static Wphonedevice create_by_canreinvite(int data)
		{
			WphonedeviceSafeHandle handle = construct_Wphonedevice_by_canreinvite(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			if (handle.IsInvalid)
				return null;
			else
				return new Wphonedevice(handle);
		}
		/// <summary>
		/// Array lookup by flag value through the base helper, as for the other fields.
		/// </summary>
		internal static Wphonedevice[] get_by_canreinvite(int data)
		{
			return WbaseT<Wphonedevice>.CreateFromIntPtrArray(delegate(out int sz) { return get_Wphonedevice_by_canreinvite(data, out sz); });
		}
	
		/// <summary>
		/// Raw flag behind CanReplaces; setting it writes the integer straight to the native
		/// record.
		/// </summary>
		internal int canreplaces
		{
			get { return get_Wphonedevice_canreplaces(Ptr); }
			set { set_Wphonedevice_canreplaces(Ptr, value); }
		}

		/// <summary>
		/// Single-record lookup by this flag, following the same invalid-handle handling as the
		/// other create_by methods.
		/// </summary>
		internal static Wphonedevice create_by_canreplaces(int data)
		{
			WphonedeviceSafeHandle handle = construct_Wphonedevice_by_canreplaces(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			if (handle.IsInvalid)
				return null;
			else
				return new Wphonedevice(handle);
		}
		/// <summary>
		/// Array lookup by this flag through CreateFromIntPtrArray.
		/// </summary>
		internal static Wphonedevice[] get_by_canreplaces(int data)
		{
			return WbaseT<Wphonedevice>.CreateFromIntPtrArray(delegate(out int sz) { return get_Wphonedevice_by_canreplaces(data, out sz); });
		}
	
		/// <summary>
		/// The getter decodes the native buffer with the length reported in sz, so the text does
		/// not depend on a terminator. The setter passes the string as UTF-8.
		/// </summary>
		internal String manufacturer
		{
			get { int sz; return StringTOUTFExtention.fromUTF8(get_Wphonedevice_manufacturer(Ptr, out sz), sz); }
			set { set_Wphonedevice_manufacturer(Ptr, value); }
		}

		/// <summary>
		/// Lookup by manufacturer text, marshalled as UTF-8; an invalid handle leads to
		/// remove_active and a null result.
		/// </summary>
		internal static Wphonedevice create_by_manufacturer(String data)
		{
			WphonedeviceSafeHandle handle = construct_Wphonedevice_by_manufacturer(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			if (handle.IsInvalid)
				return null;
			else
				return new Wphonedevice(handle);
		}
		/// <summary>
		/// Returns all records whose manufacturer matches data, with the matching done on the
		/// native side.
		/// </summary>
		internal static Wphonedevice[] get_by_manufacturer(String data)
		{
			return WbaseT<Wphonedevice>.CreateFromIntPtrArray(delegate(out int sz) { return get_Wphonedevice_by_manufacturer(data, out sz); });
		}
	
		/// <summary>
		/// Model name stored natively; each get decodes a fresh UTF-8 buffer using its returned
		/// length.
		/// </summary>
		internal String model
		{
			get { int sz; return StringTOUTFExtention.fromUTF8(get_Wphonedevice_model(Ptr, out sz), sz); }
			set { set_Wphonedevice_model(Ptr, value); }
		}

		/// <summary>
		/// Single-record lookup by model text, with the same null-on-invalid-handle rule.
		/// </summary>
		internal static Wphonedevice create_by_model(String data)
		{
			WphonedeviceSafeHandle handle = construct_Wphonedevice_by_model(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			if (handle.IsInvalid)
				return null;
			else
				return new Wphonedevice(handle);
		}
		/// <summary>
		/// Array lookup by model text through the base helper.
		/// </summary>
		internal static Wphonedevice[] get_by_model(String data)
		{
			return WbaseT<Wphonedevice>.CreateFromIntPtrArray(delegate(out int sz) { return get_Wphonedevice_by_model(data, out sz); });
		}
	
		/// <summary>
		/// Revision text; same UTF-8 read and write path as manufacturer and model.
		/// </summary>
		internal String revision
		{
			get { int sz; return StringTOUTFExtention.fromUTF8(get_Wphonedevice_revision(Ptr, out sz), sz); }
			set { set_Wphonedevice_revision(Ptr, value); }
		}

		/// <summary>
		/// Single-record lookup by revision text, returning null when the handle comes back
		/// invalid.
		/// </summary>
		internal static Wphonedevice create_by_revision(String data)
		{
			WphonedeviceSafeHandle handle = construct_Wphonedevice_by_revision(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			if (handle.IsInvalid)
				return null;
			else
				return new Wphonedevice(handle);
		}
		/// <summary>
		/// Array lookup by revision text.
		/// </summary>
		internal static Wphonedevice[] get_by_revision(String data)
		{
			return WbaseT<Wphonedevice>.CreateFromIntPtrArray(delegate(out int sz) { return get_Wphonedevice_by_revision(data, out sz); });
		}
	
		/// <summary>
		/// User-agent text for the record; decoded with the length reported in sz.
		/// </summary>
		internal String useragentidentifier
		{
			get { int sz; return StringTOUTFExtention.fromUTF8(get_Wphonedevice_useragentidentifier(Ptr, out sz), sz); }
			set { set_Wphonedevice_useragentidentifier(Ptr, value); }
		}

		/// <summary>
		/// Single-record lookup by user-agent text; an invalid handle leads to remove_active and
		/// null.
		/// </summary>
		internal static Wphonedevice create_by_useragentidentifier(String data)
		{
			WphonedeviceSafeHandle handle = construct_Wphonedevice_by_useragentidentifier(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			if (handle.IsInvalid)
				return null;
			else
				return new Wphonedevice(handle);
		}
		/// <summary>
		/// Array lookup by user-agent text, with matching done by the native search.
		/// </summary>
		internal static Wphonedevice[] get_by_useragentidentifier(String data)
		{
			return WbaseT<Wphonedevice>.CreateFromIntPtrArray(delegate(out int sz) { return get_Wphonedevice_by_useragentidentifier(data, out sz); });
		}
	

		void InitLazyReaders()
		{
			
		}

		

		/// <summary>
		/// The cast picks the ParamListHolder constructor; a bare null would be ambiguous, because
		/// the WphonedeviceSafeHandle overload also accepts a reference. The native constructor
		/// then receives a null parameter list.
		/// </summary>
		internal static Wphonedevice CreateNew()
		{
			return new Wphonedevice((ParamListHolder)null);
		}
		#endregion Constructors
		#region Dispose Pattern
		#endregion
		#region NewPropertyMethods

		#endregion NewPropertyMethods

		#region NewFunction

		#endregion NewFunction

		#region MessageMap

		#endregion NewMessageMap

		#region LogicalFunction

		#endregion
		#region Business Logic
		/// <summary>
		/// Forwards to the base refresh and passes its bool result through unchanged.
		/// </summary>
		public bool Refresh()
		{
			return refresh();
		}

		/// <summary>
		/// This object is passed as both batch arguments. ReloadFromBatch runs inside the using
		/// block so that this object is updated from the batch result before that result is
		/// disposed.
		/// </summary>
		public void Save()
		{
			using (PhoneSystem.WBatchUpdater.WBatchResult updateResult = PhoneSystem.WBatchUpdater.SaveBatch(this, this))
			{
				updateResult.ReloadFromBatch(this);
			}
		}

		/// <summary>
		/// The empty using block only ensures that the batch result is disposed as soon as the
		/// delete batch returns; nothing from it is read.
		/// </summary>
		public void Delete()
		{
			using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this))
			{
			}
		}
		#endregion

		#region Non-generated code
		/// <summary>
		/// Maps the stored integer to bool: a stored 2 reads as true, and assigning true then
		/// stores 1, so the value is normalised on write.
		/// </summary>
		public bool CanBlankSDP
		{
			get
			{
				return canblanksdp != 0;
			}
			set
			{
				canblanksdp = value ? 1 : 0;
			}
		}

		/// <summary>
		/// Same non-zero-is-true mapping over canrecvonly.
		/// </summary>
		public bool CanReceiveOnly
		{
			get
			{
				return canrecvonly != 0;
			}
			set
			{
				canrecvonly = value ? 1 : 0;
			}
		}

		/// <summary>
		/// Same mapping over canreplaces; assigning false stores 0.
		/// </summary>
		public bool CanReplaces
		{
			get
			{
				return canreplaces != 0;
			}
			set
			{
				canreplaces = value ? 1 : 0;
			}
		}

		/// <summary>
		/// Same mapping over canreinvite.
		/// </summary>
		public bool CanReinvite
		{
			get
			{
				return canreinvite != 0;
			}
			set
			{
				canreinvite = value ? 1 : 0;
			}
		}

		/// <summary>
		/// Forwards to the raw field, so each get makes a native call and decodes the UTF-8 text
		/// again.
		/// </summary>
		public string UserAgentIdentifier { get { return useragentidentifier; } set { useragentidentifier = value; } }
		/// <summary>
		/// Forwards to revision, with the same native read and write on each access.
		/// </summary>
		public string Revision { get { return revision; } set { revision = value; } }
		/// <summary>
		/// Exposes the native model field under the name that PhoneModel uses.
		/// </summary>
		public string ModelName { get { return model; } set { model = value; } }
		/// <summary>
		/// Forwards to manufacturer; the text is UTF-8 encoded on set and decoded on get.
		/// </summary>
		public string Manufacturer { get { return manufacturer; } set { manufacturer = value; } }
		#endregion
	}
}
