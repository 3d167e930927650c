/*
 * Wraps one phone-device record that lives in the tcxpscom_native library, so managed code can
 * read and edit it. The static constructor gives the generic WbaseT base this type's native entry
 * points, and the base's create, load, save, delete and refresh logic then calls them. Four
 * integer flags and four UTF-8 strings are read and written on the native object through Ptr on
 * every access, with no managed copy. Static create_by_ and get_by_ helpers find records by a
 * field value, and the public PhoneModel members turn the integer flags into booleans and pass the
 * strings through.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using SOLLAVEX.PBX;
using SOLLAVEX.Configuration;
namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// Wphonedevice
	/// 
	/// </summary>
	[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "Wphonedevice")]
	internal class Wphonedevice : WbaseT<Wphonedevice>, PhoneModel
	{
		/// <summary>
		/// Typed safe handle for a native device object, used as the return type of every
		/// construct_ import.
		/// </summary>
		internal class WphonedeviceSafeHandle : WbaseT<Wphonedevice>.TWbaseSafeHandle
		{
			/// <summary>
			/// The interop marshaller needs a parameterless constructor, even a private one, to
			/// build this handle when a native call returns it.
			/// </summary>
			private WphonedeviceSafeHandle() : base()
			{
			}

			private WphonedeviceSafeHandle(IntPtr ptr) :
				base(ptr)
			{
			}
		}
		#region P/Invoke
		/// <summary>
		/// Builds a native object from a parameter list; CreateNew passes null here for a fresh
		/// record.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		static extern WphonedeviceSafeHandle construct_Wphonedevice(ParamListHolder original_data);

		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		static extern WphonedeviceSafeHandle construct_Wphonedevice_by_ID(int ID);

		/// <summary>
		/// Returns a pointer to an array of native objects and writes the element count to sz; it
		/// is registered below with ReleaseArray_Wphonedevice as the matching release.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_all(out int sz);

		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		static extern void ReleaseArray_Wphonedevice(IntPtr add);

		/// <summary>
		/// Takes a raw pointer rather than a safe handle and is registered as the base's _destruct.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		static extern void destruct_Wphonedevice(IntPtr obj);

		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		static extern int get_Wphonedevice_ID(WbaseSafeHandle obj);

		/// <summary>
		/// Batch imports take the object and an update list as two handles; Save passes the same
		/// wrapper for both through WBatchUpdater.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		static extern bool save_batch_Wphonedevice(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		static extern bool delete_batch_Wphonedevice(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool refresh_Wphonedevice(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool reload_Wphonedevice(WbaseSafeHandle obj, int id);

		/// <summary>
		/// These three imports read results back from a batch parameter list: a whole reload, the
		/// record id, or a reload into one given object.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		static extern bool reload_batch_Wphonedevice(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		static extern int get_id_from_batch_Wphonedevice(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
		static extern bool reload_Wphonedevice_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

		/// <summary>
		/// Flags cross the boundary as int; the bool wrappers at the end of the class treat any
		/// nonzero value as true.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern int get_Wphonedevice_canblanksdp(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wphonedevice_canblanksdp(WbaseSafeHandle obj, int data);

		/// <summary>
		/// Creates a native object keyed by the flag value; an invalid handle means no object was
		/// made.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WphonedeviceSafeHandle construct_Wphonedevice_by_canblanksdp(int search_for);

		/// <summary>
		/// Lookup by flag value: returns an array pointer and its length in sz, in the same form as
		/// get_Wphonedevice_all.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_by_canblanksdp(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern int get_Wphonedevice_canrecvonly(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wphonedevice_canrecvonly(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WphonedeviceSafeHandle construct_Wphonedevice_by_canrecvonly(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_by_canrecvonly(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern int get_Wphonedevice_canreinvite(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wphonedevice_canreinvite(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WphonedeviceSafeHandle construct_Wphonedevice_by_canreinvite(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_by_canreinvite(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern int get_Wphonedevice_canreplaces(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wphonedevice_canreplaces(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WphonedeviceSafeHandle construct_Wphonedevice_by_canreplaces(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_by_canreplaces(int search_for, out int sz);

		/// <summary>
		/// String getters return a pointer to UTF-8 bytes and their length in sz, and the managed
		/// side decodes them with StringTOUTFExtention.fromUTF8.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_manufacturer(WbaseSafeHandle obj, [Out] out int sz);

		/// <summary>
		/// The value is marshalled as a UTF-8 C string for the duration of the call.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wphonedevice_manufacturer(WbaseSafeHandle obj, [In][MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WphonedeviceSafeHandle construct_Wphonedevice_by_manufacturer([In][MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_by_manufacturer([In][MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, [Out] out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_model(WbaseSafeHandle obj, [Out] out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wphonedevice_model(WbaseSafeHandle obj, [In][MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WphonedeviceSafeHandle construct_Wphonedevice_by_model([In][MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_by_model([In][MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, [Out] out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_revision(WbaseSafeHandle obj, [Out] out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wphonedevice_revision(WbaseSafeHandle obj, [In][MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WphonedeviceSafeHandle construct_Wphonedevice_by_revision([In][MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_by_revision([In][MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, [Out] out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_useragentidentifier(WbaseSafeHandle obj, [Out] out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wphonedevice_useragentidentifier(WbaseSafeHandle obj, [In][MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WphonedeviceSafeHandle construct_Wphonedevice_by_useragentidentifier([In][MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wphonedevice_by_useragentidentifier([In][MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, [Out] out int sz);




		#region Static ctor, helpers
		/// <summary>
		/// Runs before the first instance of Wphonedevice is created or any of its static members
		/// is used, so the base delegates point at the device exports before base logic runs
		/// through this type.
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
			// Each assignment binds one base slot to its matching export; a slot left unset would
			// leave that base operation with no native call.
			_reload_batch = reload_batch_Wphonedevice;
		}
		#endregion
		#endregion

		#region Constructor - destructor
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public Wphonedevice() : base()
		{
			InitLazyReaders();
		}

		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		internal Wphonedevice(WphonedeviceSafeHandle nativeObjPtr) : base(nativeObjPtr)
		{
			InitLazyReaders();
		}

		/// <summary>
		/// Creates the native object first and then passes its handle to the handle constructor, so
		/// InitLazyReaders runs here as well.
		/// </summary>
		internal Wphonedevice(ParamListHolder original_data) : this(construct_Wphonedevice(original_data))
		{
		}

		#endregion

		#region Public methods and fields
		#region Properties

		#region canblanksdp

		/// <summary>
		/// Each get and set is a direct native call on Ptr, so a read sees any change made on the
		/// native side after the last read.
		/// </summary>
		internal int canblanksdp
		{
			get { return get_Wphonedevice_canblanksdp(this.Ptr); }
			set { set_Wphonedevice_canblanksdp(this.Ptr, value); }
		}

		/// <summary>
		/// Returns null instead of throwing when the native object is not created.
		/// </summary>
		internal static Wphonedevice create_by_canblanksdp(int data)
		{
			WphonedeviceSafeHandle h = construct_Wphonedevice_by_canblanksdp(data);
			// For an invalid handle, remove_active is called before null is returned; for a valid
			// handle the wrapper takes ownership of h.
			if (h.IsInvalid) WbaseSafeHandle.remove_active();//the underling object was not created because of an exception
			return h.IsInvalid ? null : new Wphonedevice(h);
		}
		internal static Wphonedevice[] get_by_canblanksdp(int data)
		{
			// The lambda captures data and gives the base helper a delegate that performs the
			// lookup and sets sz to the number of results.
			return CreateFromIntPtrArray((out int sz) => get_Wphonedevice_by_canblanksdp(data, out sz));
		}
		#endregion


		#region canrecvonly

		/// <summary>
		/// Same native pass-through pattern as canblanksdp; CanReceiveOnly exposes it as a bool.
		/// </summary>
		internal int canrecvonly
		{
			get { return get_Wphonedevice_canrecvonly(this.Ptr); }
			set { set_Wphonedevice_canrecvonly(this.Ptr, value); }
		}

		internal static Wphonedevice create_by_canrecvonly(int data)
		{
			WphonedeviceSafeHandle h = construct_Wphonedevice_by_canrecvonly(data);
			if (h.IsInvalid) WbaseSafeHandle.remove_active();//the underling object was not created because of an exception
			return h.IsInvalid ? null : new Wphonedevice(h);
		}
		internal static Wphonedevice[] get_by_canrecvonly(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wphonedevice_by_canrecvonly(data, out sz));
		}
		#endregion


		#region canreinvite

		/// <summary>
		/// Pass-through for the reinvite flag; the CanReinvite wrapper maps it to a bool.
		/// </summary>
		internal int canreinvite
		{
			get { return get_Wphonedevice_canreinvite(this.Ptr); }
			set { set_Wphonedevice_canreinvite(this.Ptr, value); }
		}

		internal static Wphonedevice create_by_canreinvite(int data)
		{
			WphonedeviceSafeHandle h = construct_Wphonedevice_by_canreinvite(data);
			if (h.IsInvalid) WbaseSafeHandle.remove_active();//the underling object was not created because of an exception
			return h.IsInvalid ? null : new Wphonedevice(h);
		}
		internal static Wphonedevice[] get_by_canreinvite(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wphonedevice_by_canreinvite(data, out sz));
		}
		#endregion


		#region canreplaces

		/// <summary>
		/// Pass-through for the replaces flag; the CanReplaces wrapper maps it to a bool.
		/// </summary>
		internal int canreplaces
		{
			get { return get_Wphonedevice_canreplaces(this.Ptr); }
			set { set_Wphonedevice_canreplaces(this.Ptr, value); }
		}

		internal static Wphonedevice create_by_canreplaces(int data)
		{
			WphonedeviceSafeHandle h = construct_Wphonedevice_by_canreplaces(data);
			if (h.IsInvalid) WbaseSafeHandle.remove_active();//the underling object was not created because of an exception
			return h.IsInvalid ? null : new Wphonedevice(h);
		}
		internal static Wphonedevice[] get_by_canreplaces(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wphonedevice_by_canreplaces(data, out sz));
		}
		#endregion


		#region manufacturer

		/// <summary>
		/// Reading allocates a new managed string on each access, decoded from the sz bytes the
		/// native getter reports.
		/// </summary>
		internal string manufacturer
		{
			get {
				int sz;
				// sz is filled by the native call before fromUTF8 runs, because C# evaluates the
				// arguments left to right.
				return StringTOUTFExtention.fromUTF8(get_Wphonedevice_manufacturer(this.Ptr, out sz), sz);
			}
			set { set_Wphonedevice_manufacturer(this.Ptr, value); }
		}

		/// <summary>
		/// Looks up or constructs by manufacturer text; like the flag versions it returns null when
		/// the handle is invalid.
		/// </summary>
		internal static Wphonedevice create_by_manufacturer(string data)
		{
			WphonedeviceSafeHandle h = construct_Wphonedevice_by_manufacturer(data);
			if (h.IsInvalid) WbaseSafeHandle.remove_active();//the underling object was not created because of an exception
			return h.IsInvalid ? null : new Wphonedevice(h);
		}
		/// <summary>
		/// String search values are marshalled to UTF-8 before the native lookup.
		/// </summary>
		internal static Wphonedevice[] get_by_manufacturer(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wphonedevice_by_manufacturer(data, out sz));
		}
		#endregion


		#region model

		/// <summary>
		/// Backs the public ModelName property.
		/// </summary>
		internal string model
		{
			get {
				int sz;
				return StringTOUTFExtention.fromUTF8(get_Wphonedevice_model(this.Ptr, out sz), sz);
			}
			set { set_Wphonedevice_model(this.Ptr, value); }
		}

		/// <summary>
		/// Same invalid-handle rule as the other create_by_ helpers: remove_active, then null.
		/// </summary>
		internal static Wphonedevice create_by_model(string data)
		{
			WphonedeviceSafeHandle h = construct_Wphonedevice_by_model(data);
			if (h.IsInvalid) WbaseSafeHandle.remove_active();//the underling object was not created because of an exception
			return h.IsInvalid ? null : new Wphonedevice(h);
		}
		internal static Wphonedevice[] get_by_model(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wphonedevice_by_model(data, out sz));
		}
		#endregion


		#region revision

		/// <summary>
		/// Revision string, read and written on the native object through Ptr.
		/// </summary>
		internal string revision
		{
			get {
				int sz;
				return StringTOUTFExtention.fromUTF8(get_Wphonedevice_revision(this.Ptr, out sz), sz);
			}
			set { set_Wphonedevice_revision(this.Ptr, value); }
		}

		/// <summary>
		/// Creates by revision text, or returns null if the native side made no object.
		/// </summary>
		internal static Wphonedevice create_by_revision(string data)
		{
			WphonedeviceSafeHandle h = construct_Wphonedevice_by_revision(data);
			if (h.IsInvalid) WbaseSafeHandle.remove_active();//the underling object was not created because of an exception
			return h.IsInvalid ? null : new Wphonedevice(h);
		}
		internal static Wphonedevice[] get_by_revision(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wphonedevice_by_revision(data, out sz));
		}
		#endregion


		#region useragentidentifier

		/// <summary>
		/// User-agent text, exposed publicly as UserAgentIdentifier.
		/// </summary>
		internal string useragentidentifier
		{
			get {
				int sz;
				return StringTOUTFExtention.fromUTF8(get_Wphonedevice_useragentidentifier(this.Ptr, out sz), sz);
			}
			set { set_Wphonedevice_useragentidentifier(this.Ptr, value); }
		}

		/// <summary>
		/// Creates by user-agent text, with the same null-on-invalid rule.
		/// </summary>
		internal static Wphonedevice create_by_useragentidentifier(string data)
		{
			WphonedeviceSafeHandle h = construct_Wphonedevice_by_useragentidentifier(data);
			if (h.IsInvalid) WbaseSafeHandle.remove_active();//the underling object was not created because of an exception
			return h.IsInvalid ? null : new Wphonedevice(h);
		}
		/// <summary>
		/// Returns every native record whose user-agent field matches data, wrapped by the base
		/// helper.
		/// </summary>
		internal static Wphonedevice[] get_by_useragentidentifier(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wphonedevice_by_useragentidentifier(data, out sz));
		}
		#endregion

		#endregion

		#endregion

		#region  Lazy readers    

		private void InitLazyReaders()
		{
		}


		#endregion

		/// <summary>
		/// The cast picks the ParamListHolder constructor; a bare null would match both
		/// one-argument constructors and would not compile.
		/// </summary>
		internal static Wphonedevice CreateNew()
		{
			return new Wphonedevice((ParamListHolder)null);
		}


		/// <summary>
		/// Calls the base refresh, which uses the _refresh delegate bound to refresh_Wphonedevice.
		/// </summary>
		public bool Refresh() { return refresh(); }

		/// <summary>
		/// Saves through a batch and then reloads this wrapper from the batch result, so later
		/// reads show what the batch stored.
		/// </summary>
		public void Save()
		{
			// The using block disposes the batch result after the reload, whether ReloadFromBatch
			// completes or throws.
			using (PhoneSystem.WBatchUpdater.WBatchResult updateResult = PhoneSystem.WBatchUpdater.SaveBatch(this, this))
			{
				updateResult.ReloadFromBatch(this);
			}
		}

		public void Delete()
		{
			// The delete happens inside DeleteBatch; the empty using block only disposes the
			// returned result at once.
			using (var updateResult = PhoneSystem.WBatchUpdater.DeleteBatch(this, this))
			{ }
		}
		/// <summary>
		/// Any nonzero stored value reads as true, so a stored 2 reads as true but is written back
		/// as 1 after a set to true.
		/// </summary>
		public bool CanBlankSDP { get { return this.canblanksdp != 0 ? true : false; } set { this.canblanksdp = value ? 1 : 0; } }
		/// <summary>
		/// Bool view of canrecvonly: nonzero reads as true, and true is stored as 1.
		/// </summary>
		public bool CanReceiveOnly { get { return this.canrecvonly != 0 ? true : false; } set { this.canrecvonly = value ? 1 : 0; } }
		/// <summary>
		/// Bool view of canreplaces, using the same mapping.
		/// </summary>
		public bool CanReplaces { get { return this.canreplaces != 0 ? true : false; } set { this.canreplaces = value ? 1 : 0; } }
		/// <summary>
		/// Bool view of canreinvite, using the same mapping.
		/// </summary>
		public bool CanReinvite { get { return this.canreinvite != 0 ? true : false; } set { this.canreinvite = value ? 1 : 0; } }
		/// <summary>
		/// The string members delegate to the native-backed properties above, so each access is a
		/// native call.
		/// </summary>
		public string UserAgentIdentifier { get { return this.useragentidentifier; } set { this.useragentidentifier = value; } }
		public string Revision { get { return this.revision; } set { this.revision = value; } }
		/// <summary>
		/// ModelName maps to the native model field.
		/// </summary>
		public string ModelName { get { return this.model; } set { this.model = value; } }
		public string Manufacturer { get { return this.manufacturer; } set { this.manufacturer = value; } }
	}
}
