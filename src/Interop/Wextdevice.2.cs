namespace SOLLAVEX.Configuration.Interop;

#if !NET_CONFIG
using System;
using System.Runtime.InteropServices;
using System.Linq;
#endif

internal class Wextdevice : WbaseT<Wextdevice>, PhoneDevice
{
    internal class WextdeviceSafeHandle : WbaseT<Wextdevice>.TWbaseSafeHandle
    {
        private WextdeviceSafeHandle() : base() { }
        private WextdeviceSafeHandle(IntPtr ptr) : base(ptr) { }
    }

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern /* native WextdeviceRef */ WextdeviceSafeHandle construct_Wextdevice(ParamListHolder original_data);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern /* native WextdeviceRef */ WextdeviceSafeHandle construct_Wextdevice_by_ID(int ID);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr /* array of native WextdeviceRef */ get_Wextdevice_all(out int sz);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern void ReleaseArray_Wextdevice(IntPtr /* native WextdeviceRef* */ add);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern void destruct_Wextdevice(IntPtr /* native WextdeviceRef */ obj);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern int get_Wextdevice_ID(WbaseSafeHandle obj);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern bool save_batch_Wextdevice(WbaseSafeHandle obj, WbaseSafeHandle updateList);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern bool delete_batch_Wextdevice(WbaseSafeHandle obj, WbaseSafeHandle updateList);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern bool refresh_Wextdevice(WbaseSafeHandle obj);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern bool reload_Wextdevice(WbaseSafeHandle obj, int id);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern bool reload_batch_Wextdevice(ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern int get_id_from_batch_Wextdevice(ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern bool reload_Wextdevice_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

#if !NET_CONFIG
    private LazyEx<Wextblf[]> _list_extblf_fkidextdevice;

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wextdevice_list_extblf_fkidextdevice(WbaseSafeHandle obj, out int sz);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern void set_Wextdevice_list_extblf_fkidextdevice(WbaseSafeHandle obj, IntPtr[]? data, int sz);
#endif

    internal Wextblf[] list_extblf_fkidextdevice
    {
        get
        {
#if !NET_CONFIG
            return _list_extblf_fkidextdevice.getValue(_list_extblf_fkidextdevice__initor);
#else
            return [];
#endif
        }
        set
        {
#if !NET_CONFIG
            _list_extblf_fkidextdevice.Value = value;
#endif
        }
    }

#if !NET_CONFIG
    internal LazyEx<Wextension> _fkidextension;

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern Wextension.WextensionSafeHandle get_Wextdevice_fkidextension(WbaseSafeHandle obj);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern void set_Wextdevice_fkidextension(WbaseSafeHandle obj, WbaseSafeHandle? data);
#endif

    internal Wextension fkidextension
    {
        get
        {
#if !NET_CONFIG
            return _fkidextension.getValue(_fkidextension__initor);
#else
            return null;
#endif
        }
        set
        {
#if !NET_CONFIG
            _fkidextension.Value = value;
#endif
        }
    }

#if !NET_CONFIG
    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wextdevice_by_fkidextension(int ID, out int sz);
#endif

    internal static Wextdevice[] get_by_fkidextension(Wextension data)
    {
#if !NET_CONFIG
        return CreateFromIntPtrArray((out int sz) => get_Wextdevice_by_fkidextension(data?.ID ?? 0, out sz));
#else
        return [];
#endif
    }

#if !NET_CONFIG
    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wextdevice_filename1(WbaseSafeHandle obj, out int sz);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern void set_Wextdevice_filename1(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern /* native WextdeviceRef */ WextdeviceSafeHandle construct_Wextdevice_by_filename1([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wextdevice_by_filename1([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
#endif

    internal string filename1
    {
        get
        {
#if !NET_CONFIG
            int len;
            return get_Wextdevice_filename1(this.Ptr, out len).fromUTF8(len);
#else
            return "";
#endif
        }
        set
        {
#if !NET_CONFIG
            set_Wextdevice_filename1(this.Ptr, value);
#endif
        }
    }

    internal static Wextdevice create_by_filename1(string data)
    {
#if !NET_CONFIG
        var ptr =  construct_Wextdevice_by_filename1(data);
        if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
        return ptr.IsInvalid ? null : new Wextdevice(ptr);
#else
        return null;
#endif
    }

    internal static Wextdevice[] get_by_filename1(string data)
    {
#if !NET_CONFIG
        return CreateFromIntPtrArray((out int sz) => get_Wextdevice_by_filename1(data, out sz));
#else
        return [];
#endif
    }

#if !NET_CONFIG
    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wextdevice_filename2(WbaseSafeHandle obj, out int sz);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern void set_Wextdevice_filename2(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern /* native WextdeviceRef */ WextdeviceSafeHandle construct_Wextdevice_by_filename2([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wextdevice_by_filename2([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
#endif

    internal string filename2
    {
        get
        {
#if !NET_CONFIG
            int len;
            return get_Wextdevice_filename2(this.Ptr, out len).fromUTF8(len);
#else
            return "";
#endif
        }
        set
        {
#if !NET_CONFIG
            set_Wextdevice_filename2(this.Ptr, value);
#endif
        }
    }

    internal static Wextdevice create_by_filename2(string data)
    {
#if !NET_CONFIG
        var ptr =  construct_Wextdevice_by_filename2(data);
        if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
        return ptr.IsInvalid ? null : new Wextdevice(ptr);
#else
        return null;
#endif
    }

    internal static Wextdevice[] get_by_filename2(string data)
    {
#if !NET_CONFIG
        return CreateFromIntPtrArray((out int sz) => get_Wextdevice_by_filename2(data, out sz));
#else
        return [];
#endif
    }

#if !NET_CONFIG
    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wextdevice_interface1(WbaseSafeHandle obj, out int sz);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern void set_Wextdevice_interface1(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern /* native WextdeviceRef */ WextdeviceSafeHandle construct_Wextdevice_by_interface1([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wextdevice_by_interface1([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
#endif

    internal string interface1
    {
        get
        {
#if !NET_CONFIG
            int len;
            return get_Wextdevice_interface1(this.Ptr, out len).fromUTF8(len);
#else
            return "";
#endif
        }
        set
        {
#if !NET_CONFIG
            set_Wextdevice_interface1(this.Ptr, value);
#endif
        }
    }

    internal static Wextdevice create_by_interface1(string data)
    {
#if !NET_CONFIG
        var ptr =  construct_Wextdevice_by_interface1(data);
        if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
        return ptr.IsInvalid ? null : new Wextdevice(ptr);
#else
        return null;
#endif
    }

    internal static Wextdevice[] get_by_interface1(string data)
    {
#if !NET_CONFIG
        return CreateFromIntPtrArray((out int sz) => get_Wextdevice_by_interface1(data, out sz));
#else
        return [];
#endif
    }

#if !NET_CONFIG
    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wextdevice_macaddress(WbaseSafeHandle obj, out int sz);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern void set_Wextdevice_macaddress(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern /* native WextdeviceRef */ WextdeviceSafeHandle construct_Wextdevice_by_macaddress([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wextdevice_by_macaddress([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
#endif

    internal string macaddress
    {
        get
        {
#if !NET_CONFIG
            int len;
            return get_Wextdevice_macaddress(this.Ptr, out len).fromUTF8(len);
#else
            return "";
#endif
        }
        set
        {
#if !NET_CONFIG
            set_Wextdevice_macaddress(this.Ptr, value);
#endif
        }
    }

    internal static Wextdevice create_by_macaddress(string data)
    {
#if !NET_CONFIG
        var ptr =  construct_Wextdevice_by_macaddress(data);
        if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
        return ptr.IsInvalid ? null : new Wextdevice(ptr);
#else
        return null;
#endif
    }

    internal static Wextdevice[] get_by_macaddress(string data)
    {
#if !NET_CONFIG
        return CreateFromIntPtrArray((out int sz) => get_Wextdevice_by_macaddress(data, out sz));
#else
        return [];
#endif
    }

#if !NET_CONFIG
    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wextdevice_templateused(WbaseSafeHandle obj, out int sz);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern void set_Wextdevice_templateused(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern /* native WextdeviceRef */ WextdeviceSafeHandle construct_Wextdevice_by_templateused([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);

    [DllImport(interop_common, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wextdevice_by_templateused([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
#endif

    internal string templateused
    {
        get
        {
#if !NET_CONFIG
            int len;
            return get_Wextdevice_templateused(this.Ptr, out len).fromUTF8(len);
#else
            return "";
#endif
        }
        set
        {
#if !NET_CONFIG
            set_Wextdevice_templateused(this.Ptr, value);
#endif
        }
    }

    internal static Wextdevice create_by_templateused(string data)
    {
#if !NET_CONFIG
        var ptr =  construct_Wextdevice_by_templateused(data);
        if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
        return ptr.IsInvalid ? null : new Wextdevice(ptr);
#else
        return null;
#endif
    }

    internal static Wextdevice[] get_by_templateused(string data)
    {
#if !NET_CONFIG
        return CreateFromIntPtrArray((out int sz) => get_Wextdevice_by_templateused(data, out sz));
#else
        return [];
#endif
    }

#if !NET_CONFIG
    private IntPtr ach(out int sz) => get_Wextdevice_list_extblf_fkidextdevice(this.Ptr, out sz);
#endif

    void InitLazyReaders()
    {
    }


    public Wextdevice()
    {
        InitLazyReaders();
    }
    internal Wextdevice(WextdeviceSafeHandle nativeObjPtr) : base(nativeObjPtr)
    {
        InitLazyReaders();
    }

    internal Wextdevice(ParamListHolder original_data) : this(construct_Wextdevice(original_data)) { }

    internal override void save()
    {
#if !NET_CONFIG
        bool old_upr = update_recursion_protect;
        try
        {
            if (!update_recursion_protect)
            {
                update_recursion_protect = true;
                _fkidextension.SaveNoReset(_fkidextension__saver);
                _list_extblf_fkidextdevice.SaveNoReset(_list_extblf_fkidextdevice__saver);
            }
        }
        finally
        {
            update_recursion_protect = old_upr;
        }
#endif
    }

    internal override void delete()
    {
#if !NET_CONFIG
        bool old_upr = update_recursion_protect;
        try
        {
            if (!update_recursion_protect)
            {
                update_recursion_protect = true;
                this.deletelist<Wextblf>(_list_extblf_fkidextdevice, _list_extblf_fkidextdevice__saver, _list_extblf_fkidextdevice__initor);
            }
        }
        finally
        {
            update_recursion_protect = old_upr;
        }
#endif
    }

    internal override void reset(bool disposeAll = false)
    {
#if !NET_CONFIG
        bool old_rpr = reset_recursion_protect;
        try
        {
            if (!reset_recursion_protect)
            {
                reset_recursion_protect = true;
                _fkidextension.Reset(disposeAll);
                _list_extblf_fkidextdevice.Reset(disposeAll);
            }
        }
        finally
        {
            reset_recursion_protect = old_rpr;
        }
#endif
    }

    internal static Wextdevice CreateNew(Wextension owner)
    {
        return new Wextdevice((ParamListHolder)null) {fkidextension = owner};
    }

#if !NET_CONFIG
    private Wextblf[] _list_extblf_fkidextdevice__initor()
    {
        return WbaseT<Wextblf>.CreateFromIntPtrArray(ach, (x) => { x._fkidextdevice.InitWith(this); } );
    }
    private void _list_extblf_fkidextdevice__saver(Wextblf[] value)
    {
        if (value != null)
            foreach (var d in value)
                d.save();
        set_Wextdevice_list_extblf_fkidextdevice(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, value != null ? value.Length : 0);
        GC.KeepAlive(value);
    }
    private Wextension _fkidextension__initor()
    {
        Wextension.WextensionSafeHandle tmpResult = get_Wextdevice_fkidextension(Ptr);
        if (tmpResult.IsInvalid)
            WbaseSafeHandle.remove_active();

        return tmpResult.IsInvalid ? null : new Wextension(tmpResult);
    }
    private void _fkidextension__saver(Wextension value)
    {
        set_Wextdevice_fkidextension(Ptr, (value == null) ? Wbase.InvalidHandleValue : value.Ptr);
    }
#endif

    static Wextdevice()
    {
        _construct = construct_Wextdevice;
        _construct_by_ID = construct_Wextdevice_by_ID;
        _get_all = get_Wextdevice_all;
        _release_ptr_array = ReleaseArray_Wextdevice;
        _destruct = destruct_Wextdevice;
        _get_ID = get_Wextdevice_ID;
        _save_batch = save_batch_Wextdevice;
        _delete_batch = delete_batch_Wextdevice;
        _refresh = refresh_Wextdevice;
        _reload = reload_Wextdevice;
        _get_id_from_batch = get_id_from_batch_Wextdevice;
        _reload_from_batch = reload_Wextdevice_from_batch;
        _reload_batch = reload_batch_Wextdevice;
    }

    public static readonly ushort MaxFieldLengthDeviceMAC = 12;
    public static readonly ushort MaxFieldLengthTemplateFilename = 255;
    public static readonly ushort MaxFieldLengthProvisioningFilename = 255;
    public static readonly ushort MaxFieldLengthProvisioningFilename2 = 255;


    public static readonly string RegexMACAddress = @"^\s*[0-9a-fA-F]{12}\s*$";
    public static readonly string RegexIP = @"^\s*(?<num1>0*(25[0-5])|(2[0-4][0-9])|(1[0-9]{2})|([1-9][0-9])|[0-9])\.(?<num2>0*(25[0-5])|(2[0-4][0-9])|(1[0-9]{2})|([1-9][0-9])|[0-9])\.(?<num3>0*(25[0-5])|(2[0-4][0-9])|(1[0-9]{2})|([1-9][0-9])|[0-9])\.(?<num4>0*(25[0-5])|(2[0-4][0-9])|(1[0-9]{2})|([1-9][0-9])|[0-9])\s*$";


    public string Settings 
    { 
        get { return ParamListHolder.GetFreeString(this, "pv_settings"); } 
        set { ParamListHolder.SetFreeString(this, "pv_settings", value); } 
    }

    public string ProvisioningFilename2 { get { return this.filename2; } set { this.filename2 = value; } }


    public string ProvisioningFilename { get { return this.filename1; } set { this.filename1 = value; } }

    public string TemplateFilename { get { return this.templateused; } set { this.templateused = value; } }

    public string HexInterface { get { return this.interface1; } }
    
    public string Interface
    {
        get { return interface1; }
        set { interface1 = value;  }
    }

    public string MAC
    {
        get { return macaddress; }
        set { macaddress = value;  }
    }
}
