/*
 * Binds one native DN record to a managed object through P/Invoke calls into the library named by
 * dll_name, exposing its scalar fields, its two parent references and the lists of child records
 * that point back at it. Scalar fields (destination, dialcodeprefix, removeprefix, status, value)
 * go to the native object on every read and write. The calendar and tenant references and the
 * nineteen child lists live in LazyEx holders instead: each getter hands its holder an initor that
 * reads from native, each setter only stores into the holder, and the matching saver writes back
 * to native when save() runs. save(), delete() and reset() walk the holders in a fixed order, each
 * behind a recursion flag that is restored in a finally block. The static constructor registers
 * the native entry points with the base class, and the create_by_ and get_by_ helpers look records
 * up by a single field value.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    internal partial class Wdn : WbaseT<Wdn>, IOMStorable
 
    {

        public static readonly UInt16 MaxFieldLengthNumber = 255;

        /// <summary>
        /// Each LazyEx list field holds the children whose reference column names this DN. The
        /// holder keeps the loaded or assigned array and tracks whether it was changed or created,
        /// which save(), SyncList and the batch hooks consult.
        /// </summary>
        private LazyEx<Wconferenceplaceextension[]> _list_conferenceplaceextension_fkiddn;
        private LazyEx<Wdngrp[]> _list_dngrp_fkiddn;
        private LazyEx<Wextblf[]> _list_extblf_fkiddn;
        private LazyEx<Wextension[]> _list_extension_fkiddn;
        private LazyEx<Wexternalline[]> _list_externalline_fkiddn;
        private LazyEx<Wfaxextension[]> _list_faxextension_fkiddn;
        private LazyEx<Wgrp[]> _list_grp_fkiddn;
        /// <summary>
        /// The three inbound-rule holders link through fkforwardtodn, holiday_fkforwardtodn and
        /// outofhours_fkforwardtodn rather than fkiddn. They have no setter and no saver, so save()
        /// and delete() skip them and only reset() touches them.
        /// </summary>
        private LazyEx<Winboundrule[]> _list_inboundrule_fkforwardtodn;
        private LazyEx<Winboundrule[]> _list_inboundrule_holiday_fkforwardtodn;
        private LazyEx<Winboundrule[]> _list_inboundrule_outofhours_fkforwardtodn;
        private LazyEx<Wivr[]> _list_ivr_fkiddn;
        private LazyEx<Wparkextension[]> _list_parkextension_fkiddn;
        private LazyEx<Wqueue[]> _list_queue_fkiddn;
        private LazyEx<Wqueue2dn[]> _list_queue2dn_fkiddn;
        private LazyEx<Wqueue2managerdn[]> _list_queue2managerdn_fkiddn;
        private LazyEx<Wringgroup[]> _list_ringgroup_fkiddn;
        private LazyEx<Wringgroup2dn[]> _list_ringgroup2dn_fkiddn;
        private LazyEx<Wroutepoint[]> _list_routepoint_fkiddn;
        private LazyEx<Wspecialmenu[]> _list_specialmenu_fkiddn;
        /// <summary>
        /// Parent calendar reference. The Hours, CalendarHoursType, CalendarHours and
        /// HolidaysActivity properties forward to the calendar it holds, and after_batch_delete
        /// deletes that calendar along with the DN.
        /// </summary>
        internal LazyEx<Wcalendar> _fkidcalendar;
        /// <summary>
        /// Parent tenant reference; save() writes it before anything else, CreateNew fills it with
        /// the current tenant, and GetTenant returns it.
        /// </summary>
        internal LazyEx<Wtenant> _fkidtenant;


        //////////////////////
        // createing from native

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn(ParamListHolder original_data);

        /// <summary>
        /// The static constructor registers this and the other entry points in these groups as
        /// base-class delegates. Of them, only construct_Wdn is also called directly in this class,
        /// from the ParamListHolder constructor.
        /// </summary>
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn_by_ID(int ID);

        /// <summary>
        /// Returns a native array of object pointers and writes its length to sz; ReleaseArray_Wdn
        /// is registered alongside it as the matching release function.
        /// </summary>
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_all(out int sz);


        //////////////////////
        // memory management

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wdn(IntPtr add);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wdn(IntPtr obj);

        ////////////////

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int get_Wdn_ID(WbaseSafeHandle obj);

        /// <summary>
        /// The batch save and delete calls take this object's handle plus the handle of an update
        /// list, and report success as a bool.
        /// </summary>
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wdn(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wdn(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wdn(WbaseSafeHandle obj);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wdn(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.I4)] int id);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wdn(ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// Batch results arrive as ParamListHolder param-list handles, not Wbase handles; these
        /// calls read an ID from one, reload a whole batch, or reload this object from it.
        /// </summary>
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int get_id_from_batch_Wdn(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wdn_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_conferenceplaceextension_fkiddn(WbaseSafeHandle obj, out int sz);


        /// <summary>
        /// Replaces the native child list wholesale. data holds raw native pointers of the children
        /// and sz their count; a null list is sent as a null array with count 0.
        /// </summary>
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_conferenceplaceextension_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// The getter reads native only through the initor handed to the holder. The setter stores
        /// into the holder and makes no native call, so an assigned list reaches the native object
        /// only when save() runs the saver. This list is the first one tried by BuildEntity and
        /// PrepareEntityForSave.
        /// </summary>
        internal Wconferenceplaceextension[] list_conferenceplaceextension_fkiddn
        {
            get
            {
                return _list_conferenceplaceextension_fkiddn.getValue(_list_conferenceplaceextension_fkiddn__initor);
            }
            set
            {
                _list_conferenceplaceextension_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wconferenceplaceextension[] _list_conferenceplaceextension_fkiddn__initor()
        {
            // CreateFromIntPtrArray receives a lambda that calls the native getter on this
            // object's Ptr, returning the pointer array with its count in sz. The second lambda
            // runs on each child it creates.
            return WbaseT<Wconferenceplaceextension>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_conferenceplaceextension_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    // Initialises each loaded child's fkiddn holder with this instance, so a child
                    // read from this list refers back to the same managed Wdn.
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Every child is saved first, so each child's own state is written before its handle is
        /// passed down; then all handles are sent in one native call.
        /// </summary>
        private void _list_conferenceplaceextension_fkiddn__saver(Wconferenceplaceextension[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            // DangerousGetHandle yields bare IntPtrs, which do not keep the children's safe
            // handles alive.
            set_Wdn_list_conferenceplaceextension_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            // Keeps the array, and through it the children and their safe handles, reachable until
            // the native call returns. The bare pointers alone would not stop them from being
            // collected and released mid-call.
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_dngrp_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_dngrp_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Group memberships of this DN. GroupMembership assigns through this setter, and
        /// ResetPrimaryGroup assigns a reordered array only when a primary flag changed. Groups and
        /// ResetPrimaryGroup read it, and before_batch_upsert re-saves it through SyncList even
        /// when it was only read.
        /// </summary>
        internal Wdngrp[] list_dngrp_fkiddn
        {
            get
            {
                return _list_dngrp_fkiddn.getValue(_list_dngrp_fkiddn__initor);
            }
            set
            {
                _list_dngrp_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wdngrp[] _list_dngrp_fkiddn__initor()
        {
            // Each Wdngrp created from the native pointers gets this DN in its fkiddn holder.
            return WbaseT<Wdngrp>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_dngrp_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Saving each membership before the handles are sent means rows built by BuildWdngrp are
        /// written before the list refers to them.
        /// </summary>
        private void _list_dngrp_fkiddn__saver(Wdngrp[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            // A null list sends a null array and count 0, while an empty array sends a zero-length
            // array with count 0.
            set_Wdn_list_dngrp_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_extblf_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_extblf_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Wextblf rows play no part in BuildEntity or PrepareEntityForSave; only the generic save,
        /// delete and reset paths handle them.
        /// </summary>
        internal Wextblf[] list_extblf_fkiddn
        {
            get
            {
                return _list_extblf_fkiddn.getValue(_list_extblf_fkiddn__initor);
            }
            set
            {
                _list_extblf_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wextblf[] _list_extblf_fkiddn__initor()
        {
            return WbaseT<Wextblf>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_extblf_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// If any child's save() throws, the exception leaves this method before the native list is
        /// touched, so the native side keeps its previous list.
        /// </summary>
        private void _list_extblf_fkiddn__saver(Wextblf[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_extblf_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_extension_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_extension_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Second list consulted by BuildEntity, after conference places. Its Length check there
        /// goes through this getter, so the list is loaded from native if the holder has no value.
        /// </summary>
        internal Wextension[] list_extension_fkiddn
        {
            get
            {
                return _list_extension_fkiddn.getValue(_list_extension_fkiddn__initor);
            }
            set
            {
                _list_extension_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wextension[] _list_extension_fkiddn__initor()
        {
            return WbaseT<Wextension>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_extension_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Nothing here removes duplicates: a child present twice in the array is saved twice and
        /// its handle is sent twice.
        /// </summary>
        private void _list_extension_fkiddn__saver(Wextension[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_extension_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_externalline_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_externalline_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// External line rows; third in the BuildEntity and PrepareEntityForSave order.
        /// </summary>
        internal Wexternalline[] list_externalline_fkiddn
        {
            get
            {
                return _list_externalline_fkiddn.getValue(_list_externalline_fkiddn__initor);
            }
            set
            {
                _list_externalline_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wexternalline[] _list_externalline_fkiddn__initor()
        {
            return WbaseT<Wexternalline>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_externalline_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// A null element makes p.save() throw NullReferenceException before any handle is sent.
        /// </summary>
        private void _list_externalline_fkiddn__saver(Wexternalline[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_externalline_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_faxextension_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_faxextension_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Fax extension rows; fourth in the BuildEntity and PrepareEntityForSave order.
        /// </summary>
        internal Wfaxextension[] list_faxextension_fkiddn
        {
            get
            {
                return _list_faxextension_fkiddn.getValue(_list_faxextension_fkiddn__initor);
            }
            set
            {
                _list_faxextension_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wfaxextension[] _list_faxextension_fkiddn__initor()
        {
            return WbaseT<Wfaxextension>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_faxextension_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// With an empty array, no child is saved and the native setter receives a zero-length
        /// array with count 0.
        /// </summary>
        private void _list_faxextension_fkiddn__saver(Wfaxextension[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_faxextension_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_grp_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_grp_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Wgrp rows are checked last by BuildEntity and PrepareEntityForSave, after route points,
        /// so every other type-defining list takes precedence.
        /// </summary>
        internal Wgrp[] list_grp_fkiddn
        {
            get
            {
                return _list_grp_fkiddn.getValue(_list_grp_fkiddn__initor);
            }
            set
            {
                _list_grp_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wgrp[] _list_grp_fkiddn__initor()
        {
            return WbaseT<Wgrp>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_grp_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Runs from save() after the fax extension saver; delete() also hands this saver to
        /// deletelist.
        /// </summary>
        private void _list_grp_fkiddn__saver(Wgrp[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_grp_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_inboundrule_fkforwardtodn(WbaseSafeHandle obj, out int sz);


        /// <summary>
        /// Getter only: these rules reference this DN through fkforwardtodn, and
        /// InOfficeInboundReferences exposes them. There is no native setter for this link.
        /// </summary>
        internal Winboundrule[] list_inboundrule_fkforwardtodn
        {
            get
            {
                return _list_inboundrule_fkforwardtodn.getValue(_list_inboundrule_fkforwardtodn__initor);
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Winboundrule[] _list_inboundrule_fkforwardtodn__initor()
        {
            return WbaseT<Winboundrule>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_inboundrule_fkforwardtodn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    // Sets the rule's fkforwardtodn holder, not a fkiddn holder, because these
                    // rows link to the DN through that column.
                    x._fkforwardtodn.InitWith(this);
                });
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_inboundrule_holiday_fkforwardtodn(WbaseSafeHandle obj, out int sz);


        /// <summary>
        /// Rules linked through holiday_fkforwardtodn, exposed as HolidayInboundReferences;
        /// read-only like the list above.
        /// </summary>
        internal Winboundrule[] list_inboundrule_holiday_fkforwardtodn
        {
            get
            {
                return _list_inboundrule_holiday_fkforwardtodn.getValue(_list_inboundrule_holiday_fkforwardtodn__initor);
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Winboundrule[] _list_inboundrule_holiday_fkforwardtodn__initor()
        {
            return WbaseT<Winboundrule>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_inboundrule_holiday_fkforwardtodn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    // Fills the holiday forwarding holder of each rule, matching the column this
                    // list was read by.
                    x._holiday_fkforwardtodn.InitWith(this);
                });
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_inboundrule_outofhours_fkforwardtodn(WbaseSafeHandle obj, out int sz);


        /// <summary>
        /// Rules linked through outofhours_fkforwardtodn, exposed as OutOfOfficeInboundReferences.
        /// </summary>
        internal Winboundrule[] list_inboundrule_outofhours_fkforwardtodn
        {
            get
            {
                return _list_inboundrule_outofhours_fkforwardtodn.getValue(_list_inboundrule_outofhours_fkforwardtodn__initor);
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Winboundrule[] _list_inboundrule_outofhours_fkforwardtodn__initor()
        {
            return WbaseT<Winboundrule>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_inboundrule_outofhours_fkforwardtodn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    // Fills the out-of-hours forwarding holder, as the other two inbound-rule
                    // initors do for theirs.
                    x._outofhours_fkforwardtodn.InitWith(this);
                });
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_ivr_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_ivr_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Wivr rows; fifth in the BuildEntity and PrepareEntityForSave order.
        /// </summary>
        internal Wivr[] list_ivr_fkiddn
        {
            get
            {
                return _list_ivr_fkiddn.getValue(_list_ivr_fkiddn__initor);
            }
            set
            {
                _list_ivr_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wivr[] _list_ivr_fkiddn__initor()
        {
            return WbaseT<Wivr>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_ivr_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Runs from save() between the Wgrp and park extension savers.
        /// </summary>
        private void _list_ivr_fkiddn__saver(Wivr[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_ivr_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_parkextension_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_parkextension_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Park extension rows; sixth in the BuildEntity and PrepareEntityForSave order.
        /// </summary>
        internal Wparkextension[] list_parkextension_fkiddn
        {
            get
            {
                return _list_parkextension_fkiddn.getValue(_list_parkextension_fkiddn__initor);
            }
            set
            {
                _list_parkextension_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wparkextension[] _list_parkextension_fkiddn__initor()
        {
            return WbaseT<Wparkextension>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_parkextension_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Children are saved one by one in array order before the list is set.
        /// </summary>
        private void _list_parkextension_fkiddn__saver(Wparkextension[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_parkextension_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_queue_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_queue_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Wqueue rows; seventh in the BuildEntity and PrepareEntityForSave order.
        /// </summary>
        internal Wqueue[] list_queue_fkiddn
        {
            get
            {
                return _list_queue_fkiddn.getValue(_list_queue_fkiddn__initor);
            }
            set
            {
                _list_queue_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wqueue[] _list_queue_fkiddn__initor()
        {
            return WbaseT<Wqueue>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_queue_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Same save-then-set order as the other savers; delete() passes it to deletelist together
        /// with the initor.
        /// </summary>
        private void _list_queue_fkiddn__saver(Wqueue[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_queue_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_queue2dn_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_queue2dn_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Queue memberships. QueueMembership and GetQueues read this list, and BuildWqueue2dn
        /// creates new rows for it. before_batch_upsert writes it back through SyncList when it was
        /// loaded but not reassigned.
        /// </summary>
        internal Wqueue2dn[] list_queue2dn_fkiddn
        {
            get
            {
                return _list_queue2dn_fkiddn.getValue(_list_queue2dn_fkiddn__initor);
            }
            set
            {
                _list_queue2dn_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wqueue2dn[] _list_queue2dn_fkiddn__initor()
        {
            return WbaseT<Wqueue2dn>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_queue2dn_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Called both from save() and from SyncList during a batch upsert, so a loaded membership
        /// list can be saved twice in one save cycle.
        /// </summary>
        private void _list_queue2dn_fkiddn__saver(Wqueue2dn[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_queue2dn_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_queue2managerdn_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_queue2managerdn_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Wqueue2managerdn rows are handled only through the generic save, delete and reset paths.
        /// </summary>
        internal Wqueue2managerdn[] list_queue2managerdn_fkiddn
        {
            get
            {
                return _list_queue2managerdn_fkiddn.getValue(_list_queue2managerdn_fkiddn__initor);
            }
            set
            {
                _list_queue2managerdn_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wqueue2managerdn[] _list_queue2managerdn_fkiddn__initor()
        {
            return WbaseT<Wqueue2managerdn>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_queue2managerdn_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Runs from save() after the queue membership saver and before the ring group saver.
        /// </summary>
        private void _list_queue2managerdn_fkiddn__saver(Wqueue2managerdn[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_queue2managerdn_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_ringgroup_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_ringgroup_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Wringgroup rows; eighth in the BuildEntity and PrepareEntityForSave order.
        /// </summary>
        internal Wringgroup[] list_ringgroup_fkiddn
        {
            get
            {
                return _list_ringgroup_fkiddn.getValue(_list_ringgroup_fkiddn__initor);
            }
            set
            {
                _list_ringgroup_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wringgroup[] _list_ringgroup_fkiddn__initor()
        {
            return WbaseT<Wringgroup>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_ringgroup_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Each ring group row is saved before its handle is passed to the native list setter.
        /// </summary>
        private void _list_ringgroup_fkiddn__saver(Wringgroup[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_ringgroup_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_ringgroup2dn_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_ringgroup2dn_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Ring group memberships. GetRingGroups maps them to their ring groups, and rows built by
        /// BuildWringgroup2dn carry priorities taken from the caller's counter.
        /// </summary>
        internal Wringgroup2dn[] list_ringgroup2dn_fkiddn
        {
            get
            {
                return _list_ringgroup2dn_fkiddn.getValue(_list_ringgroup2dn_fkiddn__initor);
            }
            set
            {
                _list_ringgroup2dn_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wringgroup2dn[] _list_ringgroup2dn_fkiddn__initor()
        {
            return WbaseT<Wringgroup2dn>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_ringgroup2dn_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Unlike queue memberships, this list is not forced through SyncList before a batch
        /// upsert; only save() writes it.
        /// </summary>
        private void _list_ringgroup2dn_fkiddn__saver(Wringgroup2dn[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_ringgroup2dn_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_routepoint_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_routepoint_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Wroutepoint rows; checked tenth, after special menus and before Wgrp.
        /// </summary>
        internal Wroutepoint[] list_routepoint_fkiddn
        {
            get
            {
                return _list_routepoint_fkiddn.getValue(_list_routepoint_fkiddn__initor);
            }
            set
            {
                _list_routepoint_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wroutepoint[] _list_routepoint_fkiddn__initor()
        {
            return WbaseT<Wroutepoint>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_routepoint_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Runs from save() after the ring group membership saver.
        /// </summary>
        private void _list_routepoint_fkiddn__saver(Wroutepoint[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_routepoint_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ///////////////////////////////////////
        // Children

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_specialmenu_fkiddn(WbaseSafeHandle obj, out int sz);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_specialmenu_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);


        /// <summary>
        /// Wspecialmenu rows; checked ninth, after ring groups and before route points.
        /// </summary>
        internal Wspecialmenu[] list_specialmenu_fkiddn
        {
            get
            {
                return _list_specialmenu_fkiddn.getValue(_list_specialmenu_fkiddn__initor);
            }
            set
            {
                _list_specialmenu_fkiddn.Value = value;
            }
        }

        ////////////////////////////////////
        // children list readers and savers

        private Wspecialmenu[] _list_specialmenu_fkiddn__initor()
        {
            return WbaseT<Wspecialmenu>.CreateFromIntPtrArray((out int sz) => get_Wdn_list_specialmenu_fkiddn(Ptr, out sz),
                // child field init function
                (x) =>
                {
                    x._fkiddn.InitWith(this);
                });
        }

        /// <summary>
        /// Last saver called by save().
        /// </summary>
        private void _list_specialmenu_fkiddn__saver(Wspecialmenu[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();

            set_Wdn_list_specialmenu_fkiddn(this.Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            GC.KeepAlive(value);
        }


        ////////////////////////////////
        // Field fkidcalendar
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wcalendar.WcalendarSafeHandle get_Wdn_fkidcalendar(WbaseSafeHandle obj);

        /// <summary>
        /// Stores the calendar reference on the native DN; the saver passes
        /// Wbase.InvalidHandleValue when the held calendar is null.
        /// </summary>
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_fkidcalendar(WbaseSafeHandle obj, WbaseSafeHandle data);

        /// <summary>
        /// Lists every DN whose calendar has the given ID, returning the pointer array and its
        /// count in sz.
        /// </summary>
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_fkidcalendar([MarshalAs(UnmanagedType.I4)] int ID, out int sz);

        /// <summary>
        /// The getter loads the calendar through its initor, and the setter only replaces the
        /// holder's value until save() writes it. apply_changes and before_batch_upsert check
        /// whether this holder was changed or created.
        /// </summary>
        internal Wcalendar fkidcalendar
        {
            get
            {
                return _fkidcalendar.getValue(_fkidcalendar__initor);


            }
            set
            {
                _fkidcalendar.Value = value;
            }
        }

        private Wcalendar _fkidcalendar__initor()
        {
            // When native returns an invalid handle, remove_active is called and the property
            // yields null. Otherwise the handle is wrapped in a new Wcalendar.
            var result = get_Wdn_fkidcalendar(Ptr);
            if (result.IsInvalid)
                SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
            return result.IsInvalid ? null : new Wcalendar(result);
        }

        private void _fkidcalendar__saver(Wcalendar value)
        {
            // A null calendar is sent as Wbase.InvalidHandleValue in place of a calendar handle.
            set_Wdn_fkidcalendar(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        internal static Wdn[] get_by_fkidcalendar(Wcalendar data)
        {
            // A null calendar is searched as ID 0 instead of throwing; CreateFromIntPtrArray turns
            // the returned pointers into Wdn objects.
            return CreateFromIntPtrArray((out int sz) => get_Wdn_by_fkidcalendar(data?.ID ?? 0, out sz));
        }
    


        ////////////////////////////////
        // Field fkidtenant
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wtenant.WtenantSafeHandle get_Wdn_fkidtenant(WbaseSafeHandle obj);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_fkidtenant(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_fkidtenant([MarshalAs(UnmanagedType.I4)] int ID, out int sz);

        /// <summary>
        /// Same lazy scheme as fkidcalendar. CreateNew assigns the current tenant here, and
        /// GetTenant returns it.
        /// </summary>
        internal Wtenant fkidtenant
        {
            get
            {
                return _fkidtenant.getValue(_fkidtenant__initor);


            }
            set
            {
                _fkidtenant.Value = value;
            }
        }

        private Wtenant _fkidtenant__initor()
        {
            // An invalid handle gives null, after remove_active, exactly as for the calendar.
            var result = get_Wdn_fkidtenant(Ptr);
            if (result.IsInvalid)
                SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
            return result.IsInvalid ? null : new Wtenant(result);
        }

        private void _fkidtenant__saver(Wtenant value)
        {
            // A null tenant is likewise sent as InvalidHandleValue.
            set_Wdn_fkidtenant(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        internal static Wdn[] get_by_fkidtenant(Wtenant data)
        {
            // A null tenant searches with ID 0.
            return CreateFromIntPtrArray((out int sz) => get_Wdn_by_fkidtenant(data?.ID ?? 0, out sz));
        }
    

        
        ////////////////////////////////
        // Field destination
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_destination(WbaseSafeHandle obj, out int sz)
;
        
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_destination(WbaseSafeHandle obj,
        [MarshalAs(UnmanagedType.LPUTF8Str)]string data)
;

        /// <summary>
        /// Not cached: both accessors call native each time, so a read right after a write returns
        /// what the native object now holds. SendTo is an alias for it.
        /// </summary>
        internal string destination
        {
            get
            {

                int sz;
                // The native getter returns a pointer and a byte count in sz, and fromUTF8 turns
                // the pair into a managed string.
                return (get_Wdn_destination(this.Ptr, out sz)).fromUTF8(sz);

            }
            set
            {
                // The LPUTF8Str attribute on the native setter marshals the string as UTF-8.
                set_Wdn_destination(this.Ptr, value);
            }
        }

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn_by_destination(
                                                         [MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);

        /// <summary>
        /// Builds a single Wdn from the native record matched by destination. An invalid handle
        /// yields null, after remove_active is called.
        /// </summary>
        internal static Wdn create_by_destination(string data)
        {
            var result = construct_Wdn_by_destination(data);
            if (result.IsInvalid)
                SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
            return result.IsInvalid ? null : new Wdn(result);
        }

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_destination(
                                                     [MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);

        internal static Wdn[] get_by_destination(string data)
        {
            // Unlike create_by_destination, this returns every matching record as an array.
            return CreateFromIntPtrArray((out int sz) => get_Wdn_by_destination(data, out sz));
        }


        

        ////////////////////////////////
        // Field dialcodeprefix
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int get_Wdn_dialcodeprefix(WbaseSafeHandle obj);
        
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_dialcodeprefix(WbaseSafeHandle obj,
        [MarshalAs(UnmanagedType.I4)]int data);


        /// <summary>
        /// Stored as a native 32-bit int. The public DialCodePrefix property treats any nonzero
        /// value as true and writes 1 or 0.
        /// </summary>
        internal int dialcodeprefix
        {
            get
            {
                
                return get_Wdn_dialcodeprefix(this.Ptr);
                
            }
            set
            {
                set_Wdn_dialcodeprefix(this.Ptr, value);
            }
        }

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn_by_dialcodeprefix(
                                                         [MarshalAs(UnmanagedType.I4)]int search_for);

        /// <summary>
        /// Same single-record lookup as create_by_destination, keyed by the integer value.
        /// </summary>
        internal static Wdn create_by_dialcodeprefix(int data)
        {
            var result = construct_Wdn_by_dialcodeprefix(data);
            if (result.IsInvalid)
                SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
            return result.IsInvalid ? null : new Wdn(result);
        }

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_dialcodeprefix(
                                                     [MarshalAs(UnmanagedType.I4)]int search_for, out int sz);

        /// <summary>
        /// Array counterpart of create_by_dialcodeprefix.
        /// </summary>
        internal static Wdn[] get_by_dialcodeprefix(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wdn_by_dialcodeprefix(data, out sz));
        }


        

        ////////////////////////////////
        // Field removeprefix
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int get_Wdn_removeprefix(WbaseSafeHandle obj);
        
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_removeprefix(WbaseSafeHandle obj,
        [MarshalAs(UnmanagedType.I4)]int data);


        /// <summary>
        /// RemovePrefixOnDelivery reads this as a bool: 0 is false, anything else true.
        /// </summary>
        internal int removeprefix
        {
            get
            {
                
                return get_Wdn_removeprefix(this.Ptr);
                
            }
            set
            {
                set_Wdn_removeprefix(this.Ptr, value);
            }
        }

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn_by_removeprefix(
                                                         [MarshalAs(UnmanagedType.I4)]int search_for);

        /// <summary>
        /// One record or null, following the same invalid-handle rule as the other create_by_
        /// helpers.
        /// </summary>
        internal static Wdn create_by_removeprefix(int data)
        {
            var result = construct_Wdn_by_removeprefix(data);
            if (result.IsInvalid)
                SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
            return result.IsInvalid ? null : new Wdn(result);
        }

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_removeprefix(
                                                     [MarshalAs(UnmanagedType.I4)]int search_for, out int sz);

        internal static Wdn[] get_by_removeprefix(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wdn_by_removeprefix(data, out sz));
        }


        

        ////////////////////////////////
        // Field status
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int get_Wdn_status(WbaseSafeHandle obj);
        
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_status(WbaseSafeHandle obj,
        [MarshalAs(UnmanagedType.I4)]int data);


        /// <summary>
        /// Plain int passthrough; nothing in this class interprets the value.
        /// </summary>
        internal int status
        {
            get
            {
                
                return get_Wdn_status(this.Ptr);
                
            }
            set
            {
                set_Wdn_status(this.Ptr, value);
            }
        }

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn_by_status(
                                                         [MarshalAs(UnmanagedType.I4)]int search_for);

        /// <summary>
        /// Returns null for an invalid handle, like the other single-record lookups.
        /// </summary>
        internal static Wdn create_by_status(int data)
        {
            var result = construct_Wdn_by_status(data);
            if (result.IsInvalid)
                SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
            return result.IsInvalid ? null : new Wdn(result);
        }

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_status(
                                                     [MarshalAs(UnmanagedType.I4)]int search_for, out int sz);

        internal static Wdn[] get_by_status(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wdn_by_status(data, out sz));
        }


        

        ////////////////////////////////
        // Field value
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_value(WbaseSafeHandle obj, out int sz)
;
        
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_value(WbaseSafeHandle obj,
        [MarshalAs(UnmanagedType.LPUTF8Str)]string data)
;

        /// <summary>
        /// The DN's number: Number and DNRef.Number both read it and CreateNew sets it. Like
        /// destination, it goes to native on each access.
        /// </summary>
        internal string value
        {
            get
            {

                int sz;
                // The UTF-8 bytes and length from native are decoded by fromUTF8, as for
                // destination.
                return (get_Wdn_value(this.Ptr, out sz)).fromUTF8(sz);

            }
            set
            {
                set_Wdn_value(this.Ptr, value);
            }
        }

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn_by_value(
                                                         [MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);

        /// <summary>
        /// Finds one record by its value field; null when native returns an invalid handle.
        /// </summary>
        internal static Wdn create_by_value(string data)
        {
            var result = construct_Wdn_by_value(data);
            if (result.IsInvalid)
                SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
            return result.IsInvalid ? null : new Wdn(result);
        }

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_value(
                                                     [MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);

        /// <summary>
        /// Every record whose value matches, as an array.
        /// </summary>
        internal static Wdn[] get_by_value(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wdn_by_value(data, out sz));
        }
    
    
        ///////////////////////////////////////


        static Wdn()
        {
            // create a delegate from native method to static field
            _construct = construct_Wdn;
            // A static constructor runs once before the type is first used, so these delegate
            // fields are filled before any instance or static member of Wdn executes.
            _construct_by_ID = construct_Wdn_by_ID;
            _get_all = get_Wdn_all;
            _release_ptr_array = ReleaseArray_Wdn;
            _destruct = destruct_Wdn;
            _get_ID = get_Wdn_ID;
            _save_batch = save_batch_Wdn;
            _delete_batch = delete_batch_Wdn;
            _refresh = refresh_Wdn;
            _reload = reload_Wdn;
            _get_id_from_batch = get_id_from_batch_Wdn;
            _reload_from_batch = reload_Wdn_from_batch;
            _reload_batch = reload_batch_Wdn;
        }

        /// <summary>
        /// Unlike the ParamListHolder constructor, this one calls no native constructor itself.
        /// </summary>
        public Wdn()
        {
            // Create Wdn instance
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps an existing native object. Every create_by_ helper and the ParamListHolder
        /// constructor end up here.
        /// </summary>
        internal Wdn(WdnSafeHandle nativeObjPtr)
            : base(nativeObjPtr) // Wdn native pointer only here
        {
            // Create Wdn instance
            InitLazyReaders();
        }

        /// <summary>
        /// Creates a native object from the given parameter list through construct_Wdn and then
        /// wraps it; CreateNew passes null here.
        /// </summary>
        internal Wdn(ParamListHolder original_data)
           : this(construct_Wdn(original_data))
        {
        }

        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// Writes every held change to native: the tenant and calendar references first, then each
        /// settable child list. Only the outermost call does work. If update_recursion_protect is
        /// already set, the body is skipped, and the finally restores the value seen on entry, so a
        /// nested save() returns at once without clearing the outer call's flag.
        /// </summary>
        internal override void save()
        {
            var saved = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    // SaveNoReset receives the saver for each holder. The three inbound-rule lists
                    // are absent because they have no saver.
                    _fkidtenant.SaveNoReset(_fkidtenant__saver);
                    _fkidcalendar.SaveNoReset(_fkidcalendar__saver);
                    _list_conferenceplaceextension_fkiddn.SaveNoReset(_list_conferenceplaceextension_fkiddn__saver);
                    _list_dngrp_fkiddn.SaveNoReset(_list_dngrp_fkiddn__saver);
                    _list_extblf_fkiddn.SaveNoReset(_list_extblf_fkiddn__saver);
                    _list_extension_fkiddn.SaveNoReset(_list_extension_fkiddn__saver);
                    _list_externalline_fkiddn.SaveNoReset(_list_externalline_fkiddn__saver);
                    _list_faxextension_fkiddn.SaveNoReset(_list_faxextension_fkiddn__saver);
                    _list_grp_fkiddn.SaveNoReset(_list_grp_fkiddn__saver);
                    _list_ivr_fkiddn.SaveNoReset(_list_ivr_fkiddn__saver);
                    _list_parkextension_fkiddn.SaveNoReset(_list_parkextension_fkiddn__saver);
                    _list_queue_fkiddn.SaveNoReset(_list_queue_fkiddn__saver);
                    _list_queue2dn_fkiddn.SaveNoReset(_list_queue2dn_fkiddn__saver);
                    _list_queue2managerdn_fkiddn.SaveNoReset(_list_queue2managerdn_fkiddn__saver);
                    _list_ringgroup_fkiddn.SaveNoReset(_list_ringgroup_fkiddn__saver);
                    _list_ringgroup2dn_fkiddn.SaveNoReset(_list_ringgroup2dn_fkiddn__saver);
                    _list_routepoint_fkiddn.SaveNoReset(_list_routepoint_fkiddn__saver);
                    _list_specialmenu_fkiddn.SaveNoReset(_list_specialmenu_fkiddn__saver);
                }
            }
            finally
            {
                update_recursion_protect = saved;
            }
        }

        /// <summary>
        /// Runs deletelist on each of the sixteen settable child lists with its saver and initor,
        /// under the same re-entry guard as save(). The parent references and the read-only
        /// inbound-rule lists are not included.
        /// </summary>
        internal override void delete()
        {
            var saved = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    this.deletelist(_list_conferenceplaceextension_fkiddn, _list_conferenceplaceextension_fkiddn__saver, _list_conferenceplaceextension_fkiddn__initor);
                    this.deletelist(_list_dngrp_fkiddn, _list_dngrp_fkiddn__saver, _list_dngrp_fkiddn__initor);
                    this.deletelist(_list_extblf_fkiddn, _list_extblf_fkiddn__saver, _list_extblf_fkiddn__initor);
                    this.deletelist(_list_extension_fkiddn, _list_extension_fkiddn__saver, _list_extension_fkiddn__initor);
                    this.deletelist(_list_externalline_fkiddn, _list_externalline_fkiddn__saver, _list_externalline_fkiddn__initor);
                    this.deletelist(_list_faxextension_fkiddn, _list_faxextension_fkiddn__saver, _list_faxextension_fkiddn__initor);
                    this.deletelist(_list_grp_fkiddn, _list_grp_fkiddn__saver, _list_grp_fkiddn__initor);
                    this.deletelist(_list_ivr_fkiddn, _list_ivr_fkiddn__saver, _list_ivr_fkiddn__initor);
                    this.deletelist(_list_parkextension_fkiddn, _list_parkextension_fkiddn__saver, _list_parkextension_fkiddn__initor);
                    this.deletelist(_list_queue_fkiddn, _list_queue_fkiddn__saver, _list_queue_fkiddn__initor);
                    this.deletelist(_list_queue2dn_fkiddn, _list_queue2dn_fkiddn__saver, _list_queue2dn_fkiddn__initor);
                    this.deletelist(_list_queue2managerdn_fkiddn, _list_queue2managerdn_fkiddn__saver, _list_queue2managerdn_fkiddn__initor);
                    this.deletelist(_list_ringgroup_fkiddn, _list_ringgroup_fkiddn__saver, _list_ringgroup_fkiddn__initor);
                    this.deletelist(_list_ringgroup2dn_fkiddn, _list_ringgroup2dn_fkiddn__saver, _list_ringgroup2dn_fkiddn__initor);
                    this.deletelist(_list_routepoint_fkiddn, _list_routepoint_fkiddn__saver, _list_routepoint_fkiddn__initor);
                    this.deletelist(_list_specialmenu_fkiddn, _list_specialmenu_fkiddn__saver, _list_specialmenu_fkiddn__initor);
                }
            }
            finally
            {
                update_recursion_protect = saved;
            }
        }

        /// <summary>
        /// Resets all twenty-one holders, inbound-rule lists and parent references included,
        /// passing disposeAll through. It uses its own reset_recursion_protect flag, so the update
        /// flag set by save() or delete() does not block it.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            var saved = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkidtenant.Reset(disposeAll);
                    _fkidcalendar.Reset(disposeAll);
                    _list_conferenceplaceextension_fkiddn.Reset(disposeAll);
                    _list_dngrp_fkiddn.Reset(disposeAll);
                    _list_extblf_fkiddn.Reset(disposeAll);
                    _list_extension_fkiddn.Reset(disposeAll);
                    _list_externalline_fkiddn.Reset(disposeAll);
                    _list_faxextension_fkiddn.Reset(disposeAll);
                    _list_grp_fkiddn.Reset(disposeAll);
                    _list_inboundrule_fkforwardtodn.Reset(disposeAll);
                    _list_inboundrule_holiday_fkforwardtodn.Reset(disposeAll);
                    _list_inboundrule_outofhours_fkforwardtodn.Reset(disposeAll);
                    _list_ivr_fkiddn.Reset(disposeAll);
                    _list_parkextension_fkiddn.Reset(disposeAll);
                    _list_queue_fkiddn.Reset(disposeAll);
                    _list_queue2dn_fkiddn.Reset(disposeAll);
                    _list_queue2managerdn_fkiddn.Reset(disposeAll);
                    _list_ringgroup_fkiddn.Reset(disposeAll);
                    _list_ringgroup2dn_fkiddn.Reset(disposeAll);
                    _list_routepoint_fkiddn.Reset(disposeAll);
                    _list_specialmenu_fkiddn.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = saved;
            }
        }

        /// <summary>
        /// Type-specific safe handle used as the return type of the native constructors and
        /// lookups.
        /// </summary>
        internal class WdnSafeHandle : WbaseT<Wdn>.TWbaseSafeHandle
        {
            /// <summary>
            /// A SafeHandle type returned from P/Invoke needs a parameterless constructor, because
            /// the marshaller creates the instance before storing the native pointer in it; it may
            /// be private.
            /// </summary>
            private WdnSafeHandle()
            {
            }

            private WdnSafeHandle(IntPtr ptr)
                : base(ptr)
            {
            }
        }
    }
}
