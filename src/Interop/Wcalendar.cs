/*
 * Wraps a native calendar record and its child hour-slot records behind managed properties. The
 * static constructor hands this type's native entry points to the generic base. The rule-hours
 * link and the hour-slot list are read on first use through the two lazy holders, and `save`,
 * `delete` and `reset` walk those holders under recursion guards. Setting `Hours` turns a
 * `Schedule` into fresh slot records and holiday settings. Changes to the lazy links reach the
 * native side when `save` runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;
using static SOLLAVEX.Configuration.Interop.ParamListHolder;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Calendar record whose hour slots point back to it through their `fkidcalendar` link, and
    /// which links to a single rule-hours record that sets the type of hours.
    /// </summary>
    internal class Wcalendar : WbaseT<Wcalendar>, ICalendarHolder
    {
        /// <summary>
        /// Cached child slot records, filled by `_list_calendarhours_fkidcalendar__initor` and
        /// written by `_list_calendarhours_fkidcalendar__saver`.
        /// </summary>
        private LazyEx<Wcalendarhours[]> _list_calendarhours_fkidcalendar;
        /// <summary>
        /// Cached rule-hours record; its ID doubles as the `RuleHoursType` value.
        /// </summary>
        internal LazyEx<Wrulehours> _fkidrulehours;

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static WcalendarSafeHandle construct_Wcalendar(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static WcalendarSafeHandle construct_Wcalendar_by_ID(int ID);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static IntPtr get_Wcalendar_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static void ReleaseArray_Wcalendar(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static void destruct_Wcalendar(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static int get_Wcalendar_ID(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static bool save_batch_Wcalendar(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static bool delete_batch_Wcalendar(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static bool refresh_Wcalendar(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static bool reload_Wcalendar(WbaseSafeHandle obj, int id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static bool reload_batch_Wcalendar(TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static int get_id_from_batch_Wcalendar(TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static bool reload_Wcalendar_from_batch(WbaseSafeHandle obj, TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static IntPtr get_Wcalendar_list_calendarhours_fkidcalendar(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static void set_Wcalendar_list_calendarhours_fkidcalendar(WbaseSafeHandle obj, IntPtr[] data, int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static Wrulehours.WrulehoursSafeHandle get_Wcalendar_fkidrulehours(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static void set_Wcalendar_fkidrulehours(WbaseSafeHandle obj, WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static IntPtr get_Wcalendar_by_fkidrulehours(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static int get_Wcalendar_dummy(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static void set_Wcalendar_dummy(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static WcalendarSafeHandle construct_Wcalendar_by_dummy(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private extern static IntPtr get_Wcalendar_by_dummy(int search_for, out int sz);

        /// <summary>
        /// Assigns this type's native functions to the static delegate fields of
        /// `WbaseT&lt;Wcalendar&gt;`, so the shared base code calls the calendar-specific exports.
        /// </summary>
        static Wcalendar()
        {
            _construct = construct_Wcalendar;
            _construct_by_ID = construct_Wcalendar_by_ID;
            _get_all = get_Wcalendar_all;
            _release_ptr_array = ReleaseArray_Wcalendar;
            _destruct = destruct_Wcalendar;
            _get_ID = get_Wcalendar_ID;
            _save_batch = save_batch_Wcalendar;
            _delete_batch = delete_batch_Wcalendar;
            _refresh = refresh_Wcalendar;
            _reload = reload_Wcalendar;
            _get_id_from_batch = get_id_from_batch_Wcalendar;
            _reload_from_batch = reload_Wcalendar_from_batch;
            _reload_batch = reload_batch_Wcalendar;
        }

        public Wcalendar()
        {
            InitLazyReaders();
        }

        internal Wcalendar(WcalendarSafeHandle nativeObjPtr)
        : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Creates the native object from a parameter list, then takes ownership of the returned
        /// handle through the handle constructor.
        /// </summary>
        internal Wcalendar(ParamListHolder original_data)
        : this(construct_Wcalendar(original_data))
        { }

        internal Wcalendarhours[] list_calendarhours_fkidcalendar
        {
            get { return _list_calendarhours_fkidcalendar.getValue(_list_calendarhours_fkidcalendar__initor); }
            set { _list_calendarhours_fkidcalendar.Value = value; }
        }

        internal Wrulehours fkidrulehours
        {
            get { return _fkidrulehours.getValue(_fkidrulehours__initor); }
            set { _fkidrulehours.Value = value; }
        }

        /// <summary>
        /// A null record searches with ID 0.
        /// </summary>
        internal static new Wcalendar[] get_by_fkidrulehours(Wrulehours data)
        {
            return CreateFromIntPtrArray((out int _sz) => get_Wcalendar_by_fkidrulehours(data?.ID ?? 0, out _sz));
        }
        /// <summary>
        /// Read and written straight through the native object on every access, with no cached
        /// copy.
        /// </summary>
        internal int dummy
        {
            get { return get_Wcalendar_dummy(Ptr); }
            set { set_Wcalendar_dummy(Ptr, value); }
        }
        /// <summary>
        /// An invalid handle means no match; `remove_active` is called before returning null so no
        /// wrapper is built around it.
        /// </summary>
        internal static Wcalendar create_by_dummy(int data)
        {
            var objPtr = construct_Wcalendar_by_dummy(data);
            if (objPtr.IsInvalid)
                WbaseSafeHandle.remove_active();
            return objPtr.IsInvalid ? null : new Wcalendar(objPtr);
        }
        internal static new Wcalendar[] get_by_dummy(int data)
        {
            return CreateFromIntPtrArray((out int _sz) => get_Wcalendar_by_dummy(data, out _sz));
        }

        /// <summary>
        /// Loads the native slot array and points each slot's `_fkidcalendar` holder at this
        /// instance, so slots don't load their parent again as a separate wrapper.
        /// </summary>
        Wcalendarhours[] _list_calendarhours_fkidcalendar__initor()
        {
            return Wcalendarhours.CreateFromIntPtrArray((out int _sz) => get_Wcalendar_list_calendarhours_fkidcalendar(Ptr, out _sz), (x) => 
            { 
                x._fkidcalendar.InitWith(this);
            });
        }
        /// <summary>
        /// Each slot is saved before its handle is read, so the native list gets the handles of
        /// stored records. A null array is sent as null with size 0.
        /// </summary>
        private void _list_calendarhours_fkidcalendar__saver(Wcalendarhours[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();
            set_Wcalendar_list_calendarhours_fkidcalendar(Ptr,
                 value != null ? 
                 value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null,
                 value != null ? value.Length : 0);
            // The raw pointers from `DangerousGetHandle` don't keep the safe handles alive, so the
            // array (and through it the slots) must stay reachable until the native call returns.
            GC.KeepAlive(value);
        }
        /// <summary>
        /// An invalid handle means no rule-hours record is linked, and the getter returns null.
        /// </summary>
        Wrulehours _fkidrulehours__initor()
        {
            var objPtr = get_Wcalendar_fkidrulehours(Ptr);
            if (objPtr.IsInvalid)
                WbaseSafeHandle.remove_active();
            return objPtr.IsInvalid ? null : new Wrulehours(objPtr);
        }
        void _fkidrulehours__saver(Wrulehours value)
        {
            // Null unlinks the record by passing the invalid handle value.
            set_Wcalendar_fkidrulehours(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        void InitLazyReaders()
        {

        }
        /// <summary>
        /// The previous flag value is restored in `finally`. If `save` is entered again while the
        /// flag is set, it does nothing, which stops loops between the calendar and its slots.
        /// </summary>
        internal override void save()
        {
            bool _recursion_protect = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    // The rule-hours link is written before the slot list.
                    _fkidrulehours.SaveNoReset(_fkidrulehours__saver);
                    _list_calendarhours_fkidcalendar.SaveNoReset(_list_calendarhours_fkidcalendar__saver);
                }
            }
            finally
            {
                update_recursion_protect = _recursion_protect;
            }
        }
        internal override void delete()
        {
            bool _recursion_protect = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    // Deletes the slot records through the lazy holder, using the same loader and
                    // saver as load and save.
                    deletelist(_list_calendarhours_fkidcalendar, _list_calendarhours_fkidcalendar__saver, _list_calendarhours_fkidcalendar__initor);
                }
            }
            finally
            {
                update_recursion_protect = _recursion_protect;
            }

        }
        /// <summary>
        /// Clears both lazy holders so they are read again on the next access, under its own guard
        /// flag separate from the one used by save and delete.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool _recursion_protect = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkidrulehours.Reset(disposeAll);
                    _list_calendarhours_fkidcalendar.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = _recursion_protect;
            }
        }



        /// <summary>
        /// Each read builds a new `Schedule` from the current state of this calendar.
        /// </summary>
        public Schedule Hours
        {
            get 
            { 
                return new Schedule(this); 
            }
            set
            {
                // The type is updated first, so the `Hours` comparison below is made against a
                // schedule that already carries the new type.
                if (CalendarHoursType != value.HoursType.Type)
                    CalendarHoursType = value.HoursType.Type;
                // An unsaved calendar (ID 0) always gets its slots rebuilt. A saved calendar gets
                // them rebuilt only when the schedule differs. The holiday fields are written only
                // inside this branch.
                if (ID == 0 || !Hours.Equals(value))
                {
                    // Flattens the schedule into one slot record per (day, interval) pair, with
                    // `joindow` set to the day key's integer value.
                    list_calendarhours_fkidcalendar = value.SelectMany(x => x.Value, (x, y) =>
                    {
                        var item = new Wcalendarhours((ParamListHolder)null)
                        {
                            fkidcalendar = this,
                            joindow = (int)(x.Key)
                        };
                        // Hours come from `TotalHours` truncated, so they can pass 23. For
                        // example, 1 day 2.5 h gives `26:30:00`, and 9 h 5 min gives `09:05:00`.
                        item.starttime = $"{(int)(y.begin.TotalHours):D2}:{(int)(y.begin.Minutes):D2}:{(int)(y.begin.Seconds):D2}";
                        item.endtime = $"{(int)(y.end.TotalHours):D2}:{(int)(y.end.Minutes):D2}:{(int)(y.end.Seconds):D2}";
                        return item;
                    }).ToArray();
                    // Both properties write the same `pv_ignore_holidays` string, so the value
                    // from `HolidaysActivity` is the one that is kept.
                    IgnoreHolidays = value.IgnoreHolidays;
                    HolidaysActivity = value.HolidaysActivity;
                }
            }
        }

        public RuleHoursType CalendarHoursType
        {
            // The hours type is the numeric ID of the linked rule-hours record. Reading it loads
            // that record, and a null link throws.
            get { return (RuleHoursType)fkidrulehours.ID; }
            set
            {
                // Looks up the shared rule-hours record for the type. An unknown type throws
                // `ArgumentException` and leaves the link unchanged.
                fkidrulehours = (Wrulehours)(PhoneSystem.CoreRoot.GetRuleHourTypeByType(value) ?? 
                    throw new ArgumentException("Unsupported RuleHours type"));

            }
        }

        public RuleHours CalendarHours {
            // Returns the shared record for the current type, not the cached link itself.
            get => PhoneSystem.CoreRoot.GetRuleHourTypeByType(CalendarHoursType);
            // The record passed in is matched by its ID read as a type, and the shared instance is
            // what gets linked.
            set => fkidrulehours = (Wrulehours)(PhoneSystem.CoreRoot.GetRuleHourTypeByType((RuleHoursType)value.ID) ??
                    throw new ArgumentException("Unsupported RuleHours type"));
        }

        public bool IgnoreHolidays
        {
            // True only when the stored string is exactly `1`. Setting false writes `0`.
            get { return ParamListHolder.GetFreeString(this, "pv_ignore_holidays") == "1"; }
            set { ParamListHolder.SetFreeString(this, "pv_ignore_holidays", value ? "1" : "0"); }
        }
        public HolidaysHandling HolidaysActivity
        {
            get
            {
                // `1`, `2` and `3` map to named modes. Any other value, including `0` or a missing
                // value, reads as `Default`, so `IgnoreHolidays = false` reads back as `Default`.
                return (ParamListHolder.GetFreeString(this, "pv_ignore_holidays")) switch
                {
                    "1" => HolidaysHandling.Ignore,
                    "2" => HolidaysHandling.Inactive,
                    "3" => HolidaysHandling.Active,
                    _ => HolidaysHandling.Default,
                };
            }
            // Writes the enum's integer value as text, into the same key that `IgnoreHolidays`
            // uses.
            set { ParamListHolder.SetFreeString(this, "pv_ignore_holidays", ((int)value).ToString()); }
        }


        /// <summary>
        /// Typed handle returned by the native constructors, so the marshaller creates this
        /// subclass.
        /// </summary>
        internal class WcalendarSafeHandle : TWbaseSafeHandle
        {
            /// <summary>
            /// The marshaller needs a parameterless constructor to create the handle when a native
            /// call returns one.
            /// </summary>
            protected WcalendarSafeHandle() : base()
            {
            }
            protected WcalendarSafeHandle(IntPtr ptr) : base(ptr)
            {
            }
        }


    }
}
