/*
 * Wraps one native prompt-set language record from the tcxpscom_native library as a managed object
 * that also serves as a PromptSet. The static constructor hands the native entry points to the
 * generic base through its delegate slots. Each instance holds a safe handle (Ptr), and every
 * scalar property reads or writes straight through to a native call, with strings decoded from
 * UTF-8 using an explicit byte length. Static create_by_* and get_by_* helpers look records up by
 * field value. The related prompt list is loaded lazily and written back only on save, with flags
 * that stop re-entry. The public PromptSet members map onto these internals, and Save and Delete
 * run through the batch updater.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Prompt Set Language. Part of Prompt Set.
    /// </summary>
    internal class Wpromptlang : WbaseT<Wpromptlang>, PromptSet
    {
        /// <summary>
        /// Builds a native object from a parameter list; the ParamListHolder constructor calls it,
        /// and CreateNew passes null to it.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WpromptlangSafeHandle construct_Wpromptlang(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WpromptlangSafeHandle construct_Wpromptlang_by_ID(Int32 ID);
        /// <summary>
        /// Returns an array pointer with its element count in sz, the same shape every get_by_*
        /// lookup below hands to CreateFromIntPtrArray through a lambda.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_all(out Int32 sz);

        /// <summary>
        /// These two take a raw IntPtr rather than a safe handle; they fill the _release_ptr_array
        /// and _destruct slots in the static constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void ReleaseArray_Wpromptlang(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void destruct_Wpromptlang(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Int32 get_Wpromptlang_ID(WbaseSafeHandle obj);
        /// <summary>
        /// Save and delete each take this object's handle plus an update-list handle, and report
        /// success as a bool.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool save_batch_Wpromptlang(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool delete_batch_Wpromptlang(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool refresh_Wpromptlang(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_Wpromptlang(WbaseSafeHandle obj, Int32 id);
        /// <summary>
        /// The three batch imports below work on a parameter-list handle, and they fill the
        /// _reload_batch, _get_id_from_batch and _reload_from_batch slots.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_batch_Wpromptlang(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Int32 get_id_from_batch_Wpromptlang(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_Wpromptlang_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);


        /// <summary>
        /// The getter returns the prompt list as pointer plus count, read through afi; the setter
        /// takes raw prompt handles plus a count, written by the list saver.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_list_prompt_fkidpromptlang(WbaseSafeHandle obj, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wpromptlang_list_prompt_fkidpromptlang(WbaseSafeHandle obj, IntPtr[] data, Int32 sz);
        /// <summary>
        /// String getters return a pointer and its byte length in sz. Setters marshal the managed
        /// string as null-terminated UTF-8 (LPUTF8Str).
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_culturecode(WbaseSafeHandle obj, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wpromptlang_culturecode(WbaseSafeHandle obj, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);

        /// <summary>
        /// Single lookup by value. create_by_culturecode treats an invalid returned handle as no
        /// match.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WpromptlangSafeHandle construct_Wpromptlang_by_culturecode([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_by_culturecode([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_description(WbaseSafeHandle obj, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wpromptlang_description(WbaseSafeHandle obj, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WpromptlangSafeHandle construct_Wpromptlang_by_description([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_by_description([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_folder(WbaseSafeHandle obj, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wpromptlang_folder(WbaseSafeHandle obj, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WpromptlangSafeHandle construct_Wpromptlang_by_folder([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_by_folder([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_langcode(WbaseSafeHandle obj, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wpromptlang_langcode(WbaseSafeHandle obj, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WpromptlangSafeHandle construct_Wpromptlang_by_langcode([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_by_langcode([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_promptsetname(WbaseSafeHandle obj, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wpromptlang_promptsetname(WbaseSafeHandle obj, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WpromptlangSafeHandle construct_Wpromptlang_by_promptsetname([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_by_promptsetname([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);
        /// <summary>
        /// Integer fields come back directly as Int32, so there is no length out-parameter.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Int32 get_Wpromptlang_promptsettype(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wpromptlang_promptsettype(WbaseSafeHandle obj, Int32 data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WpromptlangSafeHandle construct_Wpromptlang_by_promptsettype(Int32 search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_by_promptsettype(Int32 search_for, out Int32 sz);
        /// <summary>
        /// Stored as an Int32 flag; UseAlternateNumberPronunciation maps it to and from bool.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Int32 get_Wpromptlang_usealtnumber(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wpromptlang_usealtnumber(WbaseSafeHandle obj, Int32 data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WpromptlangSafeHandle construct_Wpromptlang_by_usealtnumber(Int32 search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_by_usealtnumber(Int32 search_for, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_version(WbaseSafeHandle obj, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wpromptlang_version(WbaseSafeHandle obj, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WpromptlangSafeHandle construct_Wpromptlang_by_version([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wpromptlang_by_version([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);

        /// <summary>
        /// Handle that is passed to object lifetime manager and implements actual unmanaged memory releasing.
        /// </summary>
        internal class WpromptlangSafeHandle : TWbaseSafeHandle
        {
            /// <summary>
            /// P/Invoke needs a parameterless constructor, which may be private, to create a
            /// SafeHandle-derived return value such as this one.
            /// </summary>
            private WpromptlangSafeHandle() : base() { }
            private WpromptlangSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        //lazy property data fetcher, loader and helper storage
        private LazyEx<Wprompt[]> _list_prompt_fkidpromptlang;

        #region standard data manipulation
        /// <summary>
        /// Binds each base-class operation slot to the matching native import, so the generic base
        /// can construct, fetch, save, delete and reload instances of this exact type.
        /// </summary>
        static Wpromptlang()
        {
            _construct = construct_Wpromptlang;
            _construct_by_ID = construct_Wpromptlang_by_ID;
            _get_all = get_Wpromptlang_all;
            _release_ptr_array = ReleaseArray_Wpromptlang;
            _destruct = destruct_Wpromptlang;

            _get_ID = get_Wpromptlang_ID;
            _save_batch = save_batch_Wpromptlang;
            _delete_batch = delete_batch_Wpromptlang;
            _refresh = refresh_Wpromptlang;
            _reload = reload_Wpromptlang;
            _get_id_from_batch = get_id_from_batch_Wpromptlang;
            _reload_from_batch = reload_Wpromptlang_from_batch;
            _reload_batch = reload_batch_Wpromptlang;
        }

        /// <summary>
        /// Construct empty object
        /// </summary>
        public Wpromptlang()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a handle that already exists; the create_by_* helpers use it once they have found
        /// a valid match.
        /// </summary>
        internal Wpromptlang(WpromptlangSafeHandle nativeObjPtr)
            : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Creates the native object from the parameter list, then wraps the resulting handle.
        /// CreateNew casts null to ParamListHolder to pick this overload, because a bare null would
        /// be ambiguous with the safe-handle constructor.
        /// </summary>
        internal Wpromptlang(ParamListHolder original_data)
            : this(construct_Wpromptlang(original_data))
        { }
        #endregion
        #region properties
        /// <summary>
        /// The first read builds the array through the initor. Assigning only replaces the cached
        /// array, and nothing reaches native code until save runs the list saver.
        /// </summary>
        internal Wprompt[] list_prompt_fkidpromptlang
        {
            get { return _list_prompt_fkidpromptlang.getValue(_list_prompt_fkidpromptlang__initor); }
            set { _list_prompt_fkidpromptlang.Value = value; }
        }

        internal String culturecode
        {
            // Nothing is cached: each read calls native code and decodes len bytes of UTF-8 into a
            // new string.
            get
            {
                Int32 len;
                return StringTOUTFExtention.fromUTF8(get_Wpromptlang_culturecode(this.Ptr, out len), len);
            }
            set
            {
                set_Wpromptlang_culturecode(this.Ptr, value);
            }
        }
        /// <summary>
        /// Returns null when no record matches, and calls remove_active first. A valid handle is
        /// wrapped, so create_by_culturecode("de") yields either one object or null.
        /// </summary>
        internal static Wpromptlang create_by_culturecode(String data)
        {
            WpromptlangSafeHandle obj = construct_Wpromptlang_by_culturecode(data);
            if (obj.IsInvalid) WbaseSafeHandle.remove_active();

            return obj.IsInvalid ? null : new Wpromptlang(obj);
        }
        /// <summary>
        /// Returns every match. The lambda captures data so that CreateFromIntPtrArray only has to
        /// supply the count out-parameter.
        /// </summary>
        internal static Wpromptlang[] get_by_culturecode(String data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => get_Wpromptlang_by_culturecode(data, out sz));
        }

        /// <summary>
        /// Same pass-through as culturecode. The value set here is sent to native code at once,
        /// with no separate save needed for the field itself.
        /// </summary>
        internal String description
        {
            get
            {
                Int32 len;
                return StringTOUTFExtention.fromUTF8(get_Wpromptlang_description(this.Ptr, out len), len);
            }
            set
            {
                set_Wpromptlang_description(this.Ptr, value);
            }
        }
        internal static Wpromptlang create_by_description(String data)
        {
            WpromptlangSafeHandle obj = construct_Wpromptlang_by_description(data);
            if (obj.IsInvalid) WbaseSafeHandle.remove_active();

            return obj.IsInvalid ? null : new Wpromptlang(obj);
        }
        internal static Wpromptlang[] get_by_description(String data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => get_Wpromptlang_by_description(data, out sz));
        }

        internal String folder
        {
            get
            {
                Int32 len;
                return StringTOUTFExtention.fromUTF8(get_Wpromptlang_folder(this.Ptr, out len), len);
            }
            set
            {
                set_Wpromptlang_folder(this.Ptr, value);
            }
        }
        /// <summary>
        /// Same null-on-invalid-handle rule as the other create_by_* helpers.
        /// </summary>
        internal static Wpromptlang create_by_folder(String data)
        {
            WpromptlangSafeHandle obj = construct_Wpromptlang_by_folder(data);
            if (obj.IsInvalid) WbaseSafeHandle.remove_active();

            return obj.IsInvalid ? null : new Wpromptlang(obj);
        }
        internal static Wpromptlang[] get_by_folder(String data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => get_Wpromptlang_by_folder(data, out sz));
        }

        internal String langcode
        {
            get
            {
                Int32 len;
                return StringTOUTFExtention.fromUTF8(get_Wpromptlang_langcode(this.Ptr, out len), len);
            }
            set
            {
                set_Wpromptlang_langcode(this.Ptr, value);
            }
        }
        /// <summary>
        /// Same null-on-invalid-handle rule as the other create_by_* helpers.
        /// </summary>
        internal static Wpromptlang create_by_langcode(String data)
        {
            WpromptlangSafeHandle obj = construct_Wpromptlang_by_langcode(data);
            if (obj.IsInvalid) WbaseSafeHandle.remove_active();

            return obj.IsInvalid ? null : new Wpromptlang(obj);
        }
        internal static Wpromptlang[] get_by_langcode(String data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => get_Wpromptlang_by_langcode(data, out sz));
        }

        internal String promptsetname
        {
            get
            {
                Int32 len;
                return StringTOUTFExtention.fromUTF8(get_Wpromptlang_promptsetname(this.Ptr, out len), len);
            }
            set
            {
                set_Wpromptlang_promptsetname(this.Ptr, value);
            }
        }
        internal static Wpromptlang create_by_promptsetname(String data)
        {
            WpromptlangSafeHandle obj = construct_Wpromptlang_by_promptsetname(data);
            if (obj.IsInvalid) WbaseSafeHandle.remove_active();

            return obj.IsInvalid ? null : new Wpromptlang(obj);
        }
        internal static Wpromptlang[] get_by_promptsetname(String data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => get_Wpromptlang_by_promptsetname(data, out sz));
        }

        internal Int32 promptsettype
        {
            // Raw integer; PromptSetType casts it to the enum.
            get
            {
                return get_Wpromptlang_promptsettype(this.Ptr);
            }
            set
            {
                set_Wpromptlang_promptsettype(this.Ptr, value);
            }
        }
        /// <summary>
        /// Integer search value, with the same null-on-invalid-handle rule.
        /// </summary>
        internal static Wpromptlang create_by_promptsettype(Int32 data)
        {
            WpromptlangSafeHandle obj = construct_Wpromptlang_by_promptsettype(data);
            if (obj.IsInvalid) WbaseSafeHandle.remove_active();

            return obj.IsInvalid ? null : new Wpromptlang(obj);
        }
        internal static Wpromptlang[] get_by_promptsettype(Int32 data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => get_Wpromptlang_by_promptsettype(data, out sz));
        }

        internal Int32 usealtnumber
        {
            get
            {
                return get_Wpromptlang_usealtnumber(this.Ptr);
            }
            set
            {
                set_Wpromptlang_usealtnumber(this.Ptr, value);
            }
        }
        internal static Wpromptlang create_by_usealtnumber(Int32 data)
        {
            WpromptlangSafeHandle obj = construct_Wpromptlang_by_usealtnumber(data);
            if (obj.IsInvalid) WbaseSafeHandle.remove_active();

            return obj.IsInvalid ? null : new Wpromptlang(obj);
        }
        /// <summary>
        /// With the value 1 this asks for every language that has the alternate-number flag set to
        /// exactly 1. Other nonzero values would not match, though the bool wrapper reads them as
        /// true.
        /// </summary>
        internal static Wpromptlang[] get_by_usealtnumber(Int32 data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => get_Wpromptlang_by_usealtnumber(data, out sz));
        }

        internal String version
        {
            get
            {
                Int32 len;
                return StringTOUTFExtention.fromUTF8(get_Wpromptlang_version(this.Ptr, out len), len);
            }
            set
            {
                set_Wpromptlang_version(this.Ptr, value);
            }
        }
        internal static Wpromptlang create_by_version(String data)
        {
            WpromptlangSafeHandle obj = construct_Wpromptlang_by_version(data);
            if (obj.IsInvalid) WbaseSafeHandle.remove_active();

            return obj.IsInvalid ? null : new Wpromptlang(obj);
        }
        internal static Wpromptlang[] get_by_version(String data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => get_Wpromptlang_by_version(data, out sz));
        }

        #endregion
        #region functions
        /// <summary>
        /// Builds the prompt array from the native list and sets each prompt's _fkidpromptlang
        /// back-reference to this instance. This gives prompts reached from here this same managed
        /// language object as their owner.
        /// </summary>
        private Wprompt[] _list_prompt_fkidpromptlang__initor()
        {
            return Wprompt.CreateFromIntPtrArray(afi, x => x._fkidpromptlang.InitWith(this));
        }

        /// <summary>
        /// Adapter whose shape fits the count-returning delegate CreateFromIntPtrArray expects,
        /// bound to this object's handle.
        /// </summary>
        private IntPtr afi(out Int32 sz)
        {
            return get_Wpromptlang_list_prompt_fkidpromptlang(this.Ptr, out sz);
        }

        /// <summary>
        /// Saves each prompt first, then passes their raw handles to native code. A null list sends
        /// a null array with count 0.
        /// </summary>
        private void _list_prompt_fkidpromptlang__saver(Wprompt[] value)
        {
            if (value != null)
            {
                foreach (var p in value) p.save();
            }
            set_Wpromptlang_list_prompt_fkidpromptlang(this.Ptr,
                (value != null) ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null,
                (value != null) ? value.Length : 0);
            // DangerousGetHandle yields raw pointers the GC does not track, so the array and its
            // prompts are kept reachable until the native call has returned.
            GC.KeepAlive(value);

        }

        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// Writes only the lazy prompt list, because scalar fields are already written through by
        /// their setters. The flag makes a re-entrant save on this object do nothing, and finally
        /// restores the earlier flag value even if a prompt's save throws.
        /// </summary>
        internal override void save()
        {
            bool disp = update_recursion_protect; try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    //lazy object save and reset
                    _list_prompt_fkidpromptlang.SaveNoReset(_list_prompt_fkidpromptlang__saver);
                }
            }
            finally { update_recursion_protect = disp; }
        }

        /// <summary>
        /// Uses the same re-entry flag as save. The holder, saver and initor go to deletelist,
        /// which can then load or write the list as it needs.
        /// </summary>
        internal override void delete()
        {
            bool disp = update_recursion_protect; try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    //delete lazy object list
                    deletelist(_list_prompt_fkidpromptlang, _list_prompt_fkidpromptlang__saver, _list_prompt_fkidpromptlang__initor);
                }
            }
            finally { update_recursion_protect = disp; }
        }

        /// <summary>
        /// Uses its own flag, separate from save and delete, so a reset during a save is not
        /// blocked. disposeAll is passed on to the lazy holder.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool disp = reset_recursion_protect; try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    //lazy object reset
                    _list_prompt_fkidpromptlang.Reset(disposeAll);
                }
            }
            finally { reset_recursion_protect = disp; }

        }

        /// <summary>
        /// Both codes are limited to two characters: "en" passes, while "eng" throws
        /// ArgumentException. A null code throws NullReferenceException at .Length instead.
        /// </summary>
        internal static Wpromptlang CreateNew(string name, string folder, string languageCode, string cultureCode)
        {
            if (languageCode.Length > 2)
            {
                throw new ArgumentException("max length of languageCode is 2", nameof(languageCode));
            }
            if (cultureCode.Length > 2)
            {
                throw new ArgumentException("max length of cultureCode is 2", nameof(cultureCode));
            }
            // The initializer runs after native construction, so each assignment is a separate
            // native set call. Description, version, type and the alternate-number flag are left
            // unset.
            return new Wpromptlang((ParamListHolder)null)
            {
                langcode = languageCode,
                culturecode = cultureCode,
                folder = folder,
                promptsetname = name
            };
        }
        #endregion

        #region implement SOLLAVEX.Configuration.PromptSet
        /// <summary>
        /// If the caller wants the latest in-memory values, or ID is 0, this searches the Prompts
        /// list (loading it lazily if needed). Otherwise it queries native code by prompt code.
        /// </summary>
        public Prompt GetPromptByID(string id, bool last_modified_value)
        {
            if (last_modified_value || ID == 0)
            {
                return this.Prompts.Where(x => id == x.ID).FirstOrDefault();
            }
            return GetPromptByID(id);
        }

        public Prompt GetPromptByID(string id)
        {
            // The prompt-code lookup is not scoped to a language, so the predicate keeps only a
            // prompt whose owning language ID equals this one's.
            return Wprompt.get_by_promptcode(id).ExtractFirstOrDefault(x => x.fkidpromptlang.ID == this.ID);
        }

        public Prompt CreatePrompt()
        {
            // Creates a prompt owned by this language.
            return Wprompt.CreateNew(this);
        }

        public Prompt CreatePrompt(string id, string filename, string transcription)
        {
            // Same as above, but with the code, file name and transcription filled in.
            return Wprompt.CreateNew(this, id, filename, transcription);
        }

        public bool Refresh()
        {
            // Returns the bool from the base refresh, which uses the refresh_Wpromptlang slot.
            return refresh();
        }

        public void Save()
        {
            // This object is passed as both arguments to SaveBatch. The reload runs inside the
            // using block, so it reads the batch result before wb is disposed.
            using (var wb = PhoneSystem.WBatchUpdater.SaveBatch(this, this))
            {
                wb.ReloadFromBatch(this);
            }
        }

        public void Delete()
        {
            // The body is empty; all the effect comes from the DeleteBatch call and the disposal
            // at the end of the using block.
            using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this))
            {
            }
        }

        /// <summary>
        /// Reading triggers the lazy load. Writing casts every element to Wprompt, so an element of
        /// any other Prompt type throws InvalidCastException; a null value stays null.
        /// </summary>
        public Prompt[] Prompts
        {
            get { return list_prompt_fkidpromptlang; }
            set { list_prompt_fkidpromptlang = value?.Cast<Wprompt>().ToArray(); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        public string Folder
        {
            get { return folder; }
            set { folder = value; }
        }

        public bool UseAlternateNumberPronunciation
        {
            // Any nonzero value reads as true, so a stored 2 reads as true, and writing it back
            // stores 1.
            get { return usealtnumber != 0; }
            set { usealtnumber = value ? 1 : 0; }
        }

        public string PromptSetName
        {
            get { return promptsetname; }
            set { promptsetname = value; }
        }

        public PromptSetType PromptSetType
        {
            // Plain cast with no range check, so an integer outside the enum gives an unnamed
            // PromptSetType value.
            get { return (PromptSetType)promptsettype; }
            set { promptsettype = (int)value; }
        }

        public string CultureCode
        {
            get { return culturecode; }
            set { culturecode = value; }
        }

        public string LanguageCode
        {
            get { return langcode; }
            set { langcode = value; }
        }
        #endregion
        public override string ToString()
        {
            // Appends type, folder and name to the base text, for example "<base> : <type> - en -
            // English".
            return $"{base.ToString()} : {PromptSetType} - {Folder} - {PromptSetName}";
        }
    }
}
