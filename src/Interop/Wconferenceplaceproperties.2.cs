/*
 * Wraps one native conference place property record, a name and value pair linked to a conference
 * place extension, held in the tcxpscom_native library. The static constructor gives the native
 * entry points to the generic base WbaseT through its delegate fields, so the base's shared
 * create, load, save, delete and reload code works on this type. The propname and propvalue
 * accessors read and write native memory on every call. The extension link is kept in a LazyEx
 * cache that save writes back and reset clears. Lookups by link, name or value build managed
 * arrays through CreateFromIntPtrArray from a native pointer array and its count.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

namespace SOLLAVEX.Configuration.Interop {
internal class Wconferenceplaceproperties: WbaseT<Wconferenceplaceproperties> {

    /// <summary>
    /// Cached extension link: getValue fills it through _fkidconferenceplaceextension__initor, the
    /// setter changes only this cache, save writes it to native through
    /// _fkidconferenceplaceextension__saver, and reset clears it.
    /// </summary>
    internal LazyEx<Wconferenceplaceextension> _fkidconferenceplaceextension;

    [DllImport("tcxpscom_native", EntryPoint = "construct_Wconferenceplaceproperties", CallingConvention = CallingConvention.Cdecl)]
    private static extern		WconferenceplacepropertiesSafeHandle construct_Wconferenceplaceproperties(ParamListHolder original_data);

    [DllImport("tcxpscom_native", EntryPoint = "construct_Wconferenceplaceproperties_by_ID", CallingConvention = CallingConvention.Cdecl)]
    private static extern		WconferenceplacepropertiesSafeHandle construct_Wconferenceplaceproperties_by_ID(int ID);

    /// <summary>
    /// Returns a native array of object pointers with its element count in sz;
    /// ReleaseArray_Wconferenceplaceproperties is the matching release entry given to the base as
    /// _release_ptr_array.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "get_Wconferenceplaceproperties_all", CallingConvention = CallingConvention.Cdecl)]
    private static extern		IntPtr get_Wconferenceplaceproperties_all(out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "ReleaseArray_Wconferenceplaceproperties", CallingConvention = CallingConvention.Cdecl)]
    private static extern void ReleaseArray_Wconferenceplaceproperties(IntPtr add);

    [DllImport("tcxpscom_native", EntryPoint = "destruct_Wconferenceplaceproperties", CallingConvention = CallingConvention.Cdecl)]
    private static extern		void	destruct_Wconferenceplaceproperties(IntPtr obj);

    [DllImport("tcxpscom_native", EntryPoint = "get_Wconferenceplaceproperties_ID", CallingConvention = CallingConvention.Cdecl)]
    private static extern		int	get_Wconferenceplaceproperties_ID(Wbase.WbaseSafeHandle obj);

    /// <summary>
    /// Both batch calls take this object's handle and a handle to the list that collects pending
    /// updates, and report success as a bool.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "save_batch_Wconferenceplaceproperties", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool save_batch_Wconferenceplaceproperties(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

    [DllImport("tcxpscom_native", EntryPoint = "delete_batch_Wconferenceplaceproperties", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool delete_batch_Wconferenceplaceproperties(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

    [DllImport("tcxpscom_native", EntryPoint = "refresh_Wconferenceplaceproperties", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool refresh_Wconferenceplaceproperties(Wbase.WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", EntryPoint = "reload_Wconferenceplaceproperties", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Wconferenceplaceproperties(Wbase.WbaseSafeHandle obj, int id);
    /// <summary>
    /// The three batch reload entries work together: one reloads from an update result, one reads
    /// the record ID out of that result, and one reloads a single object from it.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "reload_batch_Wconferenceplaceproperties", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_batch_Wconferenceplaceproperties(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", EntryPoint = "get_id_from_batch_Wconferenceplaceproperties", CallingConvention = CallingConvention.Cdecl)]
    private static extern int			get_id_from_batch_Wconferenceplaceproperties(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", EntryPoint = "reload_Wconferenceplaceproperties_from_batch", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Wconferenceplaceproperties_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport("tcxpscom_native", EntryPoint = "get_Wconferenceplaceproperties_fkidconferenceplaceextension", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wconferenceplaceextension.WconferenceplaceextensionSafeHandle	get_Wconferenceplaceproperties_fkidconferenceplaceextension(Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wconferenceplaceproperties_fkidconferenceplaceextension", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wconferenceplaceproperties_fkidconferenceplaceextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
    /// <summary>
    /// Looks records up by the linked extension's integer ID and returns a pointer array with its
    /// count in sz, like the get_all call.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "get_Wconferenceplaceproperties_by_fkidconferenceplaceextension", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wconferenceplaceproperties_by_fkidconferenceplaceextension(int ID, out int sz);


    /// <summary>
    /// The text getters return a pointer to UTF-8 bytes with the byte length in sz; the property
    /// accessors decode them with fromUTF8.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "get_Wconferenceplaceproperties_propname", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wconferenceplaceproperties_propname(Wbase.WbaseSafeHandle obj, out int sz);
    /// <summary>
    /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the length of
    /// the call.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "set_Wconferenceplaceproperties_propname", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wconferenceplaceproperties_propname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

    /// <summary>
    /// Returns an invalid handle when nothing matches; create_by_propname turns that into null.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wconferenceplaceproperties_by_propname", CallingConvention = CallingConvention.Cdecl)]
    private static extern WconferenceplacepropertiesSafeHandle construct_Wconferenceplaceproperties_by_propname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wconferenceplaceproperties_by_propname", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wconferenceplaceproperties_by_propname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    [DllImport("tcxpscom_native", EntryPoint = "get_Wconferenceplaceproperties_propvalue", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wconferenceplaceproperties_propvalue(Wbase.WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wconferenceplaceproperties_propvalue", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wconferenceplaceproperties_propvalue(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

    [DllImport("tcxpscom_native", EntryPoint = "construct_Wconferenceplaceproperties_by_propvalue", CallingConvention = CallingConvention.Cdecl)]
    private static extern WconferenceplacepropertiesSafeHandle construct_Wconferenceplaceproperties_by_propvalue([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wconferenceplaceproperties_by_propvalue", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wconferenceplaceproperties_by_propvalue([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    /// <summary>
    /// Runs once before the type's first use, so the base's delegate slots point at this type's
    /// native functions before any instance is built or any static lookup runs.
    /// </summary>
    static Wconferenceplaceproperties() {
        _construct = construct_Wconferenceplaceproperties;
        _construct_by_ID = construct_Wconferenceplaceproperties_by_ID;
        _get_all = get_Wconferenceplaceproperties_all;
        _release_ptr_array = ReleaseArray_Wconferenceplaceproperties;
        _destruct = destruct_Wconferenceplaceproperties;
        _get_ID = get_Wconferenceplaceproperties_ID;
        _save_batch = save_batch_Wconferenceplaceproperties;
        _delete_batch = delete_batch_Wconferenceplaceproperties;
        _refresh = refresh_Wconferenceplaceproperties;
        _reload = reload_Wconferenceplaceproperties;
        _get_id_from_batch = get_id_from_batch_Wconferenceplaceproperties;
        _reload_from_batch = reload_Wconferenceplaceproperties_from_batch;
        _reload_batch = reload_batch_Wconferenceplaceproperties;
    }
    /// <summary>
    /// Both constructors call InitLazyReaders, which has an empty body here.
    /// </summary>
    public Wconferenceplaceproperties() : base () {
        InitLazyReaders();
    }
    internal Wconferenceplaceproperties(WconferenceplacepropertiesSafeHandle nativeObjPtr):base(nativeObjPtr) {
        InitLazyReaders();
    }

    /// <summary>
    /// Builds the native object from a parameter list first, then wraps the returned handle through
    /// the handle constructor.
    /// </summary>
    internal Wconferenceplaceproperties(ParamListHolder original_data):this(construct_Wconferenceplaceproperties(original_data)) {}

    internal Wconferenceplaceextension fkidconferenceplaceextension{
        get{
            // The initor is passed on each read; its native call runs only when getValue uses it.
            return _fkidconferenceplaceextension.getValue(_fkidconferenceplaceextension__initor);
        }
        set{
            // Only the cache changes here; native data keeps the old link until save runs.
            _fkidconferenceplaceextension.Value = value;
        }
    }

    internal static Wconferenceplaceproperties[] get_by_fkidconferenceplaceextension(Wconferenceplaceextension data){
        return	CreateFromIntPtrArray( delegate(out int sz)  {
            // A null extension is sent as ID 0 rather than dereferenced.
            return	get_Wconferenceplaceproperties_by_fkidconferenceplaceextension(data!=null?data.ID:0, out sz);
        });
    }
    internal String propname {
        // No managed copy is kept: each read goes to native and decodes again, and each write goes
        // to native at once, so save does not cover these fields.
        get { int __sz; return get_Wconferenceplaceproperties_propname(Ptr, out __sz).fromUTF8(__sz); }
        set { set_Wconferenceplaceproperties_propname(Ptr,  value); }
    }
    /// <summary>
    /// When no record has this name, the native call gives an invalid handle; remove_active is
    /// called for it and the method returns null rather than wrapping that handle.
    /// </summary>
    internal static Wconferenceplaceproperties create_by_propname(String data){
        WconferenceplacepropertiesSafeHandle h = construct_Wconferenceplaceproperties_by_propname(data);
	    if(h.IsInvalid)
			Wbase.WbaseSafeHandle.remove_active();
        return	h.IsInvalid?null:new Wconferenceplaceproperties(h);
    }

	/// <summary>
	/// CreateFromIntPtrArray runs the delegate to get the pointer and count, so the native call
	/// happens inside that helper, not here.
	/// </summary>
	internal static	Wconferenceplaceproperties[]	get_by_propname(String data)
	{
        return	CreateFromIntPtrArray( delegate (out int sz) {
            return	get_Wconferenceplaceproperties_by_propname(data, out sz);
        });
	}

    internal String propvalue {
        get { int __sz; return get_Wconferenceplaceproperties_propvalue(Ptr, out __sz).fromUTF8(__sz); }
        set { set_Wconferenceplaceproperties_propvalue(Ptr,  value); }
    }
    /// <summary>
    /// Same as create_by_propname, but it matches on the value column; a miss returns null after
    /// remove_active.
    /// </summary>
    internal static Wconferenceplaceproperties create_by_propvalue(String data){
        WconferenceplacepropertiesSafeHandle h = construct_Wconferenceplaceproperties_by_propvalue(data);
	    if(h.IsInvalid)
			Wbase.WbaseSafeHandle.remove_active();
        return	h.IsInvalid?null:new Wconferenceplaceproperties(h);
    }

	internal static	Wconferenceplaceproperties[]	get_by_propvalue(String data)
	{
        return	CreateFromIntPtrArray( delegate (out int sz) {
            return	get_Wconferenceplaceproperties_by_propvalue(data, out sz);
        });
	}

    /// <summary>
    /// Reads the link from native; an invalid handle means there is no linked extension, so
    /// remove_active is called and null is cached instead of a wrapper.
    /// </summary>
    private Wconferenceplaceextension _fkidconferenceplaceextension__initor() {
    	    Wconferenceplaceextension.WconferenceplaceextensionSafeHandle h;
    	    h = get_Wconferenceplaceproperties_fkidconferenceplaceextension(Ptr);
			if(h.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
            return	h.IsInvalid?null:new Wconferenceplaceextension(h);
    }
    private void _fkidconferenceplaceextension__saver(Wconferenceplaceextension value) {
            // A null extension is sent as InvalidHandleValue, so setting the property to null and
            // then saving clears the link in native data.
            set_Wconferenceplaceproperties_fkidconferenceplaceextension(Ptr, value==null ? InvalidHandleValue : value.Ptr );
    }

    private void InitLazyReaders() {
    }

    /// <summary>
    /// The previous flag value is saved and then restored in finally. A save that re-enters this
    /// object while it is already saving skips the write, and the flag goes back to its previous
    /// value even if the saver throws.
    /// </summary>
    internal override void save() {
        bool recursion_protect_saved = update_recursion_protect;
        try {
            if (!update_recursion_protect) {
                update_recursion_protect = true;            

                // The extension link is the only cached field, so it is the only thing this save
                // writes; the string properties were already written by their setters.
                _fkidconferenceplaceextension.SaveNoReset(_fkidconferenceplaceextension__saver);
            }
        }
        finally {
            update_recursion_protect = recursion_protect_saved;
        }
    }

    /// <summary>
    /// Uses the same guard pattern as save, with a separate flag, so a reset that loops back to
    /// this object stops at the second entry; disposeAll is passed straight to the cache.
    /// </summary>
    internal override void reset(bool disposeAll = false) {
        bool recursion_protect_saved = reset_recursion_protect;
        try {
            if (!reset_recursion_protect) {
                reset_recursion_protect = true;            

                _fkidconferenceplaceextension.Reset(disposeAll);
            }
        }
        finally {
            reset_recursion_protect = recursion_protect_saved;
        }
    }

/// <summary>
/// P/Invoke builds this type itself for the native functions declared with it as their return type;
/// the private parameterless constructor lets the marshaller do that while other code cannot create
/// it.
/// </summary>
internal	class	WconferenceplacepropertiesSafeHandle : TWbaseSafeHandle
    {
        private WconferenceplacepropertiesSafeHandle():base() {}
        private WconferenceplacepropertiesSafeHandle(IntPtr ptr):base(ptr) {}
    }
}

}; //SOLLAVEX.Configuration.Interop
