/*
 * Wraps one native record that ties an outbound rule to an external line and carries an integer
 * priority. A static constructor binds the native functions to the base, and instances wrap either
 * a returned handle or a new record built from a parameter list. The two links go through LazyEx
 * holders that are filled by initors and written back by save through savers. Priority differs:
 * its property reads and writes the native record directly on every access. Static lookups find
 * records by line, rule or priority, and create_by_priority returns one record or null.
 */
using System;
using System.Collections.Concurrent;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Each instance wraps one native record handle; link values pass through lazy holders, while
    /// priority reads and writes go straight to the native record.
    /// </summary>
    internal class Wrule2line : WbaseT<Wrule2line>
    {
        /// <summary>
        /// The constructors are private because the marshaller builds this handle from the pointer
        /// a native constructor returns.
        /// </summary>
        internal class Wrule2lineSafeHandle : TWbaseSafeHandle
        {
            private Wrule2lineSafeHandle() { }
            private Wrule2lineSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        #region PInvoke-imports
          /// <summary>
          /// Every export follows one naming pattern; returned objects arrive as typed safe
          /// handles, and calls on an existing record pass its handle as Wbase.WbaseSafeHandle.
          /// </summary>
          [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wrule2lineSafeHandle construct_Wrule2line(ParamListHolder original_data);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wrule2lineSafeHandle construct_Wrule2line_by_ID(int ID);

    /// <summary>
    /// Returns a pointer to a native array and writes its length to sz; ReleaseArray_Wrule2line is
    /// the paired release function, stored as _release_ptr_array.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrule2line_all(out int sz);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void ReleaseArray_Wrule2line(System.IntPtr add);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void destruct_Wrule2line(System.IntPtr obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wrule2line_ID(Wbase.WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool save_batch_Wrule2line(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool delete_batch_Wrule2line(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool refresh_Wrule2line(Wbase.WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Wrule2line(Wbase.WbaseSafeHandle obj, int id);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_batch_Wrule2line(ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_id_from_batch_Wrule2line(ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Wrule2line_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

    /// <summary>
    /// The getter may return an invalid handle, which _fkidexternalline__initor maps to null; the
    /// by-fkidexternalline lookup takes a plain line ID.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wexternalline.WexternallineSafeHandle get_Wrule2line_fkidexternalline(Wbase.WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wrule2line_fkidexternalline(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrule2line_by_fkidexternalline(int ID, out int sz);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Woutboundrule.WoutboundruleSafeHandle get_Wrule2line_fkidoutboundrule(Wbase.WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wrule2line_fkidoutboundrule(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrule2line_by_fkidoutboundrule(int ID, out int sz);

    /// <summary>
    /// Priority crosses as a plain int, with no handle conversion and no lazy holder.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wrule2line_priority(Wbase.WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wrule2line_priority(Wbase.WbaseSafeHandle obj, int data);

    /// <summary>
    /// Returns a single handle for a priority value, unlike get_Wrule2line_by_priority, which
    /// returns an array and count.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wrule2line.Wrule2lineSafeHandle construct_Wrule2line_by_priority(int search_for);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrule2line_by_priority(int search_for, out int sz);
        #endregion

        /// <summary>
        /// Runs once before the type is first used, storing each native function in a base delegate
        /// field so that base code invoking those fields reaches the Wrule2line exports.
        /// </summary>
        static Wrule2line()
        {
            _construct = construct_Wrule2line;
            _construct_by_ID = construct_Wrule2line_by_ID;
            _get_all = get_Wrule2line_all;
            _release_ptr_array = ReleaseArray_Wrule2line;
            _destruct = destruct_Wrule2line;
            _get_ID = get_Wrule2line_ID;
            _save_batch = save_batch_Wrule2line;
            _delete_batch = delete_batch_Wrule2line;
            _refresh = refresh_Wrule2line;
            _reload = reload_Wrule2line;
            _get_id_from_batch = get_id_from_batch_Wrule2line;
            _reload_from_batch = reload_Wrule2line_from_batch;
            _reload_batch = reload_batch_Wrule2line;
        }

        public Wrule2line()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a handle already returned by native code; the base receives it.
        /// </summary>
        internal Wrule2line(Wrule2lineSafeHandle nativeObjPtr)
            : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Creates the native record from the parameter list, then chains to the handle
        /// constructor, so InitLazyReaders still runs.
        /// </summary>
        internal Wrule2line(ParamListHolder original_data)
            : this(construct_Wrule2line(original_data))
        {
        }

        internal LazyEx<Wexternalline> _fkidexternalline;

        /// <summary>
        /// Reading passes _fkidexternalline__initor to the holder as its loader; assigning stores
        /// into the holder, and in this type the native link is written only when save calls
        /// _fkidexternalline__saver.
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

        /// <summary>
        /// A null line is sent as ID 0, so get_by_fkidexternalline(null) queries records with line
        /// ID 0; CreateFromIntPtrArray receives both the array pointer and the count the lambda
        /// writes to sz.
        /// </summary>
        internal static Wrule2line[] get_by_fkidexternalline(Wexternalline data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wrule2line_by_fkidexternalline(data == null ? 0 : data.ID, out sz));
        }

        internal LazyEx<Woutboundrule> _fkidoutboundrule;

        internal Woutboundrule fkidoutboundrule
        {
            get
            {
                return _fkidoutboundrule.getValue(_fkidoutboundrule__initor);
            }
            set
            {
                _fkidoutboundrule.Value = value;
            }
        }

        /// <summary>
        /// The same null-to-0 rule applies here: a null rule queries outbound rule ID 0.
        /// </summary>
        internal static Wrule2line[] get_by_fkidoutboundrule(Woutboundrule data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wrule2line_by_fkidoutboundrule(data == null ? 0 : data.ID, out sz));
        }

        /// <summary>
        /// Unlike the links, each get and set crosses to native at once: setting priority = 3 calls
        /// set_Wrule2line_priority(Ptr, 3) immediately, and save and reset never touch it.
        /// </summary>
        internal int priority
        {
            get
            {
                return get_Wrule2line_priority(Ptr);
            }
            set
            {
                set_Wrule2line_priority(Ptr, value);
            }
        }

        /// <summary>
        /// Returns a wrapper for the one record the native lookup hands back for this priority
        /// value, or null when the handle is invalid.
        /// </summary>
        internal static Wrule2line create_by_priority(int data)
        {
            var result = construct_Wrule2line_by_priority(data);
            // An invalid handle triggers remove_active before null is returned, matching the
            // handling in the link initors.
            if (result.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return result.IsInvalid ? (Wrule2line)null : new Wrule2line(result);
        }

        /// <summary>
        /// The int is passed through unchanged, so get_by_priority(2) asks native for every record
        /// with priority 2; there is no null case because the argument is a value type.
        /// </summary>
        internal static Wrule2line[] get_by_priority(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wrule2line_by_priority(data, out sz));
        }

        /// <summary>
        /// An invalid handle from native triggers remove_active and yields null instead of a
        /// Wexternalline around a bad handle.
        /// </summary>
        private Wexternalline _fkidexternalline__initor()
        {
            var tmp = get_Wrule2line_fkidexternalline(Ptr);
            if (tmp.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wexternalline(tmp);
        }

        /// <summary>
        /// A null line is sent as Wbase.InvalidHandleValue rather than a pointer.
        /// </summary>
        private void _fkidexternalline__saver(Wexternalline value)
        {
            set_Wrule2line_fkidexternalline(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Same pattern for the rule link: an invalid handle leads to remove_active and a null
        /// result.
        /// </summary>
        private Woutboundrule _fkidoutboundrule__initor()
        {
            var tmp = get_Wrule2line_fkidoutboundrule(Ptr);
            if (tmp.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Woutboundrule(tmp);
        }

        /// <summary>
        /// A null rule is sent as Wbase.InvalidHandleValue.
        /// </summary>
        private void _fkidoutboundrule__saver(Woutboundrule value)
        {
            set_Wrule2line_fkidoutboundrule(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        private void InitLazyReaders()
        {

        }

        /// <summary>
        /// Writes both held links to the native record, outbound rule first, then external line;
        /// priority is not written here because its setter already went to native.
        /// </summary>
        internal override void save()
        {
            // Keeps the flag's prior value so the finally block restores it rather than forcing
            // false, which keeps an outer save's guard in place when calls nest.
            var _update_recursion_protect = update_recursion_protect;
            try
            {
                // A save reached again while this one is running finds the flag set and skips the
                // writes, which stops nested saves from looping.
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkidoutboundrule.SaveNoReset(_fkidoutboundrule__saver);
                    _fkidexternalline.SaveNoReset(_fkidexternalline__saver);
                }
            }
            finally
            {
                update_recursion_protect = _update_recursion_protect;
            }
        }

        /// <summary>
        /// Same guard pattern as save; disposeAll is passed unchanged to both holders, and priority
        /// has no holder to reset.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            var _reset_recursion_protect = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkidoutboundrule.Reset(disposeAll);
                    _fkidexternalline.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = _reset_recursion_protect;
            }
        }
 

    }
}
