/*
 * Wraps one native record type from the ellevan library, exposing a name string and a link to a
 * Waudiofeed record. The static constructor binds native construct, lookup, batch, refresh and
 * destroy functions into the delegate slots of WbaseT<Waudiofeedcontent>, so the generic base
 * logic drives this type through them. The name is read and written straight through native calls.
 * The Waudiofeed link sits in a lazy holder that is read through an initor, written back only when
 * save() runs, and cleared by reset(). Static finders return a single wrapper or an array built
 * from a native pointer array.
 */
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace SOLLAVEX.Configuration.Interop
{
internal class Waudiofeedcontent : WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>
{
    /// <summary>
    /// Holds the linked Waudiofeed on the managed side; the fkidaudiofeed getter fills it through
    /// _fkidaudiofeed__initor, save() pushes it back through _fkidaudiofeed__saver, and reset()
    /// clears it.
    /// </summary>
    internal LazyEx<SOLLAVEX.Configuration.Interop.Waudiofeed> _fkidaudiofeed;

    /// <summary>
    /// Every entry point uses the Cdecl convention; functions returning nint with an out size hand
    /// back a native pointer array and its element count, in the shape CreateFromIntPtrArray
    /// consumes.
    /// </summary>
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern SOLLAVEX.Configuration.Interop.Waudiofeedcontent.WaudiofeedcontentSafeHandle construct_Waudiofeedcontent(ParamListHolder original_data);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern SOLLAVEX.Configuration.Interop.Waudiofeedcontent.WaudiofeedcontentSafeHandle construct_Waudiofeedcontent_by_ID(int ID);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern nint get_Waudiofeedcontent_all(out int sz);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern void ReleaseArray_Waudiofeedcontent(nint add);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern void destruct_Waudiofeedcontent(nint obj);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Waudiofeedcontent_ID(Wbase.WbaseSafeHandle obj);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool save_batch_Waudiofeedcontent(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle updateList);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool delete_batch_Waudiofeedcontent(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle updateList);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool refresh_Waudiofeedcontent(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Waudiofeedcontent(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, int id);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_batch_Waudiofeedcontent(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_id_from_batch_Waudiofeedcontent(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Waudiofeedcontent_from_batch(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

    /// <summary>
    /// The returned handle is invalid (zero) when the record has no linked Waudiofeed;
    /// _fkidaudiofeed__initor turns that into null.
    /// </summary>
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern SOLLAVEX.Configuration.Interop.Waudiofeed.WaudiofeedSafeHandle get_Waudiofeedcontent_fkidaudiofeed(Wbase.WbaseSafeHandle obj);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Waudiofeedcontent_fkidaudiofeed(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle data);
    /// <summary>
    /// Finds records by the numeric ID of their linked Waudiofeed.
    /// </summary>
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern nint get_Waudiofeedcontent_by_fkidaudiofeed(int ID, out int sz);
    /// <summary>
    /// Returns a pointer to UTF-8 bytes and puts their length in sz, both passed on to fromUTF8 by
    /// the thename getter.
    /// </summary>
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern nint get_Waudiofeedcontent_thename(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, out int sz);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Waudiofeedcontent_thename(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern SOLLAVEX.Configuration.Interop.Waudiofeedcontent.WaudiofeedcontentSafeHandle construct_Waudiofeedcontent_by_thename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("ellevan", CallingConvention = CallingConvention.Cdecl)]
    private static extern nint get_Waudiofeedcontent_by_thename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
    /// <summary>
    /// Binds each WbaseT&lt;Waudiofeedcontent&gt; delegate slot to the matching native function, so
    /// the generic base operations for this type call into ellevan; it runs once, before this class
    /// is first used.
    /// </summary>
    static Waudiofeedcontent()
    {
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._construct = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__construct(construct_Waudiofeedcontent);
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._construct_by_ID = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__construct_by_ID(construct_Waudiofeedcontent_by_ID);
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._get_all = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__get_array(get_Waudiofeedcontent_all);
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._release_ptr_array = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__release_ptr_array(ReleaseArray_Waudiofeedcontent);
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._destruct = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__destruct(destruct_Waudiofeedcontent);
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._get_ID = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__get_ID(get_Waudiofeedcontent_ID);
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._save_batch = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__save_batch(save_batch_Waudiofeedcontent);
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._delete_batch = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__delete_batch(delete_batch_Waudiofeedcontent);
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._refresh = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__refresh(refresh_Waudiofeedcontent);
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._reload = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__reload(reload_Waudiofeedcontent);
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._get_id_from_batch = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__get_id_from_batch(get_id_from_batch_Waudiofeedcontent);
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._reload_from_batch = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__reload_from_batch(reload_Waudiofeedcontent_from_batch);
        SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>._reload_batch = new SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.__reload_batch(reload_batch_Waudiofeedcontent);
    }
    public Waudiofeedcontent()
    {
        InitLazyReaders();
    }
    internal Waudiofeedcontent(WaudiofeedcontentSafeHandle nativeObjPtr) : base(nativeObjPtr)
    {
        InitLazyReaders();
    }
    /// <summary>
    /// Asks native code to build a new record from the parameter list, then wraps the returned
    /// handle through the handle constructor.
    /// </summary>
    internal Waudiofeedcontent(ParamListHolder original_data) : this(construct_Waudiofeedcontent(original_data))
    {
    }

    /// <summary>
    /// Typed safe handle that the interop marshaller creates for native functions returning this
    /// type; the private parameterless constructor is what the marshaller uses to instantiate it.
    /// </summary>
    internal class WaudiofeedcontentSafeHandle : WbaseT<Waudiofeedcontent>.TWbaseSafeHandle
    {
        private WaudiofeedcontentSafeHandle()
        {
        }
        private WaudiofeedcontentSafeHandle(nint ptr) : base(ptr)
        {
        }
    }

    internal SOLLAVEX.Configuration.Interop.Waudiofeed fkidaudiofeed
    {
        get
        {
            // Passes the initor so the lazy holder can read the link from native code when it
            // needs a value.
            return _fkidaudiofeed.getValue(_fkidaudiofeed__initor);
        }
        set
        {
            // Only stores the value in the lazy holder; native code receives it when save() hands
            // the holder _fkidaudiofeed__saver.
            _fkidaudiofeed.Value = value;
        }
    }
    internal static SOLLAVEX.Configuration.Interop.Waudiofeedcontent[] get_by_fkidaudiofeed(SOLLAVEX.Configuration.Interop.Waudiofeed data)
    {
        // A null feed is sent as ID 0, so get_by_fkidaudiofeed(null) asks native code for records
        // linked to ID 0.
        return WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.CreateFromIntPtrArray((out int sz) => get_Waudiofeedcontent_by_fkidaudiofeed(data?.ID ?? 0, out sz));
    }
    internal string thename
    {
        get
        {
            int sz;
            // sz receives the byte length of the native buffer, so fromUTF8 gets the byte count
            // alongside the pointer.
            return SOLLAVEX.Configuration.Interop.StringTOUTFExtention.fromUTF8(get_Waudiofeedcontent_thename(Ptr, out sz), sz);
        }
        set
        {
            // Writes through immediately and is marshalled as UTF-8, unlike the fkidaudiofeed
            // link, which waits for save().
            set_Waudiofeedcontent_thename(Ptr, value);
        }
    }
    internal static SOLLAVEX.Configuration.Interop.Waudiofeedcontent create_by_thename(string data)
    {
        var h = construct_Waudiofeedcontent_by_thename(data);
        // An invalid (zero) handle means native code found no record with that name; the shared
        // active-handle counter is decremented and null is returned instead of a wrapper.
        if (h.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
        return h.IsInvalid ? null : new SOLLAVEX.Configuration.Interop.Waudiofeedcontent(h);
    }
    internal static SOLLAVEX.Configuration.Interop.Waudiofeedcontent[] get_by_thename(string data)
    {
        // Unlike create_by_thename, this returns every match as an array.
        return WbaseT<SOLLAVEX.Configuration.Interop.Waudiofeedcontent>.CreateFromIntPtrArray((out int sz) => get_Waudiofeedcontent_by_thename(data, out sz));
    }

    private SOLLAVEX.Configuration.Interop.Waudiofeed _fkidaudiofeed__initor()
    {
        // Fetches the linked feed handle for this record's pointer; an invalid handle gets the
        // same counter decrement as in create_by_thename, so a missing link yields null.
        var h = get_Waudiofeedcontent_fkidaudiofeed(Ptr);
        if (h.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
        return h.IsInvalid ? null : new SOLLAVEX.Configuration.Interop.Waudiofeed(h);
    }
    private void _fkidaudiofeed__saver(SOLLAVEX.Configuration.Interop.Waudiofeed value)
    {
        // A null feed is sent as InvalidHandleValue, a zero handle, so native code receives a zero
        // pointer for a missing link.
        set_Waudiofeedcontent_fkidaudiofeed(Ptr, value == null ? SOLLAVEX.Configuration.Interop.Wbase.InvalidHandleValue : value.Ptr);
    }

    private void InitLazyReaders()
    {
    }

    internal override void save()
    {
        // Keeps the previous guard value so that a nested save() on this object returns without
        // work while the outer call runs; the finally restores the guard even if the saver throws.
        var rp = update_recursion_protect;
        try
        {
            if (!update_recursion_protect)
            {
                update_recursion_protect = true;
                // Hands _fkidaudiofeed__saver to the lazy holder so the held link is written to
                // native code.
                _fkidaudiofeed.SaveNoReset(_fkidaudiofeed__saver);
            }
        }
        finally { update_recursion_protect = rp; }
    }
    internal override void reset(bool disposeAll = false)
    {
        // Same re-entry guard as save(), but with its own flag, so a reset during a save is not
        // blocked.
        var rp = reset_recursion_protect;
        try
        {
            if (!reset_recursion_protect)
            {
                reset_recursion_protect = true;
                // disposeAll is forwarded unchanged to the lazy holder.
                _fkidaudiofeed.Reset(disposeAll);
            }
        }
        finally { reset_recursion_protect = rp; }
    }
}
}
#pragma warning restore 1591
