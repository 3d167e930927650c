/*
 * Wraps one native external-line record behind P/Invoke entry points: plain columns such as auth
 * ID, DID numbers, direction and max calls are read and written straight through the native handle
 * on every access. The linked dn, fax dn, gateway and inbound-rule list are held in lazy holders
 * that are filled from native on first read. save() writes those holders back through their
 * savers. Save() runs one batch: before_batch_upsert renumbers rule priorities and narrows the
 * stored rule list, after_batch_upsert deletes calendars of dropped rules and applies rule
 * changes, and the commit response reloads this line and its gateway. Most DN-facing members
 * forward to the dn record held in fkiddn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

using SOLLAVEX.Configuration.Exceptions;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Represents data records in external_line with primary key
    /// constrain, which is an incoming or outgoing connection
    /// </summary>
    internal class Wexternalline : WbaseT<Wexternalline>, ExternalLine, DN, IEquatable<DN>, INativeDN, ISnapshotBuilder<ExternalLine, Wdn>
    {
        /// <summary>
        /// Length limit published for the auth ID; it matches the varchar(255) size noted on the
        /// authid column below.
        /// </summary>
        public static readonly ushort MaxFieldLengthAuthID = 255;
        public static readonly ushort MaxFieldLengthAuthPassword = 255;
        public static readonly ushort MaxFieldLengthExternalNumber = 255;
        public static readonly ushort MaxFieldLengthOutboundCallerID = 255;
        /// <summary>
        /// Inclusive bounds published for SimultaneousCalls, which maps to the maxcalls column.
        /// </summary>
        public static readonly ushort MinSimultaneousCalls = 0;
        public static readonly ushort MaxSimultaneousCalls = 100;
        /// <summary>
        /// Bounds published for AnswerAfter; in this class AnswerAfter always reads 0 and ignores
        /// writes.
        /// </summary>
        public static readonly ushort MinAnswerAfter = 0;
        public static readonly ushort MaxAnswerAfter = 1000;

        /// <summary>
        /// Length limit published for DIDNumbers, matching the varchar(255) di_numbers column.
        /// </summary>
        public static readonly ushort MaxFieldLengthDIDNumbers = 255;
        /// <summary>
        /// Matches a run of 1 to 255 digits with optional surrounding whitespace; it has no ^ or $
        /// anchors, so how strictly it applies depends on how the caller matches it.
        /// </summary>
        public static readonly string RegexExternalNumber = @"\s*[0-9]{1,255}\s*";
        /// <summary>
        /// Accepts a comma-separated list of numbers or ranges "a-b", with whitespace allowed
        /// around separators; the whole body is optional, so an empty or blank string matches. For
        /// example "100-199, 250" matches, while "100-" does not.
        /// </summary>
        public static readonly string RegexDIDNumbers = @"^\s*([0-9]+(\s*-\s*[0-9]+)?(\s*,\s*[0-9]+(\s*-\s*[0-9]+)?)*\s*)?$";

        /// <summary>
        /// Tells the RoutingRules getter whether the held rule array is already in priority order;
        /// Refresh and Save clear it, and the RoutingRules setter sets it.
        /// </summary>
        private bool rules_sorted;

        /// <summary>
        /// Registers this type's native entry points in the WbaseT&lt;Wexternalline&gt; delegate
        /// slots so the generic base code can construct, load, save, delete and reload this record
        /// type; the runtime runs it once, before the first instance or static member of the type
        /// is used.
        /// </summary>
        static Wexternalline()
        {
            _construct = construct_Wexternalline;
            _construct_by_ID = construct_Wexternalline_by_ID;
            _get_all = get_Wexternalline_all;
            _release_ptr_array = ReleaseArray_Wexternalline;
            _destruct = destruct_Wexternalline;
            _get_ID = get_Wexternalline_ID;
            _save_batch = save_batch_Wexternalline;
            _delete_batch = delete_batch_Wexternalline;
            _refresh = refresh_Wexternalline;
            _reload = reload_Wexternalline;
            _get_id_from_batch = get_id_from_batch_Wexternalline;
            _reload_from_batch = reload_Wexternalline_from_batch;
            _reload_batch = reload_batch_Wexternalline;
        }

        // Native entry points:
        #region internal static extern (native constructors, destructors etc)
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern WexternallineSafeHandle construct_Wexternalline(ParamListHolder original_data);
        /// <summary>
        /// Loads an existing record by its primary key and returns a handle owned by the safe
        /// handle type below.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern WexternallineSafeHandle construct_Wexternalline_by_ID(int ID);
        /// <summary>
        /// Returns a native array of record pointers with its length in sz; the array is released
        /// through ReleaseArray_Wexternalline, registered above as _release_ptr_array.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void ReleaseArray_Wexternalline(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void destruct_Wexternalline(System.IntPtr obj);

        /// <summary>
        /// Reads the primary key of the record behind the handle.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern int get_Wexternalline_ID(WbaseSafeHandle obj);
        /// <summary>
        /// Adds this record to the batch behind updateList; the bool reports native success.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern bool save_batch_Wexternalline(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern bool delete_batch_Wexternalline(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern bool refresh_Wexternalline(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern bool reload_Wexternalline(WbaseSafeHandle obj, int id);
        /// <summary>
        /// The batch functions below read results from a committed batch's parameter list, by ID or
        /// into an existing object.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern bool reload_batch_Wexternalline(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern int get_id_from_batch_Wexternalline(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern bool reload_Wexternalline_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        #region column type: external_line_rule[]
        /// <summary>
        /// Returns the rule records that point to this line as a pointer array, with the count in
        /// sz.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_list_inboundrule_fkidexternalline(WbaseSafeHandle obj, out int sz);

        /// <summary>
        /// Replaces the line's rule list with raw handles; a null array with sz 0 clears it.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void set_Wexternalline_list_inboundrule_fkidexternalline(WbaseSafeHandle obj, IntPtr[] data, int sz);
        #endregion

        #region column type: dn
        /// <summary>
        /// Returns the linked dn as its own safe handle; an invalid handle means no dn is linked.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern Wdn.WdnSafeHandle get_Wexternalline_fkiddn(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void set_Wexternalline_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);
        /// <summary>
        /// Finds every line whose fkiddn column holds the given dn ID.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_by_fkiddn(int ID, out int sz);
        #endregion

        #region column type: dn
        /// <summary>
        /// Same handle contract as fkiddn, for the fax dn column.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern Wdn.WdnSafeHandle get_Wexternalline_fkidfaxdn(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void set_Wexternalline_fkidfaxdn(WbaseSafeHandle obj, WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_by_fkidfaxdn(int ID, out int sz);
        #endregion

        #region column type: gateway
        /// <summary>
        /// Same handle contract, for the gateway that owns this line.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern Wgateway.WgatewaySafeHandle get_Wexternalline_fkidgateway(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void set_Wexternalline_fkidgateway(WbaseSafeHandle obj, WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_by_fkidgateway(int ID, out int sz);
        #endregion

        #region column type: varchar
        /// <summary>
        /// Varchar getters return a pointer plus a byte length; the properties below decode them
        /// with fromUTF8.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_authid(WbaseSafeHandle obj, out int sz);

        /// <summary>
        /// The string is marshalled as a UTF-8, null-terminated buffer for the call.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void set_Wexternalline_authid(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        /// <summary>
        /// construct_..._by_x returns one matching record, while get_..._by_x below returns all
        /// matches as a pointer array.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern WexternallineSafeHandle construct_Wexternalline_by_authid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_by_authid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        #endregion

        #region column type: varchar
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_authpswd(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void set_Wexternalline_authpswd(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern WexternallineSafeHandle construct_Wexternalline_by_authpswd([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_by_authpswd([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        #endregion

        #region column type: varchar
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_didnumbers(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void set_Wexternalline_didnumbers(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern WexternallineSafeHandle construct_Wexternalline_by_didnumbers([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_by_didnumbers([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        #endregion

        #region column type: int
        /// <summary>
        /// Int columns cross the boundary as plain 32-bit values with no conversion.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern int get_Wexternalline_direction(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void set_Wexternalline_direction(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern WexternallineSafeHandle construct_Wexternalline_by_direction(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_by_direction(int search_for, out int sz);
        #endregion

        #region column type: int
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern int get_Wexternalline_faxbehaviour(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void set_Wexternalline_faxbehaviour(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern WexternallineSafeHandle construct_Wexternalline_by_faxbehaviour(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_by_faxbehaviour(int search_for, out int sz);
        #endregion

        #region column type: varchar
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_linenumber(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void set_Wexternalline_linenumber(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern WexternallineSafeHandle construct_Wexternalline_by_linenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_by_linenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        #endregion

        #region column type: int
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern int get_Wexternalline_maxcalls(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void set_Wexternalline_maxcalls(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern WexternallineSafeHandle construct_Wexternalline_by_maxcalls(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_by_maxcalls(int search_for, out int sz);
        #endregion

        #region column type: varchar
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_outcid(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern void set_Wexternalline_outcid(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern WexternallineSafeHandle construct_Wexternalline_by_outcid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static internal extern IntPtr get_Wexternalline_by_outcid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        #endregion


        /// <summary>
        /// Typed safe handle returned by the constructor imports; the interop marshaller creates it
        /// through the private parameterless constructor.
        /// </summary>
        internal class WexternallineSafeHandle : TWbaseSafeHandle
        {
            private WexternallineSafeHandle() : base() { }
            private WexternallineSafeHandle(System.IntPtr ptr) : base(ptr) { }
        }
        #endregion
        #region properties: allocation holders

        /// <summary>
        /// Holds the rule array together with its originally loaded version; before_batch_upsert
        /// and AppendRules read that original through getOriginal.
        /// </summary>
        private LazyEx<Winboundrule[]> _list_inboundrule_fkidexternalline;
        #endregion
        #region properties: value holders

        /// <summary>
        /// Internal so other native classes can fill them directly; CatchData sets _fkiddn's value
        /// this way without a native read.
        /// </summary>
        internal LazyEx<Wdn> _fkiddn;
        internal LazyEx<Wdn> _fkidfaxdn;
        internal LazyEx<Wgateway> _fkidgateway;
        #endregion
        #region properties: lazy dependency resolvers

        #region RELATION external_line_rule 1:* external_line (via column fkidexternalline: external_line_rule [is_table==false])
        /// <summary>
        /// This is used in object internally to access referenced object by column fkidexternalline
        /// </summary>
        internal Winboundrule[] list_inboundrule_fkidexternalline
        {
            // getValue receives the initor, which reads the rules from native when the holder
            // needs a value.
            get { return _list_inboundrule_fkidexternalline.getValue(_list_inboundrule_fkidexternalline__initor); }
            // Assigning replaces the held array; save() and before_batch_upsert write it back
            // through the saver.
            set { _list_inboundrule_fkidexternalline.Value = value; }
        }

        private Winboundrule[] _list_inboundrule_fkidexternalline__initor()
        {
            // Wraps each returned pointer as a Winboundrule and initialises each rule's
            // _fkidexternalline with this object, so a rule's owner is this wrapper and not a
            // second one.
            return WbaseT<Winboundrule>.CreateFromIntPtrArray((out int sz)=> get_Wexternalline_list_inboundrule_fkidexternalline(Ptr, out sz), x => x._fkidexternalline.InitWith(this));
        }

        /// <summary>
        /// Each rule is saved first so its own held relations reach the native record before the
        /// list of raw handles is written.
        /// </summary>
        private void _list_inboundrule_fkidexternalline__saver(Winboundrule[] value)
        {
            if(value != null)
            {
                foreach(var x in value)
                    x.save();
            }
            // Passes raw pointers taken with DangerousGetHandle; null clears the list with size 0.
            set_Wexternalline_list_inboundrule_fkidexternalline(Ptr, (value != null)? value.Select(x=>x.Ptr.DangerousGetHandle()).ToArray(): null, (value != null)? value.Length: 0);
            // Keeps the array and therefore its rules and their safe handles reachable until the
            // native call returns, so no handle can be released while its raw pointer is in use.
            GC.KeepAlive(value);
        }
        #endregion

        #region RELATION external_line (fkiddn) *:1 dn (via column fkiddn: dn [is_table==false])
        /// <summary>
        /// This is used in object internally to access referenced object by column fkiddn
        /// </summary>
        internal Wdn fkiddn
        {
            // The dn is read from native only when the holder asks the initor for a value.
            get { return _fkiddn.getValue(_fkiddn__initor); }
            set { _fkiddn.Value = value; }
        }

        private Wdn _fkiddn__initor()
        {
            // An invalid handle means no dn is linked; WbaseSafeHandle.remove_active is called for
            // that case before the initor returns null.
            var ptr = get_Wexternalline_fkiddn(Ptr);
            if(ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid? null: new Wdn(ptr);
        }

        private void _fkiddn__saver(Wdn value)
        {
            // A null dn writes Wbase.InvalidHandleValue, which unlinks it.
            set_Wexternalline_fkiddn(Ptr, (value != null)? value.Ptr: Wbase.InvalidHandleValue);
        }

        internal static Wexternalline[] get_by_fkiddn(Wdn data)
        {
            // A null dn is looked up as ID 0.
            return CreateFromIntPtrArray((out int sz)=> get_Wexternalline_by_fkiddn(data?.ID ?? 0, out sz));
        }
        #endregion

        #region RELATION external_line (fkidfaxdn) ?:1 dn (via column fkidfaxdn: dn [is_table==false])
        /// <summary>
        /// This is used in object internally to access referenced object by column fkidfaxdn
        /// </summary>
        internal Wdn fkidfaxdn
        {
            // Optional link (?:1): the fax dn may be absent, and the initor then yields null.
            get { return _fkidfaxdn.getValue(_fkidfaxdn__initor); }
            set { _fkidfaxdn.Value = value; }
        }

        private Wdn _fkidfaxdn__initor()
        {
            // Same invalid-handle handling as the dn initor above.
            var ptr = get_Wexternalline_fkidfaxdn(Ptr);
            if(ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid? null: new Wdn(ptr);
        }

        private void _fkidfaxdn__saver(Wdn value)
        {
            // Null writes the invalid handle and clears the fax dn link.
            set_Wexternalline_fkidfaxdn(Ptr, (value != null)? value.Ptr: Wbase.InvalidHandleValue);
        }

        internal static Wexternalline[] get_by_fkidfaxdn(Wdn data)
        {
            // A null dn is looked up as ID 0.
            return CreateFromIntPtrArray((out int sz)=> get_Wexternalline_by_fkidfaxdn(data?.ID ?? 0, out sz));
        }
        #endregion

        #region RELATION external_line (fkidgateway) *:1 gateway (via column fkidgateway: gateway [is_table==false])
        /// <summary>
        /// This is used in object internally to access referenced object by column fkidgateway
        /// </summary>
        internal Wgateway fkidgateway
        {
            // The owning gateway, read from native on first use; the public Gateway property wraps
            // it.
            get { return _fkidgateway.getValue(_fkidgateway__initor); }
            set { _fkidgateway.Value = value; }
        }

        private Wgateway _fkidgateway__initor()
        {
            // Invalid handle means no gateway; remove_active is called and null is returned.
            var ptr = get_Wexternalline_fkidgateway(Ptr);
            if(ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid? null: new Wgateway(ptr);
        }

        private void _fkidgateway__saver(Wgateway value)
        {
            // Null writes the invalid handle value into the gateway link.
            set_Wexternalline_fkidgateway(Ptr, (value != null)? value.Ptr: Wbase.InvalidHandleValue);
        }

        internal static Wexternalline[] get_by_fkidgateway(Wgateway data)
        {
            // Null gateway is looked up as ID 0.
            return CreateFromIntPtrArray((out int sz)=> get_Wexternalline_by_fkidgateway(data?.ID ?? 0, out sz));
        }
        #endregion
        #endregion
        #region properties: column readers
        
        // By ATTRIBUTE(s) ... : auth_id varchar(255) 
        internal string authid { get { int sz; return get_Wexternalline_authid(Ptr, out sz).fromUTF8(sz); } set { set_Wexternalline_authid(Ptr, value); } }

        /// <summary>
        /// Returns the single record the native lookup finds for this auth ID, or null when it
        /// returns an invalid handle.
        /// </summary>
        internal static Wexternalline create_by_authid(string data)
        {
            var ptr = construct_Wexternalline_by_authid(data);
            if(ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid? null: new Wexternalline(ptr);
        }

        /// <summary>
        /// Returns all records with this auth ID, possibly an empty array.
        /// </summary>
        internal static Wexternalline[] get_by_authid(string data)
        {
            return CreateFromIntPtrArray((out int sz)=> get_Wexternalline_by_authid(data, out sz));
        }
        
        // By ATTRIBUTE(s) IS_RELATION: fkiddn int 
        // This is ID reference

        // By ATTRIBUTE(s) IS_RELATION: fkidfaxdn int 
        // This is ID reference

        // By ATTRIBUTE(s) IS_RELATION: fkidgateway int 
        // This is ID reference

        // By ATTRIBUTE(s) ... : auth_password varchar(255) 
        internal string authpswd { get { int sz; return get_Wexternalline_authpswd(Ptr, out sz).fromUTF8(sz); } set { set_Wexternalline_authpswd(Ptr, value); } }

        /// <summary>
        /// Same single-record lookup, keyed by auth password; null when nothing is found.
        /// </summary>
        internal static Wexternalline create_by_authpswd(string data)
        {
            var ptr = construct_Wexternalline_by_authpswd(data);
            if(ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid? null: new Wexternalline(ptr);
        }

        /// <summary>
        /// All records with the given auth password.
        /// </summary>
        internal static Wexternalline[] get_by_authpswd(string data)
        {
            return CreateFromIntPtrArray((out int sz)=> get_Wexternalline_by_authpswd(data, out sz));
        }
        
        // By ATTRIBUTE(s) ... : di_numbers varchar(255) 
        internal string didnumbers { get { int sz; return get_Wexternalline_didnumbers(Ptr, out sz).fromUTF8(sz); } set { set_Wexternalline_didnumbers(Ptr, value); } }

        /// <summary>
        /// Matches the stored DID string as passed; ranges inside it are not expanded here.
        /// </summary>
        internal static Wexternalline create_by_didnumbers(string data)
        {
            var ptr = construct_Wexternalline_by_didnumbers(data);
            if(ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid? null: new Wexternalline(ptr);
        }

        /// <summary>
        /// All records whose DID string matches as passed.
        /// </summary>
        internal static Wexternalline[] get_by_didnumbers(string data)
        {
            return CreateFromIntPtrArray((out int sz)=> get_Wexternalline_by_didnumbers(data, out sz));
        }
        
        // By ATTRIBUTE(s) ... : direction int 
        internal int direction { get { return get_Wexternalline_direction(Ptr); } set { set_Wexternalline_direction(Ptr, value); } }

        /// <summary>
        /// Looks up one line by its numeric direction value, as stored behind DirectionType.
        /// </summary>
        internal static Wexternalline create_by_direction(int data)
        {
            var ptr = construct_Wexternalline_by_direction(data);
            if(ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid? null: new Wexternalline(ptr);
        }

        /// <summary>
        /// All lines with the given direction value.
        /// </summary>
        internal static Wexternalline[] get_by_direction(int data)
        {
            return CreateFromIntPtrArray((out int sz)=> get_Wexternalline_by_direction(data, out sz));
        }
        
        // By ATTRIBUTE(s) ... : fax_behaviour int 
        internal int faxbehaviour { get { return get_Wexternalline_faxbehaviour(Ptr); } set { set_Wexternalline_faxbehaviour(Ptr, value); } }

        /// <summary>
        /// Single-record lookup by the fax behaviour code.
        /// </summary>
        internal static Wexternalline create_by_faxbehaviour(int data)
        {
            var ptr = construct_Wexternalline_by_faxbehaviour(data);
            if(ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid? null: new Wexternalline(ptr);
        }

        /// <summary>
        /// All lines with the given fax behaviour code.
        /// </summary>
        internal static Wexternalline[] get_by_faxbehaviour(int data)
        {
            return CreateFromIntPtrArray((out int sz)=> get_Wexternalline_by_faxbehaviour(data, out sz));
        }
        
        // By ATTRIBUTE(s) ... : line_number varchar(255) 
        internal string linenumber { get { int sz; return get_Wexternalline_linenumber(Ptr, out sz).fromUTF8(sz); } set { set_Wexternalline_linenumber(Ptr, value); } }

        /// <summary>
        /// Single-record lookup by the line number that backs ExternalNumber.
        /// </summary>
        internal static Wexternalline create_by_linenumber(string data)
        {
            var ptr = construct_Wexternalline_by_linenumber(data);
            if(ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid? null: new Wexternalline(ptr);
        }

        /// <summary>
        /// All lines with the given line number.
        /// </summary>
        internal static Wexternalline[] get_by_linenumber(string data)
        {
            return CreateFromIntPtrArray((out int sz)=> get_Wexternalline_by_linenumber(data, out sz));
        }
        
        // By ATTRIBUTE(s) ... : maxcalls int 
        internal int maxcalls { get { return get_Wexternalline_maxcalls(Ptr); } set { set_Wexternalline_maxcalls(Ptr, value); } }

        /// <summary>
        /// Single-record lookup by the simultaneous-call limit.
        /// </summary>
        internal static Wexternalline create_by_maxcalls(int data)
        {
            var ptr = construct_Wexternalline_by_maxcalls(data);
            if(ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid? null: new Wexternalline(ptr);
        }

        /// <summary>
        /// All lines with the given call limit.
        /// </summary>
        internal static Wexternalline[] get_by_maxcalls(int data)
        {
            return CreateFromIntPtrArray((out int sz)=> get_Wexternalline_by_maxcalls(data, out sz));
        }
        
        // By ATTRIBUTE(s) ... : outboundcallerid varchar(255) 
        internal string outcid { get { int sz; return get_Wexternalline_outcid(Ptr, out sz).fromUTF8(sz); } set { set_Wexternalline_outcid(Ptr, value); } }

        /// <summary>
        /// Single-record lookup by outbound caller ID.
        /// </summary>
        internal static Wexternalline create_by_outcid(string data)
        {
            var ptr = construct_Wexternalline_by_outcid(data);
            if(ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid? null: new Wexternalline(ptr);
        }

        /// <summary>
        /// All lines with the given outbound caller ID.
        /// </summary>
        internal static Wexternalline[] get_by_outcid(string data)
        {
            return CreateFromIntPtrArray((out int sz)=> get_Wexternalline_by_outcid(data, out sz));
        }
        
        #endregion

        #region properties: slice readers
        #endregion
        #region methods: save/update setter

        /// <summary>
        /// Writes every held relation back to native in the order gateway, fax dn, dn, rules. The
        /// update_recursion_protect flag stops re-entry, since rules saved here point back to this
        /// line. The previous flag value is restored in finally, so an outer save still sees its
        /// guard and an exception does not leave the flag set.
        /// </summary>
        internal override void save()
        {
            bool was_protected = update_recursion_protect;
            try
            {
                if(!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkidgateway.SaveNoReset(_fkidgateway__saver);
                    _fkidfaxdn.SaveNoReset(_fkidfaxdn__saver);
                    _fkiddn.SaveNoReset(_fkiddn__saver);
                    // Rules come last so the gateway and dn links are already written when the
                    // rule list is.
                    _list_inboundrule_fkidexternalline.SaveNoReset(_list_inboundrule_fkidexternalline__saver);
                }
            }
            finally
            {
                update_recursion_protect = was_protected;
            }
        }
        #endregion
        #region methods: delete operator

        /// <summary>
        /// Only the rule list is handled here: deletelist gets both the saver and the initor, so it
        /// can work on rules that were never read yet. The same re-entry guard as save() applies.
        /// </summary>
        internal override void delete()
        {
            bool was_protected = update_recursion_protect;
            try
            {
                if(!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    deletelist(_list_inboundrule_fkidexternalline, _list_inboundrule_fkidexternalline__saver, _list_inboundrule_fkidexternalline__initor);
                }
            }
            finally
            {
                update_recursion_protect = was_protected;
            }
        }
        #endregion

        #region Constructors, inits...
        /// <summary>
        /// Builds a wrapper through the base parameterless constructor; InitLazyReaders has nothing
        /// to set up for this type.
        /// </summary>
        public Wexternalline()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a handle already returned by native; the create_by_ lookups use this constructor.
        /// </summary>
        internal Wexternalline(WexternallineSafeHandle nativeObjPtr)
            : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Creates a new native record from the given data; CreateNew passes null here.
        /// </summary>
        internal Wexternalline(ParamListHolder original_data):
            this(construct_Wexternalline(original_data))
        {
        }

        private void InitLazyReaders()
        {
        }
        #endregion
        #region methods: reset

        /// <summary>
        /// Drops every held relation value, forwarding disposeAll to each holder. It uses its own
        /// reset_recursion_protect flag, so a reset can run while a save guard is set and the
        /// reverse.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool was_protected = reset_recursion_protect;
            try
            {
                if(!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkidgateway.Reset(disposeAll);
                    _fkidfaxdn.Reset(disposeAll);
                    _fkiddn.Reset(disposeAll);
                    _list_inboundrule_fkidexternalline.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = was_protected;
            }
        }
        #endregion

        #region methods: update setups

        /// <summary>
        /// Prepares this line for a batch upsert. The gateway is always applied first, through the
        /// Gateway property. The dn is applied only when its holder was loaded or changed. The rule
        /// list is renumbered and narrowed only when it was changed.
        /// </summary>
        internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
        {
            
            ((Gateway as Wbase)).apply_changes(update);
            if(_fkiddn.IsValueCreated || _fkiddn.IsValueChanged) { fkiddn.apply_changes(update); }
            
            if(_list_inboundrule_fkidexternalline.IsValueChanged || _list_inboundrule_fkidexternalline.IsValueCreated)
            { 
                if (_list_inboundrule_fkidexternalline.IsValueChanged)
                    {
                    // IDs of the rules as first loaded; each existing rule in the new list must
                    // remove its ID exactly once, so a repeated rule or one that belongs to
                    // another line throws ObjectSavingException.
                    var currentIds = new HashSet<int>(_list_inboundrule_fkidexternalline.getOriginal(_list_inboundrule_fkidexternalline__initor).Select(x => x.ID));

                    //Fix PRIORITIES
                    int last_assigned = 1;
                    // One-based position of the current rule, used only in the error text.
                    int idx = 0;
                    var rules = _list_inboundrule_fkidexternalline.getValue(_list_inboundrule_fkidexternalline__initor) ?? new Winboundrule[0];
                    // last_assigned is the lowest priority the next rule may take. Example: [A id
                    // 5 pri 3, new N, B id 7 pri 2] gives A kept at 3 (last becomes 4), N set to 4
                    // (last 5), and B raised from 2 to 5, so priorities rise in array order.
                    for (int i = 0, end = rules.Length; i < end; i++)
                    {
                        idx++;
                        var rule = rules[i];
                        int ruleId = rule.ID;
                        if (ruleId != 0)
                        {
                            // Remove returns false for an ID already consumed or never loaded for
                            // this line.
                            if (!currentIds.Remove(ruleId))
                            {
                                StringBuilder error = new StringBuilder();
                                error.AppendFormat("Inconsistent rule set: ExternalLineRule ID={0} at position {1} is duplicated or not a rule of ExternalLine {2}", ruleId, idx, this.fkiddn.value);
                                throw new ObjectSavingException(error.ToString());
                            }
                            int rule_pri = rule.priority;
                            // An existing rule below the running minimum is lifted to it, keeping
                            // priorities strictly increasing.
                            if (last_assigned > rule_pri)
                            {
                                rule.priority = last_assigned;
                                last_assigned++;
                            }
                            else if (i + 1 < end)
                            {
                                var next_rule = rules[i + 1];
                                int next_rule_pri = next_rule.priority;
                                // When the next existing rule has a lower priority that is still
                                // allowed, the two swap. Example: [A pri 5, B pri 3] becomes A 3
                                // and B 5, and last_assigned becomes 5 for B's turn. New rules (ID
                                // 0) never take part in a swap.
                                if (next_rule.ID != 0 && next_rule_pri < rule_pri && next_rule_pri >= last_assigned)
                                {
                                    rule.priority = next_rule_pri;
                                    next_rule.priority = rule_pri;
                                    last_assigned = rule_pri;       
                                }
                                else
                                {
                                    // Keeps this rule's own priority and reserves every value up
                                    // to it.
                                    last_assigned = rule_pri + 1;
                                }
                            }
                        }
                        else
                        {
                            // New rules (ID 0) take the next free priority.
                            rule.priority = last_assigned;
                            last_assigned++;
                        }
                    }

                    // Keep the current array to restore the field after saving
                    var list = list_inboundrule_fkidexternalline;

                    // Identifies rules that were updated
                    var updatedIds = new HashSet<int>(rules.Where(x => x != null && x.ID != 0).Select(x => x.ID));
                    
                    // The rule list as first loaded; the same call is used again below to find
                    // rules the caller dropped.
                    var originals = _list_inboundrule_fkidexternalline.getOriginal(_list_inboundrule_fkidexternalline__initor);
                    
                    // Temporarily narrows the held list to loaded rules whose IDs are still
                    // present; new rules are not in updatedIds and dropped rules are left out.
                    list_inboundrule_fkidexternalline = originals.Where(x => updatedIds.Contains(x.ID)).ToArray();
                    // Must save exactly as much rules as will fit into target field, we remove not updated rules from the list to save.
                    _list_inboundrule_fkidexternalline.SaveNoReset(_list_inboundrule_fkidexternalline__saver);
                    // These are not present in list_inboundrule_fkidexternalline anymore

                    var deletedByFkidCalendar = originals
                        .Where(x => !updatedIds.Contains(x.ID) && x.fkidcalendar != null)
                        .Select(x => x.fkidcalendar);

                    // The query is deferred, so Any() and ToList() each run it; null means no
                    // calendar is pending and after_batch_upsert skips deletion.
                    toDeleteCalendars = deletedByFkidCalendar.Any() ? deletedByFkidCalendar.ToList() : null;

                    // Finally assign the array back to be ready for further access
                    list_inboundrule_fkidexternalline = list;
                }
            }
        }

        /// <summary>
        /// Carries the calendars of dropped rules from before_batch_upsert to after_batch_upsert on
        /// the same instance; null when none are pending.
        /// </summary>
        List<Wcalendar> toDeleteCalendars;

        /// <summary>
        /// Runs once this line's own upsert has been queued in the batch.
        /// </summary>
        internal override void after_batch_upsert(PhoneSystem.WBatchUpdater update)
        {
            // Delete data removed from rules because we detach fkidcalendar backreference from rules.
            if (toDeleteCalendars != null)
            {
                // Each calendar is queued for deletion in the same batch as the line.
                foreach (var calendar in toDeleteCalendars)
                {
                    update.Delete(calendar);
                }
                // Emptied and nulled so a later batch on this object cannot delete the same
                // calendars again.
                toDeleteCalendars.Clear();
                toDeleteCalendars = null;
            }
            
            
            // Each rule of the current list is applied here when the list was loaded or changed,
            // including new rules that before_batch_upsert left out of the stored list.
            if(_list_inboundrule_fkidexternalline.IsValueCreated || _list_inboundrule_fkidexternalline.IsValueChanged)
            {
                foreach(var x in _list_inboundrule_fkidexternalline.getValue(_list_inboundrule_fkidexternalline__initor) ?? new Winboundrule[0])
                {
                    x.apply_changes(update);
                }
            }
        }

        /// <summary>
        /// Cascades a delete: each originally loaded rule runs its own after_batch_delete (the
        /// getOriginal call reads the rules from native if needed), then apply_delete is queued for
        /// the dn and for the gateway.
        /// </summary>
        internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
        {
            foreach(var x in _list_inboundrule_fkidexternalline.getOriginal(_list_inboundrule_fkidexternalline__initor))
            {
                x.after_batch_delete(update);
            }
            fkiddn.apply_delete(update);
            ((Gateway as Wbase)).apply_delete(update);
        }
        #endregion


        #region overrides: DN, equality comparer

        /// <summary>
        /// Two DNs are equal when their dn records are equal; other must implement INativeDN or the
        /// cast throws, and a null other passes null into fkiddn.Equals.
        /// </summary>
        public bool Equals(DN other)
        {
            return fkiddn.Equals(((INativeDN)other)?.fkiddn);
        }
        #endregion
        #region OM-API implementation of INativeExternalLine

        /// <summary>
        /// Rebuilds the public gateway wrapper from the held gateway record on each read.
        /// </summary>
        private INativeGateway _myGateway { get { return (INativeGateway)Wgateway.BuildEntity(fkidgateway); } }

        /// <summary>
        /// Builds an unsaved line: a new native record from null data, owned by the given gateway,
        /// with a new dn created for the number.
        /// </summary>
        internal static ExternalLine CreateNew(Wgateway owner, string number)
        {
            var ret = new Wexternalline((ParamListHolder)null)
            {
                fkidgateway = owner,
                fkiddn = Wdn.CreateNew(number)
            };

            // Gives the new dn a back list holding only this line, so both sides refer to each
            // other before the first save.
            ret.fkiddn.list_externalline_fkiddn = new []{ret};
            return ret;
        }

        /// <summary>
        /// Always returns a new empty array.
        /// </summary>
        public OutboundRule[] GetOutboundRules() { return new OutboundRule[0]; }

        /// <summary>
        /// Delegates to Winboundrule.CreateNew with this line as owner; before_batch_upsert gives
        /// rules whose ID is 0 the next free priority.
        /// </summary>
        public ExternalLineRule CreateRoutingRule()
        {
            return Winboundrule.CreateNew(this);
        }

        /// <summary>
        /// Only a saved line (ID not 0) can refresh; otherwise returns false. rules_sorted is
        /// cleared so the next RoutingRules read sorts again. The &amp;&amp; skips this line's own
        /// refresh when the dn refresh fails.
        /// </summary>
        public bool Refresh()
        {
            if (ID != 0)
            {
                rules_sorted = false;
                return fkiddn.refreshBatch() && refresh();
            }
            return false;
        }

        public void Save()
        {
            // The batch label is built from the type name, hash code and Number; reading Number
            // loads the dn.
            using (var update = new PhoneSystem.WBatchUpdater($"Save {GetType().Name}.{GetHashCode()} - '{Number}'"))
            {
                // The gateway is taken before the commit so it can be reloaded from the same
                // response.
                var saver = Gateway as INativeGateway;
                
                // apply_changes queues this line, which runs the before_ and after_batch_upsert
                // hooks above.
                update.apply_changes(this);
                using (var response = update.Commit())
                {
                    // Reloads this line from the committed batch before the gateway reload below.
                    response.ReloadFromBatch(this);
                    saver.ReloadFromBatch(response); // To fetch updated ExternalLine list...
                    // Reloading may change the held rules, so RoutingRules sorts again on its next
                    // read.
                    rules_sorted = false;
                }
            }
        }

        public void Delete()
        {
            // All work happens when DeleteBatch creates the batch and when it is disposed; the
            // using body is empty.
            using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this)) { }
        }

        /// <summary>
        /// Queues this line's delete first, then its dn. Unlike after_batch_delete, it never
        /// touches the gateway.
        /// </summary>
        internal void deleteBatchNoGateway(PhoneSystem.WBatchUpdater updater)
        {
            // Gateway is deleted by caller
            apply_delete(updater);
            fkiddn.apply_delete(updater);
        }

        public ExternalLineRule[] RoutingRules
        {
            get
            {
                // Sorts the held array in place, so RoutingRulesSet also sees the sorted order
                // afterwards; Array.Sort is not stable, so rules with equal priority may end in
                // any order.
                if (!rules_sorted)
                {
                    Array.Sort(list_inboundrule_fkidexternalline, (x, y) => x.priority.CompareTo(y.priority));
                    rules_sorted = true;
                }
                return list_inboundrule_fkidexternalline;
            }
            set
            {
                // An assigned array is trusted as already ordered and is not sorted again until
                // Refresh or Save.
                rules_sorted = true; // provided by client
                // Each element must be a Winboundrule or Cast throws; null clears the held list.
                list_inboundrule_fkidexternalline = value != null ? value.Cast<Winboundrule>().ToArray() : null;        
            }
        }

        /// <summary>
        /// Returns the held array as it is, without the priority sort RoutingRules applies.
        /// </summary>
        public ExternalLineRule[] RoutingRulesSet
        {
            get
            {
                return list_inboundrule_fkidexternalline;
            }
        }

        public Gateway Gateway
        {
            // Wraps the held gateway record in a public entity on each read.
            get { return Wgateway.BuildEntity(fkidgateway); }
            // The value must implement INativeGateway; only its gateway record is taken.
            set { fkidgateway = ((INativeGateway)value).fkidgateway; }
        }

        public string DIDNumbers
        {
            // Raw DID string, stored as given; RegexDIDNumbers above describes its accepted form.
            get { return didnumbers; }
            set { didnumbers = value; }
        }

        /// <summary>
        /// Always reads 0, and assignments are discarded.
        /// </summary>
        public int AnswerAfter { get {return 0;} set{} }

        /// <summary>
        /// Casts between the enum and the stored int without checking the value.
        /// </summary>
        public DirectionType Direction { get { return (DirectionType)direction; } set { direction = (int)value; } }

        /// <summary>
        /// Maps straight onto the maxcalls column.
        /// </summary>
        public int SimultaneousCalls { get { return maxcalls; } set { maxcalls = value; } }

        public string OutboundCallerID { get {return outcid;} set{ outcid = value; } }

        /// <summary>
        /// Backed by the line_number column.
        /// </summary>
        public string ExternalNumber { get { return linenumber; } set { linenumber = value; } }

        public string AuthPassword { get { return authpswd; } set{ authpswd = value;} }

        public string AuthID { get { return authid; } set{ authid = value;} }

        /// <summary>
        /// This and the members below forward to the dn record, reading it from native on first
        /// use; their changes are held on the dn, which before_batch_upsert applies when its holder
        /// was loaded or changed.
        /// </summary>
        public string AddressNumberOrData0 { get { return fkiddn.AddressNumberOrData0; } set { fkiddn.AddressNumberOrData0 = value; } }

        public string AddressNumberOrData1 { get { return fkiddn.AddressNumberOrData1; } set { fkiddn.AddressNumberOrData1 = value; } }

        public string AddressNumberOrData2 { get { return fkiddn.AddressNumberOrData2; } set { fkiddn.AddressNumberOrData2 = value; } }

        public string AddressNumberOrData3 { get { return fkiddn.AddressNumberOrData3; } set { fkiddn.AddressNumberOrData3 = value; } }

        public string AddressNumberOrData4 { get { return fkiddn.AddressNumberOrData4; } set { fkiddn.AddressNumberOrData4 = value; } }

        public string AddressNumberOrData5 { get { return fkiddn.AddressNumberOrData5; } set { fkiddn.AddressNumberOrData5 = value; } }

        public string AddressNumberOrData6 { get { return fkiddn.AddressNumberOrData6; } set { fkiddn.AddressNumberOrData6 = value; } }

        public string AddressNumberOrData7 { get { return fkiddn.AddressNumberOrData7; } set { fkiddn.AddressNumberOrData7 = value; } }

        public string AddressNumberOrData8 { get { return fkiddn.AddressNumberOrData8; } set { fkiddn.AddressNumberOrData8 = value; } }

        public string AddressNumberOrData9 { get { return fkiddn.AddressNumberOrData9; } set { fkiddn.AddressNumberOrData9 = value; } }

        public string ContactImage { get { return fkiddn.ContactImage; } set { fkiddn.ContactImage = value; } }

        public GroupMember[] GroupMembership { get { return fkiddn.GroupMembership; } set { fkiddn.GroupMembership = value; } }

        public Group[] Groups { get { return fkiddn.Groups; } set { fkiddn.Groups = value; } }

        /// <summary>
        /// Read-only; the dn decides the registration state.
        /// </summary>
        public bool IsRegistered { get { return fkiddn.IsRegistered; } }

        public string Number { get { return fkiddn.Number; } set { fkiddn.Number = value; } }

        public VMBInformation VoiceMailBox { get { return fkiddn.VoiceMailBox; } set { fkiddn.VoiceMailBox = value; } }

        public Schedule Hours { get { return fkiddn.Hours; } set { fkiddn.Hours = value; } }

        public RuleHoursType CalendarHoursType { get { return fkiddn.CalendarHoursType; } set { fkiddn.CalendarHoursType = value; } }

        public RuleHours CalendarHours { get { return fkiddn.CalendarHours; } set { fkiddn.CalendarHours = value; } }

        /// <summary>
        /// Explicit implementation that exposes the dn record to other native classes; Equals
        /// relies on it.
        /// </summary>
        Wdn INativeDN.fkiddn { get { return fkiddn;  } }
        #endregion

        #region OM-API implementation of DN

        /// <summary>
        /// Phonebook entries for user.
        /// </summary>
        public PhoneBookEntry[] PhoneBookEntries { get { return fkiddn.PhoneBookEntries; } }

        /// <summary>
        /// Get DN properties
        /// </summary>
        public DNProperty[] Properties { get { return GetProperties(); } }

        /// <summary>
        /// queues that the DN is member of, with details on wrap-up time, report activity. 
        /// </summary>
        public QueueAgent[] QueueMembership { get { return fkiddn.QueueMembership; } }

        /// <summary>
        /// Get in office (weekly hours) inbound rules that have this DN as destination
        /// </summary>
        public ExternalLineRule[] InOfficeInboundReferences { get { return fkiddn.InOfficeInboundReferences; } }

        /// <summary>
        /// Get out of office (weekly hours) inbound rules that have this DN as destination
        /// </summary>
        public ExternalLineRule[] OutOfOfficeInboundReferences { get { return fkiddn.OutOfOfficeInboundReferences; } }

        /// <summary>
        /// Get holiday (day dependent) inboud rules that have this DN as destination
        /// </summary>
        public ExternalLineRule[] HolidayInboundReferences { get { return fkiddn.HolidayInboundReferences; } }

        /// <summary>
        /// Fetches a new registration-times record keyed by this line's ID on every read.
        /// </summary>
        public TrunkRegTimes TrunkRegTimes { get { return Wtrunkregtimes.create_by_ID(ID); } }

        public HolidaysHandling HolidaysActivity { get {return fkiddn.HolidaysActivity;} set {fkiddn.HolidaysActivity = value;} }

        public bool DialCodePrefix { get { return fkiddn.DialCodePrefix; } set { fkiddn.DialCodePrefix = value; } }

        /// <summary>
        /// If non-empty number is set, DN implictly forwards all calls to the specified destination.
        /// </summary>
        public string SendTo { get { return fkiddn.SendTo; } set { fkiddn.SendTo = value; } }

        public bool RemovePrefixOnDelivery { get { return fkiddn.RemovePrefixOnDelivery; } set { fkiddn.RemovePrefixOnDelivery = value; } }

        /// <summary>
        /// System defined DNs cannot be deleted, they are created and deleted by the system.
        /// </summary>
        public bool SystemDN { get { return fkiddn.SystemDN; } } 

        /// <summary>
        /// Reading Number and Gateway loads the dn and the gateway.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}: {Number} on {Gateway}";
        }
        #endregion

        #region OM-API implementation of INativeDN

        /// <summary>
        /// These INativeDN members pass straight through to the dn record.
        /// </summary>
        public PhoneBookEntry CreatePhoneBookEntry() { return fkiddn.CreatePhoneBookEntry(); }

        public bool DeleteProperty(string name) { return fkiddn.DeleteProperty(name); }

        /// <summary>
        /// The default equals uint.MaxValue; its effect is decided by the dn method.
        /// </summary>
        public PhoneBookEntry[] FindContacts(string number, uint min_len = 0xFFFFFFFF) { return fkiddn.FindContacts(number, min_len); }

        public ActiveConnection[] GetActiveConnections() { return fkiddn.GetActiveConnections(); }

        public PhoneBookEntry[] GetPhoneBookEntries() { return fkiddn.GetPhoneBookEntries(); }

        public DNProperty[] GetProperties() { return fkiddn.GetProperties(); }

        public DNProperty GetPropertyByName(string name) { return fkiddn.GetPropertyByName(name); }

        public DNProperty GetPropertyByName(string name, bool last_modified_value) { return fkiddn.GetPropertyByName(name, last_modified_value); }

        public string GetPropertyValue(string name) { return fkiddn.GetPropertyValue(name); }

        public Queue[] GetQueues() { return fkiddn.GetQueues(); }

        public string[] GetRegistrarContacts() { return fkiddn.GetRegistrarContacts(); }

        public RegistrarRecord[] GetRegistrarContactsEx() { return fkiddn.GetRegistrarContactsEx(); }

        public RingGroup[] GetRingGroups() { return fkiddn.GetRingGroups(); }

        public Tenant GetTenant() { return fkiddn.GetTenant(); }

        public bool SetProperty(string name, string value) { return fkiddn.SetProperty(name, value); }

        public bool SetProperty(string name, string value, PropertyType type, string desc)
        {
            return fkiddn.SetProperty(name, value, type, desc);
        }

        /// <summary>
        /// Sets the dn holder directly so no native read is needed, and returns this for chaining.
        /// </summary>
        public ExternalLine CatchData(Wdn dn)
        {
            _fkiddn.Value = dn;
            return this;
        }

        /// <summary>
        /// Builds count new rules after the loaded ones. The rules as first loaded are sorted in
        /// place by priority. Max throws on an empty list, so at least one rule must exist. The new
        /// rules take priorities max_pri through max_pri+count-1 and are created only when ToArray
        /// runs.
        /// </summary>
        public ExternalLineRule[] AppendRules(int count)
        {
            var rules = _list_inboundrule_fkidexternalline.getOriginal(_list_inboundrule_fkidexternalline__initor);
            int max_pri = rules.Max(x => x.priority);
            Array.Sort(rules, (x, y) => x.priority.CompareTo(y.priority));
            var tail = rules.Last();
            var to_add = Enumerable.Range(max_pri, count).Select(x => {var rule = (CreateRoutingRule() as Winboundrule); rule.priority = x; return rule;});
            // A trailing forward-all rule is moved to the end. Example: priorities 1, 2, 3 with a
            // forward-all tail and count 2 give new rules at 3 and 4 and the tail at 5, returned
            // as [tail, new, new].
            if (tail.Conditions.Condition.Type == RuleConditionType.ForwardAll)
            {
                tail.priority += count;
                return new[] {tail}.Union(to_add).ToArray();
            }
            return to_add.ToArray();
        }

        /// <summary>
        /// Forwarded to the dn record.
        /// </summary>
        public bool ResetPrimaryGroup(Group g) { return fkiddn.ResetPrimaryGroup(g); }

        /// <summary>
        /// The route and prompt members from here to the end forward to the dn record and are saved
        /// with it.
        /// </summary>
        public DestinationStruct HolidaysRoute {get { return fkiddn.HolidaysRoute; }
            set { fkiddn.HolidaysRoute = value; }}
public DestinationStruct OutOfOfficeHoursRoute {get { return fkiddn.OutOfOfficeHoursRoute; }
            set { fkiddn.OutOfOfficeHoursRoute = value; }}
public DestinationStruct BreakTimeRoute {get { return fkiddn.BreakTimeRoute; }
            set { fkiddn.BreakTimeRoute = value; }}
public DestinationStruct OfficeHoursRoute {get { return fkiddn.OfficeHoursRoute; }
            set { fkiddn.OfficeHoursRoute = value; }}
public string HolidaysRoutePrompt {get { return fkiddn.HolidaysRoutePrompt; }
            set { fkiddn.HolidaysRoutePrompt = value; }}
public bool HolidaysRoutePromptEnabled {get { return fkiddn.HolidaysRoutePromptEnabled; }
            set { fkiddn.HolidaysRoutePromptEnabled = value; }}
public string OutOfOfficeHoursRoutePrompt {get { return fkiddn.OutOfOfficeHoursRoutePrompt; }
            set { fkiddn.OutOfOfficeHoursRoutePrompt = value; }}
public bool OutOfOfficeHoursRoutePromptEnabled {get { return fkiddn.OutOfOfficeHoursRoutePromptEnabled; }
            set { fkiddn.OutOfOfficeHoursRoutePromptEnabled = value; }}
public string BreakTimeRoutePrompt {get { return fkiddn.BreakTimeRoutePrompt; }
            set { fkiddn.BreakTimeRoutePrompt = value; }}
public bool BreakTimeRoutePromptEnabled {get { return fkiddn.BreakTimeRoutePromptEnabled; }
            set { fkiddn.BreakTimeRoutePromptEnabled = value; }}
public string OfficeHoursRoutePrompt {get { return fkiddn.OfficeHoursRoutePrompt; }
            set { fkiddn.OfficeHoursRoutePrompt = value; }}
public bool OfficeHoursRoutePromptEnabled {get { return fkiddn.OfficeHoursRoutePromptEnabled; }
            set { fkiddn.OfficeHoursRoutePromptEnabled = value; }}
        #endregion
    }
}
