/*
 * Wraps one native configuration setting record, exposing its name, description, value and type as
 * properties that read and write the native object directly through P/Invoke calls into
 * tcxpscom_native. The static constructor hands the native entry points for construction, listing,
 * ID lookup, batch save and delete, refresh and reload to the shared base class as delegates, so
 * generic code there can drive this record type. Static create_by_* methods return a single match
 * or null, and get_by_* methods return every match as an array. Save and Delete go through the
 * phone system's batch updater with this object as the only entry, and Save then reloads the
 * object from the batch result.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable CS8602

namespace SOLLAVEX.Configuration.Interop
{
  internal class Wparameter : WbaseT<Wparameter>, Parameter
  {
      /// <summary>
      /// Every native entry point uses the Cdecl convention. Getters that return nint with an out
      /// sz hand back a native UTF-8 buffer or pointer array together with its length, and string
      /// parameters are marshalled as UTF-8 via LPUTF8Str.
      /// </summary>
      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern WparameterSafeHandle construct_Wparameter(ParamListHolder original_data);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern WparameterSafeHandle construct_Wparameter_by_ID(int ID);

      /// <summary>
      /// Returns a native array of object pointers and puts its element count in sz;
      /// ReleaseArray_Wparameter is the matching release, wired below as _release_ptr_array.
      /// </summary>
      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern nint get_Wparameter_all(out int sz);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern void ReleaseArray_Wparameter(nint @add);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern void destruct_Wparameter(nint obj);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern int get_Wparameter_ID(Wbase.WbaseSafeHandle obj);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern bool save_batch_Wparameter(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern bool delete_batch_Wparameter(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern bool refresh_Wparameter(Wbase.WbaseSafeHandle obj);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern bool reload_Wparameter(Wbase.WbaseSafeHandle obj, Int32 id);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern bool reload_batch_Wparameter(ParamListHolder.TParamListSafeHandle updateResult);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern Int32 get_id_from_batch_Wparameter(ParamListHolder.TParamListSafeHandle updateResult);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern bool reload_Wparameter_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern nint get_Wparameter_description(Wbase.WbaseSafeHandle obj, out int sz);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern void set_Wparameter_description(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern nint get_Wparameter_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern WparameterSafeHandle construct_Wparameter_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern nint get_Wparameter_name(Wbase.WbaseSafeHandle obj, out int sz);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern void set_Wparameter_name(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern WparameterSafeHandle construct_Wparameter_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern nint get_Wparameter_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern Int32 get_Wparameter_parametertype(Wbase.WbaseSafeHandle obj);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern void set_Wparameter_parametertype(Wbase.WbaseSafeHandle obj, Int32 data);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern WparameterSafeHandle construct_Wparameter_by_parametertype(Int32 search_for);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern nint get_Wparameter_by_parametertype(Int32 search_for, out int sz);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern nint get_Wparameter_value(Wbase.WbaseSafeHandle obj, out int sz);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern void set_Wparameter_value(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern WparameterSafeHandle construct_Wparameter_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

      [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
      private static extern nint get_Wparameter_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
      /// <summary>
      /// Runs once before the first instance is built or any static member is used, so the delegate
      /// slots the base class calls are set before any native object is built, listed or saved
      /// through this type.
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

        /// <summary>
        /// Wraps a handle the native side has already built; the ParamListHolder constructor also
        /// chains here, so InitLazyReaders runs for those instances too.
        /// </summary>
        internal Wparameter(WparameterSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Builds a native object from original_data and passes the resulting handle to the handle
        /// constructor; CreateNew passes null here.
        /// </summary>
        internal Wparameter(ParamListHolder original_data) : this(construct_Wparameter(original_data))
        {
        }
        /// <summary>
        /// Each read goes to the native object: the native getter returns a UTF-8 buffer and its
        /// byte count, which fromUTF8(sz) decodes, so no copy is cached on the managed side.
        /// </summary>
        internal String description
        {
          get
          {
              return get_Wparameter_description(Ptr, out var sz).fromUTF8(sz);
          }

          set
          {
              set_Wparameter_description(Ptr, value);
          }
        }

        /// <summary>
        /// Asks the native side for one record whose description matches data. An invalid handle
        /// means no match, so remove_active is called and null is returned instead of a wrapper
        /// around a dead handle.
        /// </summary>
        internal static Wparameter create_by_description(String data)
        {
            var safearray = construct_Wparameter_by_description(data);
            if (safearray.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return safearray.IsInvalid ? null : new Wparameter(safearray);
        }

        /// <summary>
        /// The lambda fits the out-int delegate CreateFromIntPtrArray expects: it returns the
        /// native pointer array of all matches with its length in sz, and the helper turns that
        /// array into Wparameter objects.
        /// </summary>
        internal static Wparameter[] get_by_description(String data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wparameter_by_description(data, out sz));
        }

        internal String name
        {
          get
          {
              return get_Wparameter_name(Ptr, out var sz).fromUTF8(sz);
          }

          set
          {
              set_Wparameter_name(Ptr, value);
          }
        }

        /// <summary>
        /// Same lookup pattern as create_by_description, keyed on name, and null when the native
        /// handle is invalid.
        /// </summary>
        internal static Wparameter create_by_name(String data)
        {
            var safearray = construct_Wparameter_by_name(data);
            if (safearray.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return safearray.IsInvalid ? null : new Wparameter(safearray);
        }

        internal static Wparameter[] get_by_name(String data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wparameter_by_name(data, out sz));
        }

        internal Int32 parametertype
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

        /// <summary>
        /// Matches on the raw integer type code, the same value the Type property casts to and from
        /// ParameterType.
        /// </summary>
        internal static Wparameter create_by_parametertype(Int32 data)
        {
            var safearray = construct_Wparameter_by_parametertype(data);
            if (safearray.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return safearray.IsInvalid ? null : new Wparameter(safearray);
        }

        internal static Wparameter[] get_by_parametertype(Int32 data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wparameter_by_parametertype(data, out sz));
        }

        /// <summary>
        /// Stored and returned as a UTF-8 string whatever the parametertype. Inside the setter,
        /// value is the incoming string, which is why the public Value property has to write
        /// this.value.
        /// </summary>
        internal String value
        {
          get
          {
              return get_Wparameter_value(Ptr, out var sz).fromUTF8(sz);
          }

          set
          {
              set_Wparameter_value(Ptr, value);
          }
        }

        /// <summary>
        /// Null when the native lookup by value returns an invalid handle.
        /// </summary>
        internal static Wparameter create_by_value(String data)
        {
            var safearray = construct_Wparameter_by_value(data);
            if (safearray.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return safearray.IsInvalid ? null : new Wparameter(safearray);
        }

        internal static Wparameter[] get_by_value(String data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wparameter_by_value(data, out sz));
        }

        private void InitLazyReaders()
        {
          
        }

        /// <summary>
        /// The private parameterless constructor lets the P/Invoke marshaller create this handle
        /// type for the construct_* return values; the nint overload wraps an existing pointer.
        /// </summary>
        internal class WparameterSafeHandle : TWbaseSafeHandle
        {
            private WparameterSafeHandle()
            {
            }

            private WparameterSafeHandle(nint ptr) : base(ptr)
            {}
        }
        
        internal static Wparameter CreateNew()
        {
            // pass in a NULL pointer, to create a brand new thing
            return new Wparameter((ParamListHolder) null);
        }
        /// <summary>
        /// Returns the base refresh result; _refresh is wired to refresh_Wparameter in the static
        /// constructor.
        /// </summary>
        public bool Refresh()
        {
            return refresh();
        }
        /// <summary>
        /// Saves only this object, passing it both as the owner and as the one-element update list.
        /// The using block disposes the batch result only after the reload, so its data is still
        /// valid while it is read.
        /// </summary>
        public void Save()
        {
            using (var result = PhoneSystem.WBatchUpdater.SaveBatch(this, new Wbase[] { this }))
            {
                // reload this object from the results
                result.ReloadFromBatch(this);
            }
        }
        /// <summary>
        /// The empty using block only disposes the delete result straight away; no result data is
        /// read back into this object.
        /// </summary>
        public void Delete()
        {
            using (PhoneSystem.WBatchUpdater.DeleteBatch(this, new Wbase[] { this }))
            {
            }
        }

        /// <summary>
        /// Name and Description are each a fresh native read, so the text reflects the native
        /// object at the moment of the call.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}: {Name} - {Description}";
        }
        public string Value { get => value; set => this.value = value; }
        /// <summary>
        /// The int-to-enum cast does not check that the code is a defined ParameterType member, so
        /// an unknown code from the native side comes through as its plain number.
        /// </summary>
        public ParameterType Type { get => (ParameterType)parametertype; set => parametertype = (int)value; }
        public string Description { get => description; set => description = value; }
        public string Name { get => name; set => name = value; }
    }
}
