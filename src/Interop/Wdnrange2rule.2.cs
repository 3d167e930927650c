/*
 * Wraps a native record that holds a "from" DN string, a "to" DN string and a link to a
 * Woutboundrule, reaching the native library tcxpscom_native through P/Invoke. The static
 * constructor gives the generic base its per-type native entry points for constructing, listing,
 * saving, deleting and reloading records. The DN properties call the native getters and setters on
 * every access. The outbound rule link goes through a LazyEx field and reaches the native record
 * only when save() runs. Static lookup helpers turn a native pointer array plus a count into
 * managed wrappers through CreateFromIntPtrArray.
 */
using System.Runtime.InteropServices;
namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Handles come from the safe-handle subclass below, and the class takes part in the DNRange
    /// and IOMSnapshot contracts as well as the shared WbaseT plumbing.
    /// </summary>
    internal class Wdnrange2rule : WbaseT<Wdnrange2rule>
        ,DNRange ,IOMSnapshot
    {
     /// <summary>
     /// Handle type the native constructors return; the marshaller creates it through one of these
     /// private constructors.
     /// </summary>
     internal sealed class Wdnrange2ruleSafeHandle : TWbaseSafeHandle
     {
      private Wdnrange2ruleSafeHandle() : base() { }
       private Wdnrange2ruleSafeHandle(System.IntPtr ptr) : base(ptr){}
     }
     /// <summary>
     /// Holds the linked outbound rule; _fkidoutboundrule__initor fills it and
     /// _fkidoutboundrule__saver writes it back during save().
     /// </summary>
     internal LazyEx<Woutboundrule> _fkidoutboundrule;
     [DllImport("tcxpscom_native", EntryPoint = "construct_Wdnrange2rule", CallingConvention = CallingConvention.Cdecl)] 
     static extern Wdnrange2ruleSafeHandle construct_Wdnrange2rule(ParamListHolder original_data); 
     [DllImport("tcxpscom_native", EntryPoint = "construct_Wdnrange2rule_by_ID", CallingConvention = CallingConvention.Cdecl)] 
     static extern Wdnrange2ruleSafeHandle construct_Wdnrange2rule_by_ID(int ID); 
     [DllImport("tcxpscom_native", EntryPoint = "get_Wdnrange2rule_all", CallingConvention = CallingConvention.Cdecl)] 
     static extern System.IntPtr get_Wdnrange2rule_all(out int sz); 
     [DllImport("tcxpscom_native", EntryPoint = "ReleaseArray_Wdnrange2rule", CallingConvention = CallingConvention.Cdecl)] 
     static extern void ReleaseArray_Wdnrange2rule(System.IntPtr add); 
     [DllImport("tcxpscom_native", EntryPoint = "destruct_Wdnrange2rule", CallingConvention = CallingConvention.Cdecl)] 
     static extern void destruct_Wdnrange2rule(System.IntPtr obj); 
     [DllImport("tcxpscom_native", EntryPoint = "get_Wdnrange2rule_ID", CallingConvention = CallingConvention.Cdecl)] 
     static extern int get_Wdnrange2rule_ID(Wbase.WbaseSafeHandle obj); 
     [DllImport("tcxpscom_native", EntryPoint = "save_batch_Wdnrange2rule", CallingConvention = CallingConvention.Cdecl)] 
     static extern bool save_batch_Wdnrange2rule(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList); 
     [DllImport("tcxpscom_native", EntryPoint = "delete_batch_Wdnrange2rule", CallingConvention = CallingConvention.Cdecl)] 
     static extern bool delete_batch_Wdnrange2rule(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList); 
     [DllImport("tcxpscom_native", EntryPoint = "refresh_Wdnrange2rule", CallingConvention = CallingConvention.Cdecl)] 
     static extern bool refresh_Wdnrange2rule(Wbase.WbaseSafeHandle obj); 
     [DllImport("tcxpscom_native", EntryPoint = "reload_Wdnrange2rule", CallingConvention = CallingConvention.Cdecl)] 
     static extern bool reload_Wdnrange2rule(Wbase.WbaseSafeHandle obj, int id); 
     [DllImport("tcxpscom_native", EntryPoint = "reload_batch_Wdnrange2rule", CallingConvention = CallingConvention.Cdecl)] 
     static extern bool reload_batch_Wdnrange2rule(ParamListHolder.TParamListSafeHandle updateResult); 
     [DllImport("tcxpscom_native", EntryPoint = "get_id_from_batch_Wdnrange2rule", CallingConvention = CallingConvention.Cdecl)] 
     static extern int get_id_from_batch_Wdnrange2rule(ParamListHolder.TParamListSafeHandle updateResult); 
     [DllImport("tcxpscom_native", EntryPoint = "reload_Wdnrange2rule_from_batch", CallingConvention = CallingConvention.Cdecl)] 
     static extern bool reload_Wdnrange2rule_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult); 
     [DllImport("tcxpscom_native", EntryPoint = "get_Wdnrange2rule_fkidoutboundrule", CallingConvention = CallingConvention.Cdecl)] 
     static extern Woutboundrule.WoutboundruleSafeHandle get_Wdnrange2rule_fkidoutboundrule(Wbase.WbaseSafeHandle obj);
     [DllImport("tcxpscom_native", EntryPoint = "set_Wdnrange2rule_fkidoutboundrule", CallingConvention = CallingConvention.Cdecl)] 
     static extern void set_Wdnrange2rule_fkidoutboundrule(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data); 
     [DllImport("tcxpscom_native", EntryPoint = "get_Wdnrange2rule_by_fkidoutboundrule", CallingConvention = CallingConvention.Cdecl)] 
     static extern System.IntPtr get_Wdnrange2rule_by_fkidoutboundrule(int ID, out int sz);
     internal Woutboundrule fkidoutboundrule  { 
        get { 
            // Hands LazyEx the initor, so the native link is fetched through
            // _fkidoutboundrule__initor when the wrapper needs a value.
            return _fkidoutboundrule.getValue(_fkidoutboundrule__initor);
        } 
        set { 
            // Only stores the value in the lazy wrapper; the native record keeps its old link
            // until save() calls the saver.
            _fkidoutboundrule.Value=value;
        } 
     }
     internal static Wdnrange2rule[] get_by_fkidoutboundrule(Woutboundrule data)
     {
      // A null owner is sent as ID 0 instead of being dereferenced.
      return CreateFromIntPtrArray((out int sz) => get_Wdnrange2rule_by_fkidoutboundrule(data == null?0:data.ID, out sz));
     }
     [DllImport("tcxpscom_native", EntryPoint = "get_Wdnrange2rule_fromdn", CallingConvention = CallingConvention.Cdecl)] 
     static extern System.IntPtr get_Wdnrange2rule_fromdn(Wbase.WbaseSafeHandle obj, out int sz); 
     [DllImport("tcxpscom_native", EntryPoint = "set_Wdnrange2rule_fromdn", CallingConvention = CallingConvention.Cdecl)] 
     static extern void set_Wdnrange2rule_fromdn(Wbase.WbaseSafeHandle obj,[MarshalAs(UnmanagedType.LPUTF8Str)] string data);
     [DllImport("tcxpscom_native", EntryPoint = "construct_Wdnrange2rule_by_fromdn", CallingConvention = CallingConvention.Cdecl)]
     static extern Wdnrange2ruleSafeHandle construct_Wdnrange2rule_by_fromdn([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
     [DllImport("tcxpscom_native", EntryPoint = "get_Wdnrange2rule_by_fromdn", CallingConvention = CallingConvention.Cdecl)]
     static extern System.IntPtr get_Wdnrange2rule_by_fromdn([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
     internal string fromdn  { 
        get 
        { 
            // The native getter returns a buffer pointer and its byte length, and fromUTF8 decodes
            // exactly sz bytes.
            var ret = get_Wdnrange2rule_fromdn(Ptr,out int sz);
            return ret.fromUTF8(sz);
        } 
        set { 
            // The write goes to the native object at once as a null-terminated UTF-8 string,
            // unlike fkidoutboundrule, which waits for save().
            set_Wdnrange2rule_fromdn(Ptr,value);
        } 
     }
     internal static Wdnrange2rule create_by_fromdn(string data)
     {
      Wdnrange2ruleSafeHandle ret = construct_Wdnrange2rule_by_fromdn(data);
      // If no record can be built for this DN the handle is invalid; remove_active is called and
      // the method returns null instead of a wrapper.
      if(ret.IsInvalid)
       Wbase.WbaseSafeHandle.remove_active();
      return ret.IsInvalid?null:new Wdnrange2rule(ret);
     }
     internal static Wdnrange2rule[] get_by_fromdn(string data)
     {
      // Can yield several records sharing the same fromdn, while create_by_fromdn yields at most
      // one.
      return CreateFromIntPtrArray((out int sz) => get_Wdnrange2rule_by_fromdn(data,out sz));
     }
     [DllImport("tcxpscom_native", EntryPoint = "get_Wdnrange2rule_todn", CallingConvention = CallingConvention.Cdecl)] 
     static extern System.IntPtr get_Wdnrange2rule_todn(Wbase.WbaseSafeHandle obj, out int sz); 
     [DllImport("tcxpscom_native", EntryPoint = "set_Wdnrange2rule_todn", CallingConvention = CallingConvention.Cdecl)] 
     static extern void set_Wdnrange2rule_todn(Wbase.WbaseSafeHandle obj,[MarshalAs(UnmanagedType.LPUTF8Str)] string data);
     [DllImport("tcxpscom_native", EntryPoint = "construct_Wdnrange2rule_by_todn", CallingConvention = CallingConvention.Cdecl)]
     static extern Wdnrange2ruleSafeHandle construct_Wdnrange2rule_by_todn([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
     [DllImport("tcxpscom_native", EntryPoint = "get_Wdnrange2rule_by_todn", CallingConvention = CallingConvention.Cdecl)]
     static extern System.IntPtr get_Wdnrange2rule_by_todn([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
     internal string todn  { 
        get 
        { 
            // Same pattern as fromdn: pointer plus byte count, decoded as UTF-8.
            var ret = get_Wdnrange2rule_todn(Ptr,out int sz);
            return ret.fromUTF8(sz);
        } 
        set { 
            set_Wdnrange2rule_todn(Ptr,value);
        } 
     }
     internal static Wdnrange2rule create_by_todn(string data)
     {
      // Mirrors create_by_fromdn: an invalid handle triggers remove_active and a null result.
      Wdnrange2ruleSafeHandle ret = construct_Wdnrange2rule_by_todn(data);
      if(ret.IsInvalid)
       Wbase.WbaseSafeHandle.remove_active();
      return ret.IsInvalid?null:new Wdnrange2rule(ret);
     }
     internal static Wdnrange2rule[] get_by_todn(string data)
     {
      return CreateFromIntPtrArray((out int sz) => get_Wdnrange2rule_by_todn(data,out sz));
     }

  /// <summary>
  /// Reads the linked rule from the native side and turns an invalid handle into null after calling
  /// remove_active.
  /// </summary>
  private Woutboundrule _fkidoutboundrule__initor() {
   var ret = get_Wdnrange2rule_fkidoutboundrule(Ptr);
   if(ret.IsInvalid)
    Wbase.WbaseSafeHandle.remove_active();
   return ret.IsInvalid?null:new Woutboundrule(ret);     
  }
  private void _fkidoutboundrule__saver(Woutboundrule value) {
   // A null rule is sent as InvalidHandleValue, so assigning null and saving clears the native
   // link.
   set_Wdnrange2rule_fkidoutboundrule(Ptr,value==null?InvalidHandleValue:value.Ptr);
  }

        /// <summary>
        /// Fills the base's delegate slots so WbaseT&lt;Wdnrange2rule&gt; can drive this type's
        /// native functions without knowing their names.
        /// </summary>
        static Wdnrange2rule() {
            WbaseT<Wdnrange2rule>._construct = construct_Wdnrange2rule;
            WbaseT<Wdnrange2rule>._construct_by_ID = construct_Wdnrange2rule_by_ID;
            WbaseT<Wdnrange2rule>._get_all = get_Wdnrange2rule_all;
            WbaseT<Wdnrange2rule>._release_ptr_array = ReleaseArray_Wdnrange2rule;
            WbaseT<Wdnrange2rule>._destruct = destruct_Wdnrange2rule;
            WbaseT<Wdnrange2rule>._get_ID = get_Wdnrange2rule_ID;
            WbaseT<Wdnrange2rule>._save_batch = save_batch_Wdnrange2rule;
            WbaseT<Wdnrange2rule>._delete_batch = delete_batch_Wdnrange2rule;
            WbaseT<Wdnrange2rule>._refresh = refresh_Wdnrange2rule;
            WbaseT<Wdnrange2rule>._reload = reload_Wdnrange2rule;
            WbaseT<Wdnrange2rule>._get_id_from_batch = get_id_from_batch_Wdnrange2rule;
            WbaseT<Wdnrange2rule>._reload_from_batch = reload_Wdnrange2rule_from_batch;
            WbaseT<Wdnrange2rule>._reload_batch = reload_batch_Wdnrange2rule;
        }
        public Wdnrange2rule()
        {
            // InitLazyReaders is empty here, so construction adds nothing beyond the base
            // constructor.
            InitLazyReaders();
        }
        internal Wdnrange2rule(Wdnrange2ruleSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }
        /// <summary>
        /// CreateNew passes a null ParamListHolder, so the native constructor receives null for a
        /// fresh record.
        /// </summary>
        internal Wdnrange2rule(ParamListHolder original_data) : this(construct_Wdnrange2rule(original_data))
        {
        }
        private void InitLazyReaders()
        {
        }
        internal override void save()
        {
         // The old flag is kept and restored in finally. A nested save() on this object while the
         // flag is set skips the work, and the flag comes back even if the saver throws.
         bool lupd = update_recursion_protect;
         try{
          if(!update_recursion_protect) {
           update_recursion_protect = true;
           // Writes the pending link through _fkidoutboundrule__saver; the NoReset variant is used
           // instead of a plain save.
           _fkidoutboundrule.SaveNoReset(_fkidoutboundrule__saver);
          }
         } finally {
          update_recursion_protect = lupd;
         }
        }
        internal override void reset(bool disposeAll=false)
        {
         // Same re-entry guard as save(), with its own flag, so a reset during a save is not
         // blocked.
         bool lupd = reset_recursion_protect;
         try{
          if(!reset_recursion_protect) {
           reset_recursion_protect = true;
           // disposeAll is passed straight to the lazy wrapper.
           _fkidoutboundrule.Reset(disposeAll);
          }
         } finally {
          reset_recursion_protect = lupd;
         }
        }
        internal static Wdnrange2rule CreateNew(Woutboundrule owner)
        {
            // The owner goes through the fkidoutboundrule setter, so it stays in the lazy field
            // until save() writes it to the native record.
            return new Wdnrange2rule((ParamListHolder)null) { fkidoutboundrule = owner};
        }
        /// <summary>
        /// Public aliases: To maps to todn and From maps to fromdn, each going straight through to
        /// the native string accessors.
        /// </summary>
        public string To { get => todn; set => todn=value; }
        public string From { get => fromdn; set => fromdn=value; }
    }
}
