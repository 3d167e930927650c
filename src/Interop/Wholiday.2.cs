/*
 * Wraps native holiday records for managed code. P/Invoke declarations reach a native library, and
 * the static constructor hands the generic entry points to the WbaseT<Wholiday> base. Typed
 * properties read and write each scalar field straight through the object's handle. Group and
 * tenant links sit in LazyEx holders: they are loaded on first read and written back only when
 * save() runs. Static create_by_ and get_by_ methods look records up by one field value.
 * GetOfficeHolidayFor turns the stored day, month, year and seconds fields into local start and
 * end times, and returns the first holiday that contains a given moment.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration.Interop
{
  internal class Wholiday
  : WbaseT<Wholiday>
  , OfficeHoliday
  {
    /// <summary>
    /// Typed safe handle returned by the native constructors, so a Wholiday can only be built from
    /// a handle of this kind.
    /// </summary>
    internal class WholidaySafeHandle : WbaseT<Wholiday>.TWbaseSafeHandle
    {
      /// <summary>
      /// The P/Invoke marshaller needs a parameterless constructor to create the handle instance
      /// when a native call returns this type.
      /// </summary>
      private WholidaySafeHandle() { }
      /// <summary>
      /// Wraps an existing native pointer, passing it to the base handle type.
      /// </summary>
      protected WholidaySafeHandle(IntPtr ptr): base(ptr) { }
    }
  /*static methods*/
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern WholidaySafeHandle construct_Wholiday(
      ParamListHolder original_data); 
    /// <summary>
    /// Returns an invalid handle when the native side finds no record; callers check IsInvalid
    /// rather than null.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern WholidaySafeHandle construct_Wholiday_by_ID(
      int ID); 
    /// <summary>
    /// Returns a pointer to an array of native object pointers, with its length in sz; it is
    /// consumed through the base class's pointer-array helper.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_all(
      out int sz); 
    /// <summary>
    /// Frees an array obtained from one of the get_ calls; it is registered in the static
    /// constructor as the base's release routine.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void ReleaseArray_Wholiday(
      IntPtr add); 
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void destruct_Wholiday(
      IntPtr obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern int get_Wholiday_ID(
      Wbase.WbaseSafeHandle  obj);
    /// <summary>
    /// Batch calls take the target object and a second handle holding the list to update; the bool
    /// reports success.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern bool save_batch_Wholiday(
      Wbase.WbaseSafeHandle  obj , Wbase.WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern bool delete_batch_Wholiday(
      Wbase.WbaseSafeHandle  obj , Wbase.WbaseSafeHandle updateList); 
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern bool refresh_Wholiday(
      Wbase.WbaseSafeHandle  obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern bool reload_Wholiday(
      Wbase.WbaseSafeHandle obj , int id);
    /// <summary>
    /// The batch-result functions read from a parameter-list handle produced by a batch operation
    /// rather than from an object handle.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern bool reload_batch_Wholiday(
      ParamListHolder.TParamListSafeHandle  updateResult); 
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern int get_id_from_batch_Wholiday(
      ParamListHolder.TParamListSafeHandle  updateResult); 
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern bool reload_Wholiday_from_batch(
      Wbase.WbaseSafeHandle  obj, 
      ParamListHolder.TParamListSafeHandle  updateResult);


    /****Start external methods*fkidgrp****/

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern Wgrp.WgrpSafeHandle get_Wholiday_fkidgrp(Wbase.WbaseSafeHandle obj);
    /// <summary>
    /// Passing the invalid handle value as data is how the managed saver clears the link.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void set_Wholiday_fkidgrp(   Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

    /// <summary>
    /// Looks up holidays by the numeric ID of a related group, returning a pointer array and count
    /// like get_Wholiday_all.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_by_fkidgrp(int ID, out int sz);
    /****End external methods*fkidgrp****/

    /****Start external methods***fkidtenant*/

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern Wtenant.WtenantSafeHandle get_Wholiday_fkidtenant(Wbase.WbaseSafeHandle obj);
    /// <summary>
    /// Same contract as the group setter: the invalid handle value clears the tenant link.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void set_Wholiday_fkidtenant(   Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_by_fkidtenant(int ID, out int sz);
    /****End external methods***fkidtenant*/

    /****Start external methods***dtday*/

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern int get_Wholiday_dtday (Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void set_Wholiday_dtday(Wbase.WbaseSafeHandle obj, int data);
    /// <summary>
    /// Each construct_by_ function builds one object matching the value, while the matching get_by_
    /// function returns every match as a pointer array.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern WholidaySafeHandle construct_Wholiday_by_dtday(     int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_by_dtday(      int search_for, out int sz);
    /****End external methods***dtday*/

    /****Start external methods***dtmonth*/

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern int get_Wholiday_dtmonth (Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void set_Wholiday_dtmonth(Wbase.WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern WholidaySafeHandle construct_Wholiday_by_dtmonth(     int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_by_dtmonth(      int search_for, out int sz);
    /****End external methods***dtmonth*/

    /****Start external methods***dtseconds*/

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern int get_Wholiday_dtseconds (Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void set_Wholiday_dtseconds(Wbase.WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern WholidaySafeHandle construct_Wholiday_by_dtseconds(     int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_by_dtseconds(      int search_for, out int sz);
    /****End external methods***dtseconds*/

    /****Start external methods***dtyear*/

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern int get_Wholiday_dtyear (Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void set_Wholiday_dtyear(Wbase.WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern WholidaySafeHandle construct_Wholiday_by_dtyear(     int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_by_dtyear(      int search_for, out int sz);
    /****End external methods***dtyear*/

    /****Start external methods***end_dtday*/

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern int get_Wholiday_end_dtday (Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void set_Wholiday_end_dtday(Wbase.WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern WholidaySafeHandle construct_Wholiday_by_end_dtday(     int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_by_end_dtday(      int search_for, out int sz);
    /****End external methods***end_dtday*/

    /****Start external methods***end_dtmonth*/

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern int get_Wholiday_end_dtmonth (Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void set_Wholiday_end_dtmonth(Wbase.WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern WholidaySafeHandle construct_Wholiday_by_end_dtmonth(     int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_by_end_dtmonth(      int search_for, out int sz);
    /****End external methods***end_dtmonth*/

    /****Start external methods***end_dtseconds*/

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern int get_Wholiday_end_dtseconds (Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void set_Wholiday_end_dtseconds(Wbase.WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern WholidaySafeHandle construct_Wholiday_by_end_dtseconds(     int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_by_end_dtseconds(      int search_for, out int sz);
    /****End external methods***end_dtseconds*/

    /****Start external methods***end_dtyear*/

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern int get_Wholiday_end_dtyear (Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void set_Wholiday_end_dtyear(Wbase.WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern WholidaySafeHandle construct_Wholiday_by_end_dtyear(     int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_by_end_dtyear(      int search_for, out int sz);
    /****End external methods***end_dtyear*/

    /****Start external methods***name*/

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_name (Wbase.WbaseSafeHandle obj, out int sz);
    /// <summary>
    /// Strings cross the boundary as UTF-8 in both directions; the getters return a pointer plus
    /// byte length instead of a marshalled string.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void set_Wholiday_name(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern WholidaySafeHandle construct_Wholiday_by_name([MarshalAs(UnmanagedType.LPUTF8Str)]               string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_by_name([MarshalAs(UnmanagedType.LPUTF8Str)]                      string search_for, out int sz);
    /****End external methods***name*/

    /****Start external methods***prompt*/

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_prompt (Wbase.WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern void set_Wholiday_prompt(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern WholidaySafeHandle construct_Wholiday_by_prompt([MarshalAs(UnmanagedType.LPUTF8Str)]               string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr get_Wholiday_by_prompt([MarshalAs(UnmanagedType.LPUTF8Str)]                      string search_for, out int sz);
    /****End external methods***prompt*/


    static Wholiday()
    {
      // Each assignment stores a native entry point in a delegate field used by the generic base.
      // Because this is the static constructor, every field is set before any Wholiday instance is
      // created or any static member of Wholiday is used.
      _construct                 = construct_Wholiday;
      _construct_by_ID           = construct_Wholiday_by_ID;
      _get_all                   = get_Wholiday_all;
      _release_ptr_array         = ReleaseArray_Wholiday; 
      _destruct                  = destruct_Wholiday;
      _get_ID                    = get_Wholiday_ID;
      _save_batch                = save_batch_Wholiday;
      _delete_batch              = delete_batch_Wholiday;
      _refresh                   = refresh_Wholiday;
      _reload                    = reload_Wholiday;
      _get_id_from_batch         =  get_id_from_batch_Wholiday;
      _reload_from_batch         = reload_Wholiday_from_batch;
      _reload_batch              = reload_batch_Wholiday;
    }
  /*end of static methods*/

    public Wholiday()
    {
      InitLazyReaders();
    }

    /// <summary>
    /// The typed handle is cast to the base handle type, which the base constructor stores as Ptr
    /// for all later native calls.
    /// </summary>
    internal Wholiday(WholidaySafeHandle nativeObjPtr) : base((Wbase.WbaseSafeHandle)nativeObjPtr)
    {
      InitLazyReaders();
    }

    /// <summary>
    /// Builds the native object first and then chains to the handle constructor; a null
    /// ParamListHolder is passed through unchanged, as CreateNew does.
    /// </summary>
    internal Wholiday(ParamListHolder original_data) : this(construct_Wholiday(original_data))
    {
    }

  /*Start of LazyRelations*/
     internal LazyEx<Wgrp> _fkidgrp;
     /// <summary>
     /// The two relation holders cache the linked objects, so repeated reads do not call the native
     /// getter again until the holder is reset.
     /// </summary>
     internal LazyEx<Wtenant> _fkidtenant;
  /*end of LazyRelations*/     
        
      //Do not change it this code was genetated by automat!!!
      private void InitLazyReaders()
      {

      }
  //end of managed properties


  /****Start extended methods****fkidgrp*/
      private Wgrp _fkidgrp__initor()
      {
    // Loader handed to the lazy holder: it is called only when the relation is read and the holder
    // has no value yet.
    Wgrp.WgrpSafeHandle obj = get_Wholiday_fkidgrp(this.Ptr);
    // On an invalid handle, remove_active is called before null is returned, so a missing group
    // reads as null instead of an object wrapping a dead handle.
    if(obj.IsInvalid)Wbase.WbaseSafeHandle.remove_active();
    if(obj.IsInvalid) return null;
        else return new Wgrp(obj);
      }

      private void _fkidgrp__saver(Wgrp value)
      {
      // A null group is sent as InvalidHandleValue, so assigning null and then saving clears the
      // link natively.
      set_Wholiday_fkidgrp((Wbase.WbaseSafeHandle)Ptr, value == null ? InvalidHandleValue :((Wbase.WbaseSafeHandle)( value.Ptr)));
    }

      /// <summary>
      /// The setter only stores the value in the holder; the native set call happens later, when
      /// save() passes _fkidgrp__saver to the holder.
      /// </summary>
      internal Wgrp fkidgrp { get{ return _fkidgrp.getValue(this._fkidgrp__initor); } set { this._fkidgrp.Value = value; } }

      static internal Wholiday[] get_by_fkidgrp(Wgrp data)
      {
    // A null group maps to ID 0. The base helper gets the native pointer array and count from the
    // lambda and turns them into Wholiday objects.
    return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) =>  get_Wholiday_by_fkidgrp(data== null ? 
            0 : (int) data.ID, out sz)
     );         
      }
  /****End extended methods****fkidgrp*/

  /****Start extended methods****fkidtenant*/
      private Wtenant _fkidtenant__initor()
      {
    // Same lazy-loading contract as the group loader, applied to the tenant link.
    Wtenant.WtenantSafeHandle obj = get_Wholiday_fkidtenant(this.Ptr);
    if(obj.IsInvalid)Wbase.WbaseSafeHandle.remove_active();
    if(obj.IsInvalid) return null;
        else return new Wtenant(obj);
      }

      private void _fkidtenant__saver(Wtenant value)
      {
      // A null tenant is written as InvalidHandleValue.
      set_Wholiday_fkidtenant((Wbase.WbaseSafeHandle)Ptr, value == null ? InvalidHandleValue :((Wbase.WbaseSafeHandle)( value.Ptr)));
    }

      /// <summary>
      /// As with fkidgrp, assigning stores the value in the holder until save() writes it through
      /// _fkidtenant__saver.
      /// </summary>
      internal Wtenant fkidtenant { get{ return _fkidtenant.getValue(this._fkidtenant__initor); } set { this._fkidtenant.Value = value; } }

      static internal Wholiday[] get_by_fkidtenant(Wtenant data)
      {
    // A null tenant queries with ID 0.
    return WbaseT<Wholiday>.CreateFromIntPtrArray(
        (out int sz) =>  get_Wholiday_by_fkidtenant(data== null ? 
            0 : (int) data.ID, out sz)
     );         
      }
  /****End extended methods****fkidtenant*/

  /***Start  extended methods ***dtday*/

    internal int dtday
    {
      get
      {
        // Scalar fields are not cached: every read and write is a native call on the current
        // handle.
        return get_Wholiday_dtday(Ptr);
      }
      set 
      {
        set_Wholiday_dtday(Ptr, value);
      }
    }

    static internal Wholiday create_by_dtday(int data)
    {
      // The native side either matches a record with this field value or returns an invalid
      // handle.
      var obj = construct_Wholiday_by_dtday(data);
      // When no record matches, remove_active is called and null is returned; all other create_by_
      // methods follow the same pattern.
      if(obj.IsInvalid)Wbase.WbaseSafeHandle.remove_active();
      if(obj.IsInvalid)
       return null;
      else
       return new Wholiday(obj);
    }
    static internal Wholiday[] get_by_dtday(int data)
    {
      // Returns every match as a Wholiday array, built by the base helper from the native pointer
      // array and its count.
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
          (out int sz) =>  get_Wholiday_by_dtday(data, out sz)
       );         
    }
  /***End  extended methods ***dtday*/

  /***Start  extended methods ***dtmonth*/

    internal int dtmonth
    {
      get
      {
        return get_Wholiday_dtmonth(Ptr);
      }
      set 
      {
        set_Wholiday_dtmonth(Ptr, value);
      }
    }

    static internal Wholiday create_by_dtmonth(int data)
    {
      // Same null-on-no-match pattern as create_by_dtday.
      var obj = construct_Wholiday_by_dtmonth(data);
      if(obj.IsInvalid)Wbase.WbaseSafeHandle.remove_active();
      if(obj.IsInvalid)
       return null;
      else
       return new Wholiday(obj);
    }
    static internal Wholiday[] get_by_dtmonth(int data)
    {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
          (out int sz) =>  get_Wholiday_by_dtmonth(data, out sz)
       );         
    }
  /***End  extended methods ***dtmonth*/

  /***Start  extended methods ***dtseconds*/

    internal int dtseconds
    {
      get
      {
        // Holds the start time of day in whole seconds; TimeOfStartDate converts it to and from a
        // TimeSpan.
        return get_Wholiday_dtseconds(Ptr);
      }
      set 
      {
        set_Wholiday_dtseconds(Ptr, value);
      }
    }

    static internal Wholiday create_by_dtseconds(int data)
    {
      var obj = construct_Wholiday_by_dtseconds(data);
      if(obj.IsInvalid)Wbase.WbaseSafeHandle.remove_active();
      if(obj.IsInvalid)
       return null;
      else
       return new Wholiday(obj);
    }
    static internal Wholiday[] get_by_dtseconds(int data)
    {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
          (out int sz) =>  get_Wholiday_by_dtseconds(data, out sz)
       );         
    }
  /***End  extended methods ***dtseconds*/

  /***Start  extended methods ***dtyear*/

    internal int dtyear
    {
      get
      {
        // A value of 0 marks the holiday as recurring every year, as IsRecurrent and
        // GetOfficeHolidayFor both read it.
        return get_Wholiday_dtyear(Ptr);
      }
      set 
      {
        set_Wholiday_dtyear(Ptr, value);
      }
    }

    static internal Wholiday create_by_dtyear(int data)
    {
      var obj = construct_Wholiday_by_dtyear(data);
      if(obj.IsInvalid)Wbase.WbaseSafeHandle.remove_active();
      if(obj.IsInvalid)
       return null;
      else
       return new Wholiday(obj);
    }
    static internal Wholiday[] get_by_dtyear(int data)
    {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
          (out int sz) =>  get_Wholiday_by_dtyear(data, out sz)
       );         
    }
  /***End  extended methods ***dtyear*/

  /***Start  extended methods ***end_dtday*/

    internal int end_dtday
    {
      get
      {
        return get_Wholiday_end_dtday(Ptr);
      }
      set 
      {
        set_Wholiday_end_dtday(Ptr, value);
      }
    }

    static internal Wholiday create_by_end_dtday(int data)
    {
      var obj = construct_Wholiday_by_end_dtday(data);
      if(obj.IsInvalid)Wbase.WbaseSafeHandle.remove_active();
      if(obj.IsInvalid)
       return null;
      else
       return new Wholiday(obj);
    }
    static internal Wholiday[] get_by_end_dtday(int data)
    {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
          (out int sz) =>  get_Wholiday_by_end_dtday(data, out sz)
       );         
    }
  /***End  extended methods ***end_dtday*/

  /***Start  extended methods ***end_dtmonth*/

    internal int end_dtmonth
    {
      get
      {
        return get_Wholiday_end_dtmonth(Ptr);
      }
      set 
      {
        set_Wholiday_end_dtmonth(Ptr, value);
      }
    }

    static internal Wholiday create_by_end_dtmonth(int data)
    {
      var obj = construct_Wholiday_by_end_dtmonth(data);
      if(obj.IsInvalid)Wbase.WbaseSafeHandle.remove_active();
      if(obj.IsInvalid)
       return null;
      else
       return new Wholiday(obj);
    }
    static internal Wholiday[] get_by_end_dtmonth(int data)
    {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
          (out int sz) =>  get_Wholiday_by_end_dtmonth(data, out sz)
       );         
    }
  /***End  extended methods ***end_dtmonth*/

  /***Start  extended methods ***end_dtseconds*/

    internal int end_dtseconds
    {
      get
      {
        // Holds the end time of day in whole seconds; TimeOfEndDate can store up to 86400, which
        // GetOfficeHolidayFor clamps.
        return get_Wholiday_end_dtseconds(Ptr);
      }
      set 
      {
        set_Wholiday_end_dtseconds(Ptr, value);
      }
    }

    static internal Wholiday create_by_end_dtseconds(int data)
    {
      var obj = construct_Wholiday_by_end_dtseconds(data);
      if(obj.IsInvalid)Wbase.WbaseSafeHandle.remove_active();
      if(obj.IsInvalid)
       return null;
      else
       return new Wholiday(obj);
    }
    static internal Wholiday[] get_by_end_dtseconds(int data)
    {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
          (out int sz) =>  get_Wholiday_by_end_dtseconds(data, out sz)
       );         
    }
  /***End  extended methods ***end_dtseconds*/

  /***Start  extended methods ***end_dtyear*/

    internal int end_dtyear
    {
      get
      {
        return get_Wholiday_end_dtyear(Ptr);
      }
      set 
      {
        set_Wholiday_end_dtyear(Ptr, value);
      }
    }

    static internal Wholiday create_by_end_dtyear(int data)
    {
      var obj = construct_Wholiday_by_end_dtyear(data);
      if(obj.IsInvalid)Wbase.WbaseSafeHandle.remove_active();
      if(obj.IsInvalid)
       return null;
      else
       return new Wholiday(obj);
    }
    static internal Wholiday[] get_by_end_dtyear(int data)
    {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
          (out int sz) =>  get_Wholiday_by_end_dtyear(data, out sz)
       );         
    }
  /***End  extended methods ***end_dtyear*/

  /***Start  extended methods ***name*/

    internal System.String name
    {
      get
      {
        int sz;
        // The native getter returns a UTF-8 buffer pointer and its byte length in sz, which
        // fromUTF8 decodes into a managed string.
        return get_Wholiday_name(Ptr, out sz).fromUTF8(sz);
      }
      set 
      {
        // The value is marshalled as a UTF-8 string by the declaration's MarshalAs attribute.
        set_Wholiday_name(Ptr, value);
      }
    }

    static internal Wholiday create_by_name([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
    {
      var obj = construct_Wholiday_by_name(data);
      if(obj.IsInvalid)Wbase.WbaseSafeHandle.remove_active();
      if(obj.IsInvalid)
       return null;
      else
       return new Wholiday(obj);
    }
    static internal Wholiday[] get_by_name([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
    {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
          (out int sz) =>  get_Wholiday_by_name(data, out sz)
       );         
    }
  /***End  extended methods ***name*/

  /***Start  extended methods ***prompt*/

    internal System.String prompt
    {
      get
      {
        int sz;
        // Decoded the same way as name, using the byte length reported by the native getter.
        return get_Wholiday_prompt(Ptr, out sz).fromUTF8(sz);
      }
      set 
      {
        set_Wholiday_prompt(Ptr, value);
      }
    }

    static internal Wholiday create_by_prompt([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
    {
      var obj = construct_Wholiday_by_prompt(data);
      if(obj.IsInvalid)Wbase.WbaseSafeHandle.remove_active();
      if(obj.IsInvalid)
       return null;
      else
       return new Wholiday(obj);
    }
    static internal Wholiday[] get_by_prompt([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
    {
      return WbaseT<Wholiday>.CreateFromIntPtrArray(
          (out int sz) =>  get_Wholiday_by_prompt(data, out sz)
       );         
    }
  /***End  extended methods ***prompt*/

    internal override void save()
    {
      // The previous flag value is saved so that the finally block can restore it, whether the
      // save returns normally or throws.
      bool wasProtected = update_recursion_protect;
      try
      {
        // If a save is already running on this object, for example when a related object's save
        // leads back here, the call returns without saving the relations again.
        if (!update_recursion_protect)
        {
          update_recursion_protect = true;
          // The tenant link is written before the group link. Each holder is given the saver that
          // makes the native set call for its pending value.
          _fkidtenant.SaveNoReset(this._fkidtenant__saver);
          _fkidgrp.SaveNoReset(this._fkidgrp__saver);
        }
      }
      finally
      {
        update_recursion_protect = wasProtected;
      }
    }

    internal override void reset(bool disposeAll = false)
    {
      // Same re-entry guard as save(), using a separate flag so that a reset can run while a save
      // is in progress.
      bool wasProtected = reset_recursion_protect;
      try
      {
        if (!reset_recursion_protect)
        {
          reset_recursion_protect = true;
          // disposeAll is passed on to both relation holders unchanged.
          _fkidtenant.Reset(disposeAll);
          _fkidgrp.Reset(disposeAll);
        }
      }
      finally
      {
        reset_recursion_protect = wasProtected;
      }
    }

    internal static OfficeHoliday GetOfficeHolidayFor(DateTime grouplocaltime, IEnumerable<OfficeHoliday> OfficeHolidays)
    {
      // OfType<Wholiday> keeps only Wholiday instances and drops nulls, so other OfficeHoliday
      // implementations are never matched. The first holiday whose range contains the time wins.
      foreach (var holiday in OfficeHolidays.OfType<Wholiday>().Where(x => x != null))
      {
        int startYear = holiday.dtyear;
        int endYear = holiday.end_dtyear;
        // For a recurrent holiday both years come from the time being checked, and end_dtyear is
        // ignored.
        if (holiday.dtyear == 0)
        {
          startYear = grouplocaltime.Year;
          endYear = grouplocaltime.Year;
        }
        // For a non-recurrent holiday with an end year below its start year (end_dtyear 0, for
        // example), the end is moved into the start year.
        if (endYear < startYear)
          endYear = startYear;
        TimeSpan startTime = TimeSpan.FromSeconds(holiday.dtseconds);
        // 86400 seconds would give Hours 0 and Days 1, which the DateTime constructor would place
        // at the start of the end day, so it is clamped to 86399, which is 23:59:59.
        TimeSpan endTime = TimeSpan.FromSeconds(holiday.end_dtseconds < 86400 ? holiday.end_dtseconds : 86399);
        try
        {
          // Invalid parts, such as month 0 or day 31 in month 4, make the DateTime constructor
          // throw; the catch below logs the holiday and moves on to the next one.
          var start = new DateTime(startYear, holiday.dtmonth, holiday.dtday, startTime.Hours, startTime.Minutes, startTime.Seconds, DateTimeKind.Local);
          var end = new DateTime(endYear, holiday.end_dtmonth, holiday.end_dtday, endTime.Hours, endTime.Minutes, endTime.Seconds, DateTimeKind.Local);
          // A recurrent holiday whose end falls before its start spans the turn of the year.
          if (holiday.dtyear == 0 && end < start)
          {
            // Example: a recurrent holiday from 12/24 to 1/2 of year Y gives an end before its
            // start. Checked on 1/1, the time is before the end, so the start moves back to 12/24
            // of Y-1. Checked on 12/30, the end moves on to 1/2 of Y+1.
            if (grouplocaltime < end)
              start = start.AddYears(-1);
            else
              end = end.AddYears(1);
          }
          // The start is inclusive and the end exclusive, so a time equal to end does not match.
          if (grouplocaltime >= start && grouplocaltime < end)
            return holiday;
        }
        catch
        {
          // Any exception from building the range is swallowed here, so one malformed record
          // cannot stop the others from being checked.
          PhoneSystem.Logger.Error($"Malformed holiday definition is ignored: {holiday}");
        }
      }
      // Null means no holiday in the sequence contains the given time, and this includes an empty
      // sequence.
      return null;
    }

    internal static Wholiday CreateNew(Wtenant owner, string name)
    {
      // The tenant link is only held in the lazy holder until save() runs, whereas name is written
      // to the native object at once.
      return new Wholiday((ParamListHolder)null) { fkidtenant = owner, name = name };
    }

    public override string ToString()
    {
      // Built from the public wrappers, so the years are shown as 0000 for a recurrent holiday and
      // the times in TimeSpan format.
      return $"{base.ToString()}:{Year:0000}-{Month:00}-{Day:00} {TimeOfStartDate} - {YearEnd:0000}-{MonthEnd:00}-{DayEnd:00} {TimeOfEndDate} - {Name}";
    }

    public bool Refresh()
    {
      return refresh();
    }

    public void Save()
    {
      // The batch is built from this object alone. Reloading from the result brings this object in
      // line with what the batch returned, and disposing the result frees it afterwards.
      using (var result = PhoneSystem.WBatchUpdater.SaveBatch<Wholiday>(this, new Wbase[] { this }))
      {
        result.ReloadFromBatch<Wholiday>(this);
      }
    }

    public void Delete()
    {
      // The using block exists only to dispose the batch result straight away; nothing is read
      // back from it.
      using (PhoneSystem.WBatchUpdater.DeleteBatch<Wholiday>(this, new Wbase[] { this }))
      {
      }
    }

    public static byte GetDaysInMonth(ushort year, byte month)
    {
      // DateTime.DaysInMonth throws ArgumentOutOfRangeException for a month outside 1 to 12 or a
      // year outside 1 to 9999, so it does not accept year 0, the recurrent marker.
      return (byte)DateTime.DaysInMonth(year, month);
    }

    public string HolidayPrompt
    {
      get { return prompt; }
      set { prompt = value; }
    }

    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    public byte Day
    {
      // The casts keep only the low byte of the stored int; setting works through an implicit
      // widening to int.
      get { return (byte)dtday; }
      set { dtday = value; }
    }

    public byte Month
    {
      get { return (byte)dtmonth; }
      set { dtmonth = value; }
    }

    public ushort Year
    {
      // The stored int is cast to ushort, and 0 here means a recurrent holiday.
      get { return (ushort)dtyear; }
      set { dtyear = value; }
    }

    public bool IsRecurrent
    {
      // Recurrence is derived from the start year only.
      get { return dtyear == 0; }
      set
      {
        // Assigning true clears both years, while assigning false leaves them as they are; a fixed
        // year has to be set through Year and YearEnd.
        if (value)
        {
          dtyear = 0;
          end_dtyear = 0;
        }
      }
    }

    public byte DayEnd
    {
      get { return (byte)end_dtday; }
      set { end_dtday = value; }
    }

    public byte MonthEnd
    {
      get { return (byte)end_dtmonth; }
      set { end_dtmonth = value; }
    }

    public ushort YearEnd
    {
      get { return (ushort)end_dtyear; }
      set { end_dtyear = value; }
    }

    public TimeSpan TimeOfStartDate
    {
      get { return TimeSpan.FromSeconds(dtseconds); }
      set
      {
        // Accepts 0 up to and including one full day. Fractions of a second are dropped by the int
        // cast, so 90.7 seconds is stored as 90.
        if (value < TimeSpan.Zero || value > TimeSpan.FromDays(1))
          throw new ArgumentOutOfRangeException();
        dtseconds = (int)value.TotalSeconds;
      }
    }

    public TimeSpan TimeOfEndDate
    {
      get { return TimeSpan.FromSeconds(end_dtseconds); }
      set
      {
        // Same range as the start time; an end of exactly one day is stored as 86400, which
        // GetOfficeHolidayFor treats as 23:59:59.
        if (value < TimeSpan.Zero || value > TimeSpan.FromDays(1))
          throw new ArgumentOutOfRangeException();
        end_dtseconds = (int)value.TotalSeconds;
      }
    }

    public Group GetOwner()
    {
      // Goes through the lazy group relation, so the first call may load it from the native side
      // and it returns null if no group is linked.
      return fkidgrp;
    }
  }
}
