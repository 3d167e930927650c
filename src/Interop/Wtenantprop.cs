/*
 * Wraps one native tenant-setting record behind managed properties and static lookups, forwarding
 * each read, write and search to cdecl exports of the tcxpscom_native library. The static
 * constructor hands the generic base the native entry points for construction, enumeration, ID
 * lookup, batch save and delete, and reload, so the base's shared code can drive this type's
 * lifecycle. Name, value, description and property type are read from and written to the native
 * handle on every access. The owning tenant sits in a lazily loaded slot that is fetched from
 * native code when read and sent back only when save runs. Field lookups return one object (null
 * on no match) or an array built from a native pointer array.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable IDE1006
#pragma warning disable IDE0060

namespace SOLLAVEX.Configuration.Interop
{
    internal class Wtenantprop : WbaseT<Wtenantprop>, TenantProperty
    {
        /// <summary>
        /// Fills the static delegate slots of WbaseT&lt;Wtenantprop&gt;; since static fields of a
        /// generic type belong to each closed type, these assignments affect only the Wtenantprop
        /// closure and run once, before the first instance or static member of this class is used.
        /// </summary>
        static Wtenantprop() { 
            WbaseT<Wtenantprop>._construct = construct_Wtenantprop; 
            WbaseT<Wtenantprop>._construct_by_ID = construct_Wtenantprop_by_ID;
            WbaseT<Wtenantprop>._get_all = get_Wtenantprop_all;
            WbaseT<Wtenantprop>._release_ptr_array = ReleaseArray_Wtenantprop;
            WbaseT<Wtenantprop>._destruct = destruct_Wtenantprop;
            WbaseT<Wtenantprop>._get_ID = get_Wtenantprop_ID;
            WbaseT<Wtenantprop>._save_batch = save_batch_Wtenantprop;
            WbaseT<Wtenantprop>._delete_batch = delete_batch_Wtenantprop;
            WbaseT<Wtenantprop>._refresh = refresh_Wtenantprop;
            WbaseT<Wtenantprop>._reload = reload_Wtenantprop;
            WbaseT<Wtenantprop>._get_id_from_batch = get_id_from_batch_Wtenantprop;
            WbaseT<Wtenantprop>._reload_from_batch = reload_Wtenantprop_from_batch;
            WbaseT<Wtenantprop>._reload_batch = reload_batch_Wtenantprop;
        }
        // construction

        public Wtenantprop()
        {
            InitLazyReaders();
        }        
    
        /// <summary>
        /// Adopts an existing native handle; the create_by_* methods and the tenant initor only
        /// reach here after checking the handle is valid.
        /// </summary>
        internal Wtenantprop(WtenantpropSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }
        /// <summary>
        /// Asks native code to construct a record from the parameter list, then chains to the
        /// handle constructor with the result; CreateNew passes null and sets every field
        /// afterwards.
        /// </summary>
        internal Wtenantprop(ParamListHolder original_data ): this( construct_Wtenantprop(original_data) )
        {
        }

        /// <summary>
        /// Reads go through the lazy slot, handing it _fkidtenant__initor to fetch the tenant from
        /// native code; the setter only stores into the slot and calls no native function, so the
        /// link reaches native code when save() runs _fkidtenant__saver.
        /// </summary>
        internal Wtenant fkidtenant
        {
            get { return _fkidtenant.getValue(_fkidtenant__initor); }
            set { _fkidtenant.Value = value; }
        }

        internal static Wtenantprop[] get_by_fkidtenant(Wtenant data)
        {
            // A null tenant becomes ID 0 through ?. and ??, so the native search still runs
            // instead of throwing; the lambda lets CreateFromIntPtrArray receive the match count
            // through n.
            return CreateFromIntPtrArray((out int n) => get_Wtenantprop_by_fkidtenant((data?.ID ?? 0), out n));
        }


        // description property
        internal string description
        {
            // Native code returns a pointer plus a byte length, and fromUTF8(len) decodes exactly
            // that many bytes; the setter's string goes out as UTF-8 because the import is marked
            // LPUTF8Str.
            get { return get_Wtenantprop_description(Ptr, out var len).fromUTF8(len); }
            set { set_Wtenantprop_description(Ptr, value); }
        }

        internal static Wtenantprop create_by_description(string data)
        {

            // Native code builds one record whose description matches, or returns an invalid
            // handle when none does.
            WtenantpropSafeHandle searchResult = construct_Wtenantprop_by_description(data);
            // On no match, remove_active is called before null is returned; every create_by_*
            // method and the tenant initor repeat this step.
            if (searchResult.IsInvalid)
                WbaseSafeHandle.remove_active();
            return searchResult.IsInvalid ? null : new Wtenantprop(searchResult);

        }


        internal static Wtenantprop[] get_by_description(string data)
        {
            // Unlike create_by_description, this returns every matching record as an array.
            return CreateFromIntPtrArray((out int n) => get_Wtenantprop_by_description(data, out n));
        }

        // name property
        internal string name
        {
            // Same UTF-8 pointer-and-length decoding as description.
            get { return get_Wtenantprop_name(Ptr, out var len).fromUTF8(len); }
            set { set_Wtenantprop_name(Ptr, value); }
        }

        internal static Wtenantprop create_by_name(string data)
        {

            WtenantpropSafeHandle searchResult = construct_Wtenantprop_by_name(data);
            if (searchResult.IsInvalid)
                WbaseSafeHandle.remove_active();
            return searchResult.IsInvalid ? null : new Wtenantprop(searchResult);

        }


        internal static Wtenantprop[] get_by_name(string data)
        {
            return CreateFromIntPtrArray((out int n) => get_Wtenantprop_by_name(data, out n));
        }

        // propertytype property
        internal int propertytype
        {
            // The raw int passes through unchanged; Type converts it to and from PropertyType.
            get { return get_Wtenantprop_propertytype(Ptr); }
            set { set_Wtenantprop_propertytype(Ptr, value); }
        }

        internal static Wtenantprop create_by_propertytype(int data)
        {

            WtenantpropSafeHandle searchResult = construct_Wtenantprop_by_propertytype(data);
            if (searchResult.IsInvalid)
                WbaseSafeHandle.remove_active();
            return searchResult.IsInvalid ? null : new Wtenantprop(searchResult);

        }


        internal static Wtenantprop[] get_by_propertytype(int data)
        {
            return CreateFromIntPtrArray((out int n) => get_Wtenantprop_by_propertytype(data, out n));
        }

        // value property
        internal string value
        {
            // Inside this setter, value is the implicit setter parameter, not the property, so the
            // new string goes to native code.
            get { return get_Wtenantprop_value(Ptr, out var len).fromUTF8(len); }
            set { set_Wtenantprop_value(Ptr, value); }
        }

        internal static Wtenantprop create_by_value(string data)
        {

            WtenantpropSafeHandle searchResult = construct_Wtenantprop_by_value(data);
            if (searchResult.IsInvalid)
                WbaseSafeHandle.remove_active();
            return searchResult.IsInvalid ? null : new Wtenantprop(searchResult);

        }


        internal static Wtenantprop[] get_by_value(string data)
        {
            return CreateFromIntPtrArray((out int n) => get_Wtenantprop_by_value(data, out n));
        }



        /// <summary>
        /// Each import returning WtenantpropSafeHandle makes the marshaller wrap the returned
        /// pointer in that handle type, which needs its private parameterless constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WtenantpropSafeHandle construct_Wtenantprop( ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WtenantpropSafeHandle construct_Wtenantprop_by_ID(Int32 ID);

        /// <summary>
        /// Returns a native array of records and writes its length to sz; ReleaseArray_Wtenantprop
        /// is registered as the base's routine for releasing such arrays.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wtenantprop_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wtenantprop(IntPtr add);

        /// <summary>
        /// Takes the raw pointer, not a safe handle, because the base calls it as the handle's
        /// destruct routine.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wtenantprop(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_Wtenantprop_ID(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wtenantprop(WbaseSafeHandle obj, WbaseSafeHandle  updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wtenantprop(WbaseSafeHandle obj, WbaseSafeHandle  updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wtenantprop(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wtenantprop(WbaseSafeHandle obj, Int32 id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wtenantprop( ParamListHolder.TParamListSafeHandle updateResult );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_id_from_batch_Wtenantprop( ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wtenantprop_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

    #region external props

        /// <summary>
        /// Returns the owner as a tenant-typed handle; it is invalid when the record has no tenant.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wtenant.WtenantSafeHandle get_Wtenantprop_fkidtenant(WbaseSafeHandle obj);

        /// <summary>
        /// Takes a base handle, so the saver can pass either a tenant's Ptr or InvalidHandleValue.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wtenantprop_fkidtenant(WbaseSafeHandle obj, WbaseSafeHandle  data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wtenantprop_by_fkidtenant(Int32 ID, out int sz);
    #endregion

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wtenantprop_description(WbaseSafeHandle obj , out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wtenantprop_description(WbaseSafeHandle obj ,[MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WtenantpropSafeHandle construct_Wtenantprop_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wtenantprop_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wtenantprop_name(WbaseSafeHandle obj , out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wtenantprop_name(WbaseSafeHandle obj ,[MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WtenantpropSafeHandle construct_Wtenantprop_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wtenantprop_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wtenantprop_propertytype(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wtenantprop_propertytype(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WtenantpropSafeHandle construct_Wtenantprop_by_propertytype(int search_for );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wtenantprop_by_propertytype(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wtenantprop_value(WbaseSafeHandle obj , out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wtenantprop_value(WbaseSafeHandle obj ,[MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WtenantpropSafeHandle construct_Wtenantprop_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wtenantprop_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Typed subclass that lets imports return a handle specific to this record type; it adds
        /// no behavior of its own.
        /// </summary>
        internal class WtenantpropSafeHandle: TWbaseSafeHandle
        {
    
            /// <summary>
            /// Private parameterless constructor for the marshaller to create the handle.
            /// </summary>
            private WtenantpropSafeHandle() : base() { }
            private WtenantpropSafeHandle(IntPtr ptr) : base(ptr) { }
    
        }

    #region external props


        /// <summary>
        /// Holds the owning tenant; save() and reset() act on it through SaveNoReset and Reset.
        /// </summary>
        internal LazyEx<Wtenant> _fkidtenant;
        private Wtenant _fkidtenant__initor()
        {
            // Reads the owner fresh from native code; this runs only when the lazy slot calls it.
            Wtenant.WtenantSafeHandle readResult = get_Wtenantprop_fkidtenant(Ptr);    
            if( readResult.IsInvalid )
                WbaseSafeHandle.remove_active();
            return readResult.IsInvalid ? null : new Wtenant(readResult);
        }

        private void _fkidtenant__saver(Wtenant value)
        {
            // A null owner maps to InvalidHandleValue, so clearing the tenant sends an invalid
            // handle rather than a null reference.
            set_Wtenantprop_fkidtenant(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }
    #endregion
        // LazyInit function (field init)
        private void InitLazyReaders()
        {
        }


        internal override void save()
        {
            // The previous flag is kept and restored in finally, so a save that re-enters this
            // object while the flag is set does nothing, and a throwing saver does not block later
            // saves.
            bool old_protect = update_recursion_protect;
            try
            {
                if(!update_recursion_protect)
                {
                    update_recursion_protect = true;
    #region external props
                    // Only the tenant link is pushed here; the scalar fields already went to
                    // native code when each setter ran.
                    _fkidtenant.SaveNoReset(_fkidtenant__saver); 
    #endregion

                }
            }
            finally
            {
                update_recursion_protect = old_protect;
            }    

        }

        internal override void reset(bool disposeAll = false)
        {
            // Same guard pattern as save, using a separate flag so a reset can run while a save is
            // in progress.
            bool old_protect = reset_recursion_protect;
            try
            {
                if(!reset_recursion_protect)
                {
                    reset_recursion_protect = true;

    #region external props
                    // disposeAll is passed on to the tenant slot unchanged.
                    _fkidtenant.Reset(disposeAll);    
    #endregion
                }
            }
            finally
            {
                reset_recursion_protect = old_protect;
            }
        }

        public override string ToString()
        {
            // Name and Description each call native code, so every ToString reads the current
            // native values.
            return $"{base.ToString()}: {Name} - {Description}";
        }

        #region brivolia_constructors
        internal static Wtenantprop CreateNew(Wtenant owner, string name, string value, PropertyType type = PropertyType.String, string description = "")
        {
            // Object-initializer assignments run after the constructor, in the order written. For
            // example, CreateNew(t, "x", "1") yields Type String and description "", and t stays
            // in the lazy slot until save.
            return new Wtenantprop(original_data: null)
            {
                fkidtenant = owner,
                name = name,
                value = value,
                Type = type,
                description = description
            };
        }
        #endregion

        #region ITenantProperty

        /// <summary>
        /// The cast does not check the range, so an int with no PropertyType member comes back as
        /// an undefined enum value.
        /// </summary>
        public SOLLAVEX.Configuration.PropertyType Type
        {
            get => (SOLLAVEX.Configuration.PropertyType)propertytype;
            set => propertytype = (int)value;
        }
        public string Description { get => description; set => description=value; }
        /// <summary>
        /// this.value is needed because a bare value inside the setter would be the setter's
        /// parameter.
        /// </summary>
        public string Value { get => value; set => this.value=value; }
        public string Name { get => name; set => name=value; }
        #endregion
    }
}
