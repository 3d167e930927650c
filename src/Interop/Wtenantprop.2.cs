/*
 * Wraps a native tenant-property record (owning tenant, name, description, integer property type
 * and string value) held by the tcxpscom_native library in a managed class behind the
 * TenantProperty interface. The static constructor hands the class's native entry points to the
 * generic WbaseT base, which uses them for construction by ID, listing, batch save and delete,
 * refresh and reload. Name, description, type and value read and write straight through to the
 * native object on every access. The owning tenant instead sits in a lazy field: it is fetched
 * from native on first read, and a new tenant is written back only when save runs. Field lookups
 * return either one wrapper, or null when the native handle is invalid, or an array built from a
 * native pointer array.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    //Wtenantprop implementation
    //##IMPLEMENTATION
    internal class Wtenantprop : WbaseT<Wtenantprop>, TenantProperty
    {
        /// <summary>
        /// Lazy holder for the owning tenant. The fkidtenant getter fills it through
        /// _fkidtenant__initor, save writes it through _fkidtenant__saver, and reset calls its
        /// Reset.
        /// </summary>
        internal LazyEx<Wtenant> _fkidtenant;
        //##IMPORTS

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WtenantpropSafeHandle construct_Wtenantprop(ParamListHolder original_data);
        /// <summary>
        /// The ID is marshalled as a 32-bit signed int. This and the other core imports in this
        /// block are stored in the base's delegates by the static constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WtenantpropSafeHandle construct_Wtenantprop_by_ID([MarshalAs(UnmanagedType.I4)] int ID);
        /// <summary>
        /// Returns a pointer to a native array of object pointers and puts its element count in sz.
        /// ReleaseArray_Wtenantprop is registered as _release_ptr_array to free such arrays.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wtenantprop_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void ReleaseArray_Wtenantprop(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void destruct_Wtenantprop(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern int get_Wtenantprop_ID(Wbase.WbaseSafeHandle obj);
        /// <summary>
        /// Save and delete take the object and an update list, and report success as a bool.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool save_batch_Wtenantprop(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool delete_batch_Wtenantprop(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool refresh_Wtenantprop(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_Wtenantprop(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.I4)] int id);
        /// <summary>
        /// The batch functions read from a parameter-list handle: a whole batch reload, the ID of a
        /// batch entry, or reloading one object from it.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_batch_Wtenantprop(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern int get_id_from_batch_Wtenantprop(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_Wtenantprop_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        //##IMPORTSEND

        //##C_IMPORTS
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Wtenant.WtenantSafeHandle get_Wtenantprop_fkidtenant(WbaseSafeHandle obj);
        /// <summary>
        /// Takes a base handle, so a null tenant is sent as Wbase.InvalidHandleValue by
        /// _fkidtenant__saver.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wtenantprop_fkidtenant(WbaseSafeHandle obj, WbaseSafeHandle data);
        /// <summary>
        /// Looks up by tenant ID and returns a pointer array with its count in sz, like get_all.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wtenantprop_by_fkidtenant([MarshalAs(UnmanagedType.I4)] int ID, out int sz);
        /// <summary>
        /// String getters return a pointer plus a byte count in sz, which the properties decode
        /// with fromUTF8(sz). String setters and searches marshal the managed string as UTF-8.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wtenantprop_description(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wtenantprop_description(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        /// <summary>
        /// construct_by_* returns one handle, which is invalid when nothing is produced. get_by_*
        /// returns an array of every match.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WtenantpropSafeHandle construct_Wtenantprop_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wtenantprop_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wtenantprop_name(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wtenantprop_name(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WtenantpropSafeHandle construct_Wtenantprop_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wtenantprop_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// The property type crosses the boundary as a plain 32-bit int. It becomes the
        /// PropertyType enum only in the Type property.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern int get_Wtenantprop_propertytype(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wtenantprop_propertytype(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.I4)] int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WtenantpropSafeHandle construct_Wtenantprop_by_propertytype([MarshalAs(UnmanagedType.I4)] int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wtenantprop_by_propertytype([MarshalAs(UnmanagedType.I4)] int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wtenantprop_value(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wtenantprop_value(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WtenantpropSafeHandle construct_Wtenantprop_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wtenantprop_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        //##C_IMPORTSEND

        //##INIT
        static Wtenantprop()
        {
            // Static constructor: it runs once, before the type's first use. Static fields of a
            // generic base are separate for each closed type, so these assignments affect only
            // WbaseT<Wtenantprop>.
            _construct = construct_Wtenantprop;
            _construct_by_ID = construct_Wtenantprop_by_ID;
            _get_all = get_Wtenantprop_all;
            _release_ptr_array = ReleaseArray_Wtenantprop;
            _destruct = destruct_Wtenantprop;
            _get_ID = get_Wtenantprop_ID;
            _save_batch = save_batch_Wtenantprop;
            _delete_batch = delete_batch_Wtenantprop;
            _refresh = refresh_Wtenantprop;
            _reload = reload_Wtenantprop;
            _get_id_from_batch = get_id_from_batch_Wtenantprop;
            _reload_from_batch = reload_Wtenantprop_from_batch;
            _reload_batch = reload_batch_Wtenantprop;
        }
        //##INITEND

        //##C_INIT
        //##C_INITEND

        //Constructors
        //##CONSTRUCTORS
        public Wtenantprop()
        {
            // InitLazyReaders has an empty body here.
            InitLazyReaders();
            //##CONSTRUCTOR_INIT
            //##CONSTRUCTOR_INITEND

            //##FKID_INIT
            //##FKID_INIT_END
        }

        /// <summary>
        /// Adopts an existing native handle, such as one returned by a construct_* lookup.
        /// </summary>
        internal Wtenantprop(WtenantpropSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
            //##CONSTRUCTOR_INIT
            //##CONSTRUCTOR_INITEND

            //##FKID_INIT
            //##FKID_INIT_END

        }
        /// <summary>
        /// Builds a native object from a parameter list and then adopts its handle through the
        /// handle constructor.
        /// </summary>
        internal Wtenantprop(ParamListHolder original_data) : this(construct_Wtenantprop(original_data))
        { 
        } 
        //##CONSTRUCTORSEND





        //##C_CONSTRUCTORS
        internal Wtenant fkidtenant
        {
            // getValue is given _fkidtenant__initor to produce the tenant from native. The setter
            // only stores the new tenant in the lazy field; the native link changes when save
            // runs.
            get { return _fkidtenant.getValue(_fkidtenant__initor); }
            set { _fkidtenant.Value = value; }
        }

        internal static Wtenantprop[] get_by_fkidtenant(Wtenant data)
        {
            // A null tenant is looked up as ID 0.
            return CreateFromIntPtrArray((out int sz) => get_Wtenantprop_by_fkidtenant(data?.ID ?? 0, out sz));
        }
        /// <summary>
        /// Brief Description
        /// </summary>
        internal string description
        {
            get
            {
                int sz;
                // sz is an out value filled by the native getter and used as the decode length.
                string res = get_Wtenantprop_description(this.Ptr, out sz).fromUTF8(sz);
                return res;
            }
            set { set_Wtenantprop_description(this.Ptr, value); }
        }

        internal static Wtenantprop create_by_description(string data)
        {
            WtenantpropSafeHandle res = construct_Wtenantprop_by_description(data);
            // On an invalid handle, Wbase.WbaseSafeHandle.remove_active is called before null is
            // returned. The second IsInvalid test chooses the result.
            if (res.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            if (res.IsInvalid) return null;
            else return new Wtenantprop(res);
        }

        /// <summary>
        /// Every match is returned as an array, unlike create_by_description, which yields one
        /// object or null.
        /// </summary>
        internal static Wtenantprop[] get_by_description(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wtenantprop_by_description(data, out sz));
        }
        /// <summary>
        /// Name, e.g.: transferdelay
        /// </summary>
        internal string name
        {
            get
            {
                int sz;
                string res = get_Wtenantprop_name(this.Ptr, out sz).fromUTF8(sz);
                return res;
            }
            // Written to the native object at once. No save call is needed for this field.
            set { set_Wtenantprop_name(this.Ptr, value); }
        }

        internal static Wtenantprop create_by_name(string data)
        {
            WtenantpropSafeHandle res = construct_Wtenantprop_by_name(data);
            if (res.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            if (res.IsInvalid) return null;
            else return new Wtenantprop(res);
        }

        internal static Wtenantprop[] get_by_name(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wtenantprop_by_name(data, out sz));
        }
        /// <summary>
        /// Raw integer storage behind Type. Any int can be set here.
        /// </summary>
        internal int propertytype
        {
            get
            {
                int res = get_Wtenantprop_propertytype(this.Ptr);
                return res;
            }
            set { set_Wtenantprop_propertytype(this.Ptr, value); }
        }

        /// <summary>
        /// Same pattern as create_by_description, searching on the integer type code.
        /// </summary>
        internal static Wtenantprop create_by_propertytype(int data)
        {
            WtenantpropSafeHandle res = construct_Wtenantprop_by_propertytype(data);
            if (res.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            if (res.IsInvalid) return null;
            else return new Wtenantprop(res);
        }

        internal static Wtenantprop[] get_by_propertytype(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wtenantprop_by_propertytype(data, out sz));
        }
        /// <summary>
        /// Value
        /// </summary>
        internal string value
        {
            // The getter has no implicit value parameter, so value inside the getter refers to
            // this property.
            get
            {
                int sz;
                string res = get_Wtenantprop_value(this.Ptr, out sz).fromUTF8(sz);
                return res;
            }
            set { set_Wtenantprop_value(this.Ptr, value); }
        }

        internal static Wtenantprop create_by_value(string data)
        {
            WtenantpropSafeHandle res = construct_Wtenantprop_by_value(data);
            if (res.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            if (res.IsInvalid) return null;
            else return new Wtenantprop(res);
        }

        /// <summary>
        /// Returns every match on the stored value string, as the other get_by_* lookups do.
        /// </summary>
        internal static Wtenantprop[] get_by_value(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wtenantprop_by_value(data, out sz));
        }


        //##C_CONSTRUCTOREND

        //Fkid private field initializers
        //##FKID_PRIVATE_INITS
        private Wtenant _fkidtenant__initor()
        {
            // Asks native for the linked tenant. An invalid handle gives null after remove_active,
            // and any other handle is wrapped in a new Wtenant.
            Wtenant.WtenantSafeHandle obj = get_Wtenantprop_fkidtenant(Ptr);
            if (obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            if (obj.IsInvalid) return null;
            else return new Wtenant(obj);
        }
        //##FKID_PRIVATE_INITS_END

        //Fkid private field savers
        //##FKID_PRIVATE_SAVERS
        private void _fkidtenant__saver(Wtenant value)
        {
            // Null clears the link by sending the invalid handle value. Otherwise the tenant's own
            // native handle is linked.
            set_Wtenantprop_fkidtenant(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }
        //##FKID_PRIVATE_SAVERS_END
        //##READERS



        void InitLazyReaders()
        {
        }
        //##READERSEND


        //##C_READERS
        //##C_READERSEND
        //##SAVE
        internal override void save()
        {
            // The incoming guard flag is kept so it can be restored afterwards. A nested save on
            // this object made while the flag is set skips the tenant write instead of recursing.
            bool special_local2 = update_recursion_protect;
            //##C_PRESAVE
            //##C_PRESAVEEND

            //##CHILD_PRESAVE
            //##CHILD_PRESAVEEND

            try
            {
                // Only the outermost call writes the lazy tenant field. SaveNoReset passes
                // _fkidtenant__saver to store it without resetting the lazy state.
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    
                    //##FKID_CALL
                    this._fkidtenant.SaveNoReset(_fkidtenant__saver);
                    //##FKID_CALL_END
                    
                }
            }
            finally
            {
            // Restored in finally, so an exception during the tenant write doesn't leave the guard
            // set.
            update_recursion_protect = special_local2;
            }

            //##C_POSTSAVE
            //##C_POSTSAVEEND
        }
        //##SAVEEND
        //##RESET
        internal override void reset(bool disposeAll = false)
        {
            // Same guard pattern as save, using reset_recursion_protect. disposeAll is passed on
            // to the lazy tenant field.
            bool special_local2 = reset_recursion_protect;
            //##C_PRERESET
            //##C_PRERESETEND

            //##CHILD_PRERESET
            //##CHILD_PRERESETEND

            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    
                    //##FKID_CALL
                    this._fkidtenant.Reset(disposeAll);
                    //##FKID_CALL_END
                    
                }
            }
            finally
            {
            reset_recursion_protect = special_local2;
            }

            //##C_POSTRESET
            //##C_POSTRESETEND
        }
        //##RESETEND
        //##STATIC_CREATE

        internal static Wtenantprop CreateNew(Wtenant owner, string name, string value, PropertyType type = PropertyType.String, string description = "")
        {
            
            // The null cast picks the ParamListHolder constructor over the handle overload, which
            // a bare null would make ambiguous. The initializer runs the setters in order after
            // construction. Name, value, type and description go to native at once, but the owner
            // waits in the lazy field until save. Type defaults to PropertyType.String and
            // description to an empty string.
            return new Wtenantprop((ParamListHolder)null)
            {
                fkidtenant = owner,
                name = name,
                value = value,
                Type = type,
                description = description
            };
        }

        //##STATIC_CREATEEND

        public PropertyType Type
        {
            // The enum cast never throws: an int with no named PropertyType member passes through
            // as an unnamed enum value.
            get { return (PropertyType)propertytype; }
            set { propertytype = (int)value; }
        }

        /// <summary>
        /// These public members implement TenantProperty by forwarding to the internal lowercase
        /// properties, which go to the native object.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Value
        {
            get { return value; }
            // Inside the setter value is the incoming argument, so this.value is needed to reach
            // the internal property.
            set { this.value = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public override string ToString()
        {
            // For a property named transferdelay described as "delay", this gives the base text
            // followed by ": transferdelay - delay".
            return $"{base.ToString()}: {Name} - {Description}";
        }



        //##SAFEHANDLE
        internal class WtenantpropSafeHandle : WbaseT<Wtenantprop>.TWbaseSafeHandle
        {
            //helper for marshalling
            private WtenantpropSafeHandle()
            {
            }
            /// <summary>
            /// Wraps a raw native pointer through the base handle constructor.
            /// </summary>
            private WtenantpropSafeHandle(IntPtr ptr) : base(ptr)
            {
            }
        }
        //##SAFEHANDLEEND
    }
}
