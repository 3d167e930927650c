/*
 * Binds a parameter record in the native tcxpscom_native library to managed code and exposes it
 * through the Parameter interface. The extern declarations cover construction, lookup, batch save
 * and delete, reload, and a getter and setter per field; the static constructor stores the generic
 * ones in the base class's delegate slots so shared base logic can call them. Field properties
 * read and write the native object on each access, with no caching. Lookups come in two forms:
 * create_by_X returns one wrapper or null, get_by_X returns an array built through
 * CreateFromIntPtrArray. Save and Delete go through the batch path and dispose the batch result
 * when they finish.
 */
#pragma warning disable CA1401, IDE1006, IDE0060

using System;
using System.Runtime.InteropServices;

using static SOLLAVEX.Configuration.PhoneSystem.WBatchUpdater;

namespace SOLLAVEX.Configuration.Interop
{
	internal class Wparameter: WbaseT<Wparameter>, SOLLAVEX.Configuration.Parameter
	{
        /// <summary>
        /// A typed handle, so native constructors can return it directly from P/Invoke.
        /// </summary>
        internal class WparameterSafeHandle : TWbaseSafeHandle
        {
            /// <summary>
            /// The interop marshaller creates SafeHandle return values through a parameterless
            /// constructor, which may be private; every extern returning this type depends on it.
            /// </summary>
            private WparameterSafeHandle()
                : base()
            {
            }

