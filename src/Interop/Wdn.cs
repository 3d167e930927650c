using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using static SOLLAVEX.Configuration.Interop.ParamListHolder;
// DO NOT EDIT! THIS FILE IS GENEREATED BY CODE GENERATOR!
namespace SOLLAVEX.Configuration.Interop
{
    internal class Wdn: WbaseT<Wdn>, DN, IOMStorable, IOMRemovable, IOMSnapshot, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>, INativeDN, DNRef
    {
        public static readonly ushort MaxFieldLengthNumber = 255;
        private LazyEx<Wconferenceplaceextension[]> _list_conferenceplaceextension_fkiddn;
        private LazyEx<Wdngrp[]> _list_dngrp_fkiddn;
        private LazyEx<Wextblf[]> _list_extblf_fkiddn;
        private LazyEx<Wextension[]> _list_extension_fkiddn;
        private LazyEx<Wexternalline[]> _list_externalline_fkiddn;
        private LazyEx<Wfaxextension[]> _list_faxextension_fkiddn;
        private LazyEx<Wgrp[]> _list_grp_fkiddn;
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
        private Dictionary<string, Wdnprop> RemoveProps;
        private Dictionary<string, Wdnprop> UpdateProps;
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // P/Invoke Delegations
        //
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn_by_ID(int ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wdn(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wdn(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wdn_ID(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wdn(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wdn(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wdn(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wdn(WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wdn(TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wdn(TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wdn_from_batch(WbaseSafeHandle obj, TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_conferenceplaceextension_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_conferenceplaceextension_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_dngrp_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_dngrp_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_extblf_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_extblf_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_extension_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_extension_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_externalline_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_externalline_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_faxextension_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_faxextension_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_grp_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_grp_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_inboundrule_fkforwardtodn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_inboundrule_holiday_fkforwardtodn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_inboundrule_outofhours_fkforwardtodn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_ivr_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_ivr_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_parkextension_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_parkextension_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_queue_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_queue_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_queue2dn_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_queue2dn_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_queue2managerdn_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_queue2managerdn_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_ringgroup_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_ringgroup_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_ringgroup2dn_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_ringgroup2dn_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_routepoint_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_routepoint_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_list_specialmenu_fkiddn(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_list_specialmenu_fkiddn(WbaseSafeHandle obj, IntPtr[] data, int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wcalendar.WcalendarSafeHandle get_Wdn_fkidcalendar(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_fkidcalendar(WbaseSafeHandle obj, WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_fkidcalendar(int ID, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wtenant.WtenantSafeHandle get_Wdn_fkidtenant(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_fkidtenant(WbaseSafeHandle obj, WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_fkidtenant(int ID, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_destination(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_destination(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn_by_destination([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_destination([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wdn_dialcodeprefix(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_dialcodeprefix(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn_by_dialcodeprefix(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_dialcodeprefix(int search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wdn_removeprefix(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_removeprefix(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn_by_removeprefix(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_removeprefix(int search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wdn_status(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_status(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn_by_status(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_status(int search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_value(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdn_value(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdnSafeHandle construct_Wdn_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdn_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);


        //------------------------------------------------------------------------
		// Constructors
        //------------------------------------------------------------------------

        static Wdn()
        {
            WbaseT<Wdn>._construct = construct_Wdn;
            WbaseT<Wdn>._construct_by_ID = construct_Wdn_by_ID;
            WbaseT<Wdn>._get_all = get_Wdn_all;
            WbaseT<Wdn>._release_ptr_array = ReleaseArray_Wdn;
            WbaseT<Wdn>._destruct = destruct_Wdn;
            WbaseT<Wdn>._get_ID = get_Wdn_ID;
            WbaseT<Wdn>._save_batch = save_batch_Wdn;
            WbaseT<Wdn>._delete_batch = delete_batch_Wdn;
            WbaseT<Wdn>._refresh = refresh_Wdn;
            WbaseT<Wdn>._reload = reload_Wdn;
            WbaseT<Wdn>._get_id_from_batch = get_id_from_batch_Wdn;
            WbaseT<Wdn>._reload_from_batch = reload_Wdn_from_batch;
            WbaseT<Wdn>._reload_batch = reload_batch_Wdn;
        }

		public Wdn()
        {
            InitLazyReaders();
        }

        internal Wdn(WdnSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        internal Wdn(ParamListHolder original_data) : this(construct_Wdn(original_data))
        {
        }

        ////////////////////////////////////////////////////////////////////
        // Wconferenceplaceextension[] list_conferenceplaceextension_fkiddn
        internal Wconferenceplaceextension[] list_conferenceplaceextension_fkiddn {
            get { return _list_conferenceplaceextension_fkiddn.getValue(_list_conferenceplaceextension_fkiddn__initor); }
            set { _list_conferenceplaceextension_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wdngrp[] list_dngrp_fkiddn
        internal Wdngrp[] list_dngrp_fkiddn {
            get { return _list_dngrp_fkiddn.getValue(_list_dngrp_fkiddn__initor); }
            set { _list_dngrp_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wextblf[] list_extblf_fkiddn
        internal Wextblf[] list_extblf_fkiddn {
            get { return _list_extblf_fkiddn.getValue(_list_extblf_fkiddn__initor); }
            set { _list_extblf_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wextension[] list_extension_fkiddn
        internal Wextension[] list_extension_fkiddn {
            get { return _list_extension_fkiddn.getValue(_list_extension_fkiddn__initor); }
            set { _list_extension_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wexternalline[] list_externalline_fkiddn
        internal Wexternalline[] list_externalline_fkiddn {
            get { return _list_externalline_fkiddn.getValue(_list_externalline_fkiddn__initor); }
            set { _list_externalline_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wfaxextension[] list_faxextension_fkiddn
        internal Wfaxextension[] list_faxextension_fkiddn {
            get { return _list_faxextension_fkiddn.getValue(_list_faxextension_fkiddn__initor); }
            set { _list_faxextension_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wgrp[] list_grp_fkiddn
        internal Wgrp[] list_grp_fkiddn {
            get { return _list_grp_fkiddn.getValue(_list_grp_fkiddn__initor); }
            set { _list_grp_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Winboundrule[] list_inboundrule_fkforwardtodn
        internal Winboundrule[] list_inboundrule_fkforwardtodn => _list_inboundrule_fkforwardtodn.getValue(_list_inboundrule_fkforwardtodn__initor);        

        ////////////////////////////////////////////////////////////////////
        // Winboundrule[] list_inboundrule_holiday_fkforwardtodn
        internal Winboundrule[] list_inboundrule_holiday_fkforwardtodn => _list_inboundrule_holiday_fkforwardtodn.getValue(_list_inboundrule_holiday_fkforwardtodn__initor);        

        ////////////////////////////////////////////////////////////////////
        // Winboundrule[] list_inboundrule_outofhours_fkforwardtodn
        internal Winboundrule[] list_inboundrule_outofhours_fkforwardtodn => _list_inboundrule_outofhours_fkforwardtodn.getValue(_list_inboundrule_outofhours_fkforwardtodn__initor);        

        ////////////////////////////////////////////////////////////////////
        // Wivr[] list_ivr_fkiddn
        internal Wivr[] list_ivr_fkiddn {
            get { return _list_ivr_fkiddn.getValue(_list_ivr_fkiddn__initor); }
            set { _list_ivr_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wparkextension[] list_parkextension_fkiddn
        internal Wparkextension[] list_parkextension_fkiddn {
            get { return _list_parkextension_fkiddn.getValue(_list_parkextension_fkiddn__initor); }
            set { _list_parkextension_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wqueue[] list_queue_fkiddn
        internal Wqueue[] list_queue_fkiddn {
            get { return _list_queue_fkiddn.getValue(_list_queue_fkiddn__initor); }
            set { _list_queue_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wqueue2dn[] list_queue2dn_fkiddn
        internal Wqueue2dn[] list_queue2dn_fkiddn {
            get { return _list_queue2dn_fkiddn.getValue(_list_queue2dn_fkiddn__initor); }
            set { _list_queue2dn_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wqueue2managerdn[] list_queue2managerdn_fkiddn
        internal Wqueue2managerdn[] list_queue2managerdn_fkiddn {
            get { return _list_queue2managerdn_fkiddn.getValue(_list_queue2managerdn_fkiddn__initor); }
            set { _list_queue2managerdn_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wringgroup[] list_ringgroup_fkiddn
        internal Wringgroup[] list_ringgroup_fkiddn {
            get { return _list_ringgroup_fkiddn.getValue(_list_ringgroup_fkiddn__initor); }
            set { _list_ringgroup_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wringgroup2dn[] list_ringgroup2dn_fkiddn
        internal Wringgroup2dn[] list_ringgroup2dn_fkiddn {
            get { return _list_ringgroup2dn_fkiddn.getValue(_list_ringgroup2dn_fkiddn__initor); }
            set { _list_ringgroup2dn_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wroutepoint[] list_routepoint_fkiddn
        internal Wroutepoint[] list_routepoint_fkiddn {
            get { return _list_routepoint_fkiddn.getValue(_list_routepoint_fkiddn__initor); }
            set { _list_routepoint_fkiddn.Value = value; }
        }

        ////////////////////////////////////////////////////////////////////
        // Wspecialmenu[] list_specialmenu_fkiddn
        internal Wspecialmenu[] list_specialmenu_fkiddn {
            get { return _list_specialmenu_fkiddn.getValue(_list_specialmenu_fkiddn__initor); }
            set { _list_specialmenu_fkiddn.Value = value; }
        }
    

        private Wconferenceplaceextension[] _list_conferenceplaceextension_fkiddn__initor()
        {
            return WbaseT<Wconferenceplaceextension>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_conferenceplaceextension_fkiddn(Ptr, out sz);
            }
        }

        private void _list_conferenceplaceextension_fkiddn__saver(Wconferenceplaceextension[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_conferenceplaceextension_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wdngrp[] _list_dngrp_fkiddn__initor()
        {
            return WbaseT<Wdngrp>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_dngrp_fkiddn(Ptr, out sz);
            }
        }

        private void _list_dngrp_fkiddn__saver(Wdngrp[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_dngrp_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wextblf[] _list_extblf_fkiddn__initor()
        {
            return WbaseT<Wextblf>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_extblf_fkiddn(Ptr, out sz);
            }
        }

        private void _list_extblf_fkiddn__saver(Wextblf[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_extblf_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wextension[] _list_extension_fkiddn__initor()
        {
            return WbaseT<Wextension>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_extension_fkiddn(Ptr, out sz);
            }
        }

        private void _list_extension_fkiddn__saver(Wextension[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_extension_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wexternalline[] _list_externalline_fkiddn__initor()
        {
            return WbaseT<Wexternalline>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_externalline_fkiddn(Ptr, out sz);
            }
        }

        private void _list_externalline_fkiddn__saver(Wexternalline[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_externalline_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wfaxextension[] _list_faxextension_fkiddn__initor()
        {
            return WbaseT<Wfaxextension>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_faxextension_fkiddn(Ptr, out sz);
            }
        }

        private void _list_faxextension_fkiddn__saver(Wfaxextension[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_faxextension_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wgrp[] _list_grp_fkiddn__initor()
        {
            return WbaseT<Wgrp>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_grp_fkiddn(Ptr, out sz);
            }
        }

        private void _list_grp_fkiddn__saver(Wgrp[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_grp_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Winboundrule[] _list_inboundrule_fkforwardtodn__initor()
        {
            return WbaseT<Winboundrule>.CreateFromIntPtrArray(_get_array, x => x._fkforwardtodn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_inboundrule_fkforwardtodn(Ptr, out sz);
            }
        }

        private Winboundrule[] _list_inboundrule_holiday_fkforwardtodn__initor()
        {
            return WbaseT<Winboundrule>.CreateFromIntPtrArray(_get_array, x => x._holiday_fkforwardtodn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_inboundrule_holiday_fkforwardtodn(Ptr, out sz);
            }
        }

        private Winboundrule[] _list_inboundrule_outofhours_fkforwardtodn__initor()
        {
            return WbaseT<Winboundrule>.CreateFromIntPtrArray(_get_array, x => x._outofhours_fkforwardtodn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_inboundrule_outofhours_fkforwardtodn(Ptr, out sz);
            }
        }

        private Wivr[] _list_ivr_fkiddn__initor()
        {
            return WbaseT<Wivr>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_ivr_fkiddn(Ptr, out sz);
            }
        }

        private void _list_ivr_fkiddn__saver(Wivr[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_ivr_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wparkextension[] _list_parkextension_fkiddn__initor()
        {
            return WbaseT<Wparkextension>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_parkextension_fkiddn(Ptr, out sz);
            }
        }

        private void _list_parkextension_fkiddn__saver(Wparkextension[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_parkextension_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wqueue[] _list_queue_fkiddn__initor()
        {
            return WbaseT<Wqueue>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_queue_fkiddn(Ptr, out sz);
            }
        }

        private void _list_queue_fkiddn__saver(Wqueue[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_queue_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wqueue2dn[] _list_queue2dn_fkiddn__initor()
        {
            return WbaseT<Wqueue2dn>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_queue2dn_fkiddn(Ptr, out sz);
            }
        }

        private void _list_queue2dn_fkiddn__saver(Wqueue2dn[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_queue2dn_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wqueue2managerdn[] _list_queue2managerdn_fkiddn__initor()
        {
            return WbaseT<Wqueue2managerdn>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_queue2managerdn_fkiddn(Ptr, out sz);
            }
        }

        private void _list_queue2managerdn_fkiddn__saver(Wqueue2managerdn[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_queue2managerdn_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wringgroup[] _list_ringgroup_fkiddn__initor()
        {
            return WbaseT<Wringgroup>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_ringgroup_fkiddn(Ptr, out sz);
            }
        }

        private void _list_ringgroup_fkiddn__saver(Wringgroup[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_ringgroup_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wringgroup2dn[] _list_ringgroup2dn_fkiddn__initor()
        {
            return WbaseT<Wringgroup2dn>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_ringgroup2dn_fkiddn(Ptr, out sz);
            }
        }

        private void _list_ringgroup2dn_fkiddn__saver(Wringgroup2dn[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_ringgroup2dn_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wroutepoint[] _list_routepoint_fkiddn__initor()
        {
            return WbaseT<Wroutepoint>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_routepoint_fkiddn(Ptr, out sz);
            }
        }

        private void _list_routepoint_fkiddn__saver(Wroutepoint[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_routepoint_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wspecialmenu[] _list_specialmenu_fkiddn__initor()
        {
            return WbaseT<Wspecialmenu>.CreateFromIntPtrArray(_get_array, x => x._fkiddn.InitWith(this));

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_list_specialmenu_fkiddn(Ptr, out sz);
            }
        }

        private void _list_specialmenu_fkiddn__saver(Wspecialmenu[]value)
        { 
            if (value != null)
                foreach (var p in value) p.save();
            set_Wdn_list_specialmenu_fkiddn(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wcalendar _fkidcalendar__initor()
        {
            var _obj = get_Wdn_fkidcalendar(Ptr);
            if (_obj.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            if (_obj.IsInvalid) {
                return null;
            }
            return new Wcalendar(_obj);
        }

        private void _fkidcalendar__saver(Wcalendar value)
        {
            set_Wdn_fkidcalendar(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        private Wtenant _fkidtenant__initor()
        {
            var _obj = get_Wdn_fkidtenant(Ptr);
            if (_obj.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            if (_obj.IsInvalid) {
                return null;
            }
            return new Wtenant(_obj);
        }

        private void _fkidtenant__saver(Wtenant value)
        {
            set_Wdn_fkidtenant(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        private void InitLazyReaders()
        {
        }

        ////////////////////////////////////////////////////////////////////
        // Wcalendar fkidcalendar
        internal LazyEx<Wcalendar>  _fkidcalendar;
        internal Wcalendar fkidcalendar {
            get { return _fkidcalendar.getValue(_fkidcalendar__initor); }
            set { _fkidcalendar.Value = value; }
        }

        internal static Wdn[]  get_by_fkidcalendar(Wcalendar data)
        {
            return CreateFromIntPtrArray(_get_array);

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_by_fkidcalendar((data?.ID) ?? 0, out sz);
            }
        }                

        ////////////////////////////////////////////////////////////////////
        // Wtenant fkidtenant
        internal LazyEx<Wtenant>  _fkidtenant;
        internal Wtenant fkidtenant {
            get { return _fkidtenant.getValue(_fkidtenant__initor); }
            set { _fkidtenant.Value = value; }
        }

        internal static Wdn[]  get_by_fkidtenant(Wtenant data)
        {
            return CreateFromIntPtrArray(_get_array);

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_by_fkidtenant((data?.ID) ?? 0, out sz);
            }
        }                

        ////////////////////////////////////////////////////////////////////
        // string destination
        internal string  destination
        {
            get {return get_Wdn_destination(Ptr, out int sz).fromUTF8(sz);}
            set {set_Wdn_destination(Ptr, value);}
        }

        internal static Wdn  create_by_destination(string data)
        {
            var _obj = construct_Wdn_by_destination(data); 
            if (_obj.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            if (_obj.IsInvalid) {
                return null; 
            }
            return new Wdn(_obj);
        }

        internal static Wdn[]  get_by_destination(string data)
        {
            return CreateFromIntPtrArray(_get_array);

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_by_destination(data, out sz);
            }
        }                

        ////////////////////////////////////////////////////////////////////
        // int dialcodeprefix
        internal int  dialcodeprefix
        {
            get {return get_Wdn_dialcodeprefix(Ptr);}
            set {set_Wdn_dialcodeprefix(Ptr, value);}
        }

        internal static Wdn  create_by_dialcodeprefix(int data)
        {
            var _obj = construct_Wdn_by_dialcodeprefix(data); 
            if (_obj.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            if (_obj.IsInvalid) {
                return null; 
            }
            return new Wdn(_obj);
        }

        internal static Wdn[]  get_by_dialcodeprefix(int data)
        {
            return CreateFromIntPtrArray(_get_array);

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_by_dialcodeprefix(data, out sz);
            }
        }                

        ////////////////////////////////////////////////////////////////////
        // int removeprefix
        internal int  removeprefix
        {
            get {return get_Wdn_removeprefix(Ptr);}
            set {set_Wdn_removeprefix(Ptr, value);}
        }

        internal static Wdn  create_by_removeprefix(int data)
        {
            var _obj = construct_Wdn_by_removeprefix(data); 
            if (_obj.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            if (_obj.IsInvalid) {
                return null; 
            }
            return new Wdn(_obj);
        }

        internal static Wdn[]  get_by_removeprefix(int data)
        {
            return CreateFromIntPtrArray(_get_array);

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_by_removeprefix(data, out sz);
            }
        }                

        ////////////////////////////////////////////////////////////////////
        // int status
        internal int  status
        {
            get {return get_Wdn_status(Ptr);}
            set {set_Wdn_status(Ptr, value);}
        }

        internal static Wdn  create_by_status(int data)
        {
            var _obj = construct_Wdn_by_status(data); 
            if (_obj.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            if (_obj.IsInvalid) {
                return null; 
            }
            return new Wdn(_obj);
        }

        internal static Wdn[]  get_by_status(int data)
        {
            return CreateFromIntPtrArray(_get_array);

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_by_status(data, out sz);
            }
        }                

        ////////////////////////////////////////////////////////////////////
        // string value
        internal string  value
        {
            get {return get_Wdn_value(Ptr, out int sz).fromUTF8(sz);}
            set {set_Wdn_value(Ptr, value);}
        }

        internal static Wdn  create_by_value(string data)
        {
            var _obj = construct_Wdn_by_value(data); 
            if (_obj.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            if (_obj.IsInvalid) {
                return null; 
            }
            return new Wdn(_obj);
        }

        internal static Wdn[]  get_by_value(string data)
        {
            return CreateFromIntPtrArray(_get_array);

            IntPtr _get_array(out int sz)
            {
                return get_Wdn_by_value(data, out sz);
            }
        }                

        internal override void save()
        {
            if (update_recursion_protect) return;
            try
            {
                update_recursion_protect = true;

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
            finally
            {
                update_recursion_protect = false;
            }
        }

        internal override void delete()
        {
            if (update_recursion_protect)
                return;
            try
            {
                update_recursion_protect = true;
                deletelist(_list_conferenceplaceextension_fkiddn, _list_conferenceplaceextension_fkiddn__saver, _list_conferenceplaceextension_fkiddn__initor);
                deletelist(_list_dngrp_fkiddn, _list_dngrp_fkiddn__saver, _list_dngrp_fkiddn__initor);
                deletelist(_list_extblf_fkiddn, _list_extblf_fkiddn__saver, _list_extblf_fkiddn__initor);
                deletelist(_list_extension_fkiddn, _list_extension_fkiddn__saver, _list_extension_fkiddn__initor);
                deletelist(_list_externalline_fkiddn, _list_externalline_fkiddn__saver, _list_externalline_fkiddn__initor);
                deletelist(_list_faxextension_fkiddn, _list_faxextension_fkiddn__saver, _list_faxextension_fkiddn__initor);
                deletelist(_list_grp_fkiddn, _list_grp_fkiddn__saver, _list_grp_fkiddn__initor);
                deletelist(_list_ivr_fkiddn, _list_ivr_fkiddn__saver, _list_ivr_fkiddn__initor);
                deletelist(_list_parkextension_fkiddn, _list_parkextension_fkiddn__saver, _list_parkextension_fkiddn__initor);
                deletelist(_list_queue_fkiddn, _list_queue_fkiddn__saver, _list_queue_fkiddn__initor);
                deletelist(_list_queue2dn_fkiddn, _list_queue2dn_fkiddn__saver, _list_queue2dn_fkiddn__initor);
                deletelist(_list_queue2managerdn_fkiddn, _list_queue2managerdn_fkiddn__saver, _list_queue2managerdn_fkiddn__initor);
                deletelist(_list_ringgroup_fkiddn, _list_ringgroup_fkiddn__saver, _list_ringgroup_fkiddn__initor);
                deletelist(_list_ringgroup2dn_fkiddn, _list_ringgroup2dn_fkiddn__saver, _list_ringgroup2dn_fkiddn__initor);
                deletelist(_list_routepoint_fkiddn, _list_routepoint_fkiddn__saver, _list_routepoint_fkiddn__initor);
                deletelist(_list_specialmenu_fkiddn, _list_specialmenu_fkiddn__saver, _list_specialmenu_fkiddn__initor);


            }
            finally
            {
                update_recursion_protect = false;
            }
        }

        internal override void reset(bool disposeAll = false)
        {
            if (reset_recursion_protect) return;
            try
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
            finally
            {
                reset_recursion_protect = false;
            }
        }

        internal override void apply_changes(PhoneSystem.WBatchUpdater update)
        {            
            if (_fkidcalendar.IsValueChanged || _fkidcalendar.IsValueCreated)
                SetFreeString(this, "u", "");
            base.apply_changes(update);
        }

        void SyncList<T>(LazyEx<T> prop, LazyEx<T>.Initializer prop__initor, LazyEx<T>.Saver prop__saver)
        {
            if (!prop.IsValueChanged && prop.IsValueCreated)
            {
                prop.Value = prop.getValue(prop__initor);
                prop.SaveNoReset(prop__saver);
            }
        }

        internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
        {
            if (_fkidcalendar.IsValueChanged || _fkidcalendar.IsValueCreated)
                _fkidcalendar.getValue(_fkidcalendar__initor).apply_changes(update);

            PrepareEntityForSave();

            SyncList(_list_queue2dn_fkiddn, _list_queue2dn_fkiddn__initor, _list_queue2dn_fkiddn__saver);
            SyncList(_list_dngrp_fkiddn, _list_dngrp_fkiddn__initor, _list_dngrp_fkiddn__saver);
        }

        internal override void after_batch_upsert(PhoneSystem.WBatchUpdater wBatchUpdater)
        {
            if (UpdateProps != null)
                foreach (var entry in UpdateProps)
                {
                    entry.Value.apply_changes(wBatchUpdater);
                }
            if (RemoveProps != null)
                foreach (var entry in RemoveProps)
                {
                    entry.Value.apply_delete(wBatchUpdater);
                }            
        }

        internal override void before_batch_delete(PhoneSystem.WBatchUpdater wBatchUpdater)
        {
            foreach (var p in Wdnprop.GetDNProperties(this))
                p.apply_delete(wBatchUpdater);
        }

        internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
        {
            update.Delete(_fkidcalendar.getValue(_fkidcalendar__initor));
            update.Delete(PhoneBookEntries.Cast<Wphonebook>().ToArray());
        }
                 
        public bool Equals(DN other) => ((INativeDN)this).fkiddn.Equals((object)((INativeDN)other)?.fkiddn);

        internal static Wdn CreateNew(string number)
        {
            return new((ParamListHolder)null) { fkidtenant = (Wtenant)PhoneSystem.CoreRoot.GetTenant(), value = number, fkidcalendar = new((ParamListHolder)null) { dummy = 1, CalendarHoursType=RuleHoursType.AllHours } };
        }

        public RingGroup[] GetRingGroups()
        {
            return list_ringgroup2dn_fkiddn.Select(x => x.fkidringgroup).ToArray();
        }

        public Queue[] GetQueues()
        {
            return list_queue2dn_fkiddn.Select(x => x.fkidqueue).ToArray();
        }

        public bool Refresh()
        {
            throw new NotSupportedException("Save operation is not supported on incomplete or deleted object");
        }

        internal bool refreshBatch()
        {
            if (UpdateProps != null)
            {
                foreach (var f in UpdateProps)
                    f.Value.Dispose();
                UpdateProps.Clear();
                UpdateProps = null;
            }
            if (RemoveProps != null)
            {
                foreach (var f in RemoveProps)
                    f.Value.Dispose();
                RemoveProps.Clear();
                RemoveProps = null;
            }
            return ID != 0 && refresh();
        }

        public void Save()
        {
            throw new NotSupportedException("Save operation is not supported on incomplete or deleted object");
        }

        internal void saveDNBatch(PhoneSystem.WBatchUpdater updater)
        {
        }

        internal void reloadDNBatch(PhoneSystem.WBatchUpdater.WBatchResult res)
        {
            res.ReloadFromBatch<Wdn>(this);
            res.ReloadAllInBatch<Wdnprop>();
            res.ReloadAllInBatch<Wcalendar>();
            res.ReloadAllInBatch<Wcalendarhours>();
            res.ReloadAllInBatch<Wdngrp>();
            res.ReloadAllInBatch<Wphonebook>();
            res.ReloadAllInBatch<Wqueue2dn>();
            res.ReloadAllInBatch<Wringgroup2dn>();
        }

        public virtual void Delete()
        {
            using (var batch = PhoneSystem.WBatchUpdater.DeleteBatch<Wdn>(this, this)) { }
        }

        Wdnprop[] AddModifications(Wdnprop[] props)
        {
            if ((UpdateProps?.Any() ?? false) || (RemoveProps?.Any() ?? false))
            {
                return props.Where(x => !RemoveProps?.ContainsKey(x.Name) ?? true).
                       Select(x => { 
                           if (UpdateProps?.TryGetValue(x.Name, out var v) ?? false)
                           { 
                               x.Value = v.Value; 
                               x.Description = v.Description;
                               x.Type = v.Type;
                           }
                           return x; 
                       }).
                       Concat(UpdateProps?.Where(x=> x.Value.ID == 0).Select(x=> Wdnprop.CreateNew(this, x.Value.Name, x.Value.Value, x.Value.Type, x.Value.Description)) ?? Array.Empty<Wdnprop>()).ToArray();
            }
            return props;
        }

        public DNProperty[] GetProperties()
        {
            return AddModifications(Wdnprop.GetDNProperties(this));
        }

        public DNProperty GetPropertyByName(string name, bool last_modified_value)
        {
            Wdnprop v;
            if (last_modified_value)
            {
                if (UpdateProps?.TryGetValue(name, out v) ?? false)
                {
                    if (v.ID == 0)
                    {
                        return Wdnprop.CreateNew(this, v.Name, v.Value, v.Type, v.Description);
                    }
                    else
                    {
                        var r = v.clone();
                        r.Value = v.Value;
                        r.Type = v.Type;
                        r.Description = v.Description;
                        return r;
                    }
                }
                if ((RemoveProps?.ContainsKey(name) ?? false) || ID == 0)
                    return null;                      
            }
            return GetPropertyByName(name);
        }

        public string GetPropertyValue(string name)
        {
            Wdnprop v;
            if (UpdateProps?.TryGetValue(name, out v) ?? false)
                return v.Value;
            if ((RemoveProps?.TryGetValue(name, out v) ?? false) || ID == 0)
                return null;
            using Wdnprop prop = (Wdnprop)Wdnprop.FindDNProperty(this, name);
            return prop?.Value;
        }

        public DNProperty GetPropertyByName(string name)
        {
            return Wdnprop.FindDNProperty(this, name);
        }

        public ActiveConnection[] GetActiveConnections()
        {
            return WParamListHolder<Wconnection>.SelectBy("dnid", ID).ToArray();
        }

        public RegistrarRecord[] GetRegistrarContactsEx()
        {
            return WParamListHolder<Wregistration>.SelectBy("dnid", ID).ToArray();
        }
        public string[] GetRegistrarContacts()
        {
            using var arr = WParamListHolder<Wregistration>.SelectBy("dnid", ID).getDisposer();
            return arr.Value.Select(x => x.contact).ToArray();
        }

        public Tenant GetTenant()
        {
            return fkidtenant;
        }

        public override string ToString()
        {
            return base.ToString() + ": " + Number;
        }

        public bool SetProperty(string name, string value, PropertyType type, string desc)
        {
            Wdnprop prop;
            if ((UpdateProps?.TryGetValue(name, out prop) ?? false) || (RemoveProps?.TryGetValue(name, out prop) ?? false))
            {
                UpdateProps?.Remove(name);
                RemoveProps?.Remove(name);
                prop.Dispose();
            }
            if (ID != 0)
            {
                prop = (Wdnprop)Wdnprop.FindDNProperty(this, name);
                prop ??= Wdnprop.CreateNew(this, name, value, type, desc ?? "");
            }
            else
                prop = Wdnprop.CreateNew(this, name, value, type, desc ?? "");

            bool changed = prop.ID == 0;
            if (prop.value != value)
            {
                prop.value = value;
                changed = true;
            }

            if (prop.Type != type)
            {
                prop.Type = type;
                changed = true;
            }

            if (desc != null && prop.description != desc)
            {
                prop.description = desc;
                changed = true;
            }

            if (changed)
            {
                (UpdateProps ??= []).Add(name, prop);
            }
            else 
                 prop.Dispose();
            return changed;
        }

        public bool SetProperty(string name, string value)
        {
            return SetProperty(name, value, PropertyType.String, null);
        }

        public bool DeleteProperty(string name)
        {
            if (RemoveProps?.ContainsKey(name) ?? false)
                return true;
            Wdnprop prop;
            if (UpdateProps?.TryGetValue(name, out prop) ?? false)
            {
                UpdateProps?.Remove(name);

                if (prop.ID != 0)
                {
                    (RemoveProps ??= []).Add(name, prop);
                    return true;
                }
                else
                    prop.Dispose();           
            }

            if (GetPropertyByName(name) is Wdnprop rp)
            {
                (RemoveProps ??= []).Add(name, rp);
                return true;
            }

            return false;
        }

        internal string this[string name]
        {
            get { return GetFreeString(this, "pv_" + name.ToLowerInvariant()); }
            set { SetFreeString(this, "pv_" + name.ToLowerInvariant(), value); }
        }       
        
        public PhoneBookEntry[] GetPhoneBookEntries()
        {
            return Wphonebook.get_by_fkiddn(this);
        }

        public PhoneBookEntry CreatePhoneBookEntry()
        {
            return Wphonebook.CreateNew(this);
        }

        public string ContactImage
        {
            get { return GetFreeString(this, "pv_contact_image"); }
            set { SetFreeString(this, "pv_contact_image", value); }
        }

        public string AddressNumberOrData9
        {
            get {return GetFreeString(this, "pv_an9");}
            set {SetFreeString(this, "pv_an9", value);}
        }

        public string AddressNumberOrData8
        {
            get {return GetFreeString(this, "pv_an8");}
            set {SetFreeString(this, "pv_an8", value);}
        }

        public string AddressNumberOrData7
        {
            get {return GetFreeString(this, "pv_an7");}
            set {SetFreeString(this, "pv_an7", value);}
        }

        public string AddressNumberOrData6
        {
            get {return GetFreeString(this, "pv_an6");}
            set {SetFreeString(this, "pv_an6", value);}
        }

        public string AddressNumberOrData5
        {
            get {return GetFreeString(this, "pv_an5");}
            set {SetFreeString(this, "pv_an5", value);}
        }

        public string AddressNumberOrData4
        {
            get {return GetFreeString(this, "pv_an4");}
            set {SetFreeString(this, "pv_an4", value);}
        }

        public string AddressNumberOrData3
        {
            get {return GetFreeString(this, "pv_an3");}
            set {SetFreeString(this, "pv_an3", value);}
        }

        public string AddressNumberOrData2
        {
            get {return GetFreeString(this, "pv_an2");}
            set {SetFreeString(this, "pv_an2", value);}
        }

        public string AddressNumberOrData1
        {
            get {return GetFreeString(this, "pv_an1");}
            set {SetFreeString(this, "pv_an1", value);}
        }

        public string AddressNumberOrData0
        {
            get {return GetFreeString(this, "pv_an0");}
            set {SetFreeString(this, "pv_an0", value);}
        }

        public VMBInformation VoiceMailBox
        {
            get 
            { 
                using var arr = WParamListHolder<Wvmboxinfo>.SelectBy("dnid", this.GetHashCode()).getDisposer(); 
                return arr.Value.Length > 0 ? new VMBInformation(arr.Value[0].totalmsgs, arr.Value[0].newmsgs) : new VMBInformation(0,0); } 
            set 
            { 
                if (ID != 0) 
                {
                    int id = 0;

                    using (var arr = WParamListHolder<Wvmboxinfo>.SelectBy("dnid", ID).getDisposer())
                    {
                        if (arr.Value.Length > 0)
                            id = arr.Value[0].ID;
                    }
                    using var update = new Wvmboxinfo((ParamListHolder)null);
                    if (id != 0)
                        update.SetInt32(WParamListHolder<Wvmboxinfo>.IdField, id);
                    update.SetInt32("dnid", ID);
                    update.SetInt32("total", value.Total);
                    update.SetInt32("new", value.New);
                    update.save();
                } 
                
            }
        }

        public bool IsRegistered => PhoneSystem.CoreRoot.Registrar.IsRegistered(ID);

        public GroupMember[] GroupMembership
        {
            get 
            {
                return list_dngrp_fkiddn;
            }
            set 
            {
                list_dngrp_fkiddn = value?.Cast<Wdngrp>().ToArray(); 
            }
        }

        public Group[] Groups 
        {
            get 
            {
                return list_dngrp_fkiddn.Select(x=> x.fkidgrp).ToArray();
            } 
            set 
            {                
            }
        }

        public string Number
        {
            get { return value; }
            set { this.value = value; }
        }

        public PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue)
        {
            if (GetHashCode() == 0) return new PhoneBookEntry[0];
            return Wphonebook.lookup_phonebook_number(GetHashCode(), number, min_len).Where(x=> x != null).ToArray();
        }

        public Schedule BreakTime 
        {
            get 
            {
                return null; 
            }
            set 
            {
            }
        }

        public Schedule Hours
        {
            get { return fkidcalendar.Hours;}
            set { fkidcalendar.Hours = value;}
        }

        public RuleHoursType CalendarHoursType
        {
            get { return fkidcalendar.CalendarHoursType; }
            set { fkidcalendar.CalendarHoursType = value; }
        }

        public RuleHours CalendarHours
        {
            get { return fkidcalendar.CalendarHours; }
            set { fkidcalendar.CalendarHours = value; }
        }

        Wdn INativeDN.fkiddn
        {
            get { return this; }
        }

        public PhoneBookEntry[] PhoneBookEntries => GetPhoneBookEntries();

        public DNProperty[] Properties => GetProperties();

        public QueueAgent[] QueueMembership 
        { 
            get 
            {
                return list_queue2dn_fkiddn;
            } 
        }

        internal static DN BuildEntity (Wdn dn)
        {
            if (dn == null)
                return null;
            if (dn.list_conferenceplaceextension_fkiddn.Length > 0)
                return dn.list_conferenceplaceextension_fkiddn[0].CatchData(dn);
            else if (dn.list_extension_fkiddn.Length > 0)
                return dn.list_extension_fkiddn[0].CatchData(dn);
            else if (dn.list_externalline_fkiddn.Length > 0)
                return dn.list_externalline_fkiddn[0].CatchData(dn);
            else if (dn.list_faxextension_fkiddn.Length > 0)
                return dn.list_faxextension_fkiddn[0].CatchData(dn);
            else if (dn.list_ivr_fkiddn.Length > 0)
                return dn.list_ivr_fkiddn[0].CatchData(dn);
            else if (dn.list_parkextension_fkiddn.Length > 0)
                return dn.list_parkextension_fkiddn[0].CatchData(dn);
            else if (dn.list_queue_fkiddn.Length > 0)
                return dn.list_queue_fkiddn[0].CatchData(dn);
            else if (dn.list_ringgroup_fkiddn.Length > 0)
                return dn.list_ringgroup_fkiddn[0].CatchData(dn);
            else if (dn.list_specialmenu_fkiddn.Length > 0)
                return dn.list_specialmenu_fkiddn[0].CatchData(dn);
            else if (dn.list_routepoint_fkiddn.Length > 0)
                return dn.list_routepoint_fkiddn[0].CatchData(dn);
            else if (dn.list_grp_fkiddn.Length > 0)
                return dn.list_grp_fkiddn[0].CatchData(dn);
            else
                return dn;
        }

        private Wbase PrepareEntityForSave()
        {
            var step1 = this.PrepareEntityForSave<Wconferenceplaceextension>(_list_conferenceplaceextension_fkiddn, _list_conferenceplaceextension_fkiddn__initor, _list_conferenceplaceextension_fkiddn__saver);
            if (step1 != null) return step1;
            var step2 = this.PrepareEntityForSave<Wextension>(_list_extension_fkiddn, _list_extension_fkiddn__initor, _list_extension_fkiddn__saver);
            if (step2 != null) return step2;
            var step3 = this.PrepareEntityForSave<Wexternalline>(_list_externalline_fkiddn, _list_externalline_fkiddn__initor, _list_externalline_fkiddn__saver);
            if (step3 != null) return step3;
            var step4 = this.PrepareEntityForSave<Wfaxextension>(_list_faxextension_fkiddn, _list_faxextension_fkiddn__initor, _list_faxextension_fkiddn__saver);
            if (step4 != null) return step4;
            var step5 = this.PrepareEntityForSave<Wivr>(_list_ivr_fkiddn, _list_ivr_fkiddn__initor, _list_ivr_fkiddn__saver);
            if (step5 != null) return step5;
            var step6 = this.PrepareEntityForSave<Wparkextension>(_list_parkextension_fkiddn, _list_parkextension_fkiddn__initor, _list_parkextension_fkiddn__saver);
            if (step6 != null) return step6;
            var step7 = this.PrepareEntityForSave<Wqueue>(_list_queue_fkiddn, _list_queue_fkiddn__initor, _list_queue_fkiddn__saver);
            if (step7 != null) return step7;
            var step8 = this.PrepareEntityForSave<Wringgroup>(_list_ringgroup_fkiddn, _list_ringgroup_fkiddn__initor, _list_ringgroup_fkiddn__saver);
            if (step8 != null) return step8;
            var step9 = this.PrepareEntityForSave<Wspecialmenu>(_list_specialmenu_fkiddn, _list_specialmenu_fkiddn__initor, _list_specialmenu_fkiddn__saver);
            if (step9 != null) return step9;
            var step10 = this.PrepareEntityForSave<Wroutepoint>(_list_routepoint_fkiddn, _list_routepoint_fkiddn__initor, _list_routepoint_fkiddn__saver);
            if (step10 != null) return step10;
            var step11 = this.PrepareEntityForSave<Wgrp>(_list_grp_fkiddn, _list_grp_fkiddn__initor, _list_grp_fkiddn__saver);
            if (step11 != null) return step11;
            return null;
        }

        internal Wdngrp BuildWdngrp(Wgrp grp)
        {
            if (this is Group) throw new InvalidOperationException("DN Group cannot be a GroupMember");
            return new Wdngrp((ParamListHolder)null) { fkiddn = this, fkidgrp = grp } ;
        }

        internal Wqueue2dn BuildWqueue2dn(Wqueue q, ref int i)
        {
            return new Wqueue2dn((ParamListHolder)null) { fkiddn = this, fkidqueue = q, is_logged_in = 1, priority = i++ };
        }

        internal Wringgroup2dn BuildWringgroup2dn(Wringgroup rg, ref int i)
        {
            return new Wringgroup2dn((ParamListHolder)null) { fkiddn = this, fkidringgroup = rg, priority = i++ };
        }

        int DNRef.ID => ID;

        string DNRef.Number => Number;

        DN DNRef.GetFullSnapshot()
        {
            var x = Clone();
            return BuildEntity((Wdn)x);
        }

        bool DNRef.SystemDN
        {
            get
            {
                return SystemDN;                
            }
        }

        public bool ResetPrimaryGroup(Group group)
        {
            if (group != null)            
                if (!list_dngrp_fkiddn.Any(x=> group.Equals(x?.Group)))            
                    throw new ArgumentException("DN does not belongs the requested group", "group");

            var updated = false;
            var updatedList = new List<Wdngrp>();
            foreach (var gm in list_dngrp_fkiddn)
            {
                var newPrimarity = gm.Group.Equals(group);
                if (gm.IsPrimary != newPrimarity)
                {
                    gm.IsPrimary = newPrimarity;
                    if(!updated)
                        updated = true;
                    if (newPrimarity)
                        updatedList.Add(gm);
                    else
                        updatedList.Insert(0, gm);
					continue;
                }
                updatedList.Add(gm);
            }

            if (updated)
                list_dngrp_fkiddn = updatedList.ToArray();

            return updated;
        }

        public ExternalLineRule[] InOfficeInboundReferences 
        {
            get
            {
                return list_inboundrule_fkforwardtodn;
            }
        }

        public ExternalLineRule[] OutOfOfficeInboundReferences
        {
            get
            {
                return list_inboundrule_outofhours_fkforwardtodn;
            }
        }

        public ExternalLineRule[] HolidayInboundReferences
        {
            get
            {
                return list_inboundrule_holiday_fkforwardtodn;
            }
        }

        public HolidaysHandling HolidaysActivity { get => fkidcalendar.HolidaysActivity; set => fkidcalendar.HolidaysActivity = value; }
        public bool DialCodePrefix { get => dialcodeprefix!=0; set => dialcodeprefix = value ? 1 : 0;  }
        public string SendTo { get => destination; set => destination = value; }
        public bool RemovePrefixOnDelivery { get => removeprefix!=0; set => removeprefix = value ? 1 : 0; }

        public bool SystemDN 
        { 
            get { return PhoneSystem.CoreRoot.IsSystemDN(ID); } 
        }
        DestinationStruct GetTimeRoute(string fieldname)
        {
            if (DestinationStruct.TryParse(GetFreeString(this, fieldname), out var dvr)) {
                if (dvr.To!=DestinationType.ProceedWithNoExceptions)
                    return dvr;
            }
            return new DestinationStruct(DestinationType.ProceedWithNoExceptions, (DN)null, "");
        }

        void SetTimeRoute(string fieldname, DestinationStruct route)
        {
            SetFreeString(this, fieldname, route.ToDestinationString());
        }

        public DestinationStruct HolidaysRoute {
            get => GetTimeRoute("pv_holidaysroute");
            set => SetTimeRoute("pv_holidaysroute", value);
        }

        public DestinationStruct OutOfOfficeHoursRoute
        {
            get => GetTimeRoute("pv_outofofficeroute");
            set => SetTimeRoute("pv_outofofficeroute", value);
        }

        public DestinationStruct BreakTimeRoute
        {
            get => GetTimeRoute("pv_breaktimeroute");
            set => SetTimeRoute("pv_breaktimeroute", value);
        }

        public DestinationStruct OfficeHoursRoute
        {
            get => GetTimeRoute("pv_officetimeroute");
            set => SetTimeRoute("pv_officetimeroute", value);
        }

        public string HolidaysRoutePrompt
        {
            get => GetFreeString(this, "pv_holidaysrouteprompt");
            set => SetFreeString(this, "pv_holidaysrouteprompt", value);
        }

        public string OutOfOfficeHoursRoutePrompt
        {
            get => GetFreeString(this, "pv_outofofficerouteprompt");
            set => SetFreeString(this, "pv_outofofficerouteprompt", value);
        }

        public string BreakTimeRoutePrompt
        {
            get => GetFreeString(this, "pv_breaktimerouteprompt");
            set => SetFreeString(this, "pv_breaktimerouteprompt", value);
        }

        public string OfficeHoursRoutePrompt
        {
            get => GetFreeString(this, "pv_officetimerouteprompt");
            set => SetFreeString(this, "pv_officetimerouteprompt", value);
        }

        public bool HolidaysRoutePromptEnabled
        {
            get => GetFreeString(this, "pv_holidaysroutepromptenabled") == "1";
            set => SetFreeString(this, "pv_holidaysroutepromptenabled", value ? "1" : "0");
        }

        public bool OutOfOfficeHoursRoutePromptEnabled
        {
            get => GetFreeString(this, "pv_outofofficeroutepromptenabled") == "1";
            set => SetFreeString(this, "pv_outofofficeroutepromptenabled", value ? "1" : "0");
        }

        public bool BreakTimeRoutePromptEnabled
        {
            get => GetFreeString(this, "pv_breaktimeroutepromptenabled") == "1";
            set => SetFreeString(this, "pv_breaktimeroutepromptenabled", value ? "1" : "0");
        }

        public bool OfficeHoursRoutePromptEnabled
        {
            get => GetFreeString(this, "pv_officetimeroutepromptenabled") == "1";
            set => SetFreeString(this, "pv_officetimeroutepromptenabled", value ? "1" : "0");
        }

        internal class WdnSafeHandle : WbaseT<Wdn>.TWbaseSafeHandle
        {
            WdnSafeHandle() : base() { }

            private WdnSafeHandle(IntPtr ptr) : base(ptr)
            {
            }
        }
    }
}
