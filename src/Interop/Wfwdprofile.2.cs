/*
 * Wraps one native forwarding-profile record behind P/Invoke calls into the native library and
 * exposes it as FwdProfile, AvailableRouting and AwayRouting. Integer and string columns are read
 * and written straight through native getters and setters on every access. The sixteen related
 * rows sit in LazyEx holders: each fetches its row on first read, and the row is written back only
 * when save() hands each holder its saver. Three nested structs each give a view of one numbered
 * slot of condition, hours, call type and match/dontmatch destinations, and all of them point back
 * to this object once InitializeForwards has run. TypeOfRouting is derived from slot one's
 * condition and decides whether AvailableRoute or AwayRoute is non-null; GetCurrentDestination
 * reads those views to pick a destination for a call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{

#pragma warning disable 661, 660
    /// <summary>
    /// Derives from WbaseT&lt;Wfwdprofile&gt;, whose static delegate slots the static constructor
    /// fills. The class returns itself as its own AvailableRouting and AwayRouting, and it
    /// implements those interfaces' members explicitly by forwarding to the three route structs.
    /// </summary>
    internal class Wfwdprofile : WbaseT<Wfwdprofile>, FwdProfile, IOMSnapshot, AvailableRouting, AwayRouting
    {
        /// <summary>
        /// Every DllImport in this class binds to this one library name with the Cdecl convention.
        /// </summary>
        const string NativeLibrary = "tcxpscom_native";

        /// <summary>
        /// Related Wdn rows for the dontmatch destination of slots 1 to 3. Each holder fetches
        /// through the matching __initor on first read and is written back through the matching
        /// __saver inside save().
        /// </summary>
        internal LazyEx<Wdn> _fkforwardtodn_dontmatch1;
        internal LazyEx<Wdn> _fkforwardtodn_dontmatch2;
        internal LazyEx<Wdn> _fkforwardtodn_dontmatch3;
        /// <summary>
        /// The same scheme for the match destinations of slots 1 to 3, which each route struct's
        /// match property reads.
        /// </summary>
        internal LazyEx<Wdn> _fkforwardtodn_match1;
        internal LazyEx<Wdn> _fkforwardtodn_match2;
        internal LazyEx<Wdn> _fkforwardtodn_match3;
        /// <summary>
        /// The owning extension. The TypeOfRouting setter takes its DN for the default voicemail
        /// destination, and allextensionrefs collects it for each profile it finds.
        /// </summary>
        internal LazyEx<Wextension> _fkidextension;
        /// <summary>
        /// Rule call type for each slot; the route structs read its Type for CallType and
        /// InternalInactive.
        /// </summary>
        internal LazyEx<Wrulecalltype> _fkidrulecalltype1;
        internal LazyEx<Wrulecalltype> _fkidrulecalltype2;
        internal LazyEx<Wrulecalltype> _fkidrulecalltype3;
        /// <summary>
        /// Rule condition for each slot; the ID of slot 1's row also decides TypeOfRouting.
        /// </summary>
        internal LazyEx<Wrulecondition> _fkidrulecondition1;
        internal LazyEx<Wrulecondition> _fkidrulecondition2;
        internal LazyEx<Wrulecondition> _fkidrulecondition3;
        /// <summary>
        /// Rule hours for each slot; the route structs read its Type for Hours and
        /// OutOfHoursInactive.
        /// </summary>
        internal LazyEx<Wrulehours> _fkidrulehours1;
        internal LazyEx<Wrulehours> _fkidrulehours2;
        internal LazyEx<Wrulehours> _fkidrulehours3;

        /// <summary>
        /// Value-type views over slots 1, 2 and 3. Their _obj stays null until InitializeForwards
        /// points it at this instance. Because they are structs, each interface return boxes a
        /// copy, and that copy still reaches this object through _obj.
        /// </summary>
        FirstDestnation firstroute;
        SecondDestination secondroute;
        ThirdDestination thirdroute;
        /// <summary>
        /// Set once by InitializeForwards, which tests it both outside and inside its lock.
        /// </summary>
        bool fwdinitialized;

        /// <summary>
        /// Builds a native record from a parameter list. The ParamListHolder constructor passes its
        /// argument through, including the null that CreateNew supplies.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile(ParamListHolder original_data);
        /// <summary>
        /// Loads one record by its ID; base-class code reaches it through _construct_by_ID.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_ID(int ID);
        /// <summary>
        /// Returns a native pointer array and writes its element count to sz;
        /// ReleaseArray_Wfwdprofile takes that pointer back.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_all(out int sz);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wfwdprofile(nint add);
        /// <summary>
        /// Takes a raw pointer rather than a safe handle, matching the _destruct slot it is stored
        /// in.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wfwdprofile(nint obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_ID(Wbase.WbaseSafeHandle obj);
        /// <summary>
        /// These bool results use the default marshalling, a 4-byte Win32 BOOL, so the native
        /// functions must return a 32-bit value.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wfwdprofile(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wfwdprofile(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wfwdprofile(Wbase.WbaseSafeHandle obj);
        /// <summary>
        /// Reloads this object's native state from the record with the given id.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wfwdprofile(Wbase.WbaseSafeHandle obj, int id);
        /// <summary>
        /// The batch helpers below work on a native update-result list: they reload from it, read
        /// the ID it carries, or reload this object from it.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wfwdprofile(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wfwdprofile(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wfwdprofile_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// Fills the base class's static delegate slots for the closed type
        /// WbaseT&lt;Wfwdprofile&gt;. Base-class code that calls those slots therefore lands in
        /// these imports. The runtime runs this before any static or instance member of this class
        /// is used.
        /// </summary>
        static Wfwdprofile()
        {
            _construct = construct_Wfwdprofile;
            _construct_by_ID = construct_Wfwdprofile_by_ID;
            _get_all = get_Wfwdprofile_all;
            _release_ptr_array = ReleaseArray_Wfwdprofile;
            _destruct = destruct_Wfwdprofile;
            _get_ID = get_Wfwdprofile_ID;
            _save_batch = save_batch_Wfwdprofile;
            _delete_batch = delete_batch_Wfwdprofile;
            _refresh = refresh_Wfwdprofile;
            _reload = reload_Wfwdprofile;
            _get_id_from_batch = get_id_from_batch_Wfwdprofile;
            _reload_from_batch = reload_Wfwdprofile_from_batch;
            _reload_batch = reload_batch_Wfwdprofile;
        }

        /// <summary>
        /// Uses the base default constructor. InitLazyReaders has no body here, so this call has no
        /// further effect.
        /// </summary>
        public Wfwdprofile()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a handle that native code has already produced; FromHandle and the ParamListHolder
        /// constructor both come through here.
        /// </summary>
        internal Wfwdprofile(WfwdprofileSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Chains through the handle constructor, so building the native record and wrapping it
        /// happen in one step.
        /// </summary>
        internal Wfwdprofile(ParamListHolder original_data) : this(construct_Wfwdprofile(original_data))
        {
        }

        /// <summary>
        /// Turns a handle from native code into a wrapper. An invalid handle makes it call
        /// Wbase.WbaseSafeHandle.remove_active() and return null; otherwise create builds the
        /// wrapper. Every lazy initor and every create_by_ method goes through here, so callers get
        /// null instead of a wrapper around an invalid handle.
        /// </summary>
        static T Wrap<THandle, T>(THandle handle, Func<THandle, T> create) where THandle : SafeHandle where T : class
        {
            if (handle.IsInvalid)
            {
                Wbase.WbaseSafeHandle.remove_active();
                return null;
            }
            return create(handle);
        }

        /// <summary>
        /// Wrap narrowed to this class, used by all create_by_ lookups.
        /// </summary>
        static Wfwdprofile FromHandle(WfwdprofileSafeHandle handle)
        {
            return Wrap(handle, h => new Wfwdprofile(h));
        }

        // fkforwardtodn_dontmatch1
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wfwdprofile_fkforwardtodn_dontmatch1(Wbase.WbaseSafeHandle obj);
        /// <summary>
        /// The setter takes a base-class handle, which lets the saver pass either a related
        /// object's Ptr or Wbase.InvalidHandleValue.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkforwardtodn_dontmatch1(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup returning a pointer array of the profiles whose dontmatch1 DN has the
        /// given ID, with the count written to sz; allextensionrefs calls it first.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkforwardtodn_dontmatch1(int ID, out int sz);

        /// <summary>
        /// A read goes through the lazy holder and calls the native getter only on the first read.
        /// An assignment only stores the value in the holder; the value reaches native code when
        /// save() runs the saver.
        /// </summary>
        internal Wdn fkforwardtodn_dontmatch1 { get { return _fkforwardtodn_dontmatch1.getValue(_fkforwardtodn_dontmatch1__initor); } set { _fkforwardtodn_dontmatch1.Value = value; } }

        /// <summary>
        /// A null Wdn is sent as ID 0. CreateFromIntPtrArray receives a delegate that calls the
        /// native lookup with the out count.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkforwardtodn_dontmatch1(Wdn data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_dontmatch1(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Initor for the lazy holder: fetches the related DN through Wrap, so an invalid handle
        /// yields null.
        /// </summary>
        private Wdn _fkforwardtodn_dontmatch1__initor()
        {
            return Wrap(get_Wfwdprofile_fkforwardtodn_dontmatch1(Ptr), h => new Wdn(h));
        }

        /// <summary>
        /// Saver that save() invokes. A null value is sent as Wbase.InvalidHandleValue; otherwise
        /// the DN's own handle is passed.
        /// </summary>
        private void _fkforwardtodn_dontmatch1__saver(Wdn value)
        {
            set_Wfwdprofile_fkforwardtodn_dontmatch1(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkforwardtodn_dontmatch2
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wfwdprofile_fkforwardtodn_dontmatch2(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkforwardtodn_dontmatch2(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on the dontmatch2 column; it is the second delegate in allextensionrefs.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkforwardtodn_dontmatch2(int ID, out int sz);

        /// <summary>
        /// Lazy like the other related rows; SecondDestination.dontmatch reads it for the busy
        /// route (Available) or the external route (Away).
        /// </summary>
        internal Wdn fkforwardtodn_dontmatch2 { get { return _fkforwardtodn_dontmatch2.getValue(_fkforwardtodn_dontmatch2__initor); } set { _fkforwardtodn_dontmatch2.Value = value; } }

        /// <summary>
        /// A null DN is passed as ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkforwardtodn_dontmatch2(Wdn data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_dontmatch2(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Wrap returns null for an invalid handle, so SecondDestination.dontmatch then passes null
        /// to Wdn.BuildEntity.
        /// </summary>
        private Wdn _fkforwardtodn_dontmatch2__initor()
        {
            return Wrap(get_Wfwdprofile_fkforwardtodn_dontmatch2(Ptr), h => new Wdn(h));
        }

        /// <summary>
        /// Runs only from save(), in the order that method lists.
        /// </summary>
        private void _fkforwardtodn_dontmatch2__saver(Wdn value)
        {
            set_Wfwdprofile_fkforwardtodn_dontmatch2(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkforwardtodn_dontmatch3
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wfwdprofile_fkforwardtodn_dontmatch3(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkforwardtodn_dontmatch3(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on the dontmatch3 column; it is the third delegate in allextensionrefs.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkforwardtodn_dontmatch3(int ID, out int sz);

        /// <summary>
        /// Read by ThirdDestination.dontmatch; a value assigned here stays in the holder until
        /// save().
        /// </summary>
        internal Wdn fkforwardtodn_dontmatch3 { get { return _fkforwardtodn_dontmatch3.getValue(_fkforwardtodn_dontmatch3__initor); } set { _fkforwardtodn_dontmatch3.Value = value; } }

        /// <summary>
        /// A null DN is sent as ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkforwardtodn_dontmatch3(Wdn data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_dontmatch3(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 3 dontmatch DN on first read.
        /// </summary>
        private Wdn _fkforwardtodn_dontmatch3__initor()
        {
            return Wrap(get_Wfwdprofile_fkforwardtodn_dontmatch3(Ptr), h => new Wdn(h));
        }

        /// <summary>
        /// save() calls this saver last but two.
        /// </summary>
        private void _fkforwardtodn_dontmatch3__saver(Wdn value)
        {
            set_Wfwdprofile_fkforwardtodn_dontmatch3(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkforwardtodn_match1
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wfwdprofile_fkforwardtodn_match1(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkforwardtodn_match1(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on match1, the fourth delegate in allextensionrefs.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkforwardtodn_match1(int ID, out int sz);

        /// <summary>
        /// The slot 1 match destination DN, read by FirstDestnation.match for no-answer (Available)
        /// or internal calls (Away).
        /// </summary>
        internal Wdn fkforwardtodn_match1 { get { return _fkforwardtodn_match1.getValue(_fkforwardtodn_match1__initor); } set { _fkforwardtodn_match1.Value = value; } }

        /// <summary>
        /// A null DN maps to ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkforwardtodn_match1(Wdn data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_match1(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 1 match DN lazily; an invalid handle gives null.
        /// </summary>
        private Wdn _fkforwardtodn_match1__initor()
        {
            return Wrap(get_Wfwdprofile_fkforwardtodn_match1(Ptr), h => new Wdn(h));
        }

        /// <summary>
        /// A null value sends Wbase.InvalidHandleValue to native code.
        /// </summary>
        private void _fkforwardtodn_match1__saver(Wdn value)
        {
            set_Wfwdprofile_fkforwardtodn_match1(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkforwardtodn_match2
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wfwdprofile_fkforwardtodn_match2(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkforwardtodn_match2(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on match2, the fifth delegate in allextensionrefs.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkforwardtodn_match2(int ID, out int sz);

        /// <summary>
        /// The slot 2 match DN, read by SecondDestination.match.
        /// </summary>
        internal Wdn fkforwardtodn_match2 { get { return _fkforwardtodn_match2.getValue(_fkforwardtodn_match2__initor); } set { _fkforwardtodn_match2.Value = value; } }

        /// <summary>
        /// A null DN maps to ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkforwardtodn_match2(Wdn data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_match2(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 2 match DN lazily.
        /// </summary>
        private Wdn _fkforwardtodn_match2__initor()
        {
            return Wrap(get_Wfwdprofile_fkforwardtodn_match2(Ptr), h => new Wdn(h));
        }

        /// <summary>
        /// Invoked from save() only.
        /// </summary>
        private void _fkforwardtodn_match2__saver(Wdn value)
        {
            set_Wfwdprofile_fkforwardtodn_match2(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkforwardtodn_match3
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wfwdprofile_fkforwardtodn_match3(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkforwardtodn_match3(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on match3, the sixth and last delegate in allextensionrefs.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkforwardtodn_match3(int ID, out int sz);

        /// <summary>
        /// The slot 3 match DN, read by ThirdDestination.match.
        /// </summary>
        internal Wdn fkforwardtodn_match3 { get { return _fkforwardtodn_match3.getValue(_fkforwardtodn_match3__initor); } set { _fkforwardtodn_match3.Value = value; } }

        /// <summary>
        /// A null DN maps to ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkforwardtodn_match3(Wdn data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_match3(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 3 match DN lazily.
        /// </summary>
        private Wdn _fkforwardtodn_match3__initor()
        {
            return Wrap(get_Wfwdprofile_fkforwardtodn_match3(Ptr), h => new Wdn(h));
        }

        /// <summary>
        /// save() runs this saver just after the extension saver.
        /// </summary>
        private void _fkforwardtodn_match3__saver(Wdn value)
        {
            set_Wfwdprofile_fkforwardtodn_match3(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkidextension
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wextension.WextensionSafeHandle get_Wfwdprofile_fkidextension(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkidextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Lists the profiles owned by one extension ID.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkidextension(int ID, out int sz);

        /// <summary>
        /// The owning extension. CreateNew sets it first, and the TypeOfRouting setter reads its
        /// fkiddn while this value may still be unsaved in the holder.
        /// </summary>
        internal Wextension fkidextension { get { return _fkidextension.getValue(_fkidextension__initor); } set { _fkidextension.Value = value; } }

        /// <summary>
        /// A null extension is sent as ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkidextension(Wextension data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidextension(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the owner lazily; allextensionrefs reads it once per profile it finds and drops
        /// nulls.
        /// </summary>
        private Wextension _fkidextension__initor()
        {
            return Wrap(get_Wfwdprofile_fkidextension(Ptr), h => new Wextension(h));
        }

        /// <summary>
        /// A null owner is sent as Wbase.InvalidHandleValue.
        /// </summary>
        private void _fkidextension__saver(Wextension value)
        {
            set_Wfwdprofile_fkidextension(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkidrulecalltype1
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wrulecalltype.WrulecalltypeSafeHandle get_Wfwdprofile_fkidrulecalltype1(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkidrulecalltype1(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on the slot 1 call type.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkidrulecalltype1(int ID, out int sz);

        /// <summary>
        /// FirstDestnation.CallType reads this and takes its Type, so it must be non-null by then;
        /// the Init methods assign it.
        /// </summary>
        internal Wrulecalltype fkidrulecalltype1 { get { return _fkidrulecalltype1.getValue(_fkidrulecalltype1__initor); } set { _fkidrulecalltype1.Value = value; } }

        /// <summary>
        /// A null call type is sent as ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkidrulecalltype1(Wrulecalltype data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulecalltype1(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 1 call type row lazily.
        /// </summary>
        private Wrulecalltype _fkidrulecalltype1__initor()
        {
            return Wrap(get_Wfwdprofile_fkidrulecalltype1(Ptr), h => new Wrulecalltype(h));
        }

        /// <summary>
        /// Passes the chosen row's handle, or Wbase.InvalidHandleValue for null.
        /// </summary>
        private void _fkidrulecalltype1__saver(Wrulecalltype value)
        {
            set_Wfwdprofile_fkidrulecalltype1(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkidrulecalltype2
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wrulecalltype.WrulecalltypeSafeHandle get_Wfwdprofile_fkidrulecalltype2(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkidrulecalltype2(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on the slot 2 call type.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkidrulecalltype2(int ID, out int sz);

        /// <summary>
        /// Backs SecondDestination.CallType and, through it, InternalInactive for the busy route.
        /// </summary>
        internal Wrulecalltype fkidrulecalltype2 { get { return _fkidrulecalltype2.getValue(_fkidrulecalltype2__initor); } set { _fkidrulecalltype2.Value = value; } }

        /// <summary>
        /// A null call type is sent as ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkidrulecalltype2(Wrulecalltype data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulecalltype2(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 2 call type row lazily.
        /// </summary>
        private Wrulecalltype _fkidrulecalltype2__initor()
        {
            return Wrap(get_Wfwdprofile_fkidrulecalltype2(Ptr), h => new Wrulecalltype(h));
        }

        /// <summary>
        /// Invoked only from save().
        /// </summary>
        private void _fkidrulecalltype2__saver(Wrulecalltype value)
        {
            set_Wfwdprofile_fkidrulecalltype2(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkidrulecalltype3
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wrulecalltype.WrulecalltypeSafeHandle get_Wfwdprofile_fkidrulecalltype3(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkidrulecalltype3(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on the slot 3 call type.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkidrulecalltype3(int ID, out int sz);

        /// <summary>
        /// Backs ThirdDestination.CallType and, through it, InternalInactive for the not-registered
        /// route.
        /// </summary>
        internal Wrulecalltype fkidrulecalltype3 { get { return _fkidrulecalltype3.getValue(_fkidrulecalltype3__initor); } set { _fkidrulecalltype3.Value = value; } }

        /// <summary>
        /// A null call type is sent as ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkidrulecalltype3(Wrulecalltype data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulecalltype3(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 3 call type row lazily.
        /// </summary>
        private Wrulecalltype _fkidrulecalltype3__initor()
        {
            return Wrap(get_Wfwdprofile_fkidrulecalltype3(Ptr), h => new Wrulecalltype(h));
        }

        /// <summary>
        /// Invoked only from save().
        /// </summary>
        private void _fkidrulecalltype3__saver(Wrulecalltype value)
        {
            set_Wfwdprofile_fkidrulecalltype3(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkidrulecondition1
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wrulecondition.WruleconditionSafeHandle get_Wfwdprofile_fkidrulecondition1(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkidrulecondition1(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on the slot 1 condition.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkidrulecondition1(int ID, out int sz);

        /// <summary>
        /// Unlike the other slots, this one also drives TypeOfRouting: null or an unknown ID there
        /// means Undefined.
        /// </summary>
        internal Wrulecondition fkidrulecondition1 { get { return _fkidrulecondition1.getValue(_fkidrulecondition1__initor); } set { _fkidrulecondition1.Value = value; } }

        /// <summary>
        /// A null condition is sent as ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkidrulecondition1(Wrulecondition data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulecondition1(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 1 condition lazily; both TypeOfRouting and FirstDestnation.Condition
        /// read through this holder.
        /// </summary>
        private Wrulecondition _fkidrulecondition1__initor()
        {
            return Wrap(get_Wfwdprofile_fkidrulecondition1(Ptr), h => new Wrulecondition(h));
        }

        /// <summary>
        /// save() calls this saver after the hours savers and slots 3 and 2 of the conditions.
        /// </summary>
        private void _fkidrulecondition1__saver(Wrulecondition value)
        {
            set_Wfwdprofile_fkidrulecondition1(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkidrulecondition2
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wrulecondition.WruleconditionSafeHandle get_Wfwdprofile_fkidrulecondition2(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkidrulecondition2(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on the slot 2 condition.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkidrulecondition2(int ID, out int sz);

        /// <summary>
        /// Set by SecondDestination.Condition to PhoneBusy for Available or to ForwardAll for Away.
        /// </summary>
        internal Wrulecondition fkidrulecondition2 { get { return _fkidrulecondition2.getValue(_fkidrulecondition2__initor); } set { _fkidrulecondition2.Value = value; } }

        /// <summary>
        /// A null condition is sent as ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkidrulecondition2(Wrulecondition data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulecondition2(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 2 condition lazily.
        /// </summary>
        private Wrulecondition _fkidrulecondition2__initor()
        {
            return Wrap(get_Wfwdprofile_fkidrulecondition2(Ptr), h => new Wrulecondition(h));
        }

        /// <summary>
        /// Invoked only from save().
        /// </summary>
        private void _fkidrulecondition2__saver(Wrulecondition value)
        {
            set_Wfwdprofile_fkidrulecondition2(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkidrulecondition3
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wrulecondition.WruleconditionSafeHandle get_Wfwdprofile_fkidrulecondition3(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkidrulecondition3(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on the slot 3 condition.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkidrulecondition3(int ID, out int sz);

        /// <summary>
        /// Set by ThirdDestination.Condition to PhoneNotRegistered for Available or to ForwardAll
        /// for Away.
        /// </summary>
        internal Wrulecondition fkidrulecondition3 { get { return _fkidrulecondition3.getValue(_fkidrulecondition3__initor); } set { _fkidrulecondition3.Value = value; } }

        /// <summary>
        /// A null condition is sent as ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkidrulecondition3(Wrulecondition data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulecondition3(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 3 condition lazily.
        /// </summary>
        private Wrulecondition _fkidrulecondition3__initor()
        {
            return Wrap(get_Wfwdprofile_fkidrulecondition3(Ptr), h => new Wrulecondition(h));
        }

        /// <summary>
        /// Invoked only from save().
        /// </summary>
        private void _fkidrulecondition3__saver(Wrulecondition value)
        {
            set_Wfwdprofile_fkidrulecondition3(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkidrulehours1
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wrulehours.WrulehoursSafeHandle get_Wfwdprofile_fkidrulehours1(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkidrulehours1(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on the slot 1 hours row.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkidrulehours1(int ID, out int sz);

        /// <summary>
        /// Backs FirstDestnation.Hours. An AllHours type there makes GetCurrentDestination skip the
        /// schedule for internal Away calls.
        /// </summary>
        internal Wrulehours fkidrulehours1 { get { return _fkidrulehours1.getValue(_fkidrulehours1__initor); } set { _fkidrulehours1.Value = value; } }

        /// <summary>
        /// A null hours row is sent as ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkidrulehours1(Wrulehours data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulehours1(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 1 hours row lazily.
        /// </summary>
        private Wrulehours _fkidrulehours1__initor()
        {
            return Wrap(get_Wfwdprofile_fkidrulehours1(Ptr), h => new Wrulehours(h));
        }

        /// <summary>
        /// save() calls this saver third.
        /// </summary>
        private void _fkidrulehours1__saver(Wrulehours value)
        {
            set_Wfwdprofile_fkidrulehours1(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkidrulehours2
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wrulehours.WrulehoursSafeHandle get_Wfwdprofile_fkidrulehours2(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkidrulehours2(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on the slot 2 hours row.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkidrulehours2(int ID, out int sz);

        /// <summary>
        /// Backs SecondDestination.Hours, which is checked for external calls on Away profiles.
        /// </summary>
        internal Wrulehours fkidrulehours2 { get { return _fkidrulehours2.getValue(_fkidrulehours2__initor); } set { _fkidrulehours2.Value = value; } }

        /// <summary>
        /// A null hours row is sent as ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkidrulehours2(Wrulehours data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulehours2(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 2 hours row lazily.
        /// </summary>
        private Wrulehours _fkidrulehours2__initor()
        {
            return Wrap(get_Wfwdprofile_fkidrulehours2(Ptr), h => new Wrulehours(h));
        }

        /// <summary>
        /// save() calls this saver second.
        /// </summary>
        private void _fkidrulehours2__saver(Wrulehours value)
        {
            set_Wfwdprofile_fkidrulehours2(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // fkidrulehours3
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wrulehours.WrulehoursSafeHandle get_Wfwdprofile_fkidrulehours3(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fkidrulehours3(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// Reverse lookup on the slot 3 hours row.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fkidrulehours3(int ID, out int sz);

        /// <summary>
        /// Backs ThirdDestination.Hours; the Init methods set it to AllHours.
        /// </summary>
        internal Wrulehours fkidrulehours3 { get { return _fkidrulehours3.getValue(_fkidrulehours3__initor); } set { _fkidrulehours3.Value = value; } }

        /// <summary>
        /// A null hours row is sent as ID 0.
        /// </summary>
        internal static Wfwdprofile[] get_by_fkidrulehours3(Wrulehours data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulehours3(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Fetches the slot 3 hours row lazily.
        /// </summary>
        private Wrulehours _fkidrulehours3__initor()
        {
            return Wrap(get_Wfwdprofile_fkidrulehours3(Ptr), h => new Wrulehours(h));
        }

        /// <summary>
        /// save() calls this saver first.
        /// </summary>
        private void _fkidrulehours3__saver(Wrulehours value)
        {
            set_Wfwdprofile_fkidrulehours3(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        // block_push_calls
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_block_push_calls(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_block_push_calls(Wbase.WbaseSafeHandle obj, int data);
        /// <summary>
        /// Builds a single profile found by a block_push_calls value.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_block_push_calls(int search_for);
        /// <summary>
        /// Returns every profile with that value as a pointer array, with the count written to sz.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_block_push_calls(int search_for, out int sz);

        /// <summary>
        /// Plain integer column, read and written in native code on each access with no caching;
        /// BlockPushCalls exposes it as a bool.
        /// </summary>
        internal int block_push_calls { get { return get_Wfwdprofile_block_push_calls(Ptr); } set { set_Wfwdprofile_block_push_calls(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives back an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_block_push_calls(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_block_push_calls(data));
        }

        /// <summary>
        /// The array comes from CreateFromIntPtrArray, fed by the native lookup.
        /// </summary>
        internal static Wfwdprofile[] get_by_block_push_calls(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_block_push_calls(data, out sz));
        }

        // busydetection
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_busydetection(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_busydetection(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_busydetection(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_busydetection(int search_for, out int sz);

        /// <summary>
        /// The raw integer behind BusyDetection; CreateNew stores UsePBXStatus through it.
        /// </summary>
        internal int busydetection { get { return get_Wfwdprofile_busydetection(Ptr); } set { set_Wfwdprofile_busydetection(Ptr, value); } }

        /// <summary>
        /// Returns null, through FromHandle, when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_busydetection(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_busydetection(data));
        }

        /// <summary>
        /// Returns every profile with this busy detection value.
        /// </summary>
        internal static Wfwdprofile[] get_by_busydetection(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_busydetection(data, out sz));
        }

        // customname
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_customname(Wbase.WbaseSafeHandle obj, out int sz);
        /// <summary>
        /// Strings go to native code marshalled as UTF-8; a null string marshals as a null pointer.
        /// </summary>
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_customname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_customname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_customname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// The getter receives a pointer and a size and turns them into a managed string with
        /// StringTOUTFExtention.fromUTF8; the setter writes to native code at once.
        /// </summary>
        internal string customname { get { return StringTOUTFExtention.fromUTF8(get_Wfwdprofile_customname(Ptr, out int sz), sz); } set { set_Wfwdprofile_customname(Ptr, value); } }

        /// <summary>
        /// Looks up one profile by its custom name, or returns null for an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_customname(string data)
        {
            return FromHandle(construct_Wfwdprofile_by_customname(data));
        }

        /// <summary>
        /// Returns every profile with this custom name.
        /// </summary>
        internal static Wfwdprofile[] get_by_customname(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_customname(data, out sz));
        }

        // disable_ringgroup_calls
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_disable_ringgroup_calls(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_disable_ringgroup_calls(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_disable_ringgroup_calls(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_disable_ringgroup_calls(int search_for, out int sz);

        /// <summary>
        /// The integer behind DisableRingGroupCalls; CreateNew writes 1 for any non-Available
        /// profile.
        /// </summary>
        internal int disable_ringgroup_calls { get { return get_Wfwdprofile_disable_ringgroup_calls(Ptr); } set { set_Wfwdprofile_disable_ringgroup_calls(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_disable_ringgroup_calls(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_disable_ringgroup_calls(data));
        }

        /// <summary>
        /// Returns every profile with this value.
        /// </summary>
        internal static Wfwdprofile[] get_by_disable_ringgroup_calls(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_disable_ringgroup_calls(data, out sz));
        }

        // displayname
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_displayname(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_displayname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_displayname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_displayname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Read by both CustomMessage and DisplayName, and printed by ToString under the
        /// CustomMessage name.
        /// </summary>
        internal string displayname { get { return StringTOUTFExtention.fromUTF8(get_Wfwdprofile_displayname(Ptr, out int sz), sz); } set { set_Wfwdprofile_displayname(Ptr, value); } }

        /// <summary>
        /// Looks up one profile by display name, or returns null for an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_displayname(string data)
        {
            return FromHandle(construct_Wfwdprofile_by_displayname(data));
        }

        /// <summary>
        /// Returns every profile with this display name.
        /// </summary>
        internal static Wfwdprofile[] get_by_displayname(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_displayname(data, out sz));
        }

        // force_chat_status
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_force_chat_status(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_force_chat_status(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_force_chat_status(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_force_chat_status(int search_for, out int sz);

        /// <summary>
        /// The raw column behind ForceChatStatus, passed through unchanged in both directions.
        /// </summary>
        internal int force_chat_status { get { return get_Wfwdprofile_force_chat_status(Ptr); } set { set_Wfwdprofile_force_chat_status(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_force_chat_status(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_force_chat_status(data));
        }

        internal static Wfwdprofile[] get_by_force_chat_status(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_force_chat_status(data, out sz));
        }

        // force_internal
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_force_internal(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_force_internal(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_force_internal(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_force_internal(int search_for, out int sz);

        /// <summary>
        /// The raw column behind ForceInternal, passed through unchanged.
        /// </summary>
        internal int force_internal { get { return get_Wfwdprofile_force_internal(Ptr); } set { set_Wfwdprofile_force_internal(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_force_internal(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_force_internal(data));
        }

        internal static Wfwdprofile[] get_by_force_internal(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_force_internal(data, out sz));
        }

        // force_queue_status
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_force_queue_status(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_force_queue_status(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_force_queue_status(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_force_queue_status(int search_for, out int sz);

        /// <summary>
        /// The raw column behind ForceQueueStatus; CreateNew writes -1 for Available and 0
        /// otherwise.
        /// </summary>
        internal int force_queue_status { get { return get_Wfwdprofile_force_queue_status(Ptr); } set { set_Wfwdprofile_force_queue_status(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_force_queue_status(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_force_queue_status(data));
        }

        /// <summary>
        /// Returns every profile with this queue status value.
        /// </summary>
        internal static Wfwdprofile[] get_by_force_queue_status(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_force_queue_status(data, out sz));
        }

        // forwardtypeto_dontmatch1
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_forwardtypeto_dontmatch1(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_forwardtypeto_dontmatch1(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_forwardtypeto_dontmatch1(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_forwardtypeto_dontmatch1(int search_for, out int sz);

        /// <summary>
        /// Destination type for slot 1's dontmatch side. It is stored as an int and cast to
        /// DestinationType by FirstDestnation.dontmatch without a range check.
        /// </summary>
        internal int forwardtypeto_dontmatch1 { get { return get_Wfwdprofile_forwardtypeto_dontmatch1(Ptr); } set { set_Wfwdprofile_forwardtypeto_dontmatch1(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_forwardtypeto_dontmatch1(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_forwardtypeto_dontmatch1(data));
        }

        internal static Wfwdprofile[] get_by_forwardtypeto_dontmatch1(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_forwardtypeto_dontmatch1(data, out sz));
        }

        // forwardtypeto_dontmatch2
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_forwardtypeto_dontmatch2(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_forwardtypeto_dontmatch2(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_forwardtypeto_dontmatch2(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_forwardtypeto_dontmatch2(int search_for, out int sz);

        /// <summary>
        /// Destination type for slot 2's dontmatch side, read by SecondDestination.dontmatch.
        /// </summary>
        internal int forwardtypeto_dontmatch2 { get { return get_Wfwdprofile_forwardtypeto_dontmatch2(Ptr); } set { set_Wfwdprofile_forwardtypeto_dontmatch2(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_forwardtypeto_dontmatch2(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_forwardtypeto_dontmatch2(data));
        }

        internal static Wfwdprofile[] get_by_forwardtypeto_dontmatch2(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_forwardtypeto_dontmatch2(data, out sz));
        }

        // forwardtypeto_dontmatch3
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_forwardtypeto_dontmatch3(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_forwardtypeto_dontmatch3(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_forwardtypeto_dontmatch3(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_forwardtypeto_dontmatch3(int search_for, out int sz);

        /// <summary>
        /// Destination type for slot 3's dontmatch side, read by ThirdDestination.dontmatch.
        /// </summary>
        internal int forwardtypeto_dontmatch3 { get { return get_Wfwdprofile_forwardtypeto_dontmatch3(Ptr); } set { set_Wfwdprofile_forwardtypeto_dontmatch3(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_forwardtypeto_dontmatch3(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_forwardtypeto_dontmatch3(data));
        }

        internal static Wfwdprofile[] get_by_forwardtypeto_dontmatch3(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_forwardtypeto_dontmatch3(data, out sz));
        }

        // forwardtypeto_match1
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_forwardtypeto_match1(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_forwardtypeto_match1(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_forwardtypeto_match1(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_forwardtypeto_match1(int search_for, out int sz);

        /// <summary>
        /// Destination type for slot 1's match side; the Init methods give it the voicemail type.
        /// </summary>
        internal int forwardtypeto_match1 { get { return get_Wfwdprofile_forwardtypeto_match1(Ptr); } set { set_Wfwdprofile_forwardtypeto_match1(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_forwardtypeto_match1(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_forwardtypeto_match1(data));
        }

        internal static Wfwdprofile[] get_by_forwardtypeto_match1(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_forwardtypeto_match1(data, out sz));
        }

        // forwardtypeto_match2
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_forwardtypeto_match2(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_forwardtypeto_match2(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_forwardtypeto_match2(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_forwardtypeto_match2(int search_for, out int sz);

        /// <summary>
        /// Destination type for slot 2's match side, read by SecondDestination.match.
        /// </summary>
        internal int forwardtypeto_match2 { get { return get_Wfwdprofile_forwardtypeto_match2(Ptr); } set { set_Wfwdprofile_forwardtypeto_match2(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_forwardtypeto_match2(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_forwardtypeto_match2(data));
        }

        internal static Wfwdprofile[] get_by_forwardtypeto_match2(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_forwardtypeto_match2(data, out sz));
        }

        // forwardtypeto_match3
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_forwardtypeto_match3(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_forwardtypeto_match3(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_forwardtypeto_match3(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_forwardtypeto_match3(int search_for, out int sz);

        /// <summary>
        /// Destination type for slot 3's match side, read by ThirdDestination.match.
        /// </summary>
        internal int forwardtypeto_match3 { get { return get_Wfwdprofile_forwardtypeto_match3(Ptr); } set { set_Wfwdprofile_forwardtypeto_match3(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_forwardtypeto_match3(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_forwardtypeto_match3(data));
        }

        internal static Wfwdprofile[] get_by_forwardtypeto_match3(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_forwardtypeto_match3(data, out sz));
        }

        // fwdtooutsidenumber_dontmatch1
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_fwdtooutsidenumber_dontmatch1(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fwdtooutsidenumber_dontmatch1(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_fwdtooutsidenumber_dontmatch1([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fwdtooutsidenumber_dontmatch1([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Outside number for slot 1's dontmatch destination; it becomes the External part of
        /// FirstDestnation.dontmatch.
        /// </summary>
        internal string fwdtooutsidenumber_dontmatch1 { get { return StringTOUTFExtention.fromUTF8(get_Wfwdprofile_fwdtooutsidenumber_dontmatch1(Ptr, out int sz), sz); } set { set_Wfwdprofile_fwdtooutsidenumber_dontmatch1(Ptr, value); } }

        /// <summary>
        /// Looks up one profile by this outside number, or returns null for an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_fwdtooutsidenumber_dontmatch1(string data)
        {
            return FromHandle(construct_Wfwdprofile_by_fwdtooutsidenumber_dontmatch1(data));
        }

        internal static Wfwdprofile[] get_by_fwdtooutsidenumber_dontmatch1(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fwdtooutsidenumber_dontmatch1(data, out sz));
        }

        // fwdtooutsidenumber_dontmatch2
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_fwdtooutsidenumber_dontmatch2(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fwdtooutsidenumber_dontmatch2(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_fwdtooutsidenumber_dontmatch2([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fwdtooutsidenumber_dontmatch2([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Outside number for slot 2's dontmatch destination.
        /// </summary>
        internal string fwdtooutsidenumber_dontmatch2 { get { return StringTOUTFExtention.fromUTF8(get_Wfwdprofile_fwdtooutsidenumber_dontmatch2(Ptr, out int sz), sz); } set { set_Wfwdprofile_fwdtooutsidenumber_dontmatch2(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_fwdtooutsidenumber_dontmatch2(string data)
        {
            return FromHandle(construct_Wfwdprofile_by_fwdtooutsidenumber_dontmatch2(data));
        }

        internal static Wfwdprofile[] get_by_fwdtooutsidenumber_dontmatch2(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fwdtooutsidenumber_dontmatch2(data, out sz));
        }

        // fwdtooutsidenumber_dontmatch3
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_fwdtooutsidenumber_dontmatch3(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fwdtooutsidenumber_dontmatch3(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_fwdtooutsidenumber_dontmatch3([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fwdtooutsidenumber_dontmatch3([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Outside number for slot 3's dontmatch destination.
        /// </summary>
        internal string fwdtooutsidenumber_dontmatch3 { get { return StringTOUTFExtention.fromUTF8(get_Wfwdprofile_fwdtooutsidenumber_dontmatch3(Ptr, out int sz), sz); } set { set_Wfwdprofile_fwdtooutsidenumber_dontmatch3(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_fwdtooutsidenumber_dontmatch3(string data)
        {
            return FromHandle(construct_Wfwdprofile_by_fwdtooutsidenumber_dontmatch3(data));
        }

        internal static Wfwdprofile[] get_by_fwdtooutsidenumber_dontmatch3(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fwdtooutsidenumber_dontmatch3(data, out sz));
        }

        // fwdtooutsidenumber_match1
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_fwdtooutsidenumber_match1(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fwdtooutsidenumber_match1(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_fwdtooutsidenumber_match1([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fwdtooutsidenumber_match1([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Outside number for slot 1's match destination; the Init methods set it to an empty
        /// string through the default voicemail DestinationStruct.
        /// </summary>
        internal string fwdtooutsidenumber_match1 { get { return StringTOUTFExtention.fromUTF8(get_Wfwdprofile_fwdtooutsidenumber_match1(Ptr, out int sz), sz); } set { set_Wfwdprofile_fwdtooutsidenumber_match1(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_fwdtooutsidenumber_match1(string data)
        {
            return FromHandle(construct_Wfwdprofile_by_fwdtooutsidenumber_match1(data));
        }

        internal static Wfwdprofile[] get_by_fwdtooutsidenumber_match1(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fwdtooutsidenumber_match1(data, out sz));
        }

        // fwdtooutsidenumber_match2
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_fwdtooutsidenumber_match2(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fwdtooutsidenumber_match2(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_fwdtooutsidenumber_match2([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fwdtooutsidenumber_match2([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Outside number for slot 2's match destination.
        /// </summary>
        internal string fwdtooutsidenumber_match2 { get { return StringTOUTFExtention.fromUTF8(get_Wfwdprofile_fwdtooutsidenumber_match2(Ptr, out int sz), sz); } set { set_Wfwdprofile_fwdtooutsidenumber_match2(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_fwdtooutsidenumber_match2(string data)
        {
            return FromHandle(construct_Wfwdprofile_by_fwdtooutsidenumber_match2(data));
        }

        internal static Wfwdprofile[] get_by_fwdtooutsidenumber_match2(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fwdtooutsidenumber_match2(data, out sz));
        }

        // fwdtooutsidenumber_match3
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_fwdtooutsidenumber_match3(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_fwdtooutsidenumber_match3(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_fwdtooutsidenumber_match3([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_fwdtooutsidenumber_match3([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Outside number for slot 3's match destination.
        /// </summary>
        internal string fwdtooutsidenumber_match3 { get { return StringTOUTFExtention.fromUTF8(get_Wfwdprofile_fwdtooutsidenumber_match3(Ptr, out int sz), sz); } set { set_Wfwdprofile_fwdtooutsidenumber_match3(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_fwdtooutsidenumber_match3(string data)
        {
            return FromHandle(construct_Wfwdprofile_by_fwdtooutsidenumber_match3(data));
        }

        internal static Wfwdprofile[] get_by_fwdtooutsidenumber_match3(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fwdtooutsidenumber_match3(data, out sz));
        }

        // noanswtimeout
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_noanswtimeout(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_noanswtimeout(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_noanswtimeout(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_noanswtimeout(int search_for, out int sz);

        /// <summary>
        /// The raw column. NoAnswerTimeout adds the 1 to 600 check, but writing here accepts any
        /// int.
        /// </summary>
        internal int noanswtimeout { get { return get_Wfwdprofile_noanswtimeout(Ptr); } set { set_Wfwdprofile_noanswtimeout(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_noanswtimeout(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_noanswtimeout(data));
        }

        internal static Wfwdprofile[] get_by_noanswtimeout(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_noanswtimeout(data, out sz));
        }

        // profilename
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_profilename(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_profilename(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_profilename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_profilename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// The column behind Name. CreateNew sets it from its name argument, and
        /// CopyRuleDestinationsToProfile compares it with reserved names.
        /// </summary>
        internal string profilename { get { return StringTOUTFExtention.fromUTF8(get_Wfwdprofile_profilename(Ptr, out int sz), sz); } set { set_Wfwdprofile_profilename(Ptr, value); } }

        /// <summary>
        /// Looks up one profile by name, or returns null for an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_profilename(string data)
        {
            return FromHandle(construct_Wfwdprofile_by_profilename(data));
        }

        internal static Wfwdprofile[] get_by_profilename(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_profilename(data, out sz));
        }

        // ringsim
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wfwdprofile_ringsim(Wbase.WbaseSafeHandle obj);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wfwdprofile_ringsim(Wbase.WbaseSafeHandle obj, int data);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_ringsim(int search_for);
        [DllImport(NativeLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wfwdprofile_by_ringsim(int search_for, out int sz);

        /// <summary>
        /// The integer behind RingMyMobile.
        /// </summary>
        internal int ringsim { get { return get_Wfwdprofile_ringsim(Ptr); } set { set_Wfwdprofile_ringsim(Ptr, value); } }

        /// <summary>
        /// Returns null when native code gives an invalid handle.
        /// </summary>
        internal static Wfwdprofile create_by_ringsim(int data)
        {
            return FromHandle(construct_Wfwdprofile_by_ringsim(data));
        }

        internal static Wfwdprofile[] get_by_ringsim(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_ringsim(data, out sz));
        }

        /// <summary>
        /// Has no body, so the constructor calls to it do nothing for this type.
        /// </summary>
        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// Writes pending related rows back to native code by passing each lazy holder its saver,
        /// in reverse order of declaration. update_recursion_protect is saved and restored in
        /// finally. A nested save() reached while this one runs therefore writes nothing, and the
        /// flag returns to its earlier value even when a saver throws.
        /// </summary>
        internal override void save()
        {
            bool wasProtected = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkidrulehours3.SaveNoReset(_fkidrulehours3__saver);
                    _fkidrulehours2.SaveNoReset(_fkidrulehours2__saver);
                    _fkidrulehours1.SaveNoReset(_fkidrulehours1__saver);
                    _fkidrulecondition3.SaveNoReset(_fkidrulecondition3__saver);
                    _fkidrulecondition2.SaveNoReset(_fkidrulecondition2__saver);
                    _fkidrulecondition1.SaveNoReset(_fkidrulecondition1__saver);
                    _fkidrulecalltype3.SaveNoReset(_fkidrulecalltype3__saver);
                    _fkidrulecalltype2.SaveNoReset(_fkidrulecalltype2__saver);
                    _fkidrulecalltype1.SaveNoReset(_fkidrulecalltype1__saver);
                    _fkidextension.SaveNoReset(_fkidextension__saver);
                    _fkforwardtodn_match3.SaveNoReset(_fkforwardtodn_match3__saver);
                    _fkforwardtodn_match2.SaveNoReset(_fkforwardtodn_match2__saver);
                    _fkforwardtodn_match1.SaveNoReset(_fkforwardtodn_match1__saver);
                    _fkforwardtodn_dontmatch3.SaveNoReset(_fkforwardtodn_dontmatch3__saver);
                    _fkforwardtodn_dontmatch2.SaveNoReset(_fkforwardtodn_dontmatch2__saver);
                    _fkforwardtodn_dontmatch1.SaveNoReset(_fkforwardtodn_dontmatch1__saver);
                }
            }
            finally
            {
                update_recursion_protect = wasProtected;
            }
        }

        /// <summary>
        /// Resets every lazy holder, passing disposeAll unchanged. The same save-and-restore of
        /// reset_recursion_protect makes a nested reset() reached during this one do nothing.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool wasProtected = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkidrulehours3.Reset(disposeAll);
                    _fkidrulehours2.Reset(disposeAll);
                    _fkidrulehours1.Reset(disposeAll);
                    _fkidrulecondition3.Reset(disposeAll);
                    _fkidrulecondition2.Reset(disposeAll);
                    _fkidrulecondition1.Reset(disposeAll);
                    _fkidrulecalltype3.Reset(disposeAll);
                    _fkidrulecalltype2.Reset(disposeAll);
                    _fkidrulecalltype1.Reset(disposeAll);
                    _fkidextension.Reset(disposeAll);
                    _fkforwardtodn_match3.Reset(disposeAll);
                    _fkforwardtodn_match2.Reset(disposeAll);
                    _fkforwardtodn_match1.Reset(disposeAll);
                    _fkforwardtodn_dontmatch3.Reset(disposeAll);
                    _fkforwardtodn_dontmatch2.Reset(disposeAll);
                    _fkforwardtodn_dontmatch1.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = wasProtected;
            }
        }

        /// <summary>
        /// Collects the owners of every profile that forwards to the DN with ID dnid in any of the
        /// six match or dontmatch slots. result is always a new set. The method returns true only
        /// if at least one owner was found.
        /// </summary>
        internal static bool allextensionrefs(int dnid, out HashSet<Wextension> result)
        {
            result = new HashSet<Wextension>();
            var lookups = new WbaseT<Wfwdprofile>.__get_array[]
            {
                (out int sz) => get_Wfwdprofile_by_fkforwardtodn_dontmatch1(dnid, out sz),
                (out int sz) => get_Wfwdprofile_by_fkforwardtodn_dontmatch2(dnid, out sz),
                (out int sz) => get_Wfwdprofile_by_fkforwardtodn_dontmatch3(dnid, out sz),
                (out int sz) => get_Wfwdprofile_by_fkforwardtodn_match1(dnid, out sz),
                (out int sz) => get_Wfwdprofile_by_fkforwardtodn_match2(dnid, out sz),
                (out int sz) => get_Wfwdprofile_by_fkforwardtodn_match3(dnid, out sz),
            };
            // Each native lookup runs as sources is built. The owner reads in Select run later, as
            // the set is filled, and profiles with no owner are dropped by Where.
            var sources = new List<IEnumerable<Wextension>>();
            foreach (var lookup in lookups)
                sources.Add(CreateFromIntPtrArray(lookup).Select(x => x.fkidextension).Where(x => x != null));
            // The HashSet collapses duplicates: an extension reached through several slots or
            // profiles appears once.
            foreach (var source in sources)
            {
                foreach (var extension in source)
                    result.Add(extension);
            }
            return result.Any();
        }

        /// <summary>
        /// Builds a new profile from a null parameter list; the cast picks the ParamListHolder
        /// constructor. The initializer order matters: fkidextension is set before TypeOfRouting,
        /// whose setter uses the owner's DN for the default voicemail destinations. Example: type
        /// Available gives ForceQueueStatus -1 and DisableRingGroupCalls false, while any other
        /// type gives 0 and true. A NoAnswerTimeout of 20 lies inside 1 to 600, so its setter does
        /// not throw.
        /// </summary>
        internal static Wfwdprofile CreateNew(Wextension owner, string name, RoutingType type)
        {
            return new Wfwdprofile((ParamListHolder)null)
            {
                fkidextension = owner,
                profilename = name,
                RingMyMobile = false,
                BusyDetection = BusyDetectionType.UsePBXStatus,
                NoAnswerTimeout = 20,
                TypeOfRouting = type,
                ForceQueueStatus = type == RoutingType.Available ? -1 : 0,
                DisableRingGroupCalls = type != RoutingType.Available
            };
        }

        /// <summary>
        /// Puts the base text first, then Name, CustomMessage (the displayname column), routing
        /// type, timeout, busy detection and the ring-mobile flag.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}: {Name}({CustomMessage}) - {TypeOfRouting} - Timeout={NoAnswerTimeout} BusyDetectio=:{BusyDetection} RingMyMobile:{RingMyMobile}";
        }

        /// <summary>
        /// Stored in ringsim: a write stores 1 or 0, and a read treats any non-zero value as true,
        /// so a stored 2 reads as true.
        /// </summary>
        public bool RingMyMobile
        {
            set
            {
                ringsim = value ? 1 : 0;
            }

            get
            {
                return ringsim != 0;
            }
        }

        /// <summary>
        /// Casts busydetection to and from BusyDetectionType without any check, so integers outside
        /// the enum pass through unchanged.
        /// </summary>
        public BusyDetectionType BusyDetection { get { return (BusyDetectionType)busydetection; } set { busydetection = (int)value; } }
        /// <summary>
        /// Bounds for NoAnswerTimeout, inclusive at both ends.
        /// </summary>
        public static readonly ushort MinNoAnswerTimeout = 1;
        public static readonly ushort MaxNoAnswerTimeout = 600;

        public int NoAnswerTimeout
        {
            set
            {
                // Setting the current value returns before the range check, so setting an
                // out-of-range value that is already stored again does not throw. For other
                // values, 1 and 600 are accepted, while 0 or 601 throw
                // ArgumentOutOfRangeException.
                if (value != NoAnswerTimeout)
                {
                    if (value >= MinNoAnswerTimeout && value <= MaxNoAnswerTimeout)
                        noanswtimeout = value;
                    else
                        throw new ArgumentOutOfRangeException(string.Format("NoAnswerTimout should be in the range {0}-{1}.", MinNoAnswerTimeout, MaxNoAnswerTimeout));
                }
            }

            get
            {
                return noanswtimeout;
            }
        }

        /// <summary>
        /// CustomName maps to customname. CustomMessage and DisplayName both map to displayname, so
        /// writing either one changes what the other reads.
        /// </summary>
        public string CustomName { get { return customname; } set { customname = value; } }
        public string CustomMessage { get { return displayname; } set { displayname = value; } }
        public string DisplayName { get { return displayname; } set { displayname = value; } }

        /// <summary>
        /// Anyone can read Name, which reads profilename; only this assembly can set it.
        /// </summary>
        public string Name
        {
            get
            {
                return profilename;
            }
            internal set
            {
                profilename = value;
            }
        }

        /// <summary>
        /// Copies destinations from an extension's rule list into the route slots and returns the
        /// array as given. Profiles named CustomHours or Exceptions are left untouched, and so are
        /// null or empty arrays. The first rule's condition picks the layout: NoAnswer fills the
        /// Available views and needs at least six entries, ForwardAll fills the Away views and
        /// needs at least three, and any other condition copies nothing.
        /// </summary>
        internal ExtensionRule[] CopyRuleDestinationsToProfile(ExtensionRule[] value)
        {
            if (Name != "CustomHours" && Name != "Exceptions" && value != null && value.Any())
            {
                // Available layout, pairs given as all-calls then internal destination: entries 0
                // and 1 are no-answer, 3 and 5 are busy, 2 and 4 are not-registered. Whether the
                // first of each pair has call type AllCalls sets InternalInactive. Assigning
                // Available throws ArgumentException if the profile is already Away.
                if (value[0].Conditions.Condition.Type == RuleConditionType.NoAnswer)
                {
                    TypeOfRouting = RoutingType.Available;
                    // t is this profile seen as AvailableRouting. Each NoAnswer, Busy or
                    // NotRegistered read returns a boxed copy of a route struct, and writes to
                    // that copy still land on this object through _obj.
                    var t = AvailableRoute;

                    t.NoAnswer.InternalInactive = value[0].Conditions.CallType.Type == RuleCallTypeType.AllCalls;
                    t.NoAnswer.AllCalls = new DestinationStruct(value[0].Forward.To, value[0].Forward.Internal, value[0].Forward.External);
                    t.NoAnswer.Internal = new DestinationStruct(value[1].Forward.To, value[1].Forward.Internal, value[1].Forward.External);

                    t.Busy.InternalInactive = value[3].Conditions.CallType.Type == RuleCallTypeType.AllCalls;
                    t.Busy.AllCalls = new DestinationStruct(value[3].Forward.To, value[3].Forward.Internal, value[3].Forward.External);
                    t.Busy.Internal = new DestinationStruct(value[5].Forward.To, value[5].Forward.Internal, value[5].Forward.External);

                    t.NotRegistered.InternalInactive = value[2].Conditions.CallType.Type == RuleCallTypeType.AllCalls;
                    t.NotRegistered.AllCalls = new DestinationStruct(value[2].Forward.To, value[2].Forward.Internal, value[2].Forward.External);
                    t.NotRegistered.Internal = new DestinationStruct(value[4].Forward.To, value[4].Forward.Internal, value[4].Forward.External);
                }
                else if (value[0].Conditions.Condition.Type == RuleConditionType.ForwardAll)
                {
                    // Away layout: entries 0 and 1 give the internal and external all-hours
                    // destinations, and whether their hours type is AllHours sets
                    // OutOfHoursInactive; entry 2 supplies the out-of-office destination.
                    // Assigning Away throws if the profile is already Available.
                    TypeOfRouting = RoutingType.Away;
                    var t = AwayRoute;

                    t.Internal.OutOfHoursInactive = value[0].Conditions.Hours.Type == RuleHoursType.AllHours;
                    t.Internal.AllHours = new DestinationStruct(value[0].Forward.To, value[0].Forward.Internal, value[0].Forward.External);
                    t.Internal.OutOfOfficeHours = new DestinationStruct(value[2].Forward.To, value[2].Forward.Internal, value[2].Forward.External);

                    t.External.OutOfHoursInactive = value[1].Conditions.Hours.Type == RuleHoursType.AllHours;
                    t.External.AllHours = new DestinationStruct(value[1].Forward.To, value[1].Forward.Internal, value[1].Forward.External);
                    t.External.OutOfOfficeHours = new DestinationStruct(value[2].Forward.To, value[2].Forward.Internal, value[2].Forward.External);
                }
            }
            // The input is returned unchanged; the ForwardingRules setter ignores the result.
            return value;
        }

        /// <summary>
        /// Write-only: assigning a rule array copies its destinations into this profile and keeps
        /// nothing else.
        /// </summary>
        internal ExtensionRule[] ForwardingRules { set { CopyRuleDestinationsToProfile(value); } }

        /// <summary>
        /// Stored as 1 or 0 in disable_ringgroup_calls; any non-zero stored value reads as true.
        /// </summary>
        public bool DisableRingGroupCalls
        {
            set
            {
                this.disable_ringgroup_calls = value ? 1 : 0;
            }

            get
            {
                return this.disable_ringgroup_calls != 0;
            }
        }

        /// <summary>
        /// Stored as 1 or 0 in block_push_calls; any non-zero stored value reads as true.
        /// </summary>
        public bool BlockPushCalls
        {
            set
            {
                this.block_push_calls = value ? 1 : 0;
            }

            get
            {
                return this.block_push_calls != 0;
            }
        }

        /// <summary>
        /// Passes straight through to force_queue_status, with no range check.
        /// </summary>
        public int ForceQueueStatus
        {
            set
            {
                force_queue_status = value;
            }

            get
            {
                return force_queue_status;
            }
        }
        /// <summary>
        /// Passes straight through to force_internal.
        /// </summary>
        public int ForceInternal
        {
            set
            {
                force_internal = value;
            }

            get
            {
                return force_internal;
            }
        }
        /// <summary>
        /// Passes straight through to force_chat_status.
        /// </summary>
        public int ForceChatStatus
        {
            set
            {
                force_chat_status = value;
            }

            get
            {
                return force_chat_status;
            }
        }

        /// <summary>
        /// Derived from slot 1's condition, not stored on its own. The condition row's ID is cast
        /// to RuleConditionType, so this works only where those IDs equal the enum values. NoAnswer
        /// means Available and ForwardAll means Away; no condition, or any other ID, means
        /// Undefined.
        /// </summary>
        public RoutingType TypeOfRouting
        {
            get
            {
                if (fkidrulecondition1 != null)
                    switch ((RuleConditionType)fkidrulecondition1.ID)
                    {
                        case RuleConditionType.NoAnswer:
                            return RoutingType.Available;

                        case RuleConditionType.ForwardAll:
                            return RoutingType.Away;

                        default:
                            return RoutingType.Undefined;
                    }
                else
                    return RoutingType.Undefined;
            }

            // Once the type is defined it is fixed: assigning the same value does nothing, and a
            // different one throws ArgumentException. From Undefined, the setter points the route
            // structs at this object and writes defaults into all three slots. Assigning Undefined
            // only runs InitializeForwards.
            internal set
            {
                if (TypeOfRouting != RoutingType.Undefined)
                {
                    if (TypeOfRouting != value)
                        throw new ArgumentException("TypeOfRouting cannot be changed when initialized");
                }
                else
                {
                    InitializeForwards();
                    // The default destination for both sides of every slot is voicemail on the
                    // owner's DN. With no owner, null is passed to Wdn.BuildEntity.
                    var vm = new DestinationStruct(DestinationType.VoiceMail, Wdn.BuildEntity(fkidextension?.fkiddn), "");

                    switch (value)
                    {
                        // Available: the slots get NoAnswer, PhoneBusy and PhoneNotRegistered
                        // conditions with all hours and all calls, so TypeOfRouting afterwards
                        // reads Available from slot 1.
                        case RoutingType.Available:
                            firstroute.Init(RuleConditionType.NoAnswer, vm);
                            secondroute.Init(RuleConditionType.PhoneBusy, vm);
                            thirdroute.Init(RuleConditionType.PhoneNotRegistered, vm);
                            break;

                        // Away: every slot gets ForwardAll and all hours with the given call
                        // types, so slot 1's condition makes TypeOfRouting read Away.
                        case RoutingType.Away:
                            firstroute.Init(RuleCallTypeType.InternalCallsOnly, vm);
                            secondroute.Init(RuleCallTypeType.ExternalCallsOnly, vm);
                            thirdroute.Init(RuleCallTypeType.InternalCallsOnly, vm);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns this profile as AvailableRouting, or null if it is Away. Reading it on an
        /// Undefined profile has a side effect: it sets Available and writes the default slots.
        /// InitializeForwards runs first, so the route structs handed out carry _obj.
        /// </summary>
        public AvailableRouting AvailableRoute
        {
            get
            {
                InitializeForwards();
                if (TypeOfRouting != RoutingType.Away)
                {
                    if (TypeOfRouting == RoutingType.Undefined) TypeOfRouting = RoutingType.Available;
                    return this;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns this profile as AwayRouting, or null if it is Available. Reading it on an
        /// Undefined profile sets Away and writes that type's defaults.
        /// </summary>
        public AwayRouting AwayRoute
        {
            get
            {
                InitializeForwards();
                if (TypeOfRouting != RoutingType.Available)
                {
                    if (TypeOfRouting == RoutingType.Undefined) TypeOfRouting = RoutingType.Away;
                    return this;
                }
                return null;

            }
        }

        /// <summary>
        /// Slot 1, boxed on return; the copy shares this profile through _obj. Reach it through
        /// AvailableRoute so that _obj has been set.
        /// </summary>
        CallTypeDestination AvailableRouting.NoAnswer
        {
            get
            {
                return firstroute;
            }
        }

        /// <summary>
        /// Slot 2, the busy route.
        /// </summary>
        CallTypeDestination AvailableRouting.Busy
        {
            get
            {
                return secondroute;
            }
        }

        /// <summary>
        /// Slot 3, the not-registered route.
        /// </summary>
        CallTypeDestination AvailableRouting.NotRegistered
        {
            get
            {
                return thirdroute;
            }
        }

        /// <summary>
        /// Away routing uses only slots 1 and 2: slot 1 for internal calls, slot 2 for external
        /// calls.
        /// </summary>
        HoursDestination AwayRouting.Internal { get { return firstroute; } }
        HoursDestination AwayRouting.External { get { return secondroute; } }
        
        /// <summary>
        /// Chooses where a call should go under the current routing. Available profiles take the
        /// slot for rc; for an internal-only or external-only call they return the all-calls
        /// destination when the slot's call type is AllCalls or the call is external, and otherwise
        /// the internal destination. Away profiles handle only rc ForwardAll. Any other
        /// combination, including ct AllCalls, returns null.
        /// </summary>
        public Destination GetCurrentDestination(DateTime now, RuleCallTypeType ct, Schedule[] officehours, RuleConditionType rc)
        {
            if ((rc == RuleConditionType.NoAnswer || rc == RuleConditionType.PhoneBusy || rc == RuleConditionType.PhoneNotRegistered) && TypeOfRouting == RoutingType.Available)
            {
                // Example: rc PhoneBusy selects Busy (slot 2), NoAnswer selects slot 1, and
                // PhoneNotRegistered selects slot 3.
                CallTypeDestination dest = rc == RuleConditionType.PhoneBusy ? AvailableRoute.Busy : rc == RuleConditionType.NoAnswer ? AvailableRoute.NoAnswer : AvailableRoute.NotRegistered;

                if (ct == RuleCallTypeType.ExternalCallsOnly || ct == RuleCallTypeType.InternalCallsOnly)
                {
                    // Example: slot 2 holds call type InternalCallsOnly and ct is
                    // InternalCallsOnly. InternalInactive is then false, so the dontmatch2
                    // destination is returned; ct ExternalCallsOnly would return match2.
                    return dest.InternalInactive || ct == RuleCallTypeType.ExternalCallsOnly ? (Destination)dest.AllCalls : (Destination)dest.Internal;
                }
            }
            else if (rc == RuleConditionType.ForwardAll && TypeOfRouting == RoutingType.Away && (ct == RuleCallTypeType.InternalCallsOnly || ct == RuleCallTypeType.ExternalCallsOnly))
            {
                // External calls read slot 2, internal calls slot 1.
                HoursDestination dest = ct == RuleCallTypeType.ExternalCallsOnly ? AwayRoute.External : AwayRoute.Internal;
                // Receives IsActiveTime's out value, which nothing reads afterwards.
                Schedule dummy;
                // If the slot's hours are AllHours, the schedule is never read, so officehours may
                // then be empty. Otherwise officehours[0] is tested at now, with the remaining
                // entries passed along: an active time returns the all-hours destination and an
                // inactive time the out-of-office one.
                return dest.OutOfHoursInactive || officehours[0].IsActiveTime(now, out dummy, officehours.Skip(1).ToArray()) ? (Destination)dest.AllHours : (Destination)dest.OutOfOfficeHours;
            }
            return null;
        }

        /// <summary>
        /// Points the three route structs at this instance once. The unlocked check skips the lock
        /// after the first call; the second check inside lock(this) stops two threads from both
        /// doing the assignment.
        /// </summary>
        private void InitializeForwards()
        {
            if (fwdinitialized)
                return;
            lock (this)
            {
                if (!fwdinitialized)
                {
                    // Assigning into the fields changes the stored structs themselves; copies
                    // taken before this point keep a null _obj.
                    firstroute._obj = secondroute._obj = thirdroute._obj = this;
                    fwdinitialized = true;
                }
            }
        }

        /// <summary>
        /// Overload for a single schedule: wraps officehours in a one-element array, so Skip(1)
        /// passes no extra schedules.
        /// </summary>
        public Destination GetCurrentDestination(DateTime now, RuleCallTypeType ct, Schedule officehours, RuleConditionType rc)
        {
            return GetCurrentDestination(now, ct, new Schedule[] { officehours }, rc);
        }

        /// <summary>
        /// Typed handle for native profile records, used as the return type of the construct_
        /// imports.
        /// </summary>
        internal class WfwdprofileSafeHandle : WbaseT<Wfwdprofile>.TWbaseSafeHandle
        {
            /// <summary>
            /// The P/Invoke marshaller uses this parameterless constructor to create handles for
            /// returned values; private access is enough for that.
            /// </summary>
            private WfwdprofileSafeHandle()
            {
            }

            /// <summary>
            /// Wraps an existing pointer through the base handle type.
            /// </summary>
            private WfwdprofileSafeHandle(nint ptr) : base(ptr)
            {
            }
        }

        /// <summary>
        /// View of the slot 1 columns: condition1, hours1, calltype1 and the match1/dontmatch1
        /// destinations. All state lives in _obj, so copies of the struct share it. Under Available
        /// routing it is the no-answer route, and under Away the internal-calls route.
        /// </summary>
        struct FirstDestnation : CallTypeDestination, HoursDestination
        {
            /// <summary>
            /// Must be set by InitializeForwards before any member is used; otherwise every member
            /// throws NullReferenceException.
            /// </summary>
            public Wfwdprofile _obj;


            /// <summary>
            /// Reads through the lazy holder and takes its Type, so the slot must already have a
            /// condition row. Writing looks up the row for the enum value through
            /// PhoneSystem.CoreRoot and stores it in the holder until the next save().
            /// </summary>
            public RuleConditionType Condition
            {
                get
                {
                    return _obj._fkidrulecondition1.getValue(_obj._fkidrulecondition1__initor).Type;
                }
                set
                {
                    _obj.fkidrulecondition1 = (Wrulecondition)PhoneSystem.CoreRoot.GetRuleConditionByType(value);
                }
            }

            /// <summary>
            /// Same pattern for hours1: a read needs a row present, and a write looks the row up by
            /// type.
            /// </summary>
            public RuleHoursType Hours
            {
                get
                {
                    return _obj._fkidrulehours1.getValue(_obj._fkidrulehours1__initor).Type;
                }
                set
                {
                    _obj.fkidrulehours1 = (Wrulehours)PhoneSystem.CoreRoot.GetRuleHourTypeByType(value);
                }
            }

            /// <summary>
            /// Same pattern for calltype1, which InternalInactive reads.
            /// </summary>
            public RuleCallTypeType CallType
            {
                get
                {
                    return _obj._fkidrulecalltype1.getValue(_obj._fkidrulecalltype1__initor).Type;
                }
                set
                {
                    _obj.fkidrulecalltype1 = (Wrulecalltype)PhoneSystem.CoreRoot.GetRuleCallTypeByType(value);
                }
            }

            /// <summary>
            /// Available defaults: the given condition, all hours, all calls, and one destination
            /// for both sides.
            /// </summary>
            public void Init(RuleConditionType condition, DestinationStruct defaultdestination)
            {
                Condition = condition;
                Hours = RuleHoursType.AllHours;
                CallType = RuleCallTypeType.AllCalls;
                // The assignment runs right to left: dontmatch is set first, then match gets the
                // same DestinationStruct.
                match = dontmatch = defaultdestination;
            }

            /// <summary>
            /// Away defaults: ForwardAll with all hours and the given call type.
            /// </summary>
            public void Init(RuleCallTypeType calltype, DestinationStruct defaultdestination)
            {
                Condition = RuleConditionType.ForwardAll;
                Hours = RuleHoursType.AllHours;
                CallType = calltype;
                match = dontmatch = defaultdestination;
            }

            /// <summary>
            /// Builds a DestinationStruct from forwardtypeto_match1 cast to DestinationType, the
            /// lazily read DN wrapped by Wdn.BuildEntity, and the outside number.
            /// </summary>
            public DestinationStruct match
            {
                get
                {
                    return new DestinationStruct((DestinationType)_obj.forwardtypeto_match1, Wdn.BuildEntity(_obj._fkforwardtodn_match1.getValue(_obj._fkforwardtodn_match1__initor)), _obj.fwdtooutsidenumber_match1);
                }
                // Internal is cast to INativeDN, so a non-null value of another type throws
                // InvalidCastException; a null Internal stores a null DN. The type and number go
                // to native code at once, while the DN waits for save().
                set
                {
                    _obj.forwardtypeto_match1 = (int)value.To;
                    _obj.fkforwardtodn_match1 = ((INativeDN)value.Internal)?.fkiddn;
                    _obj.fwdtooutsidenumber_match1 = value.External;
                }
            }

            /// <summary>
            /// The same build as match, over the dontmatch1 columns.
            /// </summary>
            public DestinationStruct dontmatch
            {
                get
                {
                    return new DestinationStruct((DestinationType)_obj.forwardtypeto_dontmatch1, Wdn.BuildEntity(_obj._fkforwardtodn_dontmatch1.getValue(_obj._fkforwardtodn_dontmatch1__initor)), _obj.fwdtooutsidenumber_dontmatch1);
                }
                // The same write as match, over the dontmatch1 columns.
                set
                {
                    _obj.forwardtypeto_dontmatch1 = (int)value.To;
                    _obj.fkforwardtodn_dontmatch1 = ((INativeDN)value.Internal)?.fkiddn;
                    _obj.fwdtooutsidenumber_dontmatch1 = value.External;
                }
            }

            /// <summary>
            /// True when the call type is AllCalls. Setting false stores InternalCallsOnly, which
            /// makes GetCurrentDestination return the Internal destination for internal calls.
            /// </summary>
            bool CallTypeDestination.InternalInactive
            {
                get
                {
                    return this.CallType == RuleCallTypeType.AllCalls;
                }
                set
                {
                    this.CallType = value ? RuleCallTypeType.AllCalls : RuleCallTypeType.InternalCallsOnly;
                }
            }

            /// <summary>
            /// The all-calls destination is the match side of the slot.
            /// </summary>
            DestinationStruct CallTypeDestination.AllCalls
            {
                get
                {
                    return this.match;
                }
                set
                {
                    this.match = value;
                }
            }

            /// <summary>
            /// The internal destination is the dontmatch side of the slot.
            /// </summary>
            DestinationStruct CallTypeDestination.Internal
            {
                get
                {
                    return this.dontmatch;
                }
                set
                {
                    this.dontmatch = value;
                }
            }

            /// <summary>
            /// True when the hours type is AllHours; setting false stores NonOfficeHours, so the
            /// schedule then decides.
            /// </summary>
            bool HoursDestination.OutOfHoursInactive
            {
                get
                {
                    return this.Hours == RuleHoursType.AllHours;
                }
                set
                {
                    this.Hours = value ? RuleHoursType.AllHours : RuleHoursType.NonOfficeHours;
                }
            }

            /// <summary>
            /// The two views share columns: AllHours is match and OutOfOfficeHours is dontmatch,
            /// just as AllCalls and Internal are.
            /// </summary>
            DestinationStruct HoursDestination.AllHours
            {
                get
                {
                    return this.match;
                }
                set
                {
                    this.match = value;
                }
            }

            DestinationStruct HoursDestination.OutOfOfficeHours
            {
                get
                {
                    return this.dontmatch;
                }
                set
                {
                    this.dontmatch = value;
                }
            }
        }


        /// <summary>
        /// View of slot 2: the busy route under Available and the external-calls route under Away.
        /// It mirrors slot 1 over the columns numbered 2.
        /// </summary>
        struct SecondDestination : CallTypeDestination, HoursDestination
        {
            /// <summary>
            /// Set by InitializeForwards, like the other slots' _obj.
            /// </summary>
            public Wfwdprofile _obj;


            public RuleConditionType Condition
            {
                get
                {
                    // Needs a condition row in slot 2, which the Init methods provide.
                    return _obj._fkidrulecondition2.getValue(_obj._fkidrulecondition2__initor).Type;
                }
                set
                {
                    _obj.fkidrulecondition2 = (Wrulecondition)PhoneSystem.CoreRoot.GetRuleConditionByType(value);
                }
            }

            public RuleHoursType Hours
            {
                get
                {
                    return _obj._fkidrulehours2.getValue(_obj._fkidrulehours2__initor).Type;
                }
                set
                {
                    _obj.fkidrulehours2 = (Wrulehours)PhoneSystem.CoreRoot.GetRuleHourTypeByType(value);
                }
            }

            public RuleCallTypeType CallType
            {
                get
                {
                    return _obj._fkidrulecalltype2.getValue(_obj._fkidrulecalltype2__initor).Type;
                }
                set
                {
                    _obj.fkidrulecalltype2 = (Wrulecalltype)PhoneSystem.CoreRoot.GetRuleCallTypeByType(value);
                }
            }

            public void Init(RuleConditionType condition, DestinationStruct defaultdestination)
            {
                Condition = condition;
                Hours = RuleHoursType.AllHours;
                CallType = RuleCallTypeType.AllCalls;
                // Gives both sides of slot 2 the same destination, dontmatch first.
                match = dontmatch = defaultdestination;
            }

            public void Init(RuleCallTypeType calltype, DestinationStruct defaultdestination)
            {
                Condition = RuleConditionType.ForwardAll;
                Hours = RuleHoursType.AllHours;
                CallType = calltype;
                match = dontmatch = defaultdestination;
            }

            public DestinationStruct match
            {
                get
                {
                    // Reads the type, DN and outside number of slot 2's match side.
                    return new DestinationStruct((DestinationType)_obj.forwardtypeto_match2, Wdn.BuildEntity(_obj._fkforwardtodn_match2.getValue(_obj._fkforwardtodn_match2__initor)), _obj.fwdtooutsidenumber_match2);
                }
                set
                {
                    _obj.forwardtypeto_match2 = (int)value.To;
                    // A null Internal stores a null DN; a non-INativeDN value throws
                    // InvalidCastException.
                    _obj.fkforwardtodn_match2 = ((INativeDN)value.Internal)?.fkiddn;
                    _obj.fwdtooutsidenumber_match2 = value.External;
                }
            }

            public DestinationStruct dontmatch
            {
                get
                {
                    return new DestinationStruct((DestinationType)_obj.forwardtypeto_dontmatch2, Wdn.BuildEntity(_obj._fkforwardtodn_dontmatch2.getValue(_obj._fkforwardtodn_dontmatch2__initor)), _obj.fwdtooutsidenumber_dontmatch2);
                }
                set
                {
                    _obj.forwardtypeto_dontmatch2 = (int)value.To;
                    _obj.fkforwardtodn_dontmatch2 = ((INativeDN)value.Internal)?.fkiddn;
                    _obj.fwdtooutsidenumber_dontmatch2 = value.External;
                }
            }

            /// <summary>
            /// InternalInactive over slot 2's call type, read by GetCurrentDestination for busy
            /// calls.
            /// </summary>
            bool CallTypeDestination.InternalInactive
            {
                get
                {
                    return this.CallType == RuleCallTypeType.AllCalls;
                }
                set
                {
                    this.CallType = value ? RuleCallTypeType.AllCalls : RuleCallTypeType.InternalCallsOnly;
                }
            }

            DestinationStruct CallTypeDestination.AllCalls
            {
                get
                {
                    return this.match;
                }
                set
                {
                    this.match = value;
                }
            }

            DestinationStruct CallTypeDestination.Internal
            {
                get
                {
                    return this.dontmatch;
                }
                set
                {
                    this.dontmatch = value;
                }
            }

            /// <summary>
            /// OutOfHoursInactive over slot 2's hours, read for external calls on Away profiles.
            /// </summary>
            bool HoursDestination.OutOfHoursInactive
            {
                get
                {
                    return this.Hours == RuleHoursType.AllHours;
                }
                set
                {
                    this.Hours = value ? RuleHoursType.AllHours : RuleHoursType.NonOfficeHours;
                }
            }

            DestinationStruct HoursDestination.AllHours
            {
                get
                {
                    return this.match;
                }
                set
                {
                    this.match = value;
                }
            }

            DestinationStruct HoursDestination.OutOfOfficeHours
            {
                get
                {
                    return this.dontmatch;
                }
                set
                {
                    this.dontmatch = value;
                }
            }
        }


        /// <summary>
        /// View of slot 3: the not-registered route under Available. AwayRouting exposes no member
        /// for it, though the Away defaults still write it.
        /// </summary>
        struct ThirdDestination : CallTypeDestination, HoursDestination
        {
            /// <summary>
            /// Set by InitializeForwards, like the other slots' _obj.
            /// </summary>
            public Wfwdprofile _obj;


            public RuleConditionType Condition
            {
                get
                {
                    // Needs a condition row in slot 3, which the Init methods provide.
                    return _obj._fkidrulecondition3.getValue(_obj._fkidrulecondition3__initor).Type;
                }
                set
                {
                    _obj.fkidrulecondition3 = (Wrulecondition)PhoneSystem.CoreRoot.GetRuleConditionByType(value);
                }
            }

            public RuleHoursType Hours
            {
                get
                {
                    return _obj._fkidrulehours3.getValue(_obj._fkidrulehours3__initor).Type;
                }
                set
                {
                    _obj.fkidrulehours3 = (Wrulehours)PhoneSystem.CoreRoot.GetRuleHourTypeByType(value);
                }
            }

            public RuleCallTypeType CallType
            {
                get
                {
                    return _obj._fkidrulecalltype3.getValue(_obj._fkidrulecalltype3__initor).Type;
                }
                set
                {
                    _obj.fkidrulecalltype3 = (Wrulecalltype)PhoneSystem.CoreRoot.GetRuleCallTypeByType(value);
                }
            }

            public void Init(RuleConditionType condition, DestinationStruct defaultdestination)
            {
                Condition = condition;
                Hours = RuleHoursType.AllHours;
                CallType = RuleCallTypeType.AllCalls;
                // Gives both sides of slot 3 the same destination, dontmatch first.
                match = dontmatch = defaultdestination;
            }

            public void Init(RuleCallTypeType calltype, DestinationStruct defaultdestination)
            {
                Condition = RuleConditionType.ForwardAll;
                Hours = RuleHoursType.AllHours;
                CallType = calltype;
                match = dontmatch = defaultdestination;
            }

            public DestinationStruct match
            {
                get
                {
                    // Reads the type, DN and outside number of slot 3's match side.
                    return new DestinationStruct((DestinationType)_obj.forwardtypeto_match3, Wdn.BuildEntity(_obj._fkforwardtodn_match3.getValue(_obj._fkforwardtodn_match3__initor)), _obj.fwdtooutsidenumber_match3);
                }
                set
                {
                    _obj.forwardtypeto_match3 = (int)value.To;
                    // A null Internal stores a null DN; a non-INativeDN value throws
                    // InvalidCastException.
                    _obj.fkforwardtodn_match3 = ((INativeDN)value.Internal)?.fkiddn;
                    _obj.fwdtooutsidenumber_match3 = value.External;
                }
            }

            public DestinationStruct dontmatch
            {
                get
                {
                    return new DestinationStruct((DestinationType)_obj.forwardtypeto_dontmatch3, Wdn.BuildEntity(_obj._fkforwardtodn_dontmatch3.getValue(_obj._fkforwardtodn_dontmatch3__initor)), _obj.fwdtooutsidenumber_dontmatch3);
                }
                set
                {
                    _obj.forwardtypeto_dontmatch3 = (int)value.To;
                    _obj.fkforwardtodn_dontmatch3 = ((INativeDN)value.Internal)?.fkiddn;
                    _obj.fwdtooutsidenumber_dontmatch3 = value.External;
                }
            }

            /// <summary>
            /// InternalInactive over slot 3's call type, read by GetCurrentDestination for
            /// not-registered calls.
            /// </summary>
            bool CallTypeDestination.InternalInactive
            {
                get
                {
                    return this.CallType == RuleCallTypeType.AllCalls;
                }
                set
                {
                    this.CallType = value ? RuleCallTypeType.AllCalls : RuleCallTypeType.InternalCallsOnly;
                }
            }

            DestinationStruct CallTypeDestination.AllCalls
            {
                get
                {
                    return this.match;
                }
                set
                {
                    this.match = value;
                }
            }

            DestinationStruct CallTypeDestination.Internal
            {
                get
                {
                    return this.dontmatch;
                }
                set
                {
                    this.dontmatch = value;
                }
            }

            /// <summary>
            /// OutOfHoursInactive over slot 3's hours.
            /// </summary>
            bool HoursDestination.OutOfHoursInactive
            {
                get
                {
                    return this.Hours == RuleHoursType.AllHours;
                }
                set
                {
                    this.Hours = value ? RuleHoursType.AllHours : RuleHoursType.NonOfficeHours;
                }
            }

            DestinationStruct HoursDestination.AllHours
            {
                get
                {
                    return this.match;
                }
                set
                {
                    this.match = value;
                }
            }

            DestinationStruct HoursDestination.OutOfOfficeHours
            {
                get
                {
                    return this.dontmatch;
                }
                set
                {
                    this.dontmatch = value;
                }
            }
        }
    }


}
