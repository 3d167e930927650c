/*
 * Wraps a calendar object that lives in the tcxpscom_native library. The static constructor binds
 * the native entry points to delegate slots on the generic base, so shared base logic calls this
 * type's native functions. The linked rule-hours record and the list of calendar-hours rows are
 * read lazily through LazyEx fields and written back to the native side only when save() runs. The
 * Hours property turns a Schedule into calendar-hours rows with "HH:MM:SS" times. The holiday
 * settings are kept as the free-string parameter "pv_ignore_holidays".
 */
namespace SOLLAVEX.Configuration.Interop
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;

    /// <summary>
    /// Managed wrapper whose native handle is held by the base as Ptr; each property call goes
    /// through that handle.
    /// </summary>
    internal class Wcalendar : WbaseT<Wcalendar>, ICalendarHolder
    {
        #region interop delarations

        #region inherited methods & constructors
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WcalendarSafeHandle construct_Wcalendar(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WcalendarSafeHandle construct_Wcalendar_by_ID(int ID);

        /// <summary>
        /// Returns a native pointer array with its length in sz; it is registered below as
        /// _get_all, with ReleaseArray_Wcalendar as its release partner.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Wcalendar_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void ReleaseArray_Wcalendar(IntPtr ptr);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void destruct_Wcalendar(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static int get_Wcalendar_ID(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static bool save_batch_Wcalendar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static bool delete_batch_Wcalendar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static bool refresh_Wcalendar(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static bool reload_Wcalendar(Wbase.WbaseSafeHandle obj, int id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static bool reload_batch_Wcalendar(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static int get_id_from_batch_Wcalendar(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static bool reload_Wcalendar_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        #endregion

        #region property: list_calendarhours_FkIdCalendar

        /// <summary>
        /// Getter yields a pointer array plus its count; setter takes raw handles and a count, so a
        /// null array with 0 is how an empty list is passed.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Wcalendar_list_calendarhours_fkidcalendar(Wbase.WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Wcalendar_list_calendarhours_fkidcalendar(Wbase.WbaseSafeHandle obj, IntPtr[] data, int sz);
        #endregion

        #region property: FkIdRuleHours

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static Wrulehours.WrulehoursSafeHandle get_Wcalendar_fkidrulehours(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Wcalendar_fkidrulehours(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Wcalendar_by_fkidrulehours(int ID, out int sz);
        #endregion

        #region property: dummy

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static int get_Wcalendar_dummy(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static void set_Wcalendar_dummy(Wbase.WbaseSafeHandle obj, int data);

        /// <summary>
        /// Returns an invalid handle when nothing matches; create_by_dummy checks for that.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static WcalendarSafeHandle construct_Wcalendar_by_dummy(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Wcalendar_by_dummy(int search_for, out int sz);
        #endregion
        #endregion

        /// <summary>
        /// Fills the base delegate slots so WbaseT&lt;Wcalendar&gt; can construct, enumerate, save,
        /// delete and reload calendars through this type's native functions.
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

        /// <summary>
        /// InitLazyReaders is empty, so construction adds no setup of its own beyond the base.
        /// </summary>
        public Wcalendar()
        {
            InitLazyReaders();
        }

        internal Wcalendar(WcalendarSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Builds the native object from a parameter list first, then wraps the returned handle.
        /// </summary>
        internal Wcalendar(ParamListHolder original_data)
            : this(construct_Wcalendar(original_data))
        {
        }

        /// <summary>
        /// The first read loads rows from the native side; a set only stores the array, which
        /// reaches the native object when save() runs.
        /// </summary>
        internal Wcalendarhours[] list_calendarhours_fkidcalendar
        {
            get { return _list_calendarhours_fkidcalendar.getValue(_list_calendarhours_fkidcalendar__initor); }
            set { _list_calendarhours_fkidcalendar.Value = value; }
        }
        private LazyEx<Wcalendarhours[]> _list_calendarhours_fkidcalendar;

        internal Wrulehours fkidrulehours
        {
            get { return _fkidrulehours.getValue(_fkidrulehours__initor); }
            set { _fkidrulehours.Value = value; }
        }
        internal LazyEx<Wrulehours> _fkidrulehours;

        /// <summary>
        /// A null rule-hours record is sent as ID 0.
        /// </summary>
        internal static Wcalendar[] get_by_fkidrulehours(Wrulehours data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wcalendar_by_fkidrulehours(data == null ? 0 : data.ID, out sz));
        }

        internal int dummy
        {
            get { return get_Wcalendar_dummy(Ptr); }
            set { set_Wcalendar_dummy(Ptr, value); }
        }

        /// <summary>
        /// On an invalid handle it calls WbaseSafeHandle.remove_active and returns null instead of
        /// wrapping the bad handle.
        /// </summary>
        internal static Wcalendar create_by_dummy(int data)
        {
            WcalendarSafeHandle ptr = construct_Wcalendar_by_dummy(data);
            if (ptr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wcalendar(ptr);
        }

        internal static Wcalendar[] get_by_dummy(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wcalendar_by_dummy(data, out sz));
        }

        #region Lazy Serializers
        /// <summary>
        /// Sets each loaded row's _fkidcalendar to this calendar, so the row's back-reference needs
        /// no second native lookup.
        /// </summary>
        private Wcalendarhours[] _list_calendarhours_fkidcalendar__initor()
        {
            return Wcalendarhours.CreateFromIntPtrArray((out int sz) => get_Wcalendar_list_calendarhours_fkidcalendar(Ptr, out sz), x => x._fkidcalendar.InitWith(this));
        }

        /// <summary>
        /// Children are saved before their raw handles are passed, so the native list points at
        /// up-to-date objects.
        /// </summary>
        private void _list_calendarhours_fkidcalendar__saver(Wcalendarhours[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();
            set_Wcalendar_list_calendarhours_fkidcalendar(Ptr,
                value == null ? null : value.Select(x => x.Ptr.DangerousGetHandle()).ToArray(),
                value == null ? 0 : value.Length);
            // DangerousGetHandle yields bare pointers that do not keep the SafeHandles reachable,
            // so the array is kept alive until the native call has returned.
            GC.KeepAlive(value);
        }

        private Wrulehours _fkidrulehours__initor()
        {
            // An invalid handle means no linked record: remove_active is called and null is
            // returned.
            Wrulehours.WrulehoursSafeHandle res = get_Wcalendar_fkidrulehours(Ptr);
            if (res.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return res.IsInvalid ? null : new Wrulehours(res);
        }

        private void _fkidrulehours__saver(Wrulehours value)
        {
            // Null clears the link by passing InvalidHandleValue.
            set_Wcalendar_fkidrulehours(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        private void InitLazyReaders()
        {
        }
        #endregion
        #region Save/Delete/Reset cascades
        /// <summary>
        /// Writes the rule-hours link before the hours rows. When the flag is already set the call
        /// does nothing. The finally block restores the flag even if a saver throws.
        /// </summary>
        internal override void save()
        {
            bool old_value = update_recursion_protect;

            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkidrulehours.SaveNoReset(_fkidrulehours__saver);
                    _list_calendarhours_fkidcalendar.SaveNoReset(_list_calendarhours_fkidcalendar__saver);
                }
            }
            finally
            {
                update_recursion_protect = old_value;
            }
        }

        /// <summary>
        /// Only the hours rows are cascaded. deletelist receives both the saver and the initor for
        /// that list.
        /// </summary>
        internal override void delete()
        {
            bool old_value = update_recursion_protect;

            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    deletelist(_list_calendarhours_fkidcalendar, _list_calendarhours_fkidcalendar__saver, _list_calendarhours_fkidcalendar__initor);
                }
            }
            finally
            {
                update_recursion_protect = old_value;
            }
        }

        /// <summary>
        /// Passes disposeAll to both lazy fields; the reset flag is separate from the save/delete
        /// flag.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool old_value = reset_recursion_protect;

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
                reset_recursion_protect = old_value;
            }
        }
        #endregion

        #region CalendarHours

        /// <summary>
        /// Each read builds a new Schedule from this calendar, so changes to it do not write back
        /// until it is assigned.
        /// </summary>
        public Schedule Hours
        {
            get { return new Schedule(this); }
            set
            {
                // The rule-hours type is updated even when the periods are unchanged.
                if (this.CalendarHoursType != value.HoursType.Type)
                    this.CalendarHoursType = value.HoursType.Type;
                // ID 0 forces the rows to be rebuilt. Otherwise they are rebuilt only when the new
                // schedule differs from the one built from the current state.
                if (ID == 0 || !Hours.Equals(value))
                {
                    // One row per period per weekday. TotalHours keeps an end of 24 hours as
                    // "24:00:00", where Hours would give "00:00:00". A begin of 9 h 5 min becomes
                    // "09:05:00".
                    list_calendarhours_fkidcalendar = ((IEnumerable<KeyValuePair<DayOfWeek, Schedule.PeriodsOfDay>>)value)
                        .SelectMany(x => x.Value, (x, y) => new Wcalendarhours((ParamListHolder)null)
                        {
                            fkidcalendar = this,
                            joindow = (int)x.Key,
                            starttime = $"{(int)y.begin.TotalHours:D02}:{y.begin.Minutes:D02}:{y.begin.Seconds:D02}",
                            endtime = $"{(int)y.end.TotalHours:D02}:{y.end.Minutes:D02}:{y.end.Seconds:D02}"
                        })
                        .ToArray();
                    // Both setters write "pv_ignore_holidays", so the value from HolidaysActivity
                    // is the one left stored. The holiday fields are only written when the rows
                    // are rebuilt.
                    this.IgnoreHolidays = value.IgnoreHolidays;
                    this.HolidaysActivity = value.HolidaysActivity;
                }
            }
        }

        /// <summary>
        /// The enum value is the linked record's ID. The setter throws ArgumentException when
        /// CoreRoot has no record for the type.
        /// </summary>
        public RuleHoursType CalendarHoursType { get => (RuleHoursType)fkidrulehours.ID; set => fkidrulehours = (Wrulehours)PhoneSystem.CoreRoot.GetRuleHourTypeByType(value) ?? throw new ArgumentException("Unsupported RuleHours type"); }
        /// <summary>
        /// The getter looks the record up again by type; the setter looks it up by the given
        /// record's ID, not by the object passed in.
        /// </summary>
        public RuleHours CalendarHours { get => PhoneSystem.CoreRoot.GetRuleHourTypeByType(CalendarHoursType); set => fkidrulehours = (Wrulehours)PhoneSystem.CoreRoot.GetRuleHourTypeByType((RuleHoursType)value.ID) ?? throw new ArgumentException("Unsupported RuleHours type"); }
        public bool IgnoreHolidays
        {
            // True only for the exact string "1"; a missing value or any other string reads as
            // false.
            get => string.CompareOrdinal(ParamListHolder.GetFreeString(this, "pv_ignore_holidays"), "1") == 0;
            // Writing false stores "0", which HolidaysActivity reads as Default.
            set => ParamListHolder.SetFreeString(this, "pv_ignore_holidays", value ? "1" : "0");
        }
        public HolidaysHandling HolidaysActivity
        {
            // Strings "1", "2" and "3" map to Ignore, Inactive and Active; anything else,
            // including "0", reads as Default.
            get => ParamListHolder.GetFreeString(this, "pv_ignore_holidays") switch { "1" => HolidaysHandling.Ignore, "2" => HolidaysHandling.Inactive, "3" => HolidaysHandling.Active, _ => HolidaysHandling.Default };
            // Stores the enum's numeric value as text in the same key IgnoreHolidays uses.
            set => ParamListHolder.SetFreeString(this, "pv_ignore_holidays", ((int)value).ToString());
        }
        #endregion
        /// <summary>
        /// Returned by the native constructor calls; the marshaller creates it through the private
        /// parameterless constructor.
        /// </summary>
        internal class WcalendarSafeHandle : WbaseT<Wcalendar>.TWbaseSafeHandle
        {
            private WcalendarSafeHandle() : base() { }
            private WcalendarSafeHandle(IntPtr ptr) : base(ptr) { }
        }

    }
}
