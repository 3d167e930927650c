/*
 * Wraps one native record that links a Wdn to a Wgrp with a role tag and an integer primary flag.
 * The static constructor passes the record's native exports to the WbaseT base. The two links are
 * loaded lazily into LazyEx slots and reach the native record only when save() runs their writers,
 * while roletag and primarygroup are read and written on the native object at once. Static lookups
 * build single objects or arrays from native results, and the second partial part exposes these
 * fields as a GroupMember.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    internal partial class Wdngrp :WbaseT<Wdngrp>, GroupMember
    {
        //коллекция загрузчков для ленивых объектов
        static Wdngrp()
        {
            // Stores each native export in the matching static slot of WbaseT<Wdngrp>; this runs
            // before any Wdngrp is created or a static member declared in Wdngrp is used.
            _construct = construct_Wdngrp;
            _construct_by_ID = construct_Wdngrp_by_ID;
            _get_all = get_Wdngrp_all;
            _release_ptr_array = ReleaseArray_Wdngrp;
            _destruct = destruct_Wdngrp;
            _get_ID = get_Wdngrp_ID;
            _save_batch = save_batch_Wdngrp;
            _delete_batch = delete_batch_Wdngrp;
            _refresh = refresh_Wdngrp;
            _reload = reload_Wdngrp;
            _get_id_from_batch = get_id_from_batch_Wdngrp;
            _reload_from_batch = reload_Wdngrp_from_batch;
            _reload_batch = reload_batch_Wdngrp;
          
                       
        }

        private void InitLazyReaders()
        {
  }
        
        public Wdngrp() : base()
        {
            InitLazyReaders();
        }
    
        internal Wdngrp(WdngrpSafeHandle nativeObjPtr)
            : base(nativeObjPtr)
        {
            InitLazyReaders();
        }
               
        /// <summary>
        /// Makes a new native record from the parameter list and wraps its handle; CreateNew passes
        /// null here and then sets the fields.
        /// </summary>
        internal Wdngrp(ParamListHolder original_data)
            : this(construct_Wdngrp(original_data))
        {
        }
        
	/// <summary>
	/// Reading loads the value through _fkiddn__initor; assigning only sets the slot and does not
	/// call the native setter, which runs only when save() hands _fkiddn__saver to SaveNoReset.
	/// </summary>
	internal Wdn fkiddn
	{
		get { return _fkiddn.getValue(_fkiddn__initor); }
		set { _fkiddn.Value = value; }
	}

        internal LazyEx<Wdn> _fkiddn = new LazyEx<Wdn>();
        /// <summary>
        /// An invalid handle means no link: remove_active() is called and null is returned instead
        /// of a wrapper around that handle.
        /// </summary>
        private  Wdn _fkiddn__initor()
        {            
            var result = get_Wdngrp_fkiddn(Ptr);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            return result.IsInvalid ? (Wdn)null : new Wdn(result);
        }
        
        /// <summary>
        /// A null value is sent as InvalidHandleValue to clear the link; otherwise the object's own
        /// handle is passed.
        /// </summary>
        private  void _fkiddn__saver(Wdn value)
        {
            set_Wdngrp_fkiddn(Ptr, (value==null) ? InvalidHandleValue : value.Ptr);
        }

 /// <summary>
 /// A null argument is sent as ID 0. The native call returns a pointer array with its count in sz,
 /// which CreateFromIntPtrArray turns into Wdngrp objects.
 /// </summary>
 internal static Wdngrp[] get_by_fkiddn(Wdn data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) { return get_Wdngrp_by_fkiddn(((data == null) ? 0 : data.ID), out sz); });
        } 
 
	/// <summary>
	/// Same lazy pattern as fkiddn, with its own loader and writer below.
	/// </summary>
	internal Wgrp fkidgrp
	{
		get { return _fkidgrp.getValue(_fkidgrp__initor); }
		set { _fkidgrp.Value = value; }
	}

        internal LazyEx<Wgrp> _fkidgrp = new LazyEx<Wgrp>();
        private  Wgrp _fkidgrp__initor()
        {            
            var result = get_Wdngrp_fkidgrp(Ptr);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            return result.IsInvalid ? (Wgrp)null : new Wgrp(result);
        }
        
        private  void _fkidgrp__saver(Wgrp value)
        {
            set_Wdngrp_fkidgrp(Ptr, (value==null) ? InvalidHandleValue : value.Ptr);
        }

 internal static Wdngrp[] get_by_fkidgrp(Wgrp data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) { return get_Wdngrp_by_fkidgrp(((data == null) ? 0 : data.ID), out sz); });
        } 
 
	/// <summary>
	/// Not cached: each read and each write goes to the native record at once, without waiting for
	/// save(). IsPrimary counts only 1 as true, so a stored 2 reads as not primary.
	/// </summary>
	internal int primarygroup
	{
		get { return get_Wdngrp_primarygroup(Ptr); }
		set { set_Wdngrp_primarygroup(Ptr, value); }
	}		

        /// <summary>
        /// Returns one record whose flag equals data, or null if the native handle comes back
        /// invalid.
        /// </summary>
        internal static Wdngrp create_by_primarygroup(int data)
        {
            var result = construct_Wdngrp_by_primarygroup(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            return result.IsInvalid ? (Wdngrp)null : new Wdngrp(result);
        }
 
 internal static Wdngrp[] get_by_primarygroup(int data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) { return get_Wdngrp_by_primarygroup(data, out sz); });
        } 
 
	/// <summary>
	/// The native getter gives a pointer to UTF-8 bytes and their byte count in sz, which fromUTF8
	/// decodes; the setter marshals the string as UTF-8.
	/// </summary>
	internal string roletag
	{
		get 
				{
					int sz;
				    
					return get_Wdngrp_roletag(Ptr, out sz).fromUTF8(sz);
				}
		set { set_Wdngrp_roletag(Ptr, value); }
	}		

        internal static Wdngrp create_by_roletag(string data)
        {
            var result = construct_Wdngrp_by_roletag(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            return result.IsInvalid ? (Wdngrp)null : new Wdngrp(result);
        }
 
 internal static Wdngrp[] get_by_roletag(string data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) { return get_Wdngrp_by_roletag(data, out sz); });
        } 

        /// <summary>
        /// Writes the two cached links to the native record, group first; roletag and primarygroup
        /// need no step here because their setters already wrote them. The old flag is kept and
        /// restored in finally, so a nested save() during this one does nothing and the flag
        /// returns to its prior state even if a writer throws.
        /// </summary>
        internal override void save()
        {
            bool saved = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkidgrp.SaveNoReset(_fkidgrp__saver);
                    _fkiddn.SaveNoReset(_fkiddn__saver);
                }
            }
            finally
            {
                update_recursion_protect = saved;
            }
        }

        /// <summary>
        /// Resets both lazy slots, passing disposeAll on, under the same keep-and-restore guard as
        /// save(), here using reset_recursion_protect.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool saved = reset_recursion_protect;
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
                reset_recursion_protect = saved;
            }
        }
 

        /// <summary>
        /// Typed handle so native calls can return this record's handle directly; the interop
        /// marshaller can use the private parameterless constructor to create it.
        /// </summary>
        internal class WdngrpSafeHandle : TWbaseSafeHandle
        {
            private WdngrpSafeHandle() : base() { }
            private WdngrpSafeHandle(IntPtr ptr) : base(ptr) { }
        }    
    
    #region extern    
        /// <summary>
        /// All imports use Cdecl. Those that return IntPtr with out sz give a native array of
        /// record pointers and its length; ReleaseArray_Wdngrp is the routine registered to release
        /// such arrays.
        /// </summary>
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdngrpSafeHandle construct_Wdngrp(ParamListHolder original_data);
        
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdngrpSafeHandle construct_Wdngrp_by_ID(int ID);
        
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdngrp_all(out int sz);
    
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wdngrp(IntPtr add);
        
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wdngrp(IntPtr obj);
        
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wdngrp_ID(WbaseSafeHandle obj);
        
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wdngrp(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wdngrp(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wdngrp(WbaseSafeHandle obj);
        
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wdngrp(WbaseSafeHandle obj, int id);
        
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wdngrp(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wdngrp(ParamListHolder.TParamListSafeHandle updateResult);
        
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wdngrp_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wdngrp_fkiddn(WbaseSafeHandle obj);

        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdngrp_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdngrp_by_fkiddn(int ID, out int sz);

 
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgrp.WgrpSafeHandle get_Wdngrp_fkidgrp(WbaseSafeHandle obj);

        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdngrp_fkidgrp(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdngrp_by_fkidgrp(int ID, out int sz);

 
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wdngrp_primarygroup(WbaseSafeHandle obj);

        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdngrp_primarygroup(WbaseSafeHandle obj, int data);

        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdngrpSafeHandle construct_Wdngrp_by_primarygroup(int search_for);

        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdngrp_by_primarygroup(int search_for, out int sz);

 
        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdngrp_roletag(WbaseSafeHandle obj, out int sz);

        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdngrp_roletag(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdngrpSafeHandle construct_Wdngrp_by_roletag([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);

        [DllImport("talvivio_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdngrp_by_roletag([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
    #endregion
    }
    internal partial class Wdngrp : GroupMember
    {
        /// <summary>
        /// Throws NotSupportedException when dn already has entries in list_grp_fkiddn; a null dn
        /// fails with NullReferenceException at that check. RoleTag and primarygroup are written to
        /// the new native record at once, while dn and grp stay in the lazy slots until save().
        /// Example: primary true stores 1, false stores 0.
        /// </summary>
        internal static Wdngrp CreateNew(Wdn dn, Wgrp grp, string role, bool primary = false)
        {
            if (dn.list_grp_fkiddn.Length>0)
                throw new NotSupportedException("Group cannot be GroupMember");
            return new Wdngrp((ParamListHolder)null)
            {
                fkiddn = dn,
                fkidgrp = grp,
                RoleTag = role,
                primarygroup = primary ? 1 : 0,
            };
        } 

        public string RoleTag
        {
            get { return roletag; }
            set { roletag = value; }
        }

        public Group Group
        {
            get { return fkidgrp; }
        }

        /// <summary>
        /// Builds a DN entity from the linked object through Wdn.BuildEntity on every read.
        /// </summary>
        public DN DN
        {
            get { return Wdn.BuildEntity(fkiddn); }
        }

        /// <summary>
        /// The cast to GroupMember selects the GetRights overload that takes a group member.
        /// </summary>
        public SOLLAVEX.Configuration.CommonRightsCache.RightsDescriptor CumulativeRights
        {
            get { return PhoneSystem.CoreRoot.GetRights((GroupMember)this); }
        }

        public SOLLAVEX.Configuration.CommonRightsCache.RightsDescriptor Overrides
        {
            get { return PhoneSystem.CoreRoot.GetOverrides(this); }
        }

        /// <summary>
        /// Returns the linked object itself, without the entity building that DN does.
        /// </summary>
        public DNRef DNRef
        {
            get { return fkiddn; }
        }

        public bool IsPrimary
        {
            get { return primarygroup == 1; }
            internal set { primarygroup = value ? 1 : 0; }
        }

        /// <summary>
        /// Reading Group and DN here may load the links from the native record, and DN calls
        /// Wdn.BuildEntity each time.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: Group {1} {2} - {3}", base.ToString(), Group, DN, RoleTag);
        }
    }
} // namespace SOLLAVEX.Configuration.Interop
