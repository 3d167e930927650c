/*
 * Wraps one native holiday record in a managed object, and each scalar property reads or writes
 * that record through the handle Ptr on every access. The two references, Wtenant and Wgrp, sit in
 * LazyEx holders instead. They reach native code only through the saver callbacks that save()
 * passes to those holders. Static lookups call native search functions by field value: they either
 * construct one object, which is null when the handle is invalid, or turn a returned pointer array
 * into Wholiday objects through WbaseT<Wholiday>.CreateFromIntPtrArray. The static constructor
 * hands the native entry points to the generic base before first use. Save and Delete run through
 * WBatchUpdater batches, and GetOfficeHolidayFor turns each holiday's stored fields into a local
 * start and end time to find the one covering a given moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLLAVEX.Configuration;
using static SOLLAVEX.Configuration.PhoneSystem;
using static SOLLAVEX.Configuration.PhoneSystem.WBatchUpdater;

namespace SOLLAVEX.Configuration.Interop {

  /// <summary>
  /// Implements OfficeHoliday on top of WbaseT&lt;Wholiday&gt;, so the public properties near the
  /// end are thin casts over the internal int and string properties that talk to the native record.
  /// </summary>
  internal class Wholiday : WbaseT<Wholiday>, OfficeHoliday {
    #region Definitions

    #region Attributes

    #region fkidgrp
    /// <summary>
    /// Holds the Wgrp reference in a LazyEx holder. The getter fills it through _fkidgrp__initor,
    /// and save() writes it back through _fkidgrp__saver, so assigning the property does not call
    /// set_Wholiday_fkidgrp directly.
    /// </summary>
    internal LazyEx<Wgrp> _fkidgrp;
    #endregion

    #region fkidtenant
    /// <summary>
    /// Wtenant counterpart of _fkidgrp. It is read through _fkidtenant__initor and written back
    /// through _fkidtenant__saver when save() runs.
    /// </summary>
    internal LazyEx<Wtenant> _fkidtenant;
    #endregion

    #endregion

    #region PInvoke Class

    /// <summary>
    /// Typed safe handle, so the native construct_* functions can return a Wholiday handle that the
    /// constructors below accept.
    /// </summary>
    internal class WholidaySafeHandle : WbaseT<Wholiday>.TWbaseSafeHandle {
      /// <summary>
      /// The interop marshaller needs a parameterless constructor to create a SafeHandle-derived
      /// return value; it may be private, as it is here.
      /// </summary>
      private WholidaySafeHandle() : base() {}

      private WholidaySafeHandle(IntPtr ptr) : base(ptr) {}
    }

    #endregion

    #region DATA EXPORT

    #region Native export

    #region construct

    /// <summary>
    /// Builds a native record from a parameter list. CreateNew passes null here to get a fresh
    /// record.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wholiday",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WholidaySafeHandle construct_Wholiday(ParamListHolder original_data);

    /// <summary>
    /// Looks up an existing record by its numeric ID and returns it as a typed handle, invalid when
    /// nothing is found.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wholiday_by_ID",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WholidaySafeHandle construct_Wholiday_by_ID(int ID);

    #endregion

    #region destruct

    /// <summary>
    /// Returns a pointer to an array of native records and writes the element count into sz.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_all",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_all(out int sz);

    /// <summary>
    /// Releases an array returned by get_Wholiday_all or a get_Wholiday_by_* call. The static
    /// constructor hands it to the base as _release_ptr_array.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "ReleaseArray_Wholiday",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void ReleaseArray_Wholiday(IntPtr add);

    /// <summary>
    /// Takes a raw IntPtr rather than a safe handle, because it is the release call for a single
    /// native record.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "destruct_Wholiday",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void destruct_Wholiday(IntPtr obj);

    #endregion

    #region ID readonly access

    /// <summary>
    /// Reads the record's ID. It takes the base Wbase.WbaseSafeHandle, so any handle of the
    /// hierarchy can be passed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_ID",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern Int32 get_Wholiday_ID(Wbase.WbaseSafeHandle obj);

    #endregion

    #region save

    /// <summary>
    /// Adds a save of obj to the update list held by updateList. The bool result reports whether
    /// the native side accepted it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "save_batch_Wholiday",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool save_batch_Wholiday(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

    /// <summary>
    /// Same shape as save_batch_Wholiday, but it queues a delete of obj instead of a save.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "delete_batch_Wholiday",
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool delete_batch_Wholiday(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

    #endregion

    #region data_reload

    #region reload_by_data_reference

    /// <summary>
    /// Rereads obj from the native store. The public Refresh reaches it through the base method
    /// refresh().
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "refresh_Wholiday",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool refresh_Wholiday(Wbase.WbaseSafeHandle obj);

    /// <summary>
    /// Reloads obj from the stored record with the given id.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "reload_Wholiday",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool reload_Wholiday(Wbase.WbaseSafeHandle obj, int id);

    #endregion

    #region reload_using_update_result

    /// <summary>
    /// The three imports below work on the result of a batch update rather than on a single record.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "reload_batch_Wholiday",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool reload_batch_Wholiday(ParamListHolder.TParamListSafeHandle updateResult);

    /// <summary>
    /// Pulls the ID assigned to this record type out of a batch result.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_id_from_batch_Wholiday",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_id_from_batch_Wholiday(ParamListHolder.TParamListSafeHandle updateResult);

    /// <summary>
    /// Reloads one object from a batch result, as Save does through ReloadFromBatch after its batch
    /// completes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "reload_Wholiday_from_batch",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool reload_Wholiday_from_batch(Wbase.WbaseSafeHandle obj,
                                                          ParamListHolder.TParamListSafeHandle updateResult);

    #endregion

    #endregion

    #region attributes

    #region fkidgrp

    /// <summary>
    /// Returns the Wgrp reference as a typed handle, which is invalid when the reference is not
    /// set. _fkidgrp__initor checks for that case.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_fkidgrp",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern Wgrp.WgrpSafeHandle get_Wholiday_fkidgrp(Wbase.WbaseSafeHandle obj);

    /// <summary>
    /// Passing Wbase.InvalidHandleValue as data is how _fkidgrp__saver clears the reference.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wholiday_fkidgrp",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wholiday_fkidgrp(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

    /// <summary>
    /// Searches by the Wgrp ID. get_by_fkidgrp passes 0 when its argument is null.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_by_fkidgrp",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_by_fkidgrp(Int32 ID, out int sz);
    #endregion

    #region fkidtenant

    /// <summary>
    /// Wtenant counterpart of get_Wholiday_fkidgrp; the handle is invalid when no tenant is set.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_fkidtenant",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern Wtenant.WtenantSafeHandle get_Wholiday_fkidtenant(Wbase.WbaseSafeHandle obj);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wholiday_fkidtenant",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wholiday_fkidtenant(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

    /// <summary>
    /// Searches by the Wtenant ID and returns a pointer plus a count in sz, as the other
    /// get_Wholiday_by_* imports do.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_by_fkidtenant",
         CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_by_fkidtenant(Int32 ID, out int sz);
    #endregion

    #region dtday

    /// <summary>
    /// The dt*, end_dt* getters and setters below move plain ints; the calendar meaning is applied
    /// only in GetOfficeHolidayFor and the public properties.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_dtday",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_Wholiday_dtday(Wbase.WbaseSafeHandle obj);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wholiday_dtday",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wholiday_dtday(Wbase.WbaseSafeHandle obj, int data);

    /// <summary>
    /// Each construct_Wholiday_by_* import returns one matching record, invalid when none matches;
    /// each get_Wholiday_by_* import returns all matches.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wholiday_by_dtday",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WholidaySafeHandle construct_Wholiday_by_dtday(int search_for);

    /// <summary>
    /// Returns every record whose day equals search_for, as a pointer with the element count in sz.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_by_dtday",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_by_dtday(int search_for, out int sz);
    #endregion

    #region dtmonth

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_dtmonth",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_Wholiday_dtmonth(Wbase.WbaseSafeHandle obj);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wholiday_dtmonth",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wholiday_dtmonth(Wbase.WbaseSafeHandle obj, int data);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wholiday_by_dtmonth",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WholidaySafeHandle construct_Wholiday_by_dtmonth(int search_for);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_by_dtmonth",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_by_dtmonth(int search_for, out int sz);
    #endregion

    #region dtseconds

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_dtseconds",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_Wholiday_dtseconds(Wbase.WbaseSafeHandle obj);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wholiday_dtseconds",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wholiday_dtseconds(Wbase.WbaseSafeHandle obj, int data);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wholiday_by_dtseconds",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WholidaySafeHandle construct_Wholiday_by_dtseconds(int search_for);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_by_dtseconds",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_by_dtseconds(int search_for, out int sz);
    #endregion

    #region dtyear

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_dtyear",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_Wholiday_dtyear(Wbase.WbaseSafeHandle obj);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wholiday_dtyear",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wholiday_dtyear(Wbase.WbaseSafeHandle obj, int data);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wholiday_by_dtyear",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WholidaySafeHandle construct_Wholiday_by_dtyear(int search_for);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_by_dtyear",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_by_dtyear(int search_for, out int sz);
    #endregion

    #region end_dtday

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_end_dtday",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_Wholiday_end_dtday(Wbase.WbaseSafeHandle obj);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wholiday_end_dtday",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wholiday_end_dtday(Wbase.WbaseSafeHandle obj, int data);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wholiday_by_end_dtday",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WholidaySafeHandle construct_Wholiday_by_end_dtday(int search_for);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_by_end_dtday",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_by_end_dtday(int search_for, out int sz);
    #endregion

    #region end_dtmonth

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_end_dtmonth",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_Wholiday_end_dtmonth(Wbase.WbaseSafeHandle obj);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wholiday_end_dtmonth",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wholiday_end_dtmonth(Wbase.WbaseSafeHandle obj, int data);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wholiday_by_end_dtmonth",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WholidaySafeHandle construct_Wholiday_by_end_dtmonth(int search_for);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_by_end_dtmonth",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_by_end_dtmonth(int search_for, out int sz);
    #endregion

    #region end_dtseconds

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_end_dtseconds",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_Wholiday_end_dtseconds(Wbase.WbaseSafeHandle obj);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wholiday_end_dtseconds",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wholiday_end_dtseconds(Wbase.WbaseSafeHandle obj, int data);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wholiday_by_end_dtseconds",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WholidaySafeHandle construct_Wholiday_by_end_dtseconds(int search_for);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_by_end_dtseconds",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_by_end_dtseconds(int search_for, out int sz);
    #endregion

    #region end_dtyear

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_end_dtyear",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_Wholiday_end_dtyear(Wbase.WbaseSafeHandle obj);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wholiday_end_dtyear",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wholiday_end_dtyear(Wbase.WbaseSafeHandle obj, int data);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wholiday_by_end_dtyear",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WholidaySafeHandle construct_Wholiday_by_end_dtyear(int search_for);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_by_end_dtyear",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_by_end_dtyear(int search_for, out int sz);
    #endregion

    #region name

    /// <summary>
    /// Returns a pointer to the name text and its length in sz. The name getter turns them into a
    /// managed string with StringTOUTFExtention.fromUTF8.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_name",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_name(Wbase.WbaseSafeHandle obj, out int sz);

    /// <summary>
    /// LPUTF8Str makes the marshaller pass the managed string to native code as a null-terminated
    /// UTF-8 buffer for the length of the call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wholiday_name",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wholiday_name(Wbase.WbaseSafeHandle obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wholiday_by_name",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WholidaySafeHandle construct_Wholiday_by_name([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_by_name",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_by_name([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
    #endregion

    #region prompt

    /// <summary>
    /// Same pointer-and-length shape as get_Wholiday_name, but for the prompt text.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_prompt",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_prompt(Wbase.WbaseSafeHandle obj, out int sz);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "set_Wholiday_prompt",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wholiday_prompt(Wbase.WbaseSafeHandle obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "construct_Wholiday_by_prompt",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WholidaySafeHandle construct_Wholiday_by_prompt([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);

    [System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint = "get_Wholiday_by_prompt",
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IntPtr get_Wholiday_by_prompt([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
    #endregion

    #endregion
    #endregion

    /// <summary>
    /// Runs before the first use of Wholiday. Because WbaseT&lt;Wholiday&gt; is a closed generic
    /// type, these static delegate fields belong to Wholiday alone and do not clash with other
    /// WbaseT&lt;T&gt; types.
    /// </summary>
    static Wholiday() {
        _construct = construct_Wholiday;
        _construct_by_ID = construct_Wholiday_by_ID;
        _get_all = get_Wholiday_all;
        _release_ptr_array = ReleaseArray_Wholiday;
        _destruct = destruct_Wholiday;
        _get_ID = get_Wholiday_ID;
        _save_batch = save_batch_Wholiday;
        _delete_batch = delete_batch_Wholiday;
        _refresh = refresh_Wholiday;
        _reload = reload_Wholiday;
        _get_id_from_batch = get_id_from_batch_Wholiday;
        _reload_from_batch = reload_Wholiday_from_batch;
        _reload_batch = reload_batch_Wholiday;
    }

    /// <summary>
    /// Both instance constructors call InitLazyReaders after the base has been set up.
    /// </summary>
    public Wholiday() {
      InitLazyReaders();
    }

    /// <summary>
    /// Wraps a handle already obtained from native code, as the create_by_* and lookup paths do.
    /// </summary>
    internal Wholiday(WholidaySafeHandle nativeObjPtr): base(nativeObjPtr) {
      InitLazyReaders();
    }

    /// <summary>
    /// Chains through construct_Wholiday, so a ParamListHolder argument, including null, always
    /// produces a new native record first.
    /// </summary>
    internal Wholiday(ParamListHolder original_data): this(construct_Wholiday(original_data)) { }

    #region fkidgrp
    /// <summary>
    /// The setter only updates the LazyEx holder. The getter loads the Wgrp reference from native
    /// code through _fkidgrp__initor when the holder needs it.
    /// </summary>
    internal Wgrp fkidgrp {
      set { _fkidgrp.Value = value; }
      get { return _fkidgrp.getValue(_fkidgrp__initor); }
    }

    /// <summary>
    /// Returns all holidays that point at the given Wgrp. A null argument searches with ID 0.
    /// </summary>
    internal static Wholiday[] get_by_fkidgrp(Wgrp data) {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) => {
          // CreateFromIntPtrArray supplies the out count through this lambda, so the native call
          // runs inside the base helper rather than here.
          return Wholiday.get_Wholiday_by_fkidgrp(
              data != null ? data.ID : 0,
              out sz);
        });
    }
    #endregion

    #region fkidtenant
    /// <summary>
    /// Same lazy pattern as fkidgrp: assigning a Wtenant does not write to native code until save()
    /// runs _fkidtenant__saver.
    /// </summary>
    internal Wtenant fkidtenant {
      set { _fkidtenant.Value = value; }
      get { return _fkidtenant.getValue(_fkidtenant__initor); }
    }

    /// <summary>
    /// Returns all holidays owned by the given Wtenant. A null argument searches with ID 0.
    /// </summary>
    internal static Wholiday[] get_by_fkidtenant(Wtenant data) {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) => {
          return Wholiday.get_Wholiday_by_fkidtenant(
              data != null ? data.ID : 0,
              out sz);
        });
    }
    #endregion

    #region dtday
    /// <summary>
    ///  dtday read/write access
    /// </summary>
    internal int dtday {
      // Setter and getter go straight to the native record on every access, with no caching. This
      // property is the day-of-month of the start date in GetOfficeHolidayFor.
      set { Wholiday.set_Wholiday_dtday(Ptr, value); }
      get { return Wholiday.get_Wholiday_dtday(Ptr); }
    }

    /// <summary>
    ///  Create object using its dtday value
    /// </summary>
    internal static Wholiday create_by_dtday(int data) {
      // Native lookup of one record whose day matches data. An invalid handle means no match.
      var _____tmp_val = Wholiday.construct_Wholiday_by_dtday(data);

      // delete from garbage dialer if construct fail
      if (_____tmp_val.IsInvalid) {
        Wbase.WbaseSafeHandle.remove_active();
      }

      // A failed lookup returns null rather than a Wholiday around an invalid handle, so callers
      // must test for null. Each create_by_* below follows the same shape.
      return _____tmp_val.IsInvalid ? null : new Wholiday(_____tmp_val);
    }

    /// <summary>
    ///  Get objects using its dtday value
    /// </summary>
    internal static Wholiday[] get_by_dtday(int data) {
      // Returns an array of matches, empty or not, built by CreateFromIntPtrArray from the native
      // pointer and count.
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) => {
          return Wholiday.get_Wholiday_by_dtday(
              data,
              out sz);
        });
    }
    #endregion

    #region dtmonth
    /// <summary>
    ///  dtmonth read/write access
    /// </summary>
    internal int dtmonth {
      // Month of the start date. GetOfficeHolidayFor passes it to the DateTime constructor, so
      // values outside 1 to 12 make that holiday be skipped.
      set { Wholiday.set_Wholiday_dtmonth(Ptr, value); }
      get { return Wholiday.get_Wholiday_dtmonth(Ptr); }
    }

    /// <summary>
    ///  Create object using its dtmonth value
    /// </summary>
    internal static Wholiday create_by_dtmonth(int data) {
      var _____tmp_val = Wholiday.construct_Wholiday_by_dtmonth(data);

      // delete from garbage dialer if construct fail
      if (_____tmp_val.IsInvalid) {
        Wbase.WbaseSafeHandle.remove_active();
      }

      return _____tmp_val.IsInvalid ? null : new Wholiday(_____tmp_val);
    }

    /// <summary>
    ///  Get objects using its dtmonth value
    /// </summary>
    internal static Wholiday[] get_by_dtmonth(int data) {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) => {
          return Wholiday.get_Wholiday_by_dtmonth(
              data,
              out sz);
        });
    }
    #endregion

    #region dtseconds
    /// <summary>
    ///  dtseconds read/write access
    /// </summary>
    internal int dtseconds {
      // Start time of day, stored as whole seconds since midnight. TimeOfStartDate converts it to
      // and from a TimeSpan.
      set { Wholiday.set_Wholiday_dtseconds(Ptr, value); }
      get { return Wholiday.get_Wholiday_dtseconds(Ptr); }
    }

    /// <summary>
    ///  Create object using its dtseconds value
    /// </summary>
    internal static Wholiday create_by_dtseconds(int data) {
      var _____tmp_val = Wholiday.construct_Wholiday_by_dtseconds(data);

      // delete from garbage dialer if construct fail
      if (_____tmp_val.IsInvalid) {
        Wbase.WbaseSafeHandle.remove_active();
      }

      return _____tmp_val.IsInvalid ? null : new Wholiday(_____tmp_val);
    }

    /// <summary>
    ///  Get objects using its dtseconds value
    /// </summary>
    internal static Wholiday[] get_by_dtseconds(int data) {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) => {
          return Wholiday.get_Wholiday_by_dtseconds(
              data,
              out sz);
        });
    }
    #endregion

    #region dtyear
    /// <summary>
    ///  dtyear read/write access
    /// </summary>
    internal int dtyear {
      // Start year. The value 0 marks a holiday that repeats every year, as IsRecurrent and
      // GetOfficeHolidayFor both read it.
      set { Wholiday.set_Wholiday_dtyear(Ptr, value); }
      get { return Wholiday.get_Wholiday_dtyear(Ptr); }
    }

    /// <summary>
    ///  Create object using its dtyear value
    /// </summary>
    internal static Wholiday create_by_dtyear(int data) {
      var _____tmp_val = Wholiday.construct_Wholiday_by_dtyear(data);

      // delete from garbage dialer if construct fail
      if (_____tmp_val.IsInvalid) {
        Wbase.WbaseSafeHandle.remove_active();
      }

      return _____tmp_val.IsInvalid ? null : new Wholiday(_____tmp_val);
    }

    /// <summary>
    ///  Get objects using its dtyear value
    /// </summary>
    internal static Wholiday[] get_by_dtyear(int data) {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) => {
          return Wholiday.get_Wholiday_by_dtyear(
              data,
              out sz);
        });
    }
    #endregion

    #region end_dtday
    /// <summary>
    ///  end_dtday read/write access
    /// </summary>
    internal int end_dtday {
      set { Wholiday.set_Wholiday_end_dtday(Ptr, value); }
      get { return Wholiday.get_Wholiday_end_dtday(Ptr); }
    }

    /// <summary>
    ///  Create object using its end_dtday value
    /// </summary>
    internal static Wholiday create_by_end_dtday(int data) {
      var _____tmp_val = Wholiday.construct_Wholiday_by_end_dtday(data);

      // delete from garbage dialer if construct fail
      if (_____tmp_val.IsInvalid) {
        Wbase.WbaseSafeHandle.remove_active();
      }

      return _____tmp_val.IsInvalid ? null : new Wholiday(_____tmp_val);
    }

    /// <summary>
    ///  Get objects using its end_dtday value
    /// </summary>
    internal static Wholiday[] get_by_end_dtday(int data) {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) => {
          return Wholiday.get_Wholiday_by_end_dtday(
              data,
              out sz);
        });
    }
    #endregion

    #region end_dtmonth
    /// <summary>
    ///  end_dtmonth read/write access
    /// </summary>
    internal int end_dtmonth {
      set { Wholiday.set_Wholiday_end_dtmonth(Ptr, value); }
      get { return Wholiday.get_Wholiday_end_dtmonth(Ptr); }
    }

    /// <summary>
    ///  Create object using its end_dtmonth value
    /// </summary>
    internal static Wholiday create_by_end_dtmonth(int data) {
      var _____tmp_val = Wholiday.construct_Wholiday_by_end_dtmonth(data);

      // delete from garbage dialer if construct fail
      if (_____tmp_val.IsInvalid) {
        Wbase.WbaseSafeHandle.remove_active();
      }

      return _____tmp_val.IsInvalid ? null : new Wholiday(_____tmp_val);
    }

    /// <summary>
    ///  Get objects using its end_dtmonth value
    /// </summary>
    internal static Wholiday[] get_by_end_dtmonth(int data) {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) => {
          return Wholiday.get_Wholiday_by_end_dtmonth(
              data,
              out sz);
        });
    }
    #endregion

    #region end_dtseconds
    /// <summary>
    ///  end_dtseconds read/write access
    /// </summary>
    internal int end_dtseconds {
      // End time in seconds. GetOfficeHolidayFor caps it at 86399, so a stored 86400 still means
      // 23:59:59 on the end day.
      set { Wholiday.set_Wholiday_end_dtseconds(Ptr, value); }
      get { return Wholiday.get_Wholiday_end_dtseconds(Ptr); }
    }

    /// <summary>
    ///  Create object using its end_dtseconds value
    /// </summary>
    internal static Wholiday create_by_end_dtseconds(int data) {
      var _____tmp_val = Wholiday.construct_Wholiday_by_end_dtseconds(data);

      // delete from garbage dialer if construct fail
      if (_____tmp_val.IsInvalid) {
        Wbase.WbaseSafeHandle.remove_active();
      }

      return _____tmp_val.IsInvalid ? null : new Wholiday(_____tmp_val);
    }

    /// <summary>
    ///  Get objects using its end_dtseconds value
    /// </summary>
    internal static Wholiday[] get_by_end_dtseconds(int data) {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) => {
          return Wholiday.get_Wholiday_by_end_dtseconds(
              data,
              out sz);
        });
    }
    #endregion

    #region end_dtyear
    /// <summary>
    ///  end_dtyear read/write access
    /// </summary>
    internal int end_dtyear {
      // End year. When the start year is 0, GetOfficeHolidayFor ignores this value and uses the
      // year of the time being checked.
      set { Wholiday.set_Wholiday_end_dtyear(Ptr, value); }
      get { return Wholiday.get_Wholiday_end_dtyear(Ptr); }
    }

    /// <summary>
    ///  Create object using its end_dtyear value
    /// </summary>
    internal static Wholiday create_by_end_dtyear(int data) {
      var _____tmp_val = Wholiday.construct_Wholiday_by_end_dtyear(data);

      // delete from garbage dialer if construct fail
      if (_____tmp_val.IsInvalid) {
        Wbase.WbaseSafeHandle.remove_active();
      }

      return _____tmp_val.IsInvalid ? null : new Wholiday(_____tmp_val);
    }

    /// <summary>
    ///  Get objects using its end_dtyear value
    /// </summary>
    internal static Wholiday[] get_by_end_dtyear(int data) {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) => {
          return Wholiday.get_Wholiday_by_end_dtyear(
              data,
              out sz);
        });
    }
    #endregion

    #region name
    /// <summary>
    ///  name read/write access
    /// </summary>
    internal string name {
      // A null value is passed to native code as a null string pointer by the marshaller.
      set { Wholiday.set_Wholiday_name(Ptr, value); }
      // The out variable sz is declared inline and carries the byte length returned with the
      // pointer into fromUTF8.
      get { return StringTOUTFExtention.fromUTF8(Wholiday.get_Wholiday_name(Ptr, out int sz), sz); }
    }

    /// <summary>
    ///  Create object using its name value
    /// </summary>
    internal static Wholiday create_by_name(string data) {
      // Looks up one record by exact name through native code and returns null when nothing
      // matches, like the other create_by_* methods.
      var _____tmp_val = Wholiday.construct_Wholiday_by_name(data);

      // delete from garbage dialer if construct fail
      if (_____tmp_val.IsInvalid) {
        Wbase.WbaseSafeHandle.remove_active();
      }

      return _____tmp_val.IsInvalid ? null : new Wholiday(_____tmp_val);
    }

    /// <summary>
    ///  Get objects using its name value
    /// </summary>
    internal static Wholiday[] get_by_name(string data) {
      // Returns all records whose name matches data, built from the native pointer array.
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) => {
          return Wholiday.get_Wholiday_by_name(
              data,
              out sz);
        });
    }
    #endregion

    #region prompt
    /// <summary>
    ///  prompt read/write access
    /// </summary>
    internal string prompt {
      set { Wholiday.set_Wholiday_prompt(Ptr, value); }
      get { return StringTOUTFExtention.fromUTF8(Wholiday.get_Wholiday_prompt(Ptr, out int sz), sz); }
    }

    /// <summary>
    ///  Create object using its prompt value
    /// </summary>
    internal static Wholiday create_by_prompt(string data) {
      var _____tmp_val = Wholiday.construct_Wholiday_by_prompt(data);

      // delete from garbage dialer if construct fail
      if (_____tmp_val.IsInvalid) {
        Wbase.WbaseSafeHandle.remove_active();
      }

      return _____tmp_val.IsInvalid ? null : new Wholiday(_____tmp_val);
    }

    /// <summary>
    ///  Get objects using its prompt value
    /// </summary>
    internal static Wholiday[] get_by_prompt(string data) {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) => {
          return Wholiday.get_Wholiday_by_prompt(
              data,
              out sz);
        });
    }
    #endregion

    #endregion

    /// <summary>
    /// Loader handed to _fkidgrp.getValue. It wraps the native handle in a new Wgrp, or returns
    /// null when the reference is unset.
    /// </summary>
    private Wgrp _fkidgrp__initor() {
      var _____tmp_val = Wholiday.get_Wholiday_fkidgrp(Ptr);

      // delete from garbage dialer if object is not initialized, like for optional reference if it is not set
      if (_____tmp_val.IsInvalid) {
        Wbase.WbaseSafeHandle.remove_active();
      }

      // A new Wgrp wrapper is created for each load, so callers should not expect the same
      // instance back from separate loads.
      return _____tmp_val.IsInvalid ? null : new Wgrp(_____tmp_val);
    }

    /// <summary>
    /// Writer handed to _fkidgrp.SaveNoReset from save().
    /// </summary>
    private void _fkidgrp__saver(Wgrp value) {
      // A null reference is sent as Wbase.InvalidHandleValue, which set_Wholiday_fkidgrp takes as
      // clearing the link.
      Wholiday.set_Wholiday_fkidgrp(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
    }
    /// <summary>
    /// Wtenant loader for _fkidtenant. It returns null when the native reference is unset.
    /// </summary>
    private Wtenant _fkidtenant__initor() {
      var _____tmp_val = Wholiday.get_Wholiday_fkidtenant(Ptr);

      // delete from garbage dialer if object is not initialized, like for optional reference if it is not set
      if (_____tmp_val.IsInvalid) {
        Wbase.WbaseSafeHandle.remove_active();
      }

      return _____tmp_val.IsInvalid ? null : new Wtenant(_____tmp_val);
    }

    /// <summary>
    /// Writes the Wtenant reference back to native code, sending Wbase.InvalidHandleValue for null.
    /// </summary>
    private void _fkidtenant__saver(Wtenant value) {
      Wholiday.set_Wholiday_fkidtenant(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
    }
    #region data load/save

    private void InitLazyReaders() {
    }

    /// <summary>
    /// Pushes pending reference changes into the native record. Scalar fields need no step here,
    /// because their setters already write directly.
    /// </summary>
    internal override void save() {
      // Keeps the flag's prior value so the finally block can restore it, whether the saves
      // succeed or throw.
      bool _____current_thread_clear = update_recursion_protect;
      try {
        // A nested call made while the flag is set does nothing, which stops loops when saving one
        // object leads back to another that is already being saved.
        if (!update_recursion_protect) {
          update_recursion_protect = true;

          // Tenant is written before group. A change to this order changes the sequence of native
          // set calls.
          _fkidtenant.SaveNoReset(_fkidtenant__saver);
          _fkidgrp.SaveNoReset(_fkidgrp__saver);
        }
      } finally {
        // Restoring rather than clearing means an outer save that set the flag still sees it set
        // after this call returns.
        update_recursion_protect = _____current_thread_clear;
      }
    }

    /// <summary>
    /// Uses the same guard pattern as save(), with reset_recursion_protect. It forwards disposeAll
    /// to both holders.
    /// </summary>
    internal override void reset(bool disposeAll = false) {
      bool _____current_thread_clear = reset_recursion_protect;
      try {
        if (!reset_recursion_protect) {
          reset_recursion_protect = true;

          // Tenant is reset before group, mirroring the order used in save().
          _fkidtenant.Reset(disposeAll);
          _fkidgrp.Reset(disposeAll);
        }
      } finally {
        reset_recursion_protect = _____current_thread_clear;
      }
    }
    #endregion

    #region business logic
    /// <summary>
    /// Returns the first holiday, in enumeration order, whose range holds grouplocaltime, or null
    /// when none does. Items that are not Wholiday are skipped by OfType.
    /// </summary>
    internal static OfficeHoliday GetOfficeHolidayFor(DateTime grouplocaltime, IEnumerable<OfficeHoliday> OfficeHolidays) {
      // Each property read inside the loop is a separate native call.
      foreach (Wholiday h in OfficeHolidays.OfType<Wholiday>().Where(x => x != null)) {
        // Start and end years are copied into locals so the recurrent case can replace them
        // without touching the record.
        var s_Y = h.dtyear;
        var e_Y = h.end_dtyear;
        // Recurrent holiday: with dtyear 0, both years become the year of grouplocaltime, and any
        // end_dtyear is ignored. For example, month 3 day 10 to month 3 day 12 is checked against
        // the current year of the time given.
        if (h.dtyear == 0) {
          s_Y = grouplocaltime.Year;
          e_Y = grouplocaltime.Year;
        }
        // An end year before the start year is raised to it. For example, start year Y with
        // end_dtyear 0 gives the range Y to Y.
        if (e_Y < s_Y) e_Y = s_Y;
        // TimeSpan.FromSeconds splits seconds into parts. For example, 30600 seconds gives Hours
        // 8, Minutes 30, Seconds 0.
        TimeSpan s_t = TimeSpan.FromSeconds(h.dtseconds);
        // Caps the end time at 86399 seconds, so an end of 86400 becomes 23:59:59 instead of
        // rolling Hours over to 0.
        TimeSpan e_t = TimeSpan.FromSeconds(h.end_dtseconds < 86400 ? h.end_dtseconds : (86399));
        try {
          // The DateTime constructor throws ArgumentOutOfRangeException for a month outside 1 to
          // 12 or a day beyond that month, for example day 30 in month 2. The catch below handles
          // that case.
          DateTime s_dt = new DateTime(s_Y, h.dtmonth, h.dtday, s_t.Hours, s_t.Minutes, s_t.Seconds, DateTimeKind.Local);
          // The end is built the same way from the end_dt* fields and the adjusted end year.
          DateTime e_dt = new DateTime(e_Y, h.end_dtmonth, h.end_dtday, e_t.Hours, e_t.Minutes, e_t.Seconds, DateTimeKind.Local);
          // A recurrent holiday whose end falls before its start spans the turn of the year.
          if (h.dtyear == 0 && e_dt < s_dt) {
            if (grouplocaltime < e_dt) s_dt = s_dt.AddYears(-1);
            else e_dt = e_dt.AddYears(1);
          }
          // The start is inclusive and the end exclusive. DateTime comparison uses ticks only, so
          // the Local kind does not affect the test.
          if (grouplocaltime >= s_dt && grouplocaltime < e_dt)
            return h;
        } catch {
          // The broken holiday is logged through ToString and the loop moves on, so one bad record
          // does not hide later matches.
          Logger.Error($"Malformed holiday definition is ignored: {h}");
        }
      }
      // Reached when the sequence is empty or no range holds grouplocaltime.
      return null;
    }
    #endregion

    #region public API

    /// <summary>
    /// Creates a new native record and sets its owner and name, without saving it; the caller must
    /// call Save.
    /// </summary>
    internal static Wholiday CreateNew(Wtenant owner, string name) {
      // The cast picks the ParamListHolder constructor, because a bare null would be ambiguous
      // with the WholidaySafeHandle overload. fkidtenant goes into the lazy holder, and name is
      // written to native code at once.
      return new Wholiday((ParamListHolder)null) {
        fkidtenant = owner,
        name = name,
      };
    }

    /// <summary>
    /// Example output: a recurrent holiday shows its years as 0000, and the times appear in
    /// TimeSpan form such as 08:30:00.
    /// </summary>
    public override string ToString() {
      return $"{base.ToString()}:{Year:0000}-{Month:00}-{Day:00} {TimeOfStartDate} - {YearEnd:0000}-{MonthEnd:00}-{DayEnd:00} {TimeOfEndDate} - {Name}";
    }

    /// <summary>
    ///  Reload object from database
    /// </summary>
    /// <returns>Returns true if everything is OK</returns>
    public bool Refresh() {
      // Returns the base refresh() result, which is backed by refresh_Wholiday through the
      // delegate set in the static constructor.
      return refresh();
    }
    
    /// <summary>
    ///  Save object to database. If validation check fail then throw Exception
    /// </summary>
    public void Save() {
      // The batch is created for this object, and this object is then reloaded from its result, so
      // an ID or other value assigned during the save is visible afterwards.
      using (var R = WBatchUpdater.SaveBatch<Wholiday>(this, this)) {
        // Runs inside the using block, so the reload happens before the batch result is disposed.
        R.ReloadFromBatch(this);
      }
    }

    /// <summary>
    ///  Delete object from database. If validation check fail then throw Exception
    /// </summary>
    public void Delete() {
      // The empty using body exists only to dispose the batch result that DeleteBatch returns.
      using (WBatchUpdater.DeleteBatch<Wholiday>(this, this)) { }
    }

    /// <summary>
    /// DateTime.DaysInMonth throws ArgumentOutOfRangeException for a month outside 1 to 12 or a
    /// year of 0. For example, a leap year with month 2 gives 29.
    /// </summary>
    public static byte GetDaysInMonth(ushort year, byte month) => (byte)DateTime.DaysInMonth(year, month);

    /// <summary>
    /// Public alias for the internal prompt property, with no extra checks.
    /// </summary>
    public string HolidayPrompt {
      get { return prompt; }
      set { prompt = value; }
    }

    public string Name {
      get { return name; }
      set { name = value; }
    }

    /// <summary>
    /// The getter narrows the stored int to byte without a check, so a stored value above 255
    /// wraps. The setter widens byte to int.
    /// </summary>
    public byte Day {
      get { return (byte)dtday; }
      set { dtday = value; }
    }
    public byte Month {
      get { return (byte)dtmonth; }
      set { dtmonth = value; }
    }
    /// <summary>
    /// A recurrent holiday returns 0 here.
    /// </summary>
    public ushort Year {
      get { return (ushort)dtyear; }
      set { dtyear = value; }
    }

    /// <summary>
    /// The getter checks only the start year.
    /// </summary>
    public bool IsRecurrent {
      get { return dtyear == 0; }
      // Setting true zeroes both years. Setting false leaves the years as they are, so the caller
      // must assign Year and YearEnd afterwards.
      set {
        if (value) {
          dtyear = 0;
          end_dtyear = 0;
        }
      }
    }

    /// <summary>
    /// End-date counterparts of Day, Month and Year, with the same unchecked narrowing on read.
    /// </summary>
    public byte DayEnd {
      get { return (byte)end_dtday; }
      set { end_dtday = value; }
    }
    public byte MonthEnd {
      get { return (byte)end_dtmonth; }
      set { end_dtmonth = value; }
    }
    public ushort YearEnd {
      get { return (ushort)end_dtyear; }
      set { end_dtyear = value; }
    }

    /// <summary>
    /// The getter builds the TimeSpan from stored seconds, so a stored 86400 reads back as one full
    /// day.
    /// </summary>
    public TimeSpan TimeOfStartDate {
      get { return TimeSpan.FromSeconds(dtseconds); }
      set {
        // Accepts any span from zero up to and including exactly one day; a negative span or one
        // longer than a day throws.
        if (value < TimeSpan.Zero || value > TimeSpan.FromDays(1)) throw new ArgumentOutOfRangeException();
        // The cast drops fractions of a second. For example, 90.9 seconds is stored as 90.
        dtseconds = (int)value.TotalSeconds;
      }
    }
    /// <summary>
    /// Same range rule as TimeOfStartDate, applied to end_dtseconds.
    /// </summary>
    public TimeSpan TimeOfEndDate {
      get { return TimeSpan.FromSeconds(end_dtseconds); }
      set {
        if (value < TimeSpan.Zero || value > TimeSpan.FromDays(1)) throw new ArgumentOutOfRangeException();
        end_dtseconds = (int)value.TotalSeconds;
      }
    }
    /// <summary>
    /// Returns the lazily loaded Wgrp reference, or null when the record has none.
    /// </summary>
    public Group GetOwner() => fkidgrp;
    #endregion
    #endregion
  }
}
