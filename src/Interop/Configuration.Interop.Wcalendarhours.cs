/*
 * Wraps one native weekly hours record: every field is read and written through P/Invoke calls on
 * the base handle Ptr, so nothing is cached except the owning calendar. The static constructor
 * hands the native construct, list, save, delete, refresh and reload entry points to the generic
 * base, which drives the shared lifecycle for this type. The owning calendar sits in a lazy field
 * that is loaded from native on first read and written back during save, while reset passes to
 * that field's own Reset. StartTime, EndTime and DayOfWeek convert the raw string and int fields
 * into DateTime and DayOfWeek values for callers.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Each instance wraps one native object through Ptr, and the static members below build
    /// instances or arrays of this type from native lookups.
    /// </summary>
    internal class Wcalendarhours : WbaseT<Wcalendarhours>, HoursRange
    {
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WcalendarhoursSafeHandle construct_Wcalendarhours(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WcalendarhoursSafeHandle construct_Wcalendarhours_by_ID(int ID);

        /// <summary>
        /// The list returned here comes with its element count in sz, and
        /// ReleaseArray_Wcalendarhours is the matching call that hands that array back to the
        /// native side; both are wired into the base in the static constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void ReleaseArray_Wcalendarhours(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void destruct_Wcalendarhours(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wcalendarhours_ID(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool save_batch_Wcalendarhours(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool delete_batch_Wcalendarhours(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool refresh_Wcalendarhours(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_Wcalendarhours(Wbase.WbaseSafeHandle obj, int id);

        #region construct from net c++
        /// <summary>
        /// Batch entry points take a native parameter list produced by a batch update, so one
        /// result can refresh an object or yield the ID it was given.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_batch_Wcalendarhours(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_id_from_batch_Wcalendarhours(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_Wcalendarhours_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        #endregion

        #region reference

        #region readwrite
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern Wcalendar.WcalendarSafeHandle get_Wcalendarhours_fkidcalendar(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wcalendarhours_fkidcalendar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

        /// <summary>
        /// Lookup by owner takes the calendar's integer ID, not its handle, and returns a native
        /// array plus its count in sz.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_by_fkidcalendar(int ID, out int sz);
        #endregion

        #region lazy fields

        /// <summary>
        /// Holds the owning calendar, so reading it costs a native call only when the lazy value
        /// has not yet been loaded.
        /// </summary>
        internal LazyEx<Wcalendar> _fkidcalendar;
        private Wcalendar _fkidcalendar__initor()
        {
            // An invalid handle means no calendar is linked, and remove_active is called on that
            // path before null is returned, the same pattern each create_by_ method uses.
            Wcalendar.WcalendarSafeHandle tmpValue = get_Wcalendarhours_fkidcalendar(Ptr);
            if (tmpValue.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            if (tmpValue.IsInvalid)
                return null;
            return new Wcalendar(tmpValue);
        }

        private void _fkidcalendar__saver(Wcalendar value)
        {
            // A null owner is sent as Wbase.InvalidHandleValue, so the native side always receives
            // a handle and clearing the link is expressed as an invalid one.
            set_Wcalendarhours_fkidcalendar(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        internal Wcalendar fkidcalendar
        {
            get
            {
                // The getter passes the initor so LazyEx can load the calendar from native when
                // needed, while the setter only assigns the lazy value and save is where
                // _fkidcalendar__saver is handed over to write it.
                return _fkidcalendar.getValue(_fkidcalendar__initor);
            }
            set
            {
                _fkidcalendar.Value = value;
            }
        }

        internal static Wcalendarhours[] get_by_fkidcalendar(Wcalendar data)
        {
            // A null calendar is looked up with ID 0, so get_by_fkidcalendar(null) asks native for
            // slots whose owner ID is 0 rather than throwing.
            return CreateFromIntPtrArray((out int sz) => get_Wcalendarhours_by_fkidcalendar(data?.ID ?? 0, out sz));
        }

        #endregion
        #endregion

        #region readwrite
        /// <summary>
        /// String getters return a pointer to UTF-8 bytes with their length in sz, which fromUTF8
        /// decodes, and the setters and searches marshal managed strings as UTF-8.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_endtime(Wbase.WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wcalendarhours_endtime(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WcalendarhoursSafeHandle construct_Wcalendarhours_by_endtime([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_by_endtime([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wcalendarhours_joindow(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wcalendarhours_joindow(Wbase.WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WcalendarhoursSafeHandle construct_Wcalendarhours_by_joindow(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_by_joindow(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_joindt(Wbase.WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wcalendarhours_joindt(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WcalendarhoursSafeHandle construct_Wcalendarhours_by_joindt([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_by_joindt([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_starttime(Wbase.WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wcalendarhours_starttime(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WcalendarhoursSafeHandle construct_Wcalendarhours_by_starttime([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_by_starttime([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        #endregion

        private void InitLazyReaders()
        {
        }

        #region ptr

        /// <summary>
        /// Runs once per type before first use, registering the native functions the shared base
        /// code calls to create, list, save, delete and reload these records.
        /// </summary>
        static Wcalendarhours()
        {
            _construct = construct_Wcalendarhours;
            _construct_by_ID = construct_Wcalendarhours_by_ID;
            _get_all = get_Wcalendarhours_all;
            _release_ptr_array = ReleaseArray_Wcalendarhours;
            _destruct = destruct_Wcalendarhours;
            _get_ID = get_Wcalendarhours_ID;
            _save_batch = save_batch_Wcalendarhours;
            _delete_batch = delete_batch_Wcalendarhours;
            _refresh = refresh_Wcalendarhours;
            _reload = reload_Wcalendarhours;
            _get_id_from_batch = get_id_from_batch_Wcalendarhours;
            _reload_from_batch = reload_Wcalendarhours_from_batch;
            _reload_batch = reload_batch_Wcalendarhours;
        }

        #region safe handle

        /// <summary>
        /// The private constructors let the interop marshaller build this handle from pointers
        /// returned by the construct_ functions.
        /// </summary>
        internal class WcalendarhoursSafeHandle : TWbaseSafeHandle
        {
            private WcalendarhoursSafeHandle() : base() { }
            private WcalendarhoursSafeHandle(IntPtr ptr) : base(ptr) { }
        }
        #endregion
        #endregion

        #region child management

        /// <summary>
        /// The prior flag is kept in UPR and restored in finally, so a save reached again while
        /// this one runs skips the calendar write instead of recursing, and the flag still returns
        /// to its old state if the saver throws.
        /// </summary>
        internal override void save()
        {
            bool UPR = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkidcalendar.SaveNoReset(_fkidcalendar__saver);
                }
            }
            finally
            {
                update_recursion_protect = UPR;
            }
        }

        /// <summary>
        /// Uses the same guard as save: RPR keeps the old flag, a nested reset reached during this
        /// one does nothing, and disposeAll is passed straight to the lazy field.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool RPR = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkidcalendar.Reset(disposeAll);
                }

            }
            finally
            {
                reset_recursion_protect = RPR;
            }
        }
        #endregion
        #region constructing
        /// <summary>
        /// Wraps a handle already obtained from native, as the create_by_ methods and the lazy
        /// calendar initor do.
        /// </summary>
        internal Wcalendarhours(WcalendarhoursSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        public Wcalendarhours()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Builds the native object from the parameter list first, then wraps the returned handle
        /// through the handle constructor.
        /// </summary>
        internal Wcalendarhours(ParamListHolder original_data) : this(construct_Wcalendarhours(original_data))
        {
        }

        /// <summary>
        /// Passes a null parameter list to the native constructor and assigns the owner through the
        /// fkidcalendar setter, so the link reaches native only when save runs.
        /// </summary>
        internal static Wcalendarhours CreateNew(Wcalendar owner)
        {
            return new Wcalendarhours(null as ParamListHolder)
            {
                fkidcalendar = owner,
            };
        }

        #endregion

        #region wrapped properties
        internal string endtime
        {
            get
            {
                int sz;
                return StringTOUTFExtention.fromUTF8(get_Wcalendarhours_endtime(Ptr, out sz), sz);
            }
            set
            {
                set_Wcalendarhours_endtime(Ptr, value);
            }
        }
        /// <summary>
        /// Returns null when native gives back an invalid handle for the searched end time,
        /// otherwise a wrapper around the found record.
        /// </summary>
        internal static Wcalendarhours create_by_endtime(string data)
        {
            var tmpPtr = construct_Wcalendarhours_by_endtime(data);
            if (tmpPtr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return tmpPtr.IsInvalid ? null : new Wcalendarhours(tmpPtr);
        }
        /// <summary>
        /// Returns every record whose end time matches, built by CreateFromIntPtrArray from the
        /// native array and count.
        /// </summary>
        internal static Wcalendarhours[] get_by_endtime(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wcalendarhours_by_endtime(data, out sz));
        }
        /// <summary>
        /// Raw weekday number as stored natively, which DayOfWeek below casts to and from the enum.
        /// </summary>
        internal int joindow
        {
            get
            {
                return get_Wcalendarhours_joindow(Ptr);
            }
            set
            {
                set_Wcalendarhours_joindow(Ptr, value);
            }
        }
        internal static Wcalendarhours create_by_joindow(int data)
        {
            var tmpPtr = construct_Wcalendarhours_by_joindow(data);
            if (tmpPtr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return tmpPtr.IsInvalid ? null : new Wcalendarhours(tmpPtr);
        }
        internal static Wcalendarhours[] get_by_joindow(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wcalendarhours_by_joindow(data, out sz));
        }
        /// <summary>
        /// Read and written as a raw UTF-8 string like endtime and starttime, with no conversion
        /// applied here.
        /// </summary>
        internal string joindt
        {
            get
            {
                int sz;
                return StringTOUTFExtention.fromUTF8(get_Wcalendarhours_joindt(Ptr, out sz), sz);
            }
            set
            {
                set_Wcalendarhours_joindt(Ptr, value);
            }
        }
        internal static Wcalendarhours create_by_joindt(string data)
        {
            var tmpPtr = construct_Wcalendarhours_by_joindt(data);
            if (tmpPtr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return tmpPtr.IsInvalid ? null : new Wcalendarhours(tmpPtr);
        }
        internal static Wcalendarhours[] get_by_joindt(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wcalendarhours_by_joindt(data, out sz));
        }
        internal string starttime
        {
            get
            {
                int sz;
                return StringTOUTFExtention.fromUTF8(get_Wcalendarhours_starttime(Ptr, out sz), sz);
            }
            set
            {
                set_Wcalendarhours_starttime(Ptr, value);
            }
        }
        internal static Wcalendarhours create_by_starttime(string data)
        {
            var tmpPtr = construct_Wcalendarhours_by_starttime(data);
            if (tmpPtr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return tmpPtr.IsInvalid ? null : new Wcalendarhours(tmpPtr);
        }
        internal static Wcalendarhours[] get_by_starttime(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wcalendarhours_by_starttime(data, out sz));
        }
        #endregion

        /// <summary>
        /// Joins the base text with the weekday and only the time-of-day parts, so a slot with
        /// joindow 1 from 09:00 to 17:00 shows as "...: Monday - 09:00:00, 17:00:00".
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}: {DayOfWeek} - {StartTime.TimeOfDay}, {EndTime.TimeOfDay}";
        }

        /// <summary>
        /// Converts the stored end-time string through Utility in both directions, so the value
        /// keeps whatever date part Utility produces even though only TimeOfDay is shown in
        /// ToString.
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return Utility.StringToDateTime(endtime);
            }
            set
            {
                endtime = Utility.DateTimeToString(value);
            }
        }

        public DateTime StartTime
        {
            get
            {
                return Utility.StringToDateTime(starttime);
            }
            set
            {
                starttime = Utility.DateTimeToString(value);
            }
        }

        /// <summary>
        /// Casts the stored number directly onto the enum where Sunday is 0 and Saturday is 6, so
        /// joindow 3 reads as Wednesday, and a number outside 0 to 6 passes through the cast
        /// unchecked.
        /// </summary>
        public DayOfWeek DayOfWeek
        {
            get
            {
                return (DayOfWeek)joindow;
            }
            set
            {
                joindow = (int)value;
            }
        }
    }
}
