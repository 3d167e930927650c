/*
 * Maps one inbound routing rule, held by the tcxpscom_native library, onto a managed object that
 * implements the rule, calendar-holder, DID-destination and condition-group interfaces. Plain
 * columns such as names, numbers, flags and outside numbers are read from and written to the
 * native object on every property access. The seven linked records (three forward DNs, calendar,
 * external line, call type and condition) sit in LazyEx slots that load on first read and reach
 * native only when save() passes their savers. The static constructor wires the native entry
 * points into inherited delegate slots, which the shared base logic uses to construct, load, save
 * and delete rules. Static create_by_* and get_by_* helpers look rules up by one column, and the
 * interface members translate the public destination and condition model into these raw columns.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Each instance wraps one native rule handle through its base. The explicit interface members
    /// near the end expose this same object as its own ForwardDestinations and Conditions, so every
    /// view edits the same columns.
    /// </summary>
    internal class Winboundrule : WbaseT<Winboundrule>, ExternalLineRule, ICalendarHolder, DIDDestination, RuleConditionGroup
    {
        /// <summary>
        /// Cached link to the office-hours forward DN. It is read through fkforwardtodn, which
        /// calls _fkforwardtodn__initor on first use, and it is written back by
        /// _fkforwardtodn__saver only inside save().
        /// </summary>
        internal LazyEx<Wdn> _fkforwardtodn;
        /// <summary>
        /// Cached calendar link. Besides its own property it backs Hours, CalendarHoursType,
        /// CalendarHours, HolidaysActivity and RuleConditionGroup.Hours. It is the only link that
        /// before_batch_upsert and after_batch_delete carry into a batch.
        /// </summary>
        internal LazyEx<Wcalendar> _fkidcalendar;
        /// <summary>
        /// Owning external line. CreateNew sets it, and Line exposes it read-only.
        /// </summary>
        internal LazyEx<Wexternalline> _fkidexternalline;
        /// <summary>
        /// Cached call-type link behind RuleConditionGroup.CallType.
        /// </summary>
        internal LazyEx<Wrulecalltype> _fkidrulecalltype;
        /// <summary>
        /// Cached condition link behind RuleConditionGroup.Condition.
        /// </summary>
        internal LazyEx<Wrulecondition> _fkidrulecondition;
        /// <summary>
        /// Holiday counterpart of _fkforwardtodn, feeding HolidaysDestination.
        /// </summary>
        internal LazyEx<Wdn> _holiday_fkforwardtodn;
        /// <summary>
        /// Out-of-hours counterpart of _fkforwardtodn, feeding OutOfOfficeHoursDestination.
        /// </summary>
        internal LazyEx<Wdn> _outofhours_fkforwardtodn;

        /// <summary>
        /// Builds a native rule from a parameter list. CreateNew reaches this with a null list,
        /// through the ParamListHolder constructor, to start a new rule.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule(ParamListHolder original_data);

        /// <summary>
        /// Loads one rule by its ID. It is reached only through the _construct_by_ID delegate set
        /// in the static constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_ID(int ID);

        /// <summary>
        /// Returns a pointer to an array of native rule objects, with the element count in sz. The
        /// matching release entry is ReleaseArray_Winboundrule, wired as _release_ptr_array next to
        /// _get_all.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void ReleaseArray_Winboundrule(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void destruct_Winboundrule(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static int get_Winboundrule_ID(WbaseSafeHandle obj);

        /// <summary>
        /// The batch save and delete entries take the rule and an update-list handle and report
        /// success as bool. Like the other private externs above, they are reached only through the
        /// delegates assigned in the static constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static bool save_batch_Winboundrule(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static bool delete_batch_Winboundrule(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static bool refresh_Winboundrule(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static bool reload_Winboundrule(WbaseSafeHandle obj, int id);

        /// <summary>
        /// These three entries work on the result list of a batch update rather than on a rule
        /// alone. reload_Winboundrule_from_batch is the only one of them that also takes the rule
        /// handle.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static bool reload_batch_Winboundrule(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static int get_id_from_batch_Winboundrule(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static bool reload_Winboundrule_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// Each link column has three entries: a getter that returns a typed safe handle, a setter
        /// that accepts any WbaseSafeHandle, and a reverse lookup by the linked record's ID that
        /// returns an array plus its count.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static Wdn.WdnSafeHandle get_Winboundrule_fkforwardtodn(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_fkforwardtodn(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_fkforwardtodn(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static Wcalendar.WcalendarSafeHandle get_Winboundrule_fkidcalendar(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_fkidcalendar(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_fkidcalendar(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static Wexternalline.WexternallineSafeHandle get_Winboundrule_fkidexternalline(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_fkidexternalline(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_fkidexternalline(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static Wrulecalltype.WrulecalltypeSafeHandle get_Winboundrule_fkidrulecalltype(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_fkidrulecalltype(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_fkidrulecalltype(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static Wrulecondition.WruleconditionSafeHandle get_Winboundrule_fkidrulecondition(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_fkidrulecondition(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_fkidrulecondition(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static Wdn.WdnSafeHandle get_Winboundrule_holiday_fkforwardtodn(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_holiday_fkforwardtodn(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_holiday_fkforwardtodn(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static Wdn.WdnSafeHandle get_Winboundrule_outofhours_fkforwardtodn(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_outofhours_fkforwardtodn(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_outofhours_fkforwardtodn(int ID, out int sz);

        /// <summary>
        /// String columns come back as a pointer and a byte count in sz, which the property getters
        /// decode with fromUTF8(sz). Strings going in are marshalled as UTF-8 because of LPUTF8Str.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_conditiondata(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_conditiondata(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        /// <summary>
        /// A construct_*_by_* entry returns one rule handle for the searched value, and the
        /// create_by_* wrappers treat an invalid handle as no result. A get_Winboundrule_by_* entry
        /// returns every match as a pointer array with its count.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_conditiondata([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_conditiondata([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_customdata(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_customdata(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_customdata([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_customdata([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// forwardtypeto stores a DestinationType as a plain int. OfficeHoursDestination casts it
        /// in both directions.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static int get_Winboundrule_forwardtypeto(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_forwardtypeto(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_forwardtypeto(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_forwardtypeto(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_fwdtooutsidenumber(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_fwdtooutsidenumber(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static int get_Winboundrule_holiday_forwardtypeto(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_holiday_forwardtypeto(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_holiday_forwardtypeto(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_holiday_forwardtypeto(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_holiday_fwdtooutsidenumber(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_holiday_fwdtooutsidenumber(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_holiday_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_holiday_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static int get_Winboundrule_outofhours_forwardtypeto(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_outofhours_forwardtypeto(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_outofhours_forwardtypeto(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_outofhours_forwardtypeto(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_outofhours_fwdtooutsidenumber(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_outofhours_fwdtooutsidenumber(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_outofhours_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_outofhours_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// priority is also exposed read-only as PriorityHint.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static int get_Winboundrule_priority(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_priority(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_priority(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_priority(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_rulename(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_rulename(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_rulename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_rulename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// The flag columns are ints. The DIDDestination members read any nonzero value as true and
        /// write only 1 or 0.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static int get_Winboundrule_use_holiday_destination(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_use_holiday_destination(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_use_holiday_destination(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_use_holiday_destination(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static int get_Winboundrule_use_outofhours_destination(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Winboundrule_use_outofhours_destination(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WinboundruleSafeHandle construct_Winboundrule_by_use_outofhours_destination(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Winboundrule_by_use_outofhours_destination(int search_for, out int sz);

        /// <summary>
        /// Typed handle that the native constructors and lookups return. The interop marshaller
        /// creates it when a call returns this type, and it can do so through the private
        /// constructors.
        /// </summary>
        internal class WinboundruleSafeHandle : TWbaseSafeHandle
        {
            private WinboundruleSafeHandle() : base() { }
            private WinboundruleSafeHandle(IntPtr ptr) : base(ptr) { }
        }


        /// <summary>
        /// Runs once, before the type is first used, and fills the inherited static delegate slots.
        /// The shared base logic then calls this table's native functions through those slots to
        /// construct, list, destruct, save, delete, refresh and reload rules.
        /// </summary>
        static Winboundrule()
        {
            _construct = construct_Winboundrule;
            _construct_by_ID = construct_Winboundrule_by_ID;
            _get_all = get_Winboundrule_all;
            _release_ptr_array = ReleaseArray_Winboundrule;
            _destruct = destruct_Winboundrule;
            _get_ID = get_Winboundrule_ID;
            _save_batch = save_batch_Winboundrule;
            _delete_batch = delete_batch_Winboundrule;
            _refresh = refresh_Winboundrule;
            _reload = reload_Winboundrule;
            _get_id_from_batch = get_id_from_batch_Winboundrule;
            _reload_from_batch = reload_Winboundrule_from_batch;
            _reload_batch = reload_batch_Winboundrule;
        }

        public Winboundrule()
        {
            InitLazyReaders();
        }

        #pragma warning disable 0219
        /// <summary>
        /// Wraps a handle that a native call has already produced. The create_by_* helpers and the
        /// ParamListHolder constructor both go through here.
        /// </summary>
        internal Winboundrule(WinboundruleSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }
        /// <summary>
        /// Creates the native object from original_data first, then chains to the handle
        /// constructor so both paths share the same setup. CreateNew passes null.
        /// </summary>
        internal Winboundrule(ParamListHolder original_data) : this(construct_Winboundrule(original_data))
        {
        }
        #pragma warning restore 0219

        /// <summary>
        /// Reading loads the link on first access through the initor. Assigning only replaces the
        /// cached value, because no saver is passed at that point. The native row keeps its old
        /// link until save() runs _fkforwardtodn__saver.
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
        /// Reverse lookup of every rule whose office-hours destination is the given DN. A null
        /// argument is sent as ID 0, so the native side is asked for rows whose link ID is 0 rather
        /// than the call throwing.
        /// </summary>
        internal static Winboundrule[] get_by_fkforwardtodn(Wdn data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_fkforwardtodn(data?.ID ?? 0, out sz));
        }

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


        /// <summary>
        /// Reverse lookup by calendar ID; a null calendar is sent as 0.
        /// </summary>
        internal static Winboundrule[] get_by_fkidcalendar(Wcalendar data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_fkidcalendar(data?.ID ?? 0, out sz));
        }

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


        /// <summary>
        /// Reverse lookup by owning line, e.g. all rules of one external line; a null line is sent
        /// as 0.
        /// </summary>
        internal static Winboundrule[] get_by_fkidexternalline(Wexternalline data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_fkidexternalline(data?.ID ?? 0, out sz));
        }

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


        /// <summary>
        /// Reverse lookup by call-type ID; a null call type is sent as 0.
        /// </summary>
        internal static Winboundrule[] get_by_fkidrulecalltype(Wrulecalltype data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_fkidrulecalltype(data?.ID ?? 0, out sz));
        }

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


        /// <summary>
        /// Reverse lookup by condition ID; a null condition is sent as 0.
        /// </summary>
        internal static Winboundrule[] get_by_fkidrulecondition(Wrulecondition data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_fkidrulecondition(data?.ID ?? 0, out sz));
        }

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


        /// <summary>
        /// Reverse lookup by holiday DN; a null DN is sent as 0.
        /// </summary>
        internal static Winboundrule[] get_by_holiday_fkforwardtodn(Wdn data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_holiday_fkforwardtodn(data?.ID ?? 0, out sz));
        }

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


        /// <summary>
        /// Reverse lookup by out-of-hours DN; a null DN is sent as 0.
        /// </summary>
        internal static Winboundrule[] get_by_outofhours_fkforwardtodn(Wdn data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_outofhours_fkforwardtodn(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Unlike the linked objects above, this column is read from native on every access with no
        /// cache. The byte count from the native call bounds the UTF-8 decode.
        /// </summary>
        internal string conditiondata
        {
            get
            {
                return get_Winboundrule_conditiondata(Ptr, out int sz).fromUTF8(sz);
            }
            set
            {
                // Written to native immediately, not held back until save().
                set_Winboundrule_conditiondata(Ptr, value);
            }
        }
        /// <summary>
        /// When the native lookup gives an invalid handle there is no rule to wrap, so null is
        /// returned instead of a wrapper around that handle. Every create_by_* helper and every
        /// link initor calls Wbase.WbaseSafeHandle.remove_active on the same invalid path.
        /// </summary>
        internal static Winboundrule create_by_conditiondata(string data)
        {
            var res = construct_Winboundrule_by_conditiondata(data);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Winboundrule(res);
        }

        /// <summary>
        /// CreateFromIntPtrArray gets the native call as a delegate, so it can run the call, take
        /// the out count and turn the pointer array into wrappers.
        /// </summary>
        internal static Winboundrule[] get_by_conditiondata(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_conditiondata(data, out sz));
        }

        internal string customdata
        {
            get
            {
                return get_Winboundrule_customdata(Ptr, out int sz).fromUTF8(sz);
            }
            set
            {
                set_Winboundrule_customdata(Ptr, value);
            }
        }
        /// <summary>
        /// Same lookup pattern as create_by_conditiondata, keyed on the customdata text; it returns
        /// null on an invalid handle.
        /// </summary>
        internal static Winboundrule create_by_customdata(string data)
        {
            var res = construct_Winboundrule_by_customdata(data);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Winboundrule(res);
        }

        internal static Winboundrule[] get_by_customdata(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_customdata(data, out sz));
        }

        /// <summary>
        /// Read and written directly on native, so a change is visible at once to another wrapper
        /// of the same native object only as far as the native side shares state.
        /// </summary>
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
        /// The search value is the raw int, so a DestinationType must be cast to int before the
        /// call.
        /// </summary>
        internal static Winboundrule create_by_forwardtypeto(int data)
        {
            var res = construct_Winboundrule_by_forwardtypeto(data);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Winboundrule(res);
        }

        internal static Winboundrule[] get_by_forwardtypeto(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_forwardtypeto(data, out sz));
        }

        /// <summary>
        /// Outside number used when the office-hours destination goes to an external number. It is
        /// read and written directly on native.
        /// </summary>
        internal string fwdtooutsidenumber
        {
            get
            {
                return get_Winboundrule_fwdtooutsidenumber(Ptr, out int sz).fromUTF8(sz);
            }
            set
            {
                set_Winboundrule_fwdtooutsidenumber(Ptr, value);
            }
        }
        /// <summary>
        /// Same lookup pattern as the other create_by_* helpers, keyed on the office-hours outside
        /// number.
        /// </summary>
        internal static Winboundrule create_by_fwdtooutsidenumber(string data)
        {
            var res = construct_Winboundrule_by_fwdtooutsidenumber(data);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Winboundrule(res);
        }

        internal static Winboundrule[] get_by_fwdtooutsidenumber(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_fwdtooutsidenumber(data, out sz));
        }

        /// <summary>
        /// Holiday destination type as a raw int, cast to and from DestinationType by
        /// HolidaysDestination.
        /// </summary>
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
        /// <summary>
        /// Lookup by holiday destination type. The raw int is expected, as with
        /// create_by_forwardtypeto.
        /// </summary>
        internal static Winboundrule create_by_holiday_forwardtypeto(int data)
        {
            var res = construct_Winboundrule_by_holiday_forwardtypeto(data);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Winboundrule(res);
        }

        internal static Winboundrule[] get_by_holiday_forwardtypeto(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_holiday_forwardtypeto(data, out sz));
        }

        /// <summary>
        /// Holiday outside number, read and written directly on native.
        /// </summary>
        internal string holiday_fwdtooutsidenumber
        {
            get
            {
                return get_Winboundrule_holiday_fwdtooutsidenumber(Ptr, out int sz).fromUTF8(sz);
            }
            set
            {
                set_Winboundrule_holiday_fwdtooutsidenumber(Ptr, value);
            }
        }
        internal static Winboundrule create_by_holiday_fwdtooutsidenumber(string data)
        {
            var res = construct_Winboundrule_by_holiday_fwdtooutsidenumber(data);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Winboundrule(res);
        }

        internal static Winboundrule[] get_by_holiday_fwdtooutsidenumber(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_holiday_fwdtooutsidenumber(data, out sz));
        }

        /// <summary>
        /// Out-of-hours destination type as a raw int, used by OutOfOfficeHoursDestination.
        /// </summary>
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
            var res = construct_Winboundrule_by_outofhours_forwardtypeto(data);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Winboundrule(res);
        }

        internal static Winboundrule[] get_by_outofhours_forwardtypeto(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_outofhours_forwardtypeto(data, out sz));
        }

        /// <summary>
        /// Out-of-hours outside number, read and written directly on native.
        /// </summary>
        internal string outofhours_fwdtooutsidenumber
        {
            get
            {
                return get_Winboundrule_outofhours_fwdtooutsidenumber(Ptr, out int sz).fromUTF8(sz);
            }
            set
            {
                set_Winboundrule_outofhours_fwdtooutsidenumber(Ptr, value);
            }
        }
        internal static Winboundrule create_by_outofhours_fwdtooutsidenumber(string data)
        {
            var res = construct_Winboundrule_by_outofhours_fwdtooutsidenumber(data);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Winboundrule(res);
        }

        internal static Winboundrule[] get_by_outofhours_fwdtooutsidenumber(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_outofhours_fwdtooutsidenumber(data, out sz));
        }

        /// <summary>
        /// Written straight to native. It is the only way to change the value that PriorityHint
        /// reports.
        /// </summary>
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
            var res = construct_Winboundrule_by_priority(data);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Winboundrule(res);
        }

        internal static Winboundrule[] get_by_priority(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_priority(data, out sz));
        }

        internal string rulename
        {
            get
            {
                return get_Winboundrule_rulename(Ptr, out int sz).fromUTF8(sz);
            }
            set
            {
                set_Winboundrule_rulename(Ptr, value);
            }
        }
        /// <summary>
        /// Looks up one rule by its name text. An invalid handle from native yields null.
        /// </summary>
        internal static Winboundrule create_by_rulename(string data)
        {
            var res = construct_Winboundrule_by_rulename(data);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Winboundrule(res);
        }

        internal static Winboundrule[] get_by_rulename(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_rulename(data, out sz));
        }

        /// <summary>
        /// Raw holiday flag. Through DIDDestination it reads as a bool, where any nonzero value
        /// counts as true.
        /// </summary>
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
        /// <summary>
        /// The search matches the stored int exactly. The DIDDestination setters write 1 or 0, but
        /// this column's own setter accepts any int.
        /// </summary>
        internal static Winboundrule create_by_use_holiday_destination(int data)
        {
            var res = construct_Winboundrule_by_use_holiday_destination(data);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Winboundrule(res);
        }

        internal static Winboundrule[] get_by_use_holiday_destination(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_use_holiday_destination(data, out sz));
        }

        /// <summary>
        /// Raw out-of-hours flag, surfaced as
        /// DIDDestination.AlterDestinationDuringOutOfOfficeHours.
        /// </summary>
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
            var res = construct_Winboundrule_by_use_outofhours_destination(data);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Winboundrule(res);
        }

        internal static Winboundrule[] get_by_use_outofhours_destination(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Winboundrule_by_use_outofhours_destination(data, out sz));
        }


        /// <summary>
        /// Fetches the linked DN handle from native. An invalid handle means there is no link, so
        /// the property reads null instead of wrapping a dead handle.
        /// </summary>
        private Wdn _fkforwardtodn__initor()
        {
            var res = get_Winboundrule_fkforwardtodn(Ptr);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Wdn(res);
        }

        /// <summary>
        /// Called only from save(). A null value is mapped to InvalidHandleValue because the native
        /// setter takes a handle, so a link cleared in managed code is still written through.
        /// </summary>
        private void _fkforwardtodn__saver(Wdn value)
        {
            set_Winboundrule_fkforwardtodn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Loads the linked calendar. Calendar-backed members such as Hours depend on this
        /// returning a non-null object.
        /// </summary>
        private Wcalendar _fkidcalendar__initor()
        {
            var res = get_Winboundrule_fkidcalendar(Ptr);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Wcalendar(res);
        }

        /// <summary>
        /// Writes the cached calendar link during save(); null becomes InvalidHandleValue.
        /// </summary>
        private void _fkidcalendar__saver(Wcalendar value)
        {
            set_Winboundrule_fkidcalendar(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Loads the owning external line, or null on an invalid handle.
        /// </summary>
        private Wexternalline _fkidexternalline__initor()
        {
            var res = get_Winboundrule_fkidexternalline(Ptr);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Wexternalline(res);
        }

        /// <summary>
        /// Writes the cached line link during save(); null becomes InvalidHandleValue.
        /// </summary>
        private void _fkidexternalline__saver(Wexternalline value)
        {
            set_Winboundrule_fkidexternalline(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Loads the call-type link, or null on an invalid handle.
        /// </summary>
        private Wrulecalltype _fkidrulecalltype__initor()
        {
            var res = get_Winboundrule_fkidrulecalltype(Ptr);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Wrulecalltype(res);
        }

        /// <summary>
        /// Writes the cached call-type link during save(); null becomes InvalidHandleValue.
        /// </summary>
        private void _fkidrulecalltype__saver(Wrulecalltype value)
        {
            set_Winboundrule_fkidrulecalltype(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Loads the condition link, or null on an invalid handle.
        /// </summary>
        private Wrulecondition _fkidrulecondition__initor()
        {
            var res = get_Winboundrule_fkidrulecondition(Ptr);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Wrulecondition(res);
        }

        /// <summary>
        /// Writes the cached condition link during save(); null becomes InvalidHandleValue.
        /// </summary>
        private void _fkidrulecondition__saver(Wrulecondition value)
        {
            set_Winboundrule_fkidrulecondition(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Loads the holiday DN link, or null on an invalid handle.
        /// </summary>
        private Wdn _holiday_fkforwardtodn__initor()
        {
            var res = get_Winboundrule_holiday_fkforwardtodn(Ptr);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Wdn(res);
        }

        /// <summary>
        /// Writes the cached holiday DN during save(); null becomes InvalidHandleValue.
        /// </summary>
        private void _holiday_fkforwardtodn__saver(Wdn value)
        {
            set_Winboundrule_holiday_fkforwardtodn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Loads the out-of-hours DN link, or null on an invalid handle.
        /// </summary>
        private Wdn _outofhours_fkforwardtodn__initor()
        {
            var res = get_Winboundrule_outofhours_fkforwardtodn(Ptr);
            if (res.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Wdn(res);
        }

        /// <summary>
        /// Writes the cached out-of-hours DN during save(); null becomes InvalidHandleValue.
        /// </summary>
        private void _outofhours_fkforwardtodn__saver(Wdn value)
        {
            set_Winboundrule_outofhours_fkforwardtodn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        private void InitLazyReaders()
        {
        }


        /// <summary>
        /// Pushes the cached links to native through their savers. While the guard flag is set, a
        /// nested call to save() on this object does nothing. The finally block restores the flag's
        /// earlier value rather than clearing it, so an outer save still in progress stays
        /// protected.
        /// </summary>
        internal override void save()
        {
            var tmp = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    // The links are written in the reverse of their field order, starting with the
                    // out-of-hours DN and ending with the office-hours DN.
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
                update_recursion_protect = tmp;
            }
        }

        /// <summary>
        /// Uses the same guard pattern as save() but with its own flag, so a reset can still run
        /// while a save is in progress. disposeAll is passed unchanged to every link.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            var tmp = reset_recursion_protect;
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
                reset_recursion_protect = tmp;
            }
        }

        /// <summary>
        /// Before this rule is upserted in a batch, a calendar that was changed or newly created in
        /// the cache gets its own changes applied to the same updater first. A calendar that was
        /// never touched is skipped and is not loaded just for this check.
        /// </summary>
        internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
        {
            if (_fkidcalendar.IsValueChanged || _fkidcalendar.IsValueCreated)
                _fkidcalendar.getValue(_fkidcalendar__initor).apply_changes(update);
        }

        /// <summary>
        /// After the rule is deleted in a batch, its calendar is queued for deletion on the same
        /// updater. Unlike before_batch_upsert, this reads the link unconditionally, so it loads
        /// the calendar from native if it was never read.
        /// </summary>
        internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
        {
            update.Delete(_fkidcalendar.getValue(_fkidcalendar__initor));
        }

        /// <summary>
        /// Builds a new rule in memory: a native object from a null parameter list, linked to
        /// owner, plus a new calendar with dummy set to 1 and AllHours. Both links stay in the lazy
        /// cache until save() writes them.
        /// </summary>
        internal static Winboundrule CreateNew(Wexternalline owner)
        {
            return new Winboundrule((ParamListHolder)null) {
                fkidexternalline = owner,
                fkidcalendar = new Wcalendar((ParamListHolder)null) { dummy = 1, CalendarHoursType = RuleHoursType.AllHours }
            };
        }

        public string CustomData {
            get => customdata;
            set => customdata = value; }

        public string RuleName {
            get => rulename;
            set => rulename = value; }

        /// <summary>
        /// The rule itself implements DIDDestination, so this view is the same object and its
        /// setters change this rule's columns.
        /// </summary>
        public DIDDestination ForwardDestinations => this;

        public string Data {
            get => conditiondata;
            set => conditiondata = value; }

        /// <summary>
        /// The rule also serves as its own condition group; CallType, Hours and Condition map onto
        /// its links below.
        /// </summary>
        public RuleConditionGroup Conditions => this;

        /// <summary>
        /// These calendar-backed members read fkidcalendar each time and load it on first use. They
        /// need a linked calendar, because a null link makes the member access throw
        /// NullReferenceException.
        /// </summary>
        public Schedule Hours {
            get => fkidcalendar.Hours;
            set => fkidcalendar.Hours = value; }

        public RuleHoursType CalendarHoursType {
            get => fkidcalendar.CalendarHoursType;
            set => fkidcalendar.CalendarHoursType = value; }

        public RuleHours CalendarHours {
            get => fkidcalendar.CalendarHours;
            set => fkidcalendar.CalendarHours = value; }

        /// <summary>
        /// The getter maps any nonzero column value to true, so a stored 2 also reads as true. The
        /// setter writes when the rule has ID 0 or the stored flag differs. Example: with ID 7 and
        /// the column at 1, setting true writes nothing, while setting false writes 0.
        /// </summary>
        bool DIDDestination.AlterDestinationDuringOutOfOfficeHours {
            get => use_outofhours_destination == 0 ? false : true;
            set {
                if (ID == 0 || (value ? 1 : 0) != use_outofhours_destination)
                    use_outofhours_destination = value ? 1 : 0;
            }
        }

        /// <summary>
        /// Same rule as the out-of-hours flag, applied to use_holiday_destination.
        /// </summary>
        bool DIDDestination.AlterDestinationDuringHolidays {
            get => use_holiday_destination == 0 ? false : true;
            set {
                if (ID == 0 || (value ? 1 : 0) != use_holiday_destination)
                    use_holiday_destination = value ? 1 : 0;
            }
        }

        /// <summary>
        /// Destination view built from six delegates, so reading or writing To, Internal or
        /// External goes straight to the getters and setters it was given. As a struct, every copy
        /// shares the same delegates and so edits the same target.
        /// </summary>
        private struct GetsetForwardingDestination : Destination, IEquatable<Destination>
        {
            private Func<DestinationType> toGet;
            private Action<DestinationType> toSet;
            private Func<DN> internalGet;
            private Action<DN> internalSet;
            private Func<string> externalGet;
            private Action<string> externalSet;

            internal GetsetForwardingDestination(
                Func<DestinationType> toGet,
                Action<DestinationType> toSet,
                Func<DN> internalGet,
                Action<DN> internalSet,
                Func<string> externalGet,
                Action<string> externalSet)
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
                get => externalGet();
                set => externalSet(value);
            }
            public DN Internal
            {
                get => internalGet();
                set => internalSet(value);
            }
            public DestinationType To
            {
                get => toGet();
                set => toSet(value);
            }

            /// <summary>
            /// Copies External, then Internal, then To from source. With delegate-backed
            /// properties, each assignment is a separate write to the target.
            /// </summary>
            public void CopyFrom(Destination source)
            {
                External = source.External;
                Internal = source.Internal;
                To = source.To;
            }

            /// <summary>
            /// Writes this view's three values into destination in the same order as CopyFrom.
            /// </summary>
            public void CopyTo(Destination destination)
            {
                destination.External = External;
                destination.Internal = Internal;
                destination.To = To;
            }

            /// <summary>
            /// External is compared with string equality and To with its own Equals. Internal uses
            /// its Equals when present, and a null Internal matches only when the other side's
            /// Internal is also null.
            /// </summary>
            public bool Equals(Destination other)
            {
                return External.Equals(other.External)
                    && To.Equals(other.To)
                    && (Internal?.Equals(other?.Internal) ?? other?.Internal == null);
            }
        }

        /// <summary>
        /// The getter builds a DestinationStruct from the three office-hours columns and turns the
        /// DN link into an entity with Wdn.BuildEntity. The setter writes each column only when the
        /// rule has ID 0 or the incoming value differs, comparing DNs by ID. Example: with ID 12,
        /// the same number and the same DN, and To going from 1 to 2, only forwardtypeto is
        /// written. External and To reach native at once, but the DN waits for save().
        /// </summary>
        DestinationStruct DIDDestination.OfficeHoursDestination {
            get => new DestinationStruct((DestinationType)forwardtypeto, Wdn.BuildEntity(fkforwardtodn), fwdtooutsidenumber);
            set {
                if (ID == 0 || fwdtooutsidenumber != value.External)
                    fwdtooutsidenumber = value.External;
                if (ID == 0 || forwardtypeto != (int)value.To)
                    forwardtypeto = (int)value.To;
                // A non-null Internal must implement INativeDN, or the cast throws
                // InvalidCastException. A null Internal stores a null link, which save() sends as
                // InvalidHandleValue.
                if (ID == 0 || value.Internal?.ID != fkforwardtodn?.ID)
                    fkforwardtodn = ((INativeDN)value.Internal)?.fkiddn;
            }
        }

        /// <summary>
        /// Same logic as OfficeHoursDestination, applied to the out-of-hours columns and the
        /// out-of-hours DN link.
        /// </summary>
        DestinationStruct DIDDestination.OutOfOfficeHoursDestination {
            get => new DestinationStruct((DestinationType)outofhours_forwardtypeto, Wdn.BuildEntity(outofhours_fkforwardtodn), outofhours_fwdtooutsidenumber);
            set {
                if (ID == 0 || outofhours_fwdtooutsidenumber != value.External)
                    outofhours_fwdtooutsidenumber = value.External;
                if (ID == 0 || outofhours_forwardtypeto != (int)value.To)
                    outofhours_forwardtypeto = (int)value.To;
                if (ID == 0 || value.Internal?.ID != outofhours_fkforwardtodn?.ID)
                    outofhours_fkforwardtodn = ((INativeDN)value.Internal)?.fkiddn;
            }
        }

        /// <summary>
        /// Same logic as OfficeHoursDestination, applied to the holiday columns and the holiday DN
        /// link.
        /// </summary>
        DestinationStruct DIDDestination.HolidaysDestination {
            get => new DestinationStruct((DestinationType)holiday_forwardtypeto, Wdn.BuildEntity(holiday_fkforwardtodn), holiday_fwdtooutsidenumber);
            set {
                if (ID == 0 || holiday_fwdtooutsidenumber != value.External)
                    holiday_fwdtooutsidenumber = value.External;
                if (ID == 0 || holiday_forwardtypeto != (int)value.To)
                    holiday_forwardtypeto = (int)value.To;
                if (ID == 0 || value.Internal?.ID != holiday_fkforwardtodn?.ID)
                    holiday_fkforwardtodn = ((INativeDN)value.Internal)?.fkiddn;
            }
        }

        /// <summary>
        /// Because of the cast, only a Wrulecalltype or null can be assigned; any other
        /// RuleCallType implementation throws InvalidCastException. The new link is cached until
        /// save().
        /// </summary>
        RuleCallType RuleConditionGroup.CallType {
            get => fkidrulecalltype;
            set => fkidrulecalltype = (Wrulecalltype)value;
        }

        /// <summary>
        /// Uses the same calendar value as the public CalendarHours property, so a change through
        /// either view shows in the other.
        /// </summary>
        RuleHours RuleConditionGroup.Hours {
            get => fkidcalendar.CalendarHours;
            set => fkidcalendar.CalendarHours = value;
        }

        /// <summary>
        /// Only a Wrulecondition or null can be assigned; any other RuleCondition throws
        /// InvalidCastException at the cast.
        /// </summary>
        RuleCondition RuleConditionGroup.Condition {
            get => fkidrulecondition;
            set => fkidrulecondition = (Wrulecondition)value;
        }

        /// <summary>
        /// Read-only view of priority. Reordering goes through the priority property, which writes
        /// to native directly.
        /// </summary>
        public int PriorityHint { get => priority;}

        /// <summary>
        /// The as operator yields null when no line is linked, and also when the linked object does
        /// not implement ExternalLine.
        /// </summary>
        public ExternalLine Line => fkidexternalline as ExternalLine;

        /// <summary>
        /// Stored on the calendar, not on the rule, so it follows whichever calendar fkidcalendar
        /// links and needs that link to be present.
        /// </summary>
        public HolidaysHandling HolidaysActivity
        {
            get => fkidcalendar.HolidaysActivity;
            set => fkidcalendar.HolidaysActivity = value;
        }
    }
}
