/*
 * Binds one inbound routing rule, held as a record by a native configuration library, to managed
 * code. The static constructor plugs the native create, load, save, reload and delete functions
 * into the shared base type. Scalar fields are read and written straight through native getters
 * and setters. The seven links to other records (external line, calendar, condition, call type and
 * three Wdn destinations) go through lazy holders instead: the first read loads them, assignments
 * stay in the holder, save() hands each holder its writer, and reset() drops them. The public and
 * explicit interface members map these fields and the linked calendar onto destination,
 * condition-group and calendar views, and the batch hooks make the calendar follow the rule into
 * batch upserts and deletes.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
  /// <summary>
  /// One object serves as the line rule, the destination set and the condition group. The
  /// destination and condition interfaces are implemented explicitly, so callers reach them through
  /// ForwardDestinations, Conditions or a cast.
  /// </summary>
  internal class Winboundrule : WbaseT<Winboundrule>, ExternalLineRule, IOMSnapshot, System.IEquatable<object>, ICalendarHolder, System.IDisposable, DIDDestination, RuleConditionGroup
  {
    /// <summary>
    /// Holders for the seven linked records. Property getters pass the matching __initor, which
    /// reads the link from the native object. Setters assign Value without any native call; the
    /// link is written to the native object only when save() passes the matching __saver.
    /// </summary>
    internal LazyEx<Wdn> _fkforwardtodn;
    /// <summary>
    /// The Hours, CalendarHoursType, CalendarHours and HolidaysActivity members all read and write
    /// through this linked calendar, and the batch hooks save and delete it together with the rule.
    /// </summary>
    internal LazyEx<Wcalendar> _fkidcalendar;
    internal LazyEx<Wexternalline> _fkidexternalline;
    internal LazyEx<Wrulecalltype> _fkidrulecalltype;
    internal LazyEx<Wrulecondition> _fkidrulecondition;
    /// <summary>
    /// Of the three Wdn holders, this one backs HolidaysDestination, the next backs
    /// OutOfOfficeHoursDestination, and _fkforwardtodn backs OfficeHoursDestination.
    /// </summary>
    internal LazyEx<Wdn> _holiday_fkforwardtodn;
    internal LazyEx<Wdn> _outofhours_fkforwardtodn;

    /// <summary>
    /// These native entry points are stored in the base type's delegate slots by the static
    /// constructor, so base-class code constructs, lists, saves, reloads and deletes records of
    /// this type through them.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule(ParamListHolder original_data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_ID(int ID);
    /// <summary>
    /// Returns a pointer to a native array and writes its element count to sz;
    /// ReleaseArray_Winboundrule is the release function registered for such arrays.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_all(out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void ReleaseArray_Winboundrule(IntPtr add);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void destruct_Winboundrule(IntPtr obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern int get_Winboundrule_ID(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern bool save_batch_Winboundrule(WbaseSafeHandle obj, WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern bool delete_batch_Winboundrule(WbaseSafeHandle obj, WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern bool refresh_Winboundrule(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern bool reload_Winboundrule(WbaseSafeHandle obj, int id);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern bool reload_batch_Winboundrule(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern int get_id_from_batch_Winboundrule(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern bool reload_Winboundrule_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

    /// <summary>
    /// Runs once per type before first use and stores each native function in the inherited
    /// delegate slot of the matching shape, so shared base logic calls this type's functions and no
    /// others.
    /// </summary>
    static Winboundrule()
    {
      _construct = new __construct(construct_Winboundrule);
      _construct_by_ID = new __construct_by_ID(construct_Winboundrule_by_ID);
      _get_all = new __get_array(get_Winboundrule_all);
      _release_ptr_array = new __release_ptr_array(ReleaseArray_Winboundrule);
      _destruct = new __destruct(destruct_Winboundrule);
      _get_ID = new __get_ID(get_Winboundrule_ID);
      _save_batch = new __save_batch(save_batch_Winboundrule);
      _delete_batch = new __delete_batch(delete_batch_Winboundrule);
      _refresh = new __refresh(refresh_Winboundrule);
      _reload = new __reload(reload_Winboundrule);
      _get_id_from_batch = new __get_id_from_batch(get_id_from_batch_Winboundrule);
      _reload_from_batch = new __reload_from_batch(reload_Winboundrule_from_batch);
      _reload_batch = new __reload_batch(reload_batch_Winboundrule);
    }

    public Winboundrule()
    {
      InitLazyReaders();
    }

    /// <summary>
    /// Wraps an existing native handle. Every create_by_ method ends here, but only after checking
    /// that the handle is valid.
    /// </summary>
    internal Winboundrule(WinboundruleSafeHandle nativeObjPtr)
      : base(nativeObjPtr)
    {
      InitLazyReaders();
    }

    /// <summary>
    /// Builds a native record from a parameter list and wraps the returned handle; CreateNew passes
    /// a null list.
    /// </summary>
    internal Winboundrule(ParamListHolder original_data) : this(construct_Winboundrule(original_data)) {}
    /// <summary>
    /// Each linked field has three native functions: one returns a typed handle to the linked
    /// record, one replaces the link with another record's handle, and one lists every rule that
    /// links to a given record ID.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern Wdn.WdnSafeHandle get_Winboundrule_fkforwardtodn(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_fkforwardtodn(WbaseSafeHandle obj, WbaseSafeHandle data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_fkforwardtodn(int ID, out int sz);

    /// <summary>
    /// Reads go through the lazy holder, so the native link is fetched only on the first read. The
    /// setter makes no native call; save() writes the new link.
    /// </summary>
    internal Wdn fkforwardtodn
    {
      get
      {
        return _fkforwardtodn.getValue(_fkforwardtodn__initor);
      }
      set
      {
        _fkforwardtodn.Value = value;
      }
    }

    /// <summary>
    /// Lists the rules that link to the given record, looked up by its ID. A null argument is sent
    /// as ID 0 instead of throwing.
    /// </summary>
    internal static Winboundrule [] get_by_fkforwardtodn(Wdn data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_fkforwardtodn((data != null) ? data.ID : 0, out sz));
    }
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern Wcalendar.WcalendarSafeHandle get_Winboundrule_fkidcalendar(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_fkidcalendar(WbaseSafeHandle obj, WbaseSafeHandle data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_fkidcalendar(int ID, out int sz);

    /// <summary>
    /// The calendar-backed public members read this property. Their first use therefore triggers
    /// the native load, and they throw a NullReferenceException if no calendar is linked, which is
    /// why CreateNew always attaches one.
    /// </summary>
    internal Wcalendar fkidcalendar
    {
      get
      {
        return _fkidcalendar.getValue(_fkidcalendar__initor);
      }
      set
      {
        _fkidcalendar.Value = value;
      }
    }

    internal static Winboundrule [] get_by_fkidcalendar(Wcalendar data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_fkidcalendar((data != null) ? data.ID : 0, out sz));
    }
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern Wexternalline.WexternallineSafeHandle get_Winboundrule_fkidexternalline(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_fkidexternalline(WbaseSafeHandle obj, WbaseSafeHandle data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_fkidexternalline(int ID, out int sz);

    /// <summary>
    /// Owning external line. CreateNew sets it to the owner it is given, and the public Line
    /// property returns it.
    /// </summary>
    internal Wexternalline fkidexternalline
    {
      get
      {
        return _fkidexternalline.getValue(_fkidexternalline__initor);
      }
      set
      {
        _fkidexternalline.Value = value;
      }
    }

    internal static Winboundrule [] get_by_fkidexternalline(Wexternalline data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_fkidexternalline((data != null) ? data.ID : 0, out sz));
    }
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern Wrulecalltype.WrulecalltypeSafeHandle get_Winboundrule_fkidrulecalltype(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_fkidrulecalltype(WbaseSafeHandle obj, WbaseSafeHandle data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_fkidrulecalltype(int ID, out int sz);

    /// <summary>
    /// Call type link behind RuleConditionGroup.CallType.
    /// </summary>
    internal Wrulecalltype fkidrulecalltype
    {
      get
      {
        return _fkidrulecalltype.getValue(_fkidrulecalltype__initor);
      }
      set
      {
        _fkidrulecalltype.Value = value;
      }
    }

    internal static Winboundrule [] get_by_fkidrulecalltype(Wrulecalltype data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_fkidrulecalltype((data != null) ? data.ID : 0, out sz));
    }
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern Wrulecondition.WruleconditionSafeHandle get_Winboundrule_fkidrulecondition(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_fkidrulecondition(WbaseSafeHandle obj, WbaseSafeHandle data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_fkidrulecondition(int ID, out int sz);

    /// <summary>
    /// Condition link behind RuleConditionGroup.Condition.
    /// </summary>
    internal Wrulecondition fkidrulecondition
    {
      get
      {
        return _fkidrulecondition.getValue(_fkidrulecondition__initor);
      }
      set
      {
        _fkidrulecondition.Value = value;
      }
    }

    internal static Winboundrule [] get_by_fkidrulecondition(Wrulecondition data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_fkidrulecondition((data != null) ? data.ID : 0, out sz));
    }
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern Wdn.WdnSafeHandle get_Winboundrule_holiday_fkforwardtodn(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_holiday_fkforwardtodn(WbaseSafeHandle obj, WbaseSafeHandle data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_holiday_fkforwardtodn(int ID, out int sz);

    /// <summary>
    /// Holiday forwarding target, read and written by HolidaysDestination.
    /// </summary>
    internal Wdn holiday_fkforwardtodn
    {
      get
      {
        return _holiday_fkforwardtodn.getValue(_holiday_fkforwardtodn__initor);
      }
      set
      {
        _holiday_fkforwardtodn.Value = value;
      }
    }

    internal static Winboundrule [] get_by_holiday_fkforwardtodn(Wdn data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_holiday_fkforwardtodn((data != null) ? data.ID : 0, out sz));
    }
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern Wdn.WdnSafeHandle get_Winboundrule_outofhours_fkforwardtodn(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_outofhours_fkforwardtodn(WbaseSafeHandle obj, WbaseSafeHandle data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_outofhours_fkforwardtodn(int ID, out int sz);

    /// <summary>
    /// Out-of-hours forwarding target, read and written by OutOfOfficeHoursDestination.
    /// </summary>
    internal Wdn outofhours_fkforwardtodn
    {
      get
      {
        return _outofhours_fkforwardtodn.getValue(_outofhours_fkforwardtodn__initor);
      }
      set
      {
        _outofhours_fkforwardtodn.Value = value;
      }
    }

    internal static Winboundrule [] get_by_outofhours_fkforwardtodn(Wdn data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_outofhours_fkforwardtodn((data != null) ? data.ID : 0, out sz));
    }
    #pragma warning disable 8618
    /// <summary>
    /// Scalar string fields share one pattern of four native functions. The getter returns a UTF-8
    /// byte pointer with its length in sz, and the setter takes a string marshalled as UTF-8. The
    /// constructor yields one rule handle for a value, and the lookup returns every rule holding
    /// that value.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_conditiondata(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_conditiondata(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_conditiondata([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_conditiondata([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    /// <summary>
    /// Unlike the linked records, scalar fields have no cache. Each get and set calls straight into
    /// the native object, so a set reaches it at once, and save() has no step for these fields.
    /// </summary>
    internal string conditiondata
    {
      get
      {
        int sz;
        // fromUTF8 decodes the returned pointer using the byte count that the native call wrote
        // into sz.
        return get_Winboundrule_conditiondata(Ptr, out sz).fromUTF8(sz);
      }
      set
      {
        set_Winboundrule_conditiondata(Ptr, value);
      }
    }

    /// <summary>
    /// Returns null when the native constructor yields an invalid handle, calling remove_active
    /// before returning; otherwise it wraps the handle in a new rule. Both checks read the same
    /// handle, so the second always agrees with the first.
    /// </summary>
    internal static Winboundrule create_by_conditiondata(string data)
    {
      WinboundruleSafeHandle res = construct_Winboundrule_by_conditiondata(data);
      if (res.IsInvalid)
        WinboundruleSafeHandle.remove_active();
      if (res.IsInvalid)
        return null;
      return new Winboundrule(res);
    }

    internal static Winboundrule [] get_by_conditiondata(string data)
    {
      // The lambda defers the native call, so CreateFromIntPtrArray decides when to make it and
      // receives the element count through sz.
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_conditiondata(data, out sz));
    }
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_customdata(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_customdata(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_customdata([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_customdata([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    /// <summary>
    /// Free-form string exposed publicly as CustomData, with the same uncached native access as
    /// conditiondata.
    /// </summary>
    internal string customdata
    {
      get
      {
        int sz;
        return get_Winboundrule_customdata(Ptr, out sz).fromUTF8(sz);
      }
      set
      {
        set_Winboundrule_customdata(Ptr, value);
      }
    }

    internal static Winboundrule create_by_customdata(string data)
    {
      WinboundruleSafeHandle res = construct_Winboundrule_by_customdata(data);
      if (res.IsInvalid)
        WinboundruleSafeHandle.remove_active();
      if (res.IsInvalid)
        return null;
      return new Winboundrule(res);
    }

    internal static Winboundrule [] get_by_customdata(string data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_customdata(data, out sz));
    }
    /// <summary>
    /// Office-hours destination kind, stored as a plain int and cast to DestinationType by
    /// OfficeHoursDestination. A cast from int to an enum does not check that the value is a
    /// defined member.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern int get_Winboundrule_forwardtypeto(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_forwardtypeto(WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_forwardtypeto(int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_forwardtypeto(int search_for, out int sz);

    internal int forwardtypeto
    {
      get
      {
        return get_Winboundrule_forwardtypeto(Ptr);
      }
      set
      {
        set_Winboundrule_forwardtypeto(Ptr, value);
      }
    }

    /// <summary>
    /// Same null-on-invalid handling as create_by_conditiondata, keyed by destination kind.
    /// </summary>
    internal static Winboundrule create_by_forwardtypeto(int data)
    {
      WinboundruleSafeHandle res = construct_Winboundrule_by_forwardtypeto(data);
      if (res.IsInvalid)
        WinboundruleSafeHandle.remove_active();
      if (res.IsInvalid)
        return null;
      return new Winboundrule(res);
    }

    internal static Winboundrule [] get_by_forwardtypeto(int data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_forwardtypeto(data, out sz));
    }
    /// <summary>
    /// Office-hours outside number, used as the External part of OfficeHoursDestination.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_fwdtooutsidenumber(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_fwdtooutsidenumber(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    internal string fwdtooutsidenumber
    {
      get
      {
        int sz;
        return get_Winboundrule_fwdtooutsidenumber(Ptr, out sz).fromUTF8(sz);
      }
      set
      {
        set_Winboundrule_fwdtooutsidenumber(Ptr, value);
      }
    }

    internal static Winboundrule create_by_fwdtooutsidenumber(string data)
    {
      WinboundruleSafeHandle res = construct_Winboundrule_by_fwdtooutsidenumber(data);
      if (res.IsInvalid)
        WinboundruleSafeHandle.remove_active();
      if (res.IsInvalid)
        return null;
      return new Winboundrule(res);
    }

    internal static Winboundrule [] get_by_fwdtooutsidenumber(string data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_fwdtooutsidenumber(data, out sz));
    }
    /// <summary>
    /// Holiday counterpart of forwardtypeto, read and written by HolidaysDestination.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern int get_Winboundrule_holiday_forwardtypeto(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_holiday_forwardtypeto(WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_holiday_forwardtypeto(int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_holiday_forwardtypeto(int search_for, out int sz);

    internal int holiday_forwardtypeto
    {
      get
      {
        return get_Winboundrule_holiday_forwardtypeto(Ptr);
      }
      set
      {
        set_Winboundrule_holiday_forwardtypeto(Ptr, value);
      }
    }

    internal static Winboundrule create_by_holiday_forwardtypeto(int data)
    {
      WinboundruleSafeHandle res = construct_Winboundrule_by_holiday_forwardtypeto(data);
      if (res.IsInvalid)
        WinboundruleSafeHandle.remove_active();
      if (res.IsInvalid)
        return null;
      return new Winboundrule(res);
    }

    internal static Winboundrule [] get_by_holiday_forwardtypeto(int data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_holiday_forwardtypeto(data, out sz));
    }
    /// <summary>
    /// Holiday outside number, the External part of HolidaysDestination.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_holiday_fwdtooutsidenumber(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_holiday_fwdtooutsidenumber(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_holiday_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_holiday_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    internal string holiday_fwdtooutsidenumber
    {
      get
      {
        int sz;
        return get_Winboundrule_holiday_fwdtooutsidenumber(Ptr, out sz).fromUTF8(sz);
      }
      set
      {
        set_Winboundrule_holiday_fwdtooutsidenumber(Ptr, value);
      }
    }

    internal static Winboundrule create_by_holiday_fwdtooutsidenumber(string data)
    {
      WinboundruleSafeHandle res = construct_Winboundrule_by_holiday_fwdtooutsidenumber(data);
      if (res.IsInvalid)
        WinboundruleSafeHandle.remove_active();
      if (res.IsInvalid)
        return null;
      return new Winboundrule(res);
    }

    internal static Winboundrule [] get_by_holiday_fwdtooutsidenumber(string data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_holiday_fwdtooutsidenumber(data, out sz));
    }
    /// <summary>
    /// Out-of-hours destination kind, cast to DestinationType by OutOfOfficeHoursDestination.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern int get_Winboundrule_outofhours_forwardtypeto(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_outofhours_forwardtypeto(WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_outofhours_forwardtypeto(int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_outofhours_forwardtypeto(int search_for, out int sz);

    internal int outofhours_forwardtypeto
    {
      get
      {
        return get_Winboundrule_outofhours_forwardtypeto(Ptr);
      }
      set
      {
        set_Winboundrule_outofhours_forwardtypeto(Ptr, value);
      }
    }

    internal static Winboundrule create_by_outofhours_forwardtypeto(int data)
    {
      WinboundruleSafeHandle res = construct_Winboundrule_by_outofhours_forwardtypeto(data);
      if (res.IsInvalid)
        WinboundruleSafeHandle.remove_active();
      if (res.IsInvalid)
        return null;
      return new Winboundrule(res);
    }

    internal static Winboundrule [] get_by_outofhours_forwardtypeto(int data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_outofhours_forwardtypeto(data, out sz));
    }
    /// <summary>
    /// Out-of-hours outside number, the External part of OutOfOfficeHoursDestination.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_outofhours_fwdtooutsidenumber(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_outofhours_fwdtooutsidenumber(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_outofhours_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_outofhours_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    internal string outofhours_fwdtooutsidenumber
    {
      get
      {
        int sz;
        return get_Winboundrule_outofhours_fwdtooutsidenumber(Ptr, out sz).fromUTF8(sz);
      }
      set
      {
        set_Winboundrule_outofhours_fwdtooutsidenumber(Ptr, value);
      }
    }

    internal static Winboundrule create_by_outofhours_fwdtooutsidenumber(string data)
    {
      WinboundruleSafeHandle res = construct_Winboundrule_by_outofhours_fwdtooutsidenumber(data);
      if (res.IsInvalid)
        WinboundruleSafeHandle.remove_active();
      if (res.IsInvalid)
        return null;
      return new Winboundrule(res);
    }

    internal static Winboundrule [] get_by_outofhours_fwdtooutsidenumber(string data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_outofhours_fwdtooutsidenumber(data, out sz));
    }
    /// <summary>
    /// Writable here, while the public PriorityHint exposes it read-only.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern int get_Winboundrule_priority(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_priority(WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_priority(int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_priority(int search_for, out int sz);

    internal int priority
    {
      get
      {
        return get_Winboundrule_priority(Ptr);
      }
      set
      {
        set_Winboundrule_priority(Ptr, value);
      }
    }

    internal static Winboundrule create_by_priority(int data)
    {
      WinboundruleSafeHandle res = construct_Winboundrule_by_priority(data);
      if (res.IsInvalid)
        WinboundruleSafeHandle.remove_active();
      if (res.IsInvalid)
        return null;
      return new Winboundrule(res);
    }

    internal static Winboundrule [] get_by_priority(int data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_priority(data, out sz));
    }
    /// <summary>
    /// Backs the public RuleName property.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_rulename(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_rulename(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_rulename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_rulename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    internal string rulename
    {
      get
      {
        int sz;
        return get_Winboundrule_rulename(Ptr, out sz).fromUTF8(sz);
      }
      set
      {
        set_Winboundrule_rulename(Ptr, value);
      }
    }

    internal static Winboundrule create_by_rulename(string data)
    {
      WinboundruleSafeHandle res = construct_Winboundrule_by_rulename(data);
      if (res.IsInvalid)
        WinboundruleSafeHandle.remove_active();
      if (res.IsInvalid)
        return null;
      return new Winboundrule(res);
    }

    internal static Winboundrule [] get_by_rulename(string data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_rulename(data, out sz));
    }
    /// <summary>
    /// Stored as an int. The DIDDestination flag reads any nonzero value as true and writes only 1
    /// or 0.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern int get_Winboundrule_use_holiday_destination(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_use_holiday_destination(WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_use_holiday_destination(int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_use_holiday_destination(int search_for, out int sz);

    internal int use_holiday_destination
    {
      get
      {
        return get_Winboundrule_use_holiday_destination(Ptr);
      }
      set
      {
        set_Winboundrule_use_holiday_destination(Ptr, value);
      }
    }

    internal static Winboundrule create_by_use_holiday_destination(int data)
    {
      WinboundruleSafeHandle res = construct_Winboundrule_by_use_holiday_destination(data);
      if (res.IsInvalid)
        WinboundruleSafeHandle.remove_active();
      if (res.IsInvalid)
        return null;
      return new Winboundrule(res);
    }

    internal static Winboundrule [] get_by_use_holiday_destination(int data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_use_holiday_destination(data, out sz));
    }
    /// <summary>
    /// Out-of-hours switch, with the same int encoding as use_holiday_destination.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern int get_Winboundrule_use_outofhours_destination(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern void set_Winboundrule_use_outofhours_destination(WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern WinboundruleSafeHandle construct_Winboundrule_by_use_outofhours_destination(int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] unsafe private static extern IntPtr get_Winboundrule_by_use_outofhours_destination(int search_for, out int sz);

    internal int use_outofhours_destination
    {
      get
      {
        return get_Winboundrule_use_outofhours_destination(Ptr);
      }
      set
      {
        set_Winboundrule_use_outofhours_destination(Ptr, value);
      }
    }

    internal static Winboundrule create_by_use_outofhours_destination(int data)
    {
      WinboundruleSafeHandle res = construct_Winboundrule_by_use_outofhours_destination(data);
      if (res.IsInvalid)
        WinboundruleSafeHandle.remove_active();
      if (res.IsInvalid)
        return null;
      return new Winboundrule(res);
    }

    internal static Winboundrule [] get_by_use_outofhours_destination(int data)
    {
      return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_use_outofhours_destination(data, out sz));
    }
    #pragma warning restore 8618
    /// <summary>
    /// Loader handed to the holder on first read. An invalid handle from the native getter means no
    /// record is linked: remove_active is called and null is returned. Otherwise the handle is
    /// wrapped in a new Wdn.
    /// </summary>
    private Wdn? _fkforwardtodn__initor()
    {
      Wdn.WdnSafeHandle val = get_Winboundrule_fkforwardtodn(Ptr);
      if (val.IsInvalid)
        WbaseSafeHandle.remove_active();
      return (val.IsInvalid) ? null : new Wdn(val);
    }

    /// <summary>
    /// Writer handed over by save(). A null value is sent as Wbase.InvalidHandleValue in place of a
    /// record handle.
    /// </summary>
    private void _fkforwardtodn__saver(Wdn? value)
    {
      set_Winboundrule_fkforwardtodn(Ptr, (value != null) ? value.Ptr : Wbase.InvalidHandleValue);
    }

    /// <summary>
    /// Calendar loader. before_batch_upsert and after_batch_delete pass it to getValue, so they may
    /// trigger the first native read.
    /// </summary>
    private Wcalendar? _fkidcalendar__initor()
    {
      Wcalendar.WcalendarSafeHandle val = get_Winboundrule_fkidcalendar(Ptr);
      if (val.IsInvalid)
        WbaseSafeHandle.remove_active();
      return (val.IsInvalid) ? null : new Wcalendar(val);
    }

    private void _fkidcalendar__saver(Wcalendar? value)
    {
      set_Winboundrule_fkidcalendar(Ptr, (value != null) ? value.Ptr : Wbase.InvalidHandleValue);
    }

    /// <summary>
    /// Line loader; a null result also reaches callers of the public Line property.
    /// </summary>
    private Wexternalline? _fkidexternalline__initor()
    {
      Wexternalline.WexternallineSafeHandle val = get_Winboundrule_fkidexternalline(Ptr);
      if (val.IsInvalid)
        WbaseSafeHandle.remove_active();
      return (val.IsInvalid) ? null : new Wexternalline(val);
    }

    /// <summary>
    /// A null line is written as InvalidHandleValue, like the other savers.
    /// </summary>
    private void _fkidexternalline__saver(Wexternalline? value)
    {
      set_Winboundrule_fkidexternalline(Ptr, (value != null) ? value.Ptr : Wbase.InvalidHandleValue);
    }

    /// <summary>
    /// Call type loader, with the same invalid-to-null rule as the Wdn loader.
    /// </summary>
    private Wrulecalltype? _fkidrulecalltype__initor()
    {
      Wrulecalltype.WrulecalltypeSafeHandle val = get_Winboundrule_fkidrulecalltype(Ptr);
      if (val.IsInvalid)
        WbaseSafeHandle.remove_active();
      return (val.IsInvalid) ? null : new Wrulecalltype(val);
    }

    private void _fkidrulecalltype__saver(Wrulecalltype? value)
    {
      set_Winboundrule_fkidrulecalltype(Ptr, (value != null) ? value.Ptr : Wbase.InvalidHandleValue);
    }

    /// <summary>
    /// Condition loader; a null result is what RuleConditionGroup.Condition returns when no
    /// condition is linked.
    /// </summary>
    private Wrulecondition? _fkidrulecondition__initor()
    {
      Wrulecondition.WruleconditionSafeHandle val = get_Winboundrule_fkidrulecondition(Ptr);
      if (val.IsInvalid)
        WbaseSafeHandle.remove_active();
      return (val.IsInvalid) ? null : new Wrulecondition(val);
    }

    private void _fkidrulecondition__saver(Wrulecondition? value)
    {
      set_Winboundrule_fkidrulecondition(Ptr, (value != null) ? value.Ptr : Wbase.InvalidHandleValue);
    }

    /// <summary>
    /// Holiday Wdn loader, feeding HolidaysDestination through Wdn.BuildEntity.
    /// </summary>
    private Wdn? _holiday_fkforwardtodn__initor()
    {
      Wdn.WdnSafeHandle val = get_Winboundrule_holiday_fkforwardtodn(Ptr);
      if (val.IsInvalid)
        WbaseSafeHandle.remove_active();
      return (val.IsInvalid) ? null : new Wdn(val);
    }

    private void _holiday_fkforwardtodn__saver(Wdn? value)
    {
      set_Winboundrule_holiday_fkforwardtodn(Ptr, (value != null) ? value.Ptr : Wbase.InvalidHandleValue);
    }

    /// <summary>
    /// Out-of-hours Wdn loader, feeding OutOfOfficeHoursDestination.
    /// </summary>
    private Wdn? _outofhours_fkforwardtodn__initor()
    {
      Wdn.WdnSafeHandle val = get_Winboundrule_outofhours_fkforwardtodn(Ptr);
      if (val.IsInvalid)
        WbaseSafeHandle.remove_active();
      return (val.IsInvalid) ? null : new Wdn(val);
    }

    private void _outofhours_fkforwardtodn__saver(Wdn? value)
    {
      set_Winboundrule_outofhours_fkforwardtodn(Ptr, (value != null) ? value.Ptr : Wbase.InvalidHandleValue);
    }

    private void InitLazyReaders()
    {
    }

    /// <summary>
    /// Writes the cached links back to the native object. The flag guards against re-entry: if a
    /// save of this rule is already running further up the call stack, the nested call does
    /// nothing, so a save that comes back to this rule through a linked record cannot recurse. The
    /// previous value is restored in finally, so an outer call keeps the flag set and a throwing
    /// saver still clears it.
    /// </summary>
    internal override void save()
    {
      bool oldValue = update_recursion_protect;
      try
      {
        if (!update_recursion_protect)
        {
          update_recursion_protect = true;
          // Each holder is given its matching saver. That saver is the only way a link assigned
          // through a property reaches the native object.
          _outofhours_fkforwardtodn.SaveNoReset(_outofhours_fkforwardtodn__saver);
          _holiday_fkforwardtodn.SaveNoReset(_holiday_fkforwardtodn__saver);
          _fkidrulecondition.SaveNoReset(_fkidrulecondition__saver);
          _fkidrulecalltype.SaveNoReset(_fkidrulecalltype__saver);
          _fkidexternalline.SaveNoReset(_fkidexternalline__saver);
          _fkidcalendar.SaveNoReset(_fkidcalendar__saver);
          _fkforwardtodn.SaveNoReset(_fkforwardtodn__saver);
        }
      }
      finally
      {
        update_recursion_protect = oldValue;
      }
    }

    /// <summary>
    /// Drops cached links, using the same re-entry guard and restore-in-finally pattern as save().
    /// disposeAll is passed unchanged to all seven holders.
    /// </summary>
    internal override void reset(bool disposeAll = false)
    {
      bool oldValue = reset_recursion_protect;
      try
      {
        if (!reset_recursion_protect)
        {
          reset_recursion_protect = true;
          _outofhours_fkforwardtodn.Reset(disposeAll);
          _holiday_fkforwardtodn.Reset(disposeAll);
          _fkidrulecondition.Reset(disposeAll);
          _fkidrulecalltype.Reset(disposeAll);
          _fkidexternalline.Reset(disposeAll);
          _fkidcalendar.Reset(disposeAll);
          _fkforwardtodn.Reset(disposeAll);
        }
      }
      finally
      {
        reset_recursion_protect = oldValue;
      }
    }

    /// <summary>
    /// Before the rule is upserted in a batch, the calendar adds its own changes to the same batch.
    /// This happens only when the holder reports IsValueChanged or IsValueCreated, so a calendar
    /// that was never read or assigned is not loaded here.
    /// </summary>
    internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
    {
      if (_fkidcalendar.IsValueChanged || _fkidcalendar.IsValueCreated)
        _fkidcalendar.getValue(_fkidcalendar__initor).apply_changes(update);
    }

    /// <summary>
    /// After the rule is deleted in a batch, its calendar is queued for deletion as well. getValue
    /// loads the calendar first if it was never read.
    /// </summary>
    internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
    {
      update.Delete(_fkidcalendar.getValue(_fkidcalendar__initor));
    }

    /// <summary>
    /// Builds a rule for a line from a null parameter list. It sets the owner link and attaches a
    /// new calendar with dummy set to 1 and hours type AllHours. Both links stay in their holders
    /// until save(), and before_batch_upsert is what passes the calendar's changes into a batch.
    /// </summary>
    internal static Winboundrule CreateNew(Wexternalline owner)
    {
      return new Winboundrule((ParamListHolder)null) {fkidexternalline = owner, fkidcalendar = new Wcalendar((ParamListHolder)null) {dummy = 1, CalendarHoursType = RuleHoursType.AllHours}};
    }

    #pragma warning disable 8618
    /// <summary>
    /// Typed handle, so native functions can return rule handles directly. The private
    /// parameterless constructor is the one the interop marshaller uses to create the handle before
    /// storing the returned pointer.
    /// </summary>
    internal class WinboundruleSafeHandle : WbaseT<Winboundrule>.TWbaseSafeHandle
    {
      private WinboundruleSafeHandle() : base() {}

      private WinboundruleSafeHandle(IntPtr ptr) : base(ptr) {}
    }

    /// <summary>
    /// Public names over the native string fields. Each access goes straight to the native getter
    /// or setter.
    /// </summary>
    public string CustomData
    {
      get
      {
        return customdata;
      }
      set
      {
        customdata = value;
      }
    }

    public string RuleName
    {
      get
      {
        return rulename;
      }
      set
      {
        rulename = value;
      }
    }

    /// <summary>
    /// Returns the rule itself, giving callers a typed path to the explicit DIDDestination members.
    /// </summary>
    public DIDDestination ForwardDestinations => this;

    public string Data
    {
      get
      {
        return conditiondata;
      }
      set
      {
        conditiondata = value;
      }
    }

    /// <summary>
    /// Typed path to the explicit RuleConditionGroup members.
    /// </summary>
    public RuleConditionGroup Conditions => this;

    /// <summary>
    /// Reading this loads the linked calendar if needed. Writes go to the calendar object, not to
    /// this rule's native record.
    /// </summary>
    public Schedule Hours
    {
      get
      {
        return fkidcalendar.Hours;
      }
      set
      {
        fkidcalendar.Hours = value;
      }
    }

    public RuleHoursType CalendarHoursType
    {
      get
      {
        return fkidcalendar.CalendarHoursType;
      }
      set
      {
        fkidcalendar.CalendarHoursType = value;
      }
    }

    /// <summary>
    /// Same calendar property as RuleConditionGroup.Hours below, so the two views always agree.
    /// </summary>
    public RuleHours CalendarHours
    {
      get
      {
        return fkidcalendar.CalendarHours;
      }
      set
      {
        fkidcalendar.CalendarHours = value;
      }
    }

    bool DIDDestination.AlterDestinationDuringOutOfOfficeHours
    {
      get
      {
        // Any nonzero stored value counts as true.
        return use_outofhours_destination != 0;
      }
      set
      {
        // When ID is 0 the flag is always written; otherwise the write is skipped if nothing
        // changes. Example: ID 42, stored flag 1 and value true gives 1 == 1, so no native call is
        // made.
        if (ID == 0 || (value ? 1 : 0) != use_outofhours_destination)
        {
          use_outofhours_destination = value ? 1 : 0;
        }
      }
    }

    /// <summary>
    /// Holiday switch, with the same encoding and write rule as the out-of-hours switch.
    /// </summary>
    bool DIDDestination.AlterDestinationDuringHolidays
    {
      get
      {
        return use_holiday_destination != 0;
      }
      set
      {
        if (ID == 0 || (value ? 1 : 0) != use_holiday_destination)
        {
          use_holiday_destination = value ? 1 : 0;
        }
      }
    }

    /// <summary>
    /// Destination whose three parts are each a pair of delegates, so reads and writes pass
    /// straight to the getter and setter its creator supplies. As a struct it holds only those six
    /// references.
    /// </summary>
    private struct GetsetForwardingDestination : Destination, System.IEquatable<Destination>
    {
      private System.Func<DestinationType> toGet;
      private System.Action<DestinationType> toSet;
      private System.Func<DN?> internalGet;
      private System.Action<DN?> internalSet;
      private System.Func<string> externalGet;
      private System.Action<string> externalSet;

      internal GetsetForwardingDestination(System.Func<DestinationType> toGet, System.Action<DestinationType> toSet, System.Func<DN?> internalGet, System.Action<DN?> internalSet, System.Func<string> externalGet, System.Action<string> externalSet)
      {
        this.toGet = toGet;
        this.toSet = toSet;
        this.internalGet = internalGet;
        this.internalSet = internalSet;
        this.externalGet = externalGet;
        this.externalSet = externalSet;
      }

      public string External
      {
        get
        {
          return externalGet();
        }
        set
        {
          externalSet(value);
        }
      }

      public DN? Internal
      {
        get
        {
          return internalGet();
        }
        set
        {
          internalSet(value);
        }
      }

      public DestinationType To
      {
        get
        {
          return toGet();
        }
        set
        {
          toSet(value);
        }
      }

      /// <summary>
      /// Copies External, then Internal, then To, so a setter that depends on the other parts sees
      /// them updated in that order.
      /// </summary>
      public void CopyFrom(Destination source)
      {
        External = source.External;
        Internal = source.Internal;
        To = source.To;
      }

      /// <summary>
      /// Writes the parts to the target in the same order as CopyFrom.
      /// </summary>
      public void CopyTo(Destination destination)
      {
        destination.External = External;
        destination.Internal = Internal;
        destination.To = To;
      }

      /// <summary>
      /// External and To are compared with Equals. For Internal, a null on this side matches only a
      /// null on the other; otherwise this side's Equals decides.
      /// </summary>
      public bool Equals(Destination? other)
      {
        return External.Equals(other.External) && To.Equals(other.To) && (Internal?.Equals(other?.Internal) ?? other?.Internal == null);
      }
    }

    /// <summary>
    /// Built fresh on every read from three fields: the int kind cast to DestinationType, the
    /// lazily loaded Wdn passed through Wdn.BuildEntity, and the outside number.
    /// </summary>
    DestinationStruct DIDDestination.OfficeHoursDestination
    {
      get
      {
        return new DestinationStruct((DestinationType)forwardtypeto, Wdn.BuildEntity(fkforwardtodn), fwdtooutsidenumber);
      }
      // Each part is written only if ID is 0 or the part differs from the stored value. External
      // and To go to the native object at once, but the Internal link goes into its holder and
      // reaches the native object only on save().
      set
      {
        if (ID == 0 || fwdtooutsidenumber != value.External)
          fwdtooutsidenumber = value.External;
        if (ID == 0 || forwardtypeto != (int)value.To)
          forwardtypeto = (int)value.To;
        // Compares record IDs, not objects. If neither side has a record, null != null is false
        // and nothing is written. Example: a stored link with ID 7 and a value whose Internal has
        // ID 9 gives 9 != 7, so the link becomes the fkiddn of Internal cast to INativeDN. A
        // non-null Internal must implement INativeDN or the cast throws.
        if (ID == 0 || value.Internal?.ID != fkforwardtodn?.ID)
          fkforwardtodn = ((INativeDN?)value.Internal)?.fkiddn;
      }
    }

    /// <summary>
    /// Out-of-hours counterpart, backed by the outofhours_ fields, with the same write rules.
    /// </summary>
    DestinationStruct DIDDestination.OutOfOfficeHoursDestination
    {
      get
      {
        return new DestinationStruct((DestinationType)outofhours_forwardtypeto, Wdn.BuildEntity(outofhours_fkforwardtodn), outofhours_fwdtooutsidenumber);
      }
      set
      {
        if (ID == 0 || outofhours_fwdtooutsidenumber != value.External)
          outofhours_fwdtooutsidenumber = value.External;
        if (ID == 0 || outofhours_forwardtypeto != (int)value.To)
          outofhours_forwardtypeto = (int)value.To;
        if (ID == 0 || value.Internal?.ID != outofhours_fkforwardtodn?.ID)
          outofhours_fkforwardtodn = ((INativeDN?)value.Internal)?.fkiddn;
      }
    }

    /// <summary>
    /// Holiday counterpart, backed by the holiday_ fields.
    /// </summary>
    DestinationStruct DIDDestination.HolidaysDestination
    {
      get
      {
        return new DestinationStruct((DestinationType)holiday_forwardtypeto, Wdn.BuildEntity(holiday_fkforwardtodn), holiday_fwdtooutsidenumber);
      }
      set
      {
        if (ID == 0 || holiday_fwdtooutsidenumber != value.External)
          holiday_fwdtooutsidenumber = value.External;
        if (ID == 0 || holiday_forwardtypeto != (int)value.To)
          holiday_forwardtypeto = (int)value.To;
        if (ID == 0 || value.Internal?.ID != holiday_fkforwardtodn?.ID)
          holiday_fkforwardtodn = ((INativeDN?)value.Internal)?.fkiddn;
      }
    }

    /// <summary>
    /// The getter returns the linked record, loading it if needed. The setter casts its argument,
    /// so only a Wrulecalltype or null is accepted, and the link is held until save().
    /// </summary>
    RuleCallType RuleConditionGroup.CallType
    {
      get
      {
        return fkidrulecalltype;
      }
      set
      {
        fkidrulecalltype = (Wrulecalltype)value;
      }
    }

    /// <summary>
    /// Shares the calendar's CalendarHours with the public CalendarHours property.
    /// </summary>
    RuleHours RuleConditionGroup.Hours
    {
      get
      {
        return fkidcalendar.CalendarHours;
      }
      set
      {
        fkidcalendar.CalendarHours = value;
      }
    }

    /// <summary>
    /// Same cast rule as CallType: the value must be a Wrulecondition or null.
    /// </summary>
    RuleCondition RuleConditionGroup.Condition
    {
      get
      {
        return fkidrulecondition;
      }
      set
      {
        fkidrulecondition = (Wrulecondition)value;
      }
    }

    /// <summary>
    /// Read-only view of priority; changing it requires the internal priority property.
    /// </summary>
    public int PriorityHint
    {
      get
      {
        return priority;
      }
    }

    /// <summary>
    /// Owning line, loaded on first read. It is null when the native record has no line linked.
    /// </summary>
    public ExternalLine Line
    {
      get
      {
        return fkidexternalline;
      }
    }

    /// <summary>
    /// Calendar-backed like Hours, so it also requires a linked calendar.
    /// </summary>
    public HolidaysHandling HolidaysActivity
    {
      get
      {
        return fkidcalendar.HolidaysActivity;
      }
      set
      {
        fkidcalendar.HolidaysActivity = value;
      }
    }
  }
}