            private WparameterSafeHandle(IntPtr ptr)
                : base(ptr)
            {
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WparameterSafeHandle construct_Wparameter(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WparameterSafeHandle construct_Wparameter_by_ID(int ID);

        /// <summary>
        /// Returns an array pointer with its count in sz; it is paired with ReleaseArray_Wparameter
        /// through the base class's _get_all and _release_ptr_array slots.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wparameter_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wparameter(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wparameter(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wparameter_ID(WbaseSafeHandle obj);

        /// <summary>
        /// bool returns use the default 4-byte Win32 BOOL marshalling, so the native function must
        /// return a 32-bit integer where nonzero means true.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wparameter(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wparameter(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wparameter(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wparameter(WbaseSafeHandle obj, int id);

        /// <summary>
        /// These two take the parameter-list result of a batch rather than a Wparameter handle.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wparameter(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wparameter(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wparameter_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wparameter_description(WbaseSafeHandle obj, out int sz);

        /// <summary>
        /// LPUTF8Str makes the marshaller pass a temporary NUL-terminated UTF-8 copy that is freed
        /// after the call, so the native setter must copy it to keep it.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wparameter_description(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WparameterSafeHandle construct_Wparameter_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wparameter_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wparameter_name(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wparameter_name(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WparameterSafeHandle construct_Wparameter_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wparameter_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wparameter_parametertype(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wparameter_parametertype(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WparameterSafeHandle construct_Wparameter_by_parametertype(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wparameter_by_parametertype(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wparameter_value(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wparameter_value(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WparameterSafeHandle construct_Wparameter_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wparameter_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Runs once before Wparameter is first used and fills the base class's delegate slots;
        /// unlike the parameter-list wrapper, it also supplies save, delete, refresh and reload
        /// routes.
        /// </summary>
        static Wparameter()
        {
            _construct = construct_Wparameter;
            _construct_by_ID = construct_Wparameter_by_ID;
            _get_all = get_Wparameter_all;
            _release_ptr_array = ReleaseArray_Wparameter;
            _destruct = destruct_Wparameter;
            _get_ID = get_Wparameter_ID;
            _save_batch = save_batch_Wparameter;
            _delete_batch = delete_batch_Wparameter;
            _refresh = refresh_Wparameter;
            _reload = reload_Wparameter;
            _get_id_from_batch = get_id_from_batch_Wparameter;
            _reload_from_batch = reload_Wparameter_from_batch;
            _reload_batch = reload_batch_Wparameter;
        }

        public Wparameter()
        {
            InitLazyReaders();
        }

        internal Wparameter(WparameterSafeHandle nativeObjPtr)
            : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Builds a native object from original_data, which may be null as CreateNew shows, and
        /// wraps the returned handle.
        /// </summary>
        internal Wparameter(ParamListHolder original_data)
            : this(construct_Wparameter(original_data))
        {
        }

        #region Utility
        internal string description
        {
            get
            {
                var sz = 0;
                // The native getter reports the length in sz, which is passed to fromUTF8 along
                // with the pointer.
                return get_Wparameter_description(Ptr, out sz).fromUTF8(sz);
            }
            set
            {
                set_Wparameter_description(Ptr, value);
            }
        }
        /// <summary>
        /// Returns null when the native lookup gives an invalid handle, calling remove_active
        /// first; otherwise it wraps the handle in a new Wparameter, so callers must check for
        /// null.
        /// </summary>
        internal static Wparameter create_by_description(string data)
        {
            var x = construct_Wparameter_by_description(data);
            if(x.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (x.IsInvalid)
                return null;

            return new Wparameter(x);
        }
        /// <summary>
        /// Returns every matching record as an array, where create_by_description yields a single
        /// object.
        /// </summary>
        internal static Wparameter[] get_by_description(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wparameter_by_description(data, out sz));
        }

        internal string name
        {
            get
            {
                var sz = 0;
                return get_Wparameter_name(Ptr, out sz).fromUTF8(sz);
            }
            set
            {
                set_Wparameter_name(Ptr, value);
            }
        }
        internal static Wparameter create_by_name(string data)
        {
            var x = construct_Wparameter_by_name(data);
            if(x.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (x.IsInvalid)
                return null;

            return new Wparameter(x);
        }
        internal static Wparameter[] get_by_name(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wparameter_by_name(data, out sz));
        }

        /// <summary>
        /// Raw integer value; the public Type property casts it to and from ParameterType.
        /// </summary>
        internal int parametertype
        {
            get
            {
                return get_Wparameter_parametertype(Ptr);
            }
            set
            {
                set_Wparameter_parametertype(Ptr, value);
            }
        }
        internal static Wparameter create_by_parametertype(int data)
        {
            var x = construct_Wparameter_by_parametertype(data);
            if(x.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (x.IsInvalid)
                return null;

            return new Wparameter(x);
        }
        internal static Wparameter[] get_by_parametertype(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wparameter_by_parametertype(data, out sz));
        }

        internal string value
        {
            get
            {
                var sz = 0;
                return get_Wparameter_value(Ptr, out sz).fromUTF8(sz);
            }
            set
            {
                set_Wparameter_value(Ptr, value);
            }
        }
        internal static Wparameter create_by_value(string data)
        {
            var x = construct_Wparameter_by_value(data);
            if(x.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (x.IsInvalid)
                return null;

            return new Wparameter(x);
        }
        internal static Wparameter[] get_by_value(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wparameter_by_value(data, out sz));
        }

#pragma warning restore CA1401, IDE1006, IDE0060
        #endregion

        /// <summary>
        /// Called from the parameterless and handle constructors; the ParamListHolder constructor
        /// reaches it by chaining to the handle constructor.
        /// </summary>
        private void InitLazyReaders()
        {

        }

        /// <summary>
        /// The cast selects the ParamListHolder constructor over the handle one, since a bare null
        /// would fit both; construct_Wparameter then receives null.
        /// </summary>
        internal static Wparameter CreateNew() => new((ParamListHolder)null);

        public bool Refresh() => refresh();

        /// <summary>
        /// Both SaveBatch arguments are this object; the result then reloads this object from the
        /// batch, and the using declaration disposes the result when Save returns, even if the
        /// reload throws.
        /// </summary>
        public void Save()
        {
            using var result = SaveBatch(this, this);
            result.ReloadFromBatch(this);
        }

        public void Delete()
        {
            // Nothing is read from the batch result; the using declaration only makes sure it is
            // disposed.
            using var result = DeleteBatch(this, this);
        }
        /// <summary>
        /// Reads Name and Description from the native object on every call.
        /// </summary>
        public override string ToString() => $"{base.ToString()}: {Name} - {Description}";

        public string Value
        {
            get => value;
            // Here value is the setter's argument, so this.value is needed to reach the internal
            // property; in the getter, value names that property.
            set => this.value = value;
        }

        public ParameterType Type
        {
            // Enum casts do not check range, so an integer with no matching ParameterType member
            // passes through unchanged in both directions.
            get => (ParameterType)parametertype;
            set => parametertype = (int)value;
        }

        public string Description
        {
            get => description;
            set => description = value;
        }

        /// <summary>
        /// The public interface properties only forward to the lower-case internal ones, which do
        /// the native calls.
        /// </summary>
        public string Name
        {
            get => name;
            set => name = value;
        }
	};
};//namespace SOLLAVEX.Configuration.Interop
