/*
 * Represents a native record that links a DN (Wdn) to a group (Wgrp) with a role tag and a
 * primary-group flag, and exposes it through the GroupMember interface. The static constructor
 * assigns the native entry points to inherited delegate fields so base-class code can build, load,
 * save and delete these records. Scalar properties read and write the native object directly
 * through Ptr. The two foreign keys are instead held in LazyEx fields: they are loaded on first
 * read by their initors and written back only when save() runs their savers. The static finders
 * call native lookups and turn the returned pointer arrays into wrapper arrays with
 * CreateFromIntPtrArray.
 */
using System;
using System.Runtime.InteropServices;
namespace SOLLAVEX.Configuration.Interop
{
	internal class Wdngrp :WbaseT<Wdngrp>, GroupMember
	{
		#region Native methods
		/// <summary>
		/// Handle type returned by the native constructors; the parameterless private constructor
		/// lets the interop marshaller create it when a native call returns.
		/// </summary>
		internal class WdngrpSafeHandle : TWbaseSafeHandle
		{
			private WdngrpSafeHandle()
			{
			}
			private WdngrpSafeHandle(System.IntPtr ptr)
				: base(ptr)
			{
			}
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WdngrpSafeHandle construct_Wdngrp(ParamListHolder original_data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WdngrpSafeHandle construct_Wdngrp_by_ID(int ID);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern System.IntPtr get_Wdngrp_all(out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wdngrp(System.IntPtr add);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wdngrp(System.IntPtr obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 get_Wdngrp_ID(WbaseSafeHandle obj);


		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wdngrp(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wdngrp(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wdngrp(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wdngrp(WbaseSafeHandle obj, Int32 id);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wdngrp(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 get_id_from_batch_Wdngrp(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wdngrp_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);


		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wdngrp_fkiddn(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wdngrp_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern System.IntPtr get_Wdngrp_by_fkiddn(Int32 ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wgrp.WgrpSafeHandle get_Wdngrp_fkidgrp(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wdngrp_fkidgrp(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern System.IntPtr get_Wdngrp_by_fkidgrp(Int32 ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 get_Wdngrp_primarygroup(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wdngrp_primarygroup(WbaseSafeHandle obj, Int32 data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WdngrpSafeHandle construct_Wdngrp_by_primarygroup(Int32 search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern System.IntPtr get_Wdngrp_by_primarygroup(Int32 search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern System.IntPtr get_Wdngrp_roletag(WbaseSafeHandle obj, out int sz);

		/// <summary>
		/// MarshalAs LPUTF8Str overrides CharSet.Ansi for the string argument, so role tags cross
		/// the boundary as UTF-8.
		/// </summary>
		[DllImport("tcxpscom_native",CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wdngrp_roletag(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

		[DllImport("tcxpscom_native",CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern WdngrpSafeHandle construct_Wdngrp_by_roletag([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);

		[DllImport("tcxpscom_native",CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern System.IntPtr get_Wdngrp_by_roletag([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);

		#endregion Native methods

		/// <summary>
		/// Until these assignments run, the inherited delegate fields hold nothing for this type;
		/// they map each generic base operation to its Wdngrp-specific native export.
		/// </summary>
		static Wdngrp()
		{
			_construct=construct_Wdngrp;
			_construct_by_ID=construct_Wdngrp_by_ID;
			_get_all=get_Wdngrp_all;
			_release_ptr_array=ReleaseArray_Wdngrp;
			_destruct=destruct_Wdngrp;
			_get_ID=get_Wdngrp_ID;
			_save_batch=save_batch_Wdngrp;
			_delete_batch=delete_batch_Wdngrp;
			_refresh=refresh_Wdngrp;
			_reload=reload_Wdngrp;
			_get_id_from_batch=get_id_from_batch_Wdngrp;
			_reload_from_batch=reload_Wdngrp_from_batch;
			_reload_batch=reload_batch_Wdngrp;
		}
		public Wdngrp()
		{
			InitLazyReaders();
		}
		internal Wdngrp(WdngrpSafeHandle nativeObjPtr)
			: base(nativeObjPtr)
		{
			InitLazyReaders();
		}
		/// <summary>
		/// CreateNew calls this with a null cast to ParamListHolder, which selects this overload
		/// over the safe-handle one.
		/// </summary>
		internal Wdngrp(ParamListHolder original_data):this(construct_Wdngrp(original_data))
		{
		}
		#region Properties
		/// <summary>
		/// Each cache is filled on first read by its initor, and a value assigned through the
		/// setter stays here until save() writes it to the native object.
		/// </summary>
		internal LazyEx<Wdn> _fkiddn;
		internal LazyEx<Wgrp> _fkidgrp;

		internal Wdn fkiddn
		{
			get
			{
				return _fkiddn.getValue(_fkiddn__initor);
			}
			set
			{
				_fkiddn.Value=value;
			}
		}

		internal static Wdngrp[] get_by_fkiddn(Wdn data)
		{
			// A null Wdn is sent to the native lookup as ID 0.
			return CreateFromIntPtrArray((out int sz) => { return get_Wdngrp_by_fkiddn(data?.ID ?? 0, out sz); });
		}

		internal Wgrp fkidgrp
		{
			get
			{
				return _fkidgrp.getValue(_fkidgrp__initor);
			}
			set
			{
				_fkidgrp.Value=value;
			}
		}

		internal static Wdngrp[] get_by_fkidgrp(Wgrp data)
		{
			return CreateFromIntPtrArray((out int sz) => { return get_Wdngrp_by_fkidgrp(data?.ID ?? 0, out sz); });
		}

		/// <summary>
		/// Unlike the foreign keys, this value is not cached, so each get or set is a separate
		/// native call.
		/// </summary>
		internal Int32 primarygroup
		{
			get
			{
				return get_Wdngrp_primarygroup(Ptr);
			}
			set
			{
				set_Wdngrp_primarygroup(Ptr, value);
			}
		}

		internal static Wdngrp create_by_primarygroup(Int32 data)
		{
			// An invalid handle means no match. remove_active is called before null is returned,
			// so no wrapper is created for it.
			WdngrpSafeHandle res=construct_Wdngrp_by_primarygroup(data);
			if (res.IsInvalid)
			{
			    TWbaseSafeHandle.remove_active();
			}
			if (res.IsInvalid) return default(Wdngrp);
			return new Wdngrp(res);
		}

		internal static Wdngrp[] get_by_primarygroup(Int32 data)
		{
			return CreateFromIntPtrArray((out int sz) => { return get_Wdngrp_by_primarygroup(data, out sz); });
		}

		internal string roletag
		{
			get
			{

				int size;
				// The native getter returns a byte pointer and writes its length to size, and
				// fromUTF8 decodes exactly that many bytes.
				return StringTOUTFExtention.fromUTF8(get_Wdngrp_roletag(Ptr,out size),size);
			}
			set
			{
				set_Wdngrp_roletag(Ptr, value);
			}
		}

		internal static Wdngrp create_by_roletag(string data)
		{
			WdngrpSafeHandle res=construct_Wdngrp_by_roletag(data);
			if (res.IsInvalid)
			{
			    TWbaseSafeHandle.remove_active();
			}
			if (res.IsInvalid) return default(Wdngrp);
			return new Wdngrp(res);
		}

		internal static Wdngrp[] get_by_roletag(string data)
		{
			return CreateFromIntPtrArray((out int sz) => { return get_Wdngrp_by_roletag(data, out sz); });
		}

		#endregion Properties

		#region Property initors
		/// <summary>
		/// Runs only when the cache is empty; an invalid handle from the native getter gives null
		/// rather than a wrapper around a dead handle.
		/// </summary>
		private Wdn _fkiddn__initor()
		{
			Wdn.WdnSafeHandle res=get_Wdngrp_fkiddn(Ptr);
			if (res.IsInvalid)
			{
			    TWbaseSafeHandle.remove_active();
			}
			if (res.IsInvalid) return default(Wdn);
			return new Wdn(res);
		}

		private void _fkiddn__saver(Wdn value)
		{
			// Assigning null clears the link by passing InvalidHandleValue instead of a DN
			// pointer.
			set_Wdngrp_fkiddn(this.Ptr,value == null ? InvalidHandleValue : value.Ptr);
		}

		private Wgrp _fkidgrp__initor()
		{
			Wgrp.WgrpSafeHandle res=get_Wdngrp_fkidgrp(Ptr);
			if (res.IsInvalid)
			{
			    TWbaseSafeHandle.remove_active();
			}
			if (res.IsInvalid) return default(Wgrp);
			return new Wgrp(res);
		}

		private void _fkidgrp__saver(Wgrp value)
		{
			set_Wdngrp_fkidgrp(this.Ptr,value == null ? InvalidHandleValue : value.Ptr);
		}

		#endregion Property initors

		private void InitLazyReaders()
		{
		}

		#region Overriden methods

		internal override void save()
		{
			// Saves the guard's previous value and restores it in finally. A re-entrant save
			// during the nested saver calls then does nothing, and the flag is restored even if a
			// saver throws.
			bool saveaccess=update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					// SaveNoReset writes the cached group and then the DN to the native record
					// without discarding the caches.
					_fkidgrp.SaveNoReset(_fkidgrp__saver);
					_fkiddn.SaveNoReset(_fkiddn__saver);
				}
			}
			finally
			{
				update_recursion_protect = saveaccess;
			}
		}
		
		internal override void reset(bool disposeAll = false)
		{
			// Uses the same guard pattern as save(), so a reset that cycles back to this object
			// through the linked group or DN stops here.
			bool saveaccess=reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					_fkidgrp.Reset(disposeAll);
					_fkiddn.Reset(disposeAll);
				}
			}
			finally
			{
				reset_recursion_protect = saveaccess;
			}
		}
		#endregion Overriden methods

		#region helper functions
		internal static Wdngrp CreateNew(Wdn dn,Wgrp grp,string role, bool primary = false)
		{
			// Throws NotSupportedException if dn's list_grp_fkiddn is non-empty; because dn is
			// dereferenced here, a null dn throws NullReferenceException.
			if (dn.list_grp_fkiddn.Length>0) throw new NotSupportedException("Group cannot be GroupMember");
			// fkiddn and fkidgrp only fill the lazy caches and reach the native record on save(),
			// while RoleTag and primarygroup are written immediately. For example, primary=true
			// stores 1 and the default false stores 0.
			return new Wdngrp((ParamListHolder)null) { fkiddn = dn, fkidgrp=grp, RoleTag=role,primarygroup=primary?1:0 };
		}
		#endregion

		#region GroupMember
		public String RoleTag
		{
			get
			{
				return roletag;
			}
			set
			{
				roletag = value;
			}
		}
		/// <summary>
		/// Returns the cached Wgrp, loading it through the initor on first access.
		/// </summary>
		public Group Group {get{ return fkidgrp;}}
		/// <summary>
		/// Wraps the cached Wdn with Wdn.BuildEntity, while DNRef below returns the cached Wdn
		/// itself.
		/// </summary>
		public DN DN {get{ return Wdn.BuildEntity(fkiddn);}}
		/// <summary>
		/// Both rights properties pass this membership to PhoneSystem.CoreRoot, so the results are
		/// resolved there per membership rather than stored on this record.
		/// </summary>
		public SOLLAVEX.Configuration.CommonRightsCache.RightsDescriptor CumulativeRights {get { return PhoneSystem.CoreRoot.GetRights(this); } }
		public SOLLAVEX.Configuration.CommonRightsCache.RightsDescriptor Overrides {get { return  PhoneSystem.CoreRoot.GetOverrides(this); } }
		public DNRef DNRef {get{ return fkiddn; }}
		public bool IsPrimary 
		{
			get
			{
				// Only a stored value of exactly 1 counts as primary; for example, 2 reads as
				// false, although the setter only ever writes 0 or 1.
				return primarygroup==1 ;
			}
			internal set
			{
				primarygroup = value?1:0 ;
			}
		}
		public override string ToString()
		{
			// Formats the group and the DN through their own ToString, which loads the lazy
			// foreign keys if they are not yet cached.
			return $"{base.ToString()}: Group {Group} {DN} - {RoleTag}";
		}
		#endregion # GroupMember
	}
}
