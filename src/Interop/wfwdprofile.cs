/*
 * Wraps one native call-forwarding profile record behind managed properties: scalar and string
 * columns go straight through native getter and setter calls, while sixteen foreign-key references
 * sit in lazy slots that load on first read and are written back through their savers in save().
 * Three route structs share the profile through a back-reference. They present the numbered slots
 * (condition, hours, call type, match and don't-match destination) either as per-call-type routing
 * or as per-hours routing, and the class exposes them by returning itself as AvailableRouting or
 * AwayRouting. The routing kind is read from the first condition slot and can be chosen only once;
 * choosing it fills all three slots with a default voicemail destination built from the owning
 * extension's DN, so the owner must be set first. CopyRuleDestinationsToProfile maps a legacy rule
 * array into these slots, and GetCurrentDestination reads them back to pick a destination for a
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// The class is its own AvailableRouting and AwayRouting: AvailableRoute and AwayRoute return
	/// this, and the explicit interface members forward to the three route structs. Which view is
	/// valid depends on TypeOfRouting, and the unused one is returned as null.
	/// </summary>
	internal class Wfwdprofile : WbaseT<Wfwdprofile>, IDisposable, FwdProfile, IOMSnapshot, IEquatable<object>, AvailableRouting, AwayRouting
	{
		/// <summary>
		/// Lazy foreign-key slots, one per native reference column. The digit ties a slot to route
		/// 1, 2 or 3, and match/dontmatch are the two destination DNs of that route. Reads go
		/// through getValue with the matching initor, and writes are pushed to native code by the
		/// matching saver in save().
		/// </summary>
		internal LazyEx<Wdn> _fkforwardtodn_dontmatch1;
		internal LazyEx<Wdn> _fkforwardtodn_dontmatch2;
		internal LazyEx<Wdn> _fkforwardtodn_dontmatch3;
		internal LazyEx<Wdn> _fkforwardtodn_match1;
		internal LazyEx<Wdn> _fkforwardtodn_match2;
		internal LazyEx<Wdn> _fkforwardtodn_match3;
		/// <summary>
		/// Owning extension of the profile. The TypeOfRouting setter reads it to build the default
		/// voicemail destination, so it must be set before the routing kind is chosen.
		/// </summary>
		internal LazyEx<Wextension> _fkidextension;
		/// <summary>
		/// Per-route call-type, condition and hours records. Slot n is read and written only by the
		/// route struct with the same number.
		/// </summary>
		internal LazyEx<Wrulecalltype> _fkidrulecalltype1;
		internal LazyEx<Wrulecalltype> _fkidrulecalltype2;
		internal LazyEx<Wrulecalltype> _fkidrulecalltype3;
		internal LazyEx<Wrulecondition> _fkidrulecondition1;
		internal LazyEx<Wrulecondition> _fkidrulecondition2;
		internal LazyEx<Wrulecondition> _fkidrulecondition3;
		internal LazyEx<Wrulehours> _fkidrulehours1;
		internal LazyEx<Wrulehours> _fkidrulehours2;
		internal LazyEx<Wrulehours> _fkidrulehours3;
		/// <summary>
		/// Typed handle returned by the native constructors, so that P/Invoke can hand back a
		/// profile handle directly. Validity is tested through IsInvalid before any wrapper is
		/// built.
		/// </summary>
		internal class WfwdprofileSafeHandle : TWbaseSafeHandle
		{
			/// <summary>
			/// The P/Invoke marshaller needs a parameterless constructor to create the handle it
			/// returns, and it may be private.
			/// </summary>
			private WfwdprofileSafeHandle()
			{
			}

			private WfwdprofileSafeHandle(IntPtr ptr)
				: base(ptr)
			{
			}
		}

		/// <summary>
		/// Lower bound checked by the NoAnswerTimeout setter. Both bounds are assigned in the
		/// static constructor, not here.
		/// </summary>
		public static readonly ushort MinNoAnswerTimeout;

		public static readonly ushort MaxNoAnswerTimeout;

		/// <summary>
		/// The route structs carry no state of their own beyond a back-reference to this profile;
		/// every property reads or writes the profile's numbered columns. They stay unusable until
		/// InitializeForwards fills that back-reference.
		/// </summary>
		private FirstDestnation firstroute;

		private SecondDestination secondroute;

		private ThirdDestination thirdroute;

		/// <summary>
		/// Set once by InitializeForwards after the three route structs have their back-reference.
		/// It is tested both outside and inside a lock.
		/// </summary>
		private bool fwdinitialized;

		/// <summary>
		/// Native entry points, all cdecl. The generic ones (construct, list, release, destruct,
		/// ID, batch save/delete, refresh, reload) are handed to the base class in the static
		/// constructor, and the per-column ones back the properties below.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile(ParamListHolder original_data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_ID(int ID);

		/// <summary>
		/// Returns a native array of profile pointers with its length in sz.
		/// ReleaseArray_Wfwdprofile is registered as the matching release routine for such arrays.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_all(out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wfwdprofile(IntPtr add);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wfwdprofile(IntPtr obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_ID(WbaseSafeHandle obj);

		/// <summary>
		/// Batch save and delete take this object and an update list. Both report success as bool
		/// and are registered as _save_batch and _delete_batch.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wfwdprofile(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wfwdprofile(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wfwdprofile(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wfwdprofile(WbaseSafeHandle obj, int id);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wfwdprofile(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wfwdprofile(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wfwdprofile_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

		/// <summary>
		/// Each foreign-key column has three entry points: a getter returning a typed handle, a
		/// setter taking any Wbase handle (InvalidHandleValue clears it), and a reverse lookup by
		/// the referenced record's ID that returns a pointer array with its count in sz.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wfwdprofile_fkforwardtodn_dontmatch1(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkforwardtodn_dontmatch1(WbaseSafeHandle obj, WbaseSafeHandle data);

		/// <summary>
		/// Reverse lookup used by get_by_fkforwardtodn_dontmatch1 and by allextensionrefs to find
		/// profiles that forward to a given DN.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkforwardtodn_dontmatch1(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wfwdprofile_fkforwardtodn_dontmatch2(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkforwardtodn_dontmatch2(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkforwardtodn_dontmatch2(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wfwdprofile_fkforwardtodn_dontmatch3(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkforwardtodn_dontmatch3(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkforwardtodn_dontmatch3(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wfwdprofile_fkforwardtodn_match1(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkforwardtodn_match1(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkforwardtodn_match1(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wfwdprofile_fkforwardtodn_match2(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkforwardtodn_match2(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkforwardtodn_match2(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wfwdprofile_fkforwardtodn_match3(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkforwardtodn_match3(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkforwardtodn_match3(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wextension.WextensionSafeHandle get_Wfwdprofile_fkidextension(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkidextension(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkidextension(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wrulecalltype.WrulecalltypeSafeHandle get_Wfwdprofile_fkidrulecalltype1(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkidrulecalltype1(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkidrulecalltype1(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wrulecalltype.WrulecalltypeSafeHandle get_Wfwdprofile_fkidrulecalltype2(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkidrulecalltype2(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkidrulecalltype2(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wrulecalltype.WrulecalltypeSafeHandle get_Wfwdprofile_fkidrulecalltype3(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkidrulecalltype3(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkidrulecalltype3(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wrulecondition.WruleconditionSafeHandle get_Wfwdprofile_fkidrulecondition1(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkidrulecondition1(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkidrulecondition1(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wrulecondition.WruleconditionSafeHandle get_Wfwdprofile_fkidrulecondition2(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkidrulecondition2(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkidrulecondition2(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wrulecondition.WruleconditionSafeHandle get_Wfwdprofile_fkidrulecondition3(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkidrulecondition3(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkidrulecondition3(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wrulehours.WrulehoursSafeHandle get_Wfwdprofile_fkidrulehours1(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkidrulehours1(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkidrulehours1(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wrulehours.WrulehoursSafeHandle get_Wfwdprofile_fkidrulehours2(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkidrulehours2(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkidrulehours2(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wrulehours.WrulehoursSafeHandle get_Wfwdprofile_fkidrulehours3(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fkidrulehours3(WbaseSafeHandle obj, WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fkidrulehours3(int ID, out int sz);

		/// <summary>
		/// Each scalar column has four entry points: get and set on an existing object,
		/// construct_..._by_ that returns one matching profile as a handle, and get_..._by_ that
		/// returns all matching profiles as a pointer array with its count.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_block_push_calls(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_block_push_calls(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_block_push_calls(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_block_push_calls(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_busydetection(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_busydetection(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_busydetection(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_busydetection(int search_for, out int sz);

		/// <summary>
		/// String getters return a pointer and a byte count rather than a managed string. The
		/// property getters decode them with fromUTF8(sz).
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_customname(WbaseSafeHandle obj, out int sz);

		/// <summary>
		/// Strings going to native code are marshalled as UTF-8, which matches the UTF-8 decoding
		/// on the read side.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_customname(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_customname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_customname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_disable_ringgroup_calls(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_disable_ringgroup_calls(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_disable_ringgroup_calls(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_disable_ringgroup_calls(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_displayname(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_displayname(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_displayname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_displayname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_force_chat_status(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_force_chat_status(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_force_chat_status(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_force_chat_status(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_force_internal(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_force_internal(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_force_internal(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_force_internal(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_force_queue_status(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_force_queue_status(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_force_queue_status(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_force_queue_status(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_forwardtypeto_dontmatch1(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_forwardtypeto_dontmatch1(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_forwardtypeto_dontmatch1(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_forwardtypeto_dontmatch1(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_forwardtypeto_dontmatch2(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_forwardtypeto_dontmatch2(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_forwardtypeto_dontmatch2(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_forwardtypeto_dontmatch2(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_forwardtypeto_dontmatch3(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_forwardtypeto_dontmatch3(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_forwardtypeto_dontmatch3(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_forwardtypeto_dontmatch3(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_forwardtypeto_match1(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_forwardtypeto_match1(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_forwardtypeto_match1(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_forwardtypeto_match1(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_forwardtypeto_match2(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_forwardtypeto_match2(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_forwardtypeto_match2(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_forwardtypeto_match2(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_forwardtypeto_match3(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_forwardtypeto_match3(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_forwardtypeto_match3(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_forwardtypeto_match3(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_fwdtooutsidenumber_dontmatch1(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fwdtooutsidenumber_dontmatch1(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_fwdtooutsidenumber_dontmatch1([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fwdtooutsidenumber_dontmatch1([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_fwdtooutsidenumber_dontmatch2(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fwdtooutsidenumber_dontmatch2(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_fwdtooutsidenumber_dontmatch2([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fwdtooutsidenumber_dontmatch2([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_fwdtooutsidenumber_dontmatch3(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fwdtooutsidenumber_dontmatch3(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_fwdtooutsidenumber_dontmatch3([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fwdtooutsidenumber_dontmatch3([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_fwdtooutsidenumber_match1(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fwdtooutsidenumber_match1(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_fwdtooutsidenumber_match1([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fwdtooutsidenumber_match1([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_fwdtooutsidenumber_match2(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fwdtooutsidenumber_match2(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_fwdtooutsidenumber_match2([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fwdtooutsidenumber_match2([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_fwdtooutsidenumber_match3(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_fwdtooutsidenumber_match3(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_fwdtooutsidenumber_match3([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_fwdtooutsidenumber_match3([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		/// <summary>
		/// The native setter takes any int. The MinNoAnswerTimeout..MaxNoAnswerTimeout range is
		/// checked only in the NoAnswerTimeout property, not in the noanswtimeout column property.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_noanswtimeout(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_noanswtimeout(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_noanswtimeout(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_noanswtimeout(int search_for, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_profilename(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_profilename(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_profilename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_profilename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		/// <summary>
		/// Backing column for RingMyMobile, where zero means false and any other value means true.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfwdprofile_ringsim(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfwdprofile_ringsim(WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfwdprofileSafeHandle construct_Wfwdprofile_by_ringsim(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfwdprofile_by_ringsim(int search_for, out int sz);

		/// <summary>
		/// Runs once for the type: it sets the timeout bounds and fills the base class's static
		/// delegate slots, so shared WbaseT code can construct, list, save, delete and reload
		/// profiles through this type's native entry points.
		/// </summary>
		static Wfwdprofile()
		{
			// A value of 1 passes the range check and 0 fails it. CreateNew's 20 lies inside the
			// range.
			MinNoAnswerTimeout = 1;
			MaxNoAnswerTimeout = 600;
			// Every slot is assigned before any instance exists, because a static constructor runs
			// before first use of the type.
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
		/// Builds a wrapper with no native handle passed in. InitLazyReaders is called on every
		/// constructor path.
		/// </summary>
		public Wfwdprofile()
		{
			InitLazyReaders();
		}

		/// <summary>
		/// Used when a native lookup has already produced a valid handle, as in the create_by_
		/// methods and initors of other wrappers.
		/// </summary>
		internal Wfwdprofile(WfwdprofileSafeHandle nativeObjPtr)
			: base(nativeObjPtr)
		{
			InitLazyReaders();
		}

		/// <summary>
		/// Creates a new native record from a parameter list. CreateNew passes null here and then
		/// fills the record through the property initializer.
		/// </summary>
		internal Wfwdprofile(ParamListHolder original_data)
			: this(construct_Wfwdprofile(original_data))
		{
		}

		/// <summary>
		/// Lazy reference property. Reading loads the referenced DN once through the initor.
		/// Writing only updates the lazy slot, and the native column changes when save() runs the
		/// saver.
		/// </summary>
		internal Wdn fkforwardtodn_dontmatch1
		{
			get
			{
				// getValue receives the initor so that the first read can fetch the record from
				// native code. The initor yields null when the column holds no reference.
				return _fkforwardtodn_dontmatch1.getValue(_fkforwardtodn_dontmatch1__initor);
			}
			set
			{
				// Assigning null here later makes the saver write InvalidHandleValue, which clears
				// the column.
				_fkforwardtodn_dontmatch1.Value = value;
			}
		}

		/// <summary>
		/// A null DN is searched as ID 0. Each returned pointer is wrapped in a new Wfwdprofile by
		/// CreateFromIntPtrArray.
		/// </summary>
		internal static Wfwdprofile[] get_by_fkforwardtodn_dontmatch1(Wdn data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_dontmatch1(data?.ID ?? 0, out sz));
		}

		internal Wdn fkforwardtodn_dontmatch2
		{
			get
			{
				return _fkforwardtodn_dontmatch2.getValue(_fkforwardtodn_dontmatch2__initor);
			}
			set
			{
				_fkforwardtodn_dontmatch2.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkforwardtodn_dontmatch2(Wdn data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_dontmatch2(data?.ID ?? 0, out sz));
		}

		internal Wdn fkforwardtodn_dontmatch3
		{
			get
			{
				return _fkforwardtodn_dontmatch3.getValue(_fkforwardtodn_dontmatch3__initor);
			}
			set
			{
				_fkforwardtodn_dontmatch3.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkforwardtodn_dontmatch3(Wdn data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_dontmatch3(data?.ID ?? 0, out sz));
		}

		internal Wdn fkforwardtodn_match1
		{
			get
			{
				return _fkforwardtodn_match1.getValue(_fkforwardtodn_match1__initor);
			}
			set
			{
				_fkforwardtodn_match1.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkforwardtodn_match1(Wdn data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_match1(data?.ID ?? 0, out sz));
		}

		internal Wdn fkforwardtodn_match2
		{
			get
			{
				return _fkforwardtodn_match2.getValue(_fkforwardtodn_match2__initor);
			}
			set
			{
				_fkforwardtodn_match2.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkforwardtodn_match2(Wdn data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_match2(data?.ID ?? 0, out sz));
		}

		internal Wdn fkforwardtodn_match3
		{
			get
			{
				return _fkforwardtodn_match3.getValue(_fkforwardtodn_match3__initor);
			}
			set
			{
				_fkforwardtodn_match3.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkforwardtodn_match3(Wdn data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_match3(data?.ID ?? 0, out sz));
		}

		/// <summary>
		/// Owner extension of the profile. CreateNew assigns it first because the TypeOfRouting
		/// setter in the same initializer reads fkidextension?.fkiddn.
		/// </summary>
		internal Wextension fkidextension
		{
			get
			{
				return _fkidextension.getValue(_fkidextension__initor);
			}
			set
			{
				_fkidextension.Value = value;
			}
		}

		/// <summary>
		/// Finds every profile owned by an extension; a null extension is searched as ID 0.
		/// </summary>
		internal static Wfwdprofile[] get_by_fkidextension(Wextension data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidextension(data?.ID ?? 0, out sz));
		}

		/// <summary>
		/// Call-type record of route 1. FirstDestnation.CallType reads its Type and writes it
		/// through PhoneSystem.CoreRoot.GetRuleCallTypeByType.
		/// </summary>
		internal Wrulecalltype fkidrulecalltype1
		{
			get
			{
				return _fkidrulecalltype1.getValue(_fkidrulecalltype1__initor);
			}
			set
			{
				_fkidrulecalltype1.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkidrulecalltype1(Wrulecalltype data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulecalltype1(data?.ID ?? 0, out sz));
		}

		internal Wrulecalltype fkidrulecalltype2
		{
			get
			{
				return _fkidrulecalltype2.getValue(_fkidrulecalltype2__initor);
			}
			set
			{
				_fkidrulecalltype2.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkidrulecalltype2(Wrulecalltype data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulecalltype2(data?.ID ?? 0, out sz));
		}

		internal Wrulecalltype fkidrulecalltype3
		{
			get
			{
				return _fkidrulecalltype3.getValue(_fkidrulecalltype3__initor);
			}
			set
			{
				_fkidrulecalltype3.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkidrulecalltype3(Wrulecalltype data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulecalltype3(data?.ID ?? 0, out sz));
		}

		/// <summary>
		/// Condition record of route 1. TypeOfRouting derives the routing kind from this slot's ID
		/// alone, so changing it changes what AvailableRoute and AwayRoute return.
		/// </summary>
		internal Wrulecondition fkidrulecondition1
		{
			get
			{
				return _fkidrulecondition1.getValue(_fkidrulecondition1__initor);
			}
			set
			{
				_fkidrulecondition1.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkidrulecondition1(Wrulecondition data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulecondition1(data?.ID ?? 0, out sz));
		}

		internal Wrulecondition fkidrulecondition2
		{
			get
			{
				return _fkidrulecondition2.getValue(_fkidrulecondition2__initor);
			}
			set
			{
				_fkidrulecondition2.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkidrulecondition2(Wrulecondition data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulecondition2(data?.ID ?? 0, out sz));
		}

		internal Wrulecondition fkidrulecondition3
		{
			get
			{
				return _fkidrulecondition3.getValue(_fkidrulecondition3__initor);
			}
			set
			{
				_fkidrulecondition3.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkidrulecondition3(Wrulecondition data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulecondition3(data?.ID ?? 0, out sz));
		}

		/// <summary>
		/// Hours record of route 1. AllHours here makes HoursDestination.OutOfHoursInactive true
		/// for the first route.
		/// </summary>
		internal Wrulehours fkidrulehours1
		{
			get
			{
				return _fkidrulehours1.getValue(_fkidrulehours1__initor);
			}
			set
			{
				_fkidrulehours1.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkidrulehours1(Wrulehours data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulehours1(data?.ID ?? 0, out sz));
		}

		internal Wrulehours fkidrulehours2
		{
			get
			{
				return _fkidrulehours2.getValue(_fkidrulehours2__initor);
			}
			set
			{
				_fkidrulehours2.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkidrulehours2(Wrulehours data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulehours2(data?.ID ?? 0, out sz));
		}

		internal Wrulehours fkidrulehours3
		{
			get
			{
				return _fkidrulehours3.getValue(_fkidrulehours3__initor);
			}
			set
			{
				_fkidrulehours3.Value = value;
			}
		}

		internal static Wfwdprofile[] get_by_fkidrulehours3(Wrulehours data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkidrulehours3(data?.ID ?? 0, out sz));
		}

		/// <summary>
		/// Raw int column. BlockPushCalls reads any non-zero value as true and writes back only 1
		/// or 0.
		/// </summary>
		internal int block_push_calls
		{
			get
			{
				return get_Wfwdprofile_block_push_calls(Ptr);
			}
			set
			{
				set_Wfwdprofile_block_push_calls(Ptr, value);
			}
		}

		/// <summary>
		/// Looks up a single profile whose column equals data. On an invalid handle it calls
		/// WbaseSafeHandle.remove_active and returns null instead of a wrapper, and the same shape
		/// repeats for every scalar and string column below.
		/// </summary>
		internal static Wfwdprofile create_by_block_push_calls(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_block_push_calls(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		/// <summary>
		/// Returns every profile whose column equals data, possibly an empty array, through
		/// CreateFromIntPtrArray.
		/// </summary>
		internal static Wfwdprofile[] get_by_block_push_calls(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_block_push_calls(data, out sz));
		}

		/// <summary>
		/// Raw value behind BusyDetection, which casts it to BusyDetectionType without a range
		/// check.
		/// </summary>
		internal int busydetection
		{
			get
			{
				return get_Wfwdprofile_busydetection(Ptr);
			}
			set
			{
				set_Wfwdprofile_busydetection(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_busydetection(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_busydetection(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_busydetection(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_busydetection(data, out sz));
		}

		/// <summary>
		/// Raw column behind CustomName. Null or empty handling is whatever the native setter and
		/// fromUTF8 do.
		/// </summary>
		internal string customname
		{
			get
			{
				int sz;
				// sz is the byte length that the native getter reports for the returned UTF-8
				// buffer.
				return get_Wfwdprofile_customname(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wfwdprofile_customname(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_customname(string data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_customname(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_customname(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_customname(data, out sz));
		}

		/// <summary>
		/// Raw column behind DisableRingGroupCalls. CreateNew sets it for every routing type except
		/// Available.
		/// </summary>
		internal int disable_ringgroup_calls
		{
			get
			{
				return get_Wfwdprofile_disable_ringgroup_calls(Ptr);
			}
			set
			{
				set_Wfwdprofile_disable_ringgroup_calls(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_disable_ringgroup_calls(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_disable_ringgroup_calls(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_disable_ringgroup_calls(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_disable_ringgroup_calls(data, out sz));
		}

		/// <summary>
		/// Single native column behind both CustomMessage and DisplayName, so writing either one
		/// changes both.
		/// </summary>
		internal string displayname
		{
			get
			{
				int sz;
				return get_Wfwdprofile_displayname(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wfwdprofile_displayname(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_displayname(string data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_displayname(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_displayname(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_displayname(data, out sz));
		}

		/// <summary>
		/// Raw int columns, passed through unchanged by ForceChatStatus, ForceInternal and
		/// ForceQueueStatus.
		/// </summary>
		internal int force_chat_status
		{
			get
			{
				return get_Wfwdprofile_force_chat_status(Ptr);
			}
			set
			{
				set_Wfwdprofile_force_chat_status(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_force_chat_status(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_force_chat_status(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_force_chat_status(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_force_chat_status(data, out sz));
		}

		internal int force_internal
		{
			get
			{
				return get_Wfwdprofile_force_internal(Ptr);
			}
			set
			{
				set_Wfwdprofile_force_internal(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_force_internal(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_force_internal(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_force_internal(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_force_internal(data, out sz));
		}

		internal int force_queue_status
		{
			get
			{
				return get_Wfwdprofile_force_queue_status(Ptr);
			}
			set
			{
				set_Wfwdprofile_force_queue_status(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_force_queue_status(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_force_queue_status(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_force_queue_status(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_force_queue_status(data, out sz));
		}

		/// <summary>
		/// Destination type of route 1's don't-match destination, stored as the int value of
		/// DestinationType. FirstDestnation.dontmatch casts it back.
		/// </summary>
		internal int forwardtypeto_dontmatch1
		{
			get
			{
				return get_Wfwdprofile_forwardtypeto_dontmatch1(Ptr);
			}
			set
			{
				set_Wfwdprofile_forwardtypeto_dontmatch1(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_forwardtypeto_dontmatch1(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_forwardtypeto_dontmatch1(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_forwardtypeto_dontmatch1(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_forwardtypeto_dontmatch1(data, out sz));
		}

		internal int forwardtypeto_dontmatch2
		{
			get
			{
				return get_Wfwdprofile_forwardtypeto_dontmatch2(Ptr);
			}
			set
			{
				set_Wfwdprofile_forwardtypeto_dontmatch2(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_forwardtypeto_dontmatch2(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_forwardtypeto_dontmatch2(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_forwardtypeto_dontmatch2(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_forwardtypeto_dontmatch2(data, out sz));
		}

		internal int forwardtypeto_dontmatch3
		{
			get
			{
				return get_Wfwdprofile_forwardtypeto_dontmatch3(Ptr);
			}
			set
			{
				set_Wfwdprofile_forwardtypeto_dontmatch3(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_forwardtypeto_dontmatch3(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_forwardtypeto_dontmatch3(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_forwardtypeto_dontmatch3(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_forwardtypeto_dontmatch3(data, out sz));
		}

		/// <summary>
		/// Destination type of route 1's match destination. The struct views read it as AllCalls or
		/// AllHours.
		/// </summary>
		internal int forwardtypeto_match1
		{
			get
			{
				return get_Wfwdprofile_forwardtypeto_match1(Ptr);
			}
			set
			{
				set_Wfwdprofile_forwardtypeto_match1(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_forwardtypeto_match1(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_forwardtypeto_match1(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_forwardtypeto_match1(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_forwardtypeto_match1(data, out sz));
		}

		internal int forwardtypeto_match2
		{
			get
			{
				return get_Wfwdprofile_forwardtypeto_match2(Ptr);
			}
			set
			{
				set_Wfwdprofile_forwardtypeto_match2(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_forwardtypeto_match2(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_forwardtypeto_match2(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_forwardtypeto_match2(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_forwardtypeto_match2(data, out sz));
		}

		internal int forwardtypeto_match3
		{
			get
			{
				return get_Wfwdprofile_forwardtypeto_match3(Ptr);
			}
			set
			{
				set_Wfwdprofile_forwardtypeto_match3(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_forwardtypeto_match3(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_forwardtypeto_match3(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_forwardtypeto_match3(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_forwardtypeto_match3(data, out sz));
		}

		/// <summary>
		/// External number of route 1's don't-match destination, carried in
		/// DestinationStruct.External.
		/// </summary>
		internal string fwdtooutsidenumber_dontmatch1
		{
			get
			{
				int sz;
				return get_Wfwdprofile_fwdtooutsidenumber_dontmatch1(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wfwdprofile_fwdtooutsidenumber_dontmatch1(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_fwdtooutsidenumber_dontmatch1(string data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_fwdtooutsidenumber_dontmatch1(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_fwdtooutsidenumber_dontmatch1(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fwdtooutsidenumber_dontmatch1(data, out sz));
		}

		internal string fwdtooutsidenumber_dontmatch2
		{
			get
			{
				int sz;
				return get_Wfwdprofile_fwdtooutsidenumber_dontmatch2(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wfwdprofile_fwdtooutsidenumber_dontmatch2(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_fwdtooutsidenumber_dontmatch2(string data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_fwdtooutsidenumber_dontmatch2(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_fwdtooutsidenumber_dontmatch2(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fwdtooutsidenumber_dontmatch2(data, out sz));
		}

		internal string fwdtooutsidenumber_dontmatch3
		{
			get
			{
				int sz;
				return get_Wfwdprofile_fwdtooutsidenumber_dontmatch3(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wfwdprofile_fwdtooutsidenumber_dontmatch3(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_fwdtooutsidenumber_dontmatch3(string data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_fwdtooutsidenumber_dontmatch3(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_fwdtooutsidenumber_dontmatch3(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fwdtooutsidenumber_dontmatch3(data, out sz));
		}

		/// <summary>
		/// External number of route 1's match destination, written by FirstDestnation.match.
		/// </summary>
		internal string fwdtooutsidenumber_match1
		{
			get
			{
				int sz;
				return get_Wfwdprofile_fwdtooutsidenumber_match1(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wfwdprofile_fwdtooutsidenumber_match1(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_fwdtooutsidenumber_match1(string data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_fwdtooutsidenumber_match1(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_fwdtooutsidenumber_match1(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fwdtooutsidenumber_match1(data, out sz));
		}

		internal string fwdtooutsidenumber_match2
		{
			get
			{
				int sz;
				return get_Wfwdprofile_fwdtooutsidenumber_match2(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wfwdprofile_fwdtooutsidenumber_match2(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_fwdtooutsidenumber_match2(string data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_fwdtooutsidenumber_match2(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_fwdtooutsidenumber_match2(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fwdtooutsidenumber_match2(data, out sz));
		}

		internal string fwdtooutsidenumber_match3
		{
			get
			{
				int sz;
				return get_Wfwdprofile_fwdtooutsidenumber_match3(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wfwdprofile_fwdtooutsidenumber_match3(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_fwdtooutsidenumber_match3(string data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_fwdtooutsidenumber_match3(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_fwdtooutsidenumber_match3(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fwdtooutsidenumber_match3(data, out sz));
		}

		/// <summary>
		/// Raw timeout column. Writing it here skips the range check that NoAnswerTimeout applies.
		/// </summary>
		internal int noanswtimeout
		{
			get
			{
				return get_Wfwdprofile_noanswtimeout(Ptr);
			}
			set
			{
				set_Wfwdprofile_noanswtimeout(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_noanswtimeout(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_noanswtimeout(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_noanswtimeout(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_noanswtimeout(data, out sz));
		}

		/// <summary>
		/// Raw column behind Name. CopyRuleDestinationsToProfile compares it with "CustomHours" and
		/// "Exceptions" to skip those profiles.
		/// </summary>
		internal string profilename
		{
			get
			{
				int sz;
				return get_Wfwdprofile_profilename(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wfwdprofile_profilename(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_profilename(string data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_profilename(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_profilename(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_profilename(data, out sz));
		}

		/// <summary>
		/// Raw column behind RingMyMobile. For example, a stored 2 reads as true and is written
		/// back as 1 if the property is reassigned.
		/// </summary>
		internal int ringsim
		{
			get
			{
				return get_Wfwdprofile_ringsim(Ptr);
			}
			set
			{
				set_Wfwdprofile_ringsim(Ptr, value);
			}
		}

		internal static Wfwdprofile create_by_ringsim(int data)
		{
			WfwdprofileSafeHandle wfwdprofileSafeHandle = construct_Wfwdprofile_by_ringsim(data);
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wfwdprofileSafeHandle.IsInvalid)
			{
				return null;
			}
			return new Wfwdprofile(wfwdprofileSafeHandle);
		}

		internal static Wfwdprofile[] get_by_ringsim(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_ringsim(data, out sz));
		}

		/// <summary>
		/// Initor for the lazy slot: it fetches the referenced DN handle from native code and wraps
		/// it. An invalid handle means no reference, so it calls remove_active and returns null.
		/// Every initor below follows this shape.
		/// </summary>
		private Wdn _fkforwardtodn_dontmatch1__initor()
		{
			// Ptr is this profile's own native handle; the call returns the referenced record's
			// handle.
			Wdn.WdnSafeHandle wDN = get_Wfwdprofile_fkforwardtodn_dontmatch1(Ptr);
			if (wDN.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wDN.IsInvalid)
			{
				return null;
			}
			return new Wdn(wDN);
		}

		/// <summary>
		/// Saver for the lazy slot, called from save(): it writes the wrapper's handle to the
		/// native column, or InvalidHandleValue when the slot holds null. Every saver below follows
		/// this shape.
		/// </summary>
		private void _fkforwardtodn_dontmatch1__saver(Wdn value)
		{
			set_Wfwdprofile_fkforwardtodn_dontmatch1(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private Wdn _fkforwardtodn_dontmatch2__initor()
		{
			Wdn.WdnSafeHandle wDN = get_Wfwdprofile_fkforwardtodn_dontmatch2(Ptr);
			if (wDN.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wDN.IsInvalid)
			{
				return null;
			}
			return new Wdn(wDN);
		}

		private void _fkforwardtodn_dontmatch2__saver(Wdn value)
		{
			set_Wfwdprofile_fkforwardtodn_dontmatch2(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private Wdn _fkforwardtodn_dontmatch3__initor()
		{
			Wdn.WdnSafeHandle wDN = get_Wfwdprofile_fkforwardtodn_dontmatch3(Ptr);
			if (wDN.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wDN.IsInvalid)
			{
				return null;
			}
			return new Wdn(wDN);
		}

		private void _fkforwardtodn_dontmatch3__saver(Wdn value)
		{
			set_Wfwdprofile_fkforwardtodn_dontmatch3(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private Wdn _fkforwardtodn_match1__initor()
		{
			Wdn.WdnSafeHandle wDN = get_Wfwdprofile_fkforwardtodn_match1(Ptr);
			if (wDN.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wDN.IsInvalid)
			{
				return null;
			}
			return new Wdn(wDN);
		}

		private void _fkforwardtodn_match1__saver(Wdn value)
		{
			set_Wfwdprofile_fkforwardtodn_match1(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private Wdn _fkforwardtodn_match2__initor()
		{
			Wdn.WdnSafeHandle wDN = get_Wfwdprofile_fkforwardtodn_match2(Ptr);
			if (wDN.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wDN.IsInvalid)
			{
				return null;
			}
			return new Wdn(wDN);
		}

		private void _fkforwardtodn_match2__saver(Wdn value)
		{
			set_Wfwdprofile_fkforwardtodn_match2(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private Wdn _fkforwardtodn_match3__initor()
		{
			Wdn.WdnSafeHandle wDN = get_Wfwdprofile_fkforwardtodn_match3(Ptr);
			if (wDN.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wDN.IsInvalid)
			{
				return null;
			}
			return new Wdn(wDN);
		}

		private void _fkforwardtodn_match3__saver(Wdn value)
		{
			set_Wfwdprofile_fkforwardtodn_match3(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		/// <summary>
		/// Loads the owning extension on first read of fkidextension. A profile with no owner
		/// yields null, so callers such as allextensionrefs filter out nulls.
		/// </summary>
		private Wextension _fkidextension__initor()
		{
			Wextension.WextensionSafeHandle wextension = get_Wfwdprofile_fkidextension(Ptr);
			if (wextension.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wextension.IsInvalid)
			{
				return null;
			}
			return new Wextension(wextension);
		}

		/// <summary>
		/// Clearing the owner writes InvalidHandleValue into the native column when save() runs.
		/// </summary>
		private void _fkidextension__saver(Wextension value)
		{
			set_Wfwdprofile_fkidextension(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		/// <summary>
		/// Loads the route 1 call-type record. FirstDestnation.CallType then reads its Type, which
		/// requires a non-null result.
		/// </summary>
		private Wrulecalltype _fkidrulecalltype1__initor()
		{
			Wrulecalltype.WrulecalltypeSafeHandle wrulecalltype = get_Wfwdprofile_fkidrulecalltype1(Ptr);
			if (wrulecalltype.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wrulecalltype.IsInvalid)
			{
				return null;
			}
			return new Wrulecalltype(wrulecalltype);
		}

		private void _fkidrulecalltype1__saver(Wrulecalltype value)
		{
			set_Wfwdprofile_fkidrulecalltype1(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private Wrulecalltype _fkidrulecalltype2__initor()
		{
			Wrulecalltype.WrulecalltypeSafeHandle wrulecalltype = get_Wfwdprofile_fkidrulecalltype2(Ptr);
			if (wrulecalltype.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wrulecalltype.IsInvalid)
			{
				return null;
			}
			return new Wrulecalltype(wrulecalltype);
		}

		private void _fkidrulecalltype2__saver(Wrulecalltype value)
		{
			set_Wfwdprofile_fkidrulecalltype2(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private Wrulecalltype _fkidrulecalltype3__initor()
		{
			Wrulecalltype.WrulecalltypeSafeHandle wrulecalltype = get_Wfwdprofile_fkidrulecalltype3(Ptr);
			if (wrulecalltype.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wrulecalltype.IsInvalid)
			{
				return null;
			}
			return new Wrulecalltype(wrulecalltype);
		}

		private void _fkidrulecalltype3__saver(Wrulecalltype value)
		{
			set_Wfwdprofile_fkidrulecalltype3(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		/// <summary>
		/// Loads the route 1 condition record that TypeOfRouting and FirstDestnation.Condition
		/// read.
		/// </summary>
		private Wrulecondition _fkidrulecondition1__initor()
		{
			Wrulecondition.WruleconditionSafeHandle wrulecondition = get_Wfwdprofile_fkidrulecondition1(Ptr);
			if (wrulecondition.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wrulecondition.IsInvalid)
			{
				return null;
			}
			return new Wrulecondition(wrulecondition);
		}

		private void _fkidrulecondition1__saver(Wrulecondition value)
		{
			set_Wfwdprofile_fkidrulecondition1(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private Wrulecondition _fkidrulecondition2__initor()
		{
			Wrulecondition.WruleconditionSafeHandle wrulecondition = get_Wfwdprofile_fkidrulecondition2(Ptr);
			if (wrulecondition.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wrulecondition.IsInvalid)
			{
				return null;
			}
			return new Wrulecondition(wrulecondition);
		}

		private void _fkidrulecondition2__saver(Wrulecondition value)
		{
			set_Wfwdprofile_fkidrulecondition2(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private Wrulecondition _fkidrulecondition3__initor()
		{
			Wrulecondition.WruleconditionSafeHandle wrulecondition = get_Wfwdprofile_fkidrulecondition3(Ptr);
			if (wrulecondition.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wrulecondition.IsInvalid)
			{
				return null;
			}
			return new Wrulecondition(wrulecondition);
		}

		private void _fkidrulecondition3__saver(Wrulecondition value)
		{
			set_Wfwdprofile_fkidrulecondition3(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		/// <summary>
		/// Loads the route 1 hours record behind FirstDestnation.Hours and
		/// HoursDestination.OutOfHoursInactive.
		/// </summary>
		private Wrulehours _fkidrulehours1__initor()
		{
			Wrulehours.WrulehoursSafeHandle wrulehours = get_Wfwdprofile_fkidrulehours1(Ptr);
			if (wrulehours.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wrulehours.IsInvalid)
			{
				return null;
			}
			return new Wrulehours(wrulehours);
		}

		private void _fkidrulehours1__saver(Wrulehours value)
		{
			set_Wfwdprofile_fkidrulehours1(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private Wrulehours _fkidrulehours2__initor()
		{
			Wrulehours.WrulehoursSafeHandle wrulehours = get_Wfwdprofile_fkidrulehours2(Ptr);
			if (wrulehours.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wrulehours.IsInvalid)
			{
				return null;
			}
			return new Wrulehours(wrulehours);
		}

		private void _fkidrulehours2__saver(Wrulehours value)
		{
			set_Wfwdprofile_fkidrulehours2(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private Wrulehours _fkidrulehours3__initor()
		{
			Wrulehours.WrulehoursSafeHandle wrulehours = get_Wfwdprofile_fkidrulehours3(Ptr);
			if (wrulehours.IsInvalid)
			{
				WbaseSafeHandle.remove_active();
			}
			if (wrulehours.IsInvalid)
			{
				return null;
			}
			return new Wrulehours(wrulehours);
		}

		private void _fkidrulehours3__saver(Wrulehours value)
		{
			set_Wfwdprofile_fkidrulehours3(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
		}

		private void InitLazyReaders()
		{
		}

		/// <summary>
		/// Pushes all sixteen lazy references to native code by giving each slot its saver. Scalar
		/// and string columns are not touched here because their setters already wrote native code
		/// directly.
		/// </summary>
		internal override void save()
		{
			// The previous guard value is kept so that finally restores it. A save() re-entered
			// while the guard is set, for example from a saver, does nothing, and the outermost
			// call leaves the flag as it found it.
			bool flag = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					// Slots are handled from the last declared to the first. Each SaveNoReset call
					// receives the saver of the same slot, so adding a slot needs both a field and
					// a line here.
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
				// Restored even if a saver throws, so a failed save does not leave later save()
				// calls blocked.
				update_recursion_protect = flag;
			}
		}

		/// <summary>
		/// Resets every lazy slot with the same disposeAll flag, guarded against re-entry in the
		/// same way as save(). The slots must match the list in save().
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			bool flag = reset_recursion_protect;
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
				reset_recursion_protect = flag;
			}
		}

		/// <summary>
		/// Collects every extension that owns a profile forwarding to the DN with ID dnid through
		/// any of the six destination slots. It returns true when at least one is found, and result
		/// is always a new set, empty when none.
		/// </summary>
		internal static bool allextensionrefs(int dnid, out HashSet<Wextension> result)
		{
			result = new HashSet<Wextension>();
			// One query per destination slot. The native lookup runs as each query is built, while
			// reading fkidextension and dropping nulls is deferred until the loop below.
			IEnumerable<Wextension>[] obj = new IEnumerable<Wextension>[6]
			{
				from x in CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_dontmatch1(dnid, out sz))
						   select x.fkidextension into x
						   where x != null
						   select x,
				from x in CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_dontmatch2(dnid, out sz))
						   select x.fkidextension into x
						   where x != null
						   select x,
				from x in CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_dontmatch3(dnid, out sz))
						   select x.fkidextension into x
						   where x != null
						   select x,
				from x in CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_match1(dnid, out sz))
						   select x.fkidextension into x
						   where x != null
						   select x,
				from x in CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_match2(dnid, out sz))
						   select x.fkidextension into x
						   where x != null
						   select x,
				from x in CreateFromIntPtrArray((out int sz) => get_Wfwdprofile_by_fkforwardtodn_match3(dnid, out sz))
						   select x.fkidextension into x
						   where x != null
						   select x
			};
			// Adding to a set means an extension reached through several slots or several profiles
			// is added at most once, by the set's equality for Wextension.
			foreach (IEnumerable<Wextension> item in obj)
			{
				foreach (Wextension item2 in item)
				{
					result.Add(item2);
				}
			}
			// Any() on the filled set gives the bool result, and the set itself goes back through
			// the out parameter.
			return result.Any();
		}

		/// <summary>
		/// Builds a new native profile with defaults for the given owner, name and routing type.
		/// The new record is not saved by this method.
		/// </summary>
		internal static Wfwdprofile CreateNew(Wextension owner, string name, RoutingType type)
		{
			// Initializer assignments run in written order. fkidextension comes before
			// TypeOfRouting because the TypeOfRouting setter builds its default voicemail
			// destination from the owner's DN; reversed, that default would be built from a null
			// DN.
			return new Wfwdprofile((ParamListHolder)null)
			{
				fkidextension = owner,
				profilename = name,
				RingMyMobile = false,
				BusyDetection = BusyDetectionType.UsePBXStatus,
				NoAnswerTimeout = 20,
				TypeOfRouting = type,
				ForceQueueStatus = ((type == RoutingType.Available) ? (-1) : 0),
				DisableRingGroupCalls = (type != RoutingType.Available)
			};
		}

		/// <summary>
		/// Summary built from Name, CustomMessage, TypeOfRouting, timeout, busy detection and
		/// RingMyMobile. Reading TypeOfRouting here may load the first condition record.
		/// </summary>
		public override string ToString()
		{
			return $"{base.ToString()}: {Name}({CustomMessage}) - {TypeOfRouting} - Timeout={NoAnswerTimeout} BusyDetectio=:{BusyDetection} RingMyMobile:{RingMyMobile}";
		}

		/// <summary>
		/// Boolean view of ringsim. Any non-zero stored value reads as true, and writes store 1 or
		/// 0.
		/// </summary>
		public bool RingMyMobile
		{
			get
			{
				return ringsim != 0;
			}
			set
			{
				ringsim = (value ? 1 : 0);
			}
		}

		/// <summary>
		/// Plain cast in both directions, so a stored number with no BusyDetectionType member is
		/// returned as an unnamed enum value.
		/// </summary>
		public BusyDetectionType BusyDetection
		{
			get
			{
				return (BusyDetectionType)busydetection;
			}
			set
			{
				busydetection = (int)value;
			}
		}

		/// <summary>
		/// Validated view of noanswtimeout. The getter returns the stored value unchanged.
		/// </summary>
		public int NoAnswerTimeout
		{
			get
			{
				return noanswtimeout;
			}
			set
			{
				// An unchanged value returns early without a range check or native write, so a
				// stored value outside the range can be written again without an exception.
				if (value != NoAnswerTimeout)
				{
					// Both bounds are inclusive: with bounds 1 and 600, 1 and 600 are accepted,
					// while 0 and 601 throw ArgumentOutOfRangeException.
					if (value < MinNoAnswerTimeout || value > MaxNoAnswerTimeout)
					{
						throw new ArgumentOutOfRangeException($"NoAnswerTimout should be in the range {MinNoAnswerTimeout}-{MaxNoAnswerTimeout}.");
					}
					noanswtimeout = value;
				}
			}
		}

		public string CustomName
		{
			get
			{
				return customname;
			}
			set
			{
				customname = value;
			}
		}

		/// <summary>
		/// Same column as DisplayName. ToString prints this value in parentheses after Name.
		/// </summary>
		public string CustomMessage
		{
			get
			{
				return displayname;
			}
			set
			{
				displayname = value;
			}
		}

		/// <summary>
		/// Alias of CustomMessage over the displayname column.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return displayname;
			}
			set
			{
				displayname = value;
			}
		}

		/// <summary>
		/// Read-only outside the assembly. CreateNew and CopyRuleDestinationsToProfile rely on the
		/// underlying profilename.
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
		/// Maps a legacy rule array onto the route slots and returns the array unchanged. The first
		/// rule's condition decides the mapping. NoAnswer makes the profile Available and reads
		/// indexes 0 to 5. ForwardAll makes it Away and reads indexes 0 to 2. Any other first
		/// condition leaves the profile untouched.
		/// </summary>
		internal ExtensionRule[] CopyRuleDestinationsToProfile(ExtensionRule[] value)
		{
			// Profiles named "CustomHours" or "Exceptions", and a null or empty array, are skipped
			// with no change.
			if (Name != "CustomHours" && Name != "Exceptions" && value != null && value.Any())
			{
				// Available mapping: NoAnswer takes its all-calls destination from rule 0 and its
				// internal destination from rule 1. NotRegistered takes them from rules 2 and 4,
				// and Busy from rules 3 and 5.
				if (value[0].Conditions.Condition.Type == RuleConditionType.NoAnswer)
				{
					// If the profile already routes as Away, this assignment throws
					// ArgumentException, because the routing kind cannot change once set.
					TypeOfRouting = RoutingType.Available;
					// AvailableRoute returns this profile, so each assignment through it writes
					// the profile's own columns.
					AvailableRouting availableRoute = AvailableRoute;
					// A rule whose call type is AllCalls marks the internal branch inactive, which
					// stores AllCalls as route 1's call type. Otherwise ExternalCallsOnly is
					// stored.
					availableRoute.NoAnswer.InternalInactive = value[0].Conditions.CallType.Type == RuleCallTypeType.AllCalls;
					// Each DestinationStruct copies the rule's forward type, internal target and
					// external number. The setter then stores them in route 1's match columns.
					availableRoute.NoAnswer.AllCalls = new DestinationStruct(value[0].Forward.To, value[0].Forward.Internal, value[0].Forward.External);
					availableRoute.NoAnswer.Internal = new DestinationStruct(value[1].Forward.To, value[1].Forward.Internal, value[1].Forward.External);
					// Busy maps to route 2 and reads rules 3 and 5, so the array needs at least
					// six entries for this branch.
					availableRoute.Busy.InternalInactive = value[3].Conditions.CallType.Type == RuleCallTypeType.AllCalls;
					availableRoute.Busy.AllCalls = new DestinationStruct(value[3].Forward.To, value[3].Forward.Internal, value[3].Forward.External);
					availableRoute.Busy.Internal = new DestinationStruct(value[5].Forward.To, value[5].Forward.Internal, value[5].Forward.External);
					// NotRegistered maps to route 3, whose call type becomes AllCalls or
					// ExternalCallsOnly from rule 2.
					availableRoute.NotRegistered.InternalInactive = value[2].Conditions.CallType.Type == RuleCallTypeType.AllCalls;
					availableRoute.NotRegistered.AllCalls = new DestinationStruct(value[2].Forward.To, value[2].Forward.Internal, value[2].Forward.External);
					availableRoute.NotRegistered.Internal = new DestinationStruct(value[4].Forward.To, value[4].Forward.Internal, value[4].Forward.External);
				}
				else if (value[0].Conditions.Condition.Type == RuleConditionType.ForwardAll)
				{
					// Away mapping: rule 0 feeds internal calls (route 1), rule 1 feeds external
					// calls (route 2), and rule 2 supplies the out-of-office destination. Setting
					// Away on an Available profile throws.
					TypeOfRouting = RoutingType.Away;
					// AwayRoute.Internal is route 1 seen as HoursDestination. A rule with AllHours
					// hours stores AllHours, otherwise OfficeHours.
					HoursDestination internalRoute = AwayRoute.Internal;
					internalRoute.OutOfHoursInactive = value[0].Conditions.Hours.Type == RuleHoursType.AllHours;
					internalRoute.AllHours = new DestinationStruct(value[0].Forward.To, value[0].Forward.Internal, value[0].Forward.External);
					internalRoute.OutOfOfficeHours = new DestinationStruct(value[2].Forward.To, value[2].Forward.Internal, value[2].Forward.External);
					// AwayRoute.External is route 2, with its hours flag taken from rule 1.
					HoursDestination externalRoute = AwayRoute.External;
					externalRoute.OutOfHoursInactive = value[1].Conditions.Hours.Type == RuleHoursType.AllHours;
					externalRoute.AllHours = new DestinationStruct(value[1].Forward.To, value[1].Forward.Internal, value[1].Forward.External);
					externalRoute.OutOfOfficeHours = new DestinationStruct(value[2].Forward.To, value[2].Forward.Internal, value[2].Forward.External);
				}
			}
			// The input is returned as given, even when nothing was copied.
			return value;
		}

		/// <summary>
		/// Write-only entry point that runs CopyRuleDestinationsToProfile, discarding its return
		/// value.
		/// </summary>
		internal ExtensionRule[] ForwardingRules
		{
			set
			{
				CopyRuleDestinationsToProfile(value);
			}
		}

		/// <summary>
		/// Boolean view of disable_ringgroup_calls: any non-zero value reads as true.
		/// </summary>
		public bool DisableRingGroupCalls
		{
			get
			{
				return disable_ringgroup_calls != 0;
			}
			set
			{
				disable_ringgroup_calls = (value ? 1 : 0);
			}
		}

		/// <summary>
		/// Boolean view of block_push_calls with the same non-zero rule.
		/// </summary>
		public bool BlockPushCalls
		{
			get
			{
				return block_push_calls != 0;
			}
			set
			{
				block_push_calls = (value ? 1 : 0);
			}
		}

		/// <summary>
		/// Passed through unchanged. CreateNew stores -1 for Available profiles and 0 for others.
		/// </summary>
		public int ForceQueueStatus
		{
			get
			{
				return force_queue_status;
			}
			set
			{
				force_queue_status = value;
			}
		}

		public int ForceInternal
		{
			get
			{
				return force_internal;
			}
			set
			{
				force_internal = value;
			}
		}

		public int ForceChatStatus
		{
			get
			{
				return force_chat_status;
			}
			set
			{
				force_chat_status = value;
			}
		}

		/// <summary>
		/// Routing kind derived from route 1's condition record, not stored separately.
		/// </summary>
		public RoutingType TypeOfRouting
		{
			get
			{
				// No condition record yet means the profile is fresh or cleared. This is the only
				// state in which the setter may choose a kind.
				if (fkidrulecondition1 == null)
				{
					return RoutingType.Undefined;
				}
				// The record's ID is used directly as a RuleConditionType value. NoAnswer means
				// Available, ForwardAll means Away, and any other ID reads as Undefined.
				return ((RuleConditionType)fkidrulecondition1.ID) switch
				{
					RuleConditionType.NoAnswer => RoutingType.Available,
					RuleConditionType.ForwardAll => RoutingType.Away,
					_ => RoutingType.Undefined,
				};
			}
			// Chooses the routing kind once. From Undefined it fills all three routes. Setting the
			// current kind again does nothing, and setting a different kind throws.
			internal set
			{
				// Setting Undefined while Undefined only prepares the route structs; no switch
				// case matches, so no slot is filled.
				if (TypeOfRouting == RoutingType.Undefined)
				{
					// The route structs need their back-reference before Init can write through
					// them.
					InitializeForwards();
					// Default for every match and don't-match slot: voicemail at the owner's DN,
					// with an empty external number. With no owner, Wdn.BuildEntity receives null.
					DestinationStruct defaultd = new DestinationStruct(DestinationType.VoiceMail, Wdn.BuildEntity(fkidextension?.fkiddn), "");
					switch (value)
					{
					case RoutingType.Available:
						// Available: routes 1 to 3 get conditions NoAnswer, PhoneBusy and
						// PhoneNotRegistered, each with AllHours and AllCalls. Writing route 1's
						// condition is what makes the getter report Available afterwards.
						firstroute.Init(RuleConditionType.NoAnswer, defaultd);
						secondroute.Init(RuleConditionType.PhoneBusy, defaultd);
						thirdroute.Init(RuleConditionType.PhoneNotRegistered, defaultd);
						break;
					case RoutingType.Away:
						// Away: every route gets condition ForwardAll and AllHours. Route 1 is
						// internal calls only, route 2 external calls only, and route 3 internal
						// calls only.
						firstroute.Init(RuleCallTypeType.InternalCallsOnly, defaultd);
						secondroute.Init(RuleCallTypeType.ExternalCallsOnly, defaultd);
						thirdroute.Init(RuleCallTypeType.InternalCallsOnly, defaultd);
						break;
					}
				}
				else if (TypeOfRouting != value)
				{
					// A set kind cannot be replaced, for example Available with Away.
					// CopyRuleDestinationsToProfile and the route getters hit this when they meet
					// the other kind.
					throw new ArgumentException("TypeOfRouting cannot be changed when initialized");
				}
			}
		}

		/// <summary>
		/// Per-call-type view of the routes. Reading it has side effects: it prepares the route
		/// structs, and a fresh profile becomes Available with defaults. An Away profile gets null.
		/// </summary>
		public AvailableRouting AvailableRoute
		{
			get
			{
				// Must come first so the returned interface members forward to structs that
				// already hold a back-reference.
				InitializeForwards();
				if (TypeOfRouting == RoutingType.Away)
				{
					return null;
				}
				if (TypeOfRouting == RoutingType.Undefined)
				{
					// Commits the profile to Available on first access, through the one-time
					// setter.
					TypeOfRouting = RoutingType.Available;
				}
				return this;
			}
		}

		/// <summary>
		/// Per-hours view of the routes, mirroring AvailableRoute. Available profiles get null, and
		/// a fresh profile becomes Away with defaults.
		/// </summary>
		public AwayRouting AwayRoute
		{
			get
			{
				InitializeForwards();
				if (TypeOfRouting == RoutingType.Available)
				{
					return null;
				}
				if (TypeOfRouting == RoutingType.Undefined)
				{
					// Commits the profile to Away on first access.
					TypeOfRouting = RoutingType.Away;
				}
				return this;
			}
		}

		/// <summary>
		/// Returns a boxed copy of the struct. Because the struct only holds the back-reference,
		/// writes through the copy still land in this profile's columns.
		/// </summary>
		CallTypeDestination AvailableRouting.NoAnswer => firstroute;

		CallTypeDestination AvailableRouting.Busy => secondroute;

		CallTypeDestination AvailableRouting.NotRegistered => thirdroute;

		/// <summary>
		/// Away routing uses route 1 for internal calls and route 2 for external calls. Route 3 is
		/// filled by the setter but has no member in AwayRouting.
		/// </summary>
		HoursDestination AwayRouting.Internal => firstroute;

		HoursDestination AwayRouting.External => secondroute;

		/// <summary>
		/// Picks the destination for a call from its condition rc, call type ct and office hours.
		/// It returns null when the condition does not fit the profile's routing kind, when ct is
		/// neither internal-only nor external-only, or for any other condition.
		/// </summary>
		public Destination GetCurrentDestination(DateTime now, RuleCallTypeType ct, Schedule[] officehours, RuleConditionType rc)
		{
			// NoAnswer, PhoneBusy and PhoneNotRegistered use the Available routes, and ForwardAll
			// uses the Away routes.
			switch (rc)
			{
			case RuleConditionType.NoAnswer:
			case RuleConditionType.PhoneBusy:
			case RuleConditionType.PhoneNotRegistered:
				if (TypeOfRouting == RoutingType.Available)
				{
					// PhoneBusy selects route 2 and PhoneNotRegistered route 3. NoAnswer reaches
					// the default arm and selects route 1.
					CallTypeDestination callTypeDestination = rc switch
					{
						RuleConditionType.PhoneBusy => AvailableRoute.Busy,
						RuleConditionType.PhoneNotRegistered => AvailableRoute.NotRegistered,
						_ => AvailableRoute.NoAnswer,
					};
					// An AllCalls call type falls through to the break and yields null.
					if (ct == RuleCallTypeType.InternalCallsOnly || ct == RuleCallTypeType.ExternalCallsOnly)
					{
						// External calls, or routes whose internal branch is inactive, get
						// AllCalls (match); internal calls otherwise get Internal (dontmatch). For
						// example, PhoneBusy with route 2's call type ExternalCallsOnly and ct
						// InternalCallsOnly returns route 2's dontmatch destination.
						return ((callTypeDestination.InternalInactive || ct == RuleCallTypeType.ExternalCallsOnly) ? callTypeDestination.AllCalls : callTypeDestination.Internal);
					}
				}
				// Reached when the profile is not Available or the call type does not qualify,
				// leading to the final null.
				break;
			case RuleConditionType.ForwardAll:
				// ForwardAll applies only to Away profiles and only to internal-only or
				// external-only calls.
				if (TypeOfRouting == RoutingType.Away && (ct == RuleCallTypeType.InternalCallsOnly || ct == RuleCallTypeType.ExternalCallsOnly))
				{
					Schedule activeschedule;
					// External calls read route 2 and internal calls read route 1.
					HoursDestination awayrouting = ((ct == RuleCallTypeType.ExternalCallsOnly) ? AwayRoute.External : AwayRoute.Internal);
					// If hours are AllHours, AllHours (match) is returned without reading
					// officehours. Otherwise officehours[0].IsActiveTime is given the rest of the
					// array as extra schedules: an active time gives match, and an inactive one
					// gives OutOfOfficeHours (dontmatch). In that case the array needs at least
					// one entry.
					return (awayrouting.OutOfHoursInactive || officehours[0].IsActiveTime(now, out activeschedule, officehours.Skip(1).ToArray())) ? awayrouting.AllHours : awayrouting.OutOfOfficeHours;
				}
				break;
			}
			// Shared result for every case that matched no route.
			return null;
		}

		/// <summary>
		/// Gives the three route structs their back-reference exactly once per instance. Every
		/// route access path calls this first.
		/// </summary>
		private void InitializeForwards()
		{
			// Fast path without a lock once the flag is set.
			if (fwdinitialized)
			{
				return;
			}
			// Re-checked under the lock so concurrent first calls assign the back-references once.
			lock (this)
			{
				if (!fwdinitialized)
				{
					// The structs are fields, so these assignments change the stored structs in
					// place rather than copies.
					firstroute._obj = (secondroute._obj = (thirdroute._obj = this));
					fwdinitialized = true;
				}
			}
		}

		/// <summary>
		/// Single-schedule overload: the schedule is wrapped in a one-element array, so
		/// IsActiveTime gets no extra schedules.
		/// </summary>
		public Destination GetCurrentDestination(DateTime now, RuleCallTypeType ct, Schedule officehours, RuleConditionType rc)
		{
			return GetCurrentDestination(now, ct, new Schedule[1]
			{
				officehours
			}, rc);
		}

		/// <summary>
		/// Route 1 view over the profile's slot-1 columns. As CallTypeDestination, match is
		/// AllCalls and dontmatch is Internal; as HoursDestination, match is AllHours and dontmatch
		/// is OutOfOfficeHours.
		/// </summary>
		private struct FirstDestnation : CallTypeDestination, HoursDestination
		{
			/// <summary>
			/// Back-reference filled by InitializeForwards. Until then every member dereferences
			/// null.
			/// </summary>
			public Wfwdprofile _obj;

			public RuleConditionType Condition
			{
				get
				{
					// Reads Type from the loaded condition record, so slot 1 must hold one. A
					// fresh profile throws here.
					return _obj.fkidrulecondition1.Type;
				}
				set
				{
					// Looks up the record for the enum through PhoneSystem.CoreRoot and stores it
					// in the lazy slot. The native column changes when the profile is saved.
					_obj.fkidrulecondition1 = (Wrulecondition)PhoneSystem.CoreRoot.GetRuleConditionByType(value);
				}
			}

			public RuleHoursType Hours
			{
				get
				{
					return _obj.fkidrulehours1.Type;
				}
				set
				{
					_obj.fkidrulehours1 = (Wrulehours)PhoneSystem.CoreRoot.GetRuleHourTypeByType(value);
				}
			}

			public RuleCallTypeType CallType
			{
				get
				{
					return _obj.fkidrulecalltype1.Type;
				}
				set
				{
					_obj.fkidrulecalltype1 = (Wrulecalltype)PhoneSystem.CoreRoot.GetRuleCallTypeByType(value);
				}
			}

			/// <summary>
			/// Sets up route 1 for Available routing: the given condition, all hours, all calls,
			/// and the same default destination on both match and dontmatch.
			/// </summary>
			public void Init(RuleConditionType condition, DestinationStruct defaultdestination)
			{
				Condition = condition;
				Hours = RuleHoursType.AllHours;
				CallType = RuleCallTypeType.AllCalls;
				// The chained assignment gives both destinations the same value, so both branches
				// start identical.
				match = dontmatch = defaultdestination;
			}

			/// <summary>
			/// Sets up route 1 for Away routing: condition ForwardAll, all hours, and the given
			/// call type as the route's scope.
			/// </summary>
			public void Init(RuleCallTypeType calltype, DestinationStruct defaultdestination)
			{
				Condition = RuleConditionType.ForwardAll;
				Hours = RuleHoursType.AllHours;
				CallType = calltype;
				match = dontmatch = defaultdestination;
			}

			/// <summary>
			/// Assembled on each read from three columns: the type cast from int, the internal DN
			/// rebuilt through Wdn.BuildEntity, and the external number.
			/// </summary>
			public DestinationStruct match
			{
				get
				{
					return new DestinationStruct((DestinationType)_obj.forwardtypeto_match1, Wdn.BuildEntity(_obj.fkforwardtodn_match1), _obj.fwdtooutsidenumber_match1);
				}
				set
				{
					_obj.forwardtypeto_match1 = (int)value.To;
					// Internal must be null or an INativeDN; null stores no DN, which clears the
					// match DN slot at save time.
					_obj.fkforwardtodn_match1 = ((INativeDN)value.Internal)?.fkiddn;
					_obj.fwdtooutsidenumber_match1 = value.External;
				}
			}

			/// <summary>
			/// Don't-match counterpart of match over the slot-1 dontmatch columns.
			/// </summary>
			public DestinationStruct dontmatch
			{
				get
				{
					return new DestinationStruct((DestinationType)_obj.forwardtypeto_dontmatch1, Wdn.BuildEntity(_obj.fkforwardtodn_dontmatch1), _obj.fwdtooutsidenumber_dontmatch1);
				}
				set
				{
					_obj.forwardtypeto_dontmatch1 = (int)value.To;
					_obj.fkforwardtodn_dontmatch1 = ((INativeDN)value.Internal)?.fkiddn;
					_obj.fwdtooutsidenumber_dontmatch1 = value.External;
				}
			}

			/// <summary>
			/// True when the route applies to all calls. In that case GetCurrentDestination ignores
			/// the internal destination.
			/// </summary>
			bool CallTypeDestination.InternalInactive
			{
				get
				{
					return CallType == RuleCallTypeType.AllCalls;
				}
				set
				{
					// False stores ExternalCallsOnly, so internal calls then get the Internal
					// destination while external calls keep AllCalls.
					CallType = value ? RuleCallTypeType.AllCalls : RuleCallTypeType.ExternalCallsOnly;
				}
			}

			/// <summary>
			/// Alias of match for per-call-type routing.
			/// </summary>
			DestinationStruct CallTypeDestination.AllCalls
			{
				get
				{
					return match;
				}
				set
				{
					match = value;
				}
			}

			/// <summary>
			/// Alias of dontmatch, used for internal calls when the internal branch is active.
			/// </summary>
			DestinationStruct CallTypeDestination.Internal
			{
				get
				{
					return dontmatch;
				}
				set
				{
					dontmatch = value;
				}
			}

			/// <summary>
			/// True when the route ignores office hours, so AllHours is always used.
			/// </summary>
			bool HoursDestination.OutOfHoursInactive
			{
				get
				{
					return Hours == RuleHoursType.AllHours;
				}
				set
				{
					// False stores OfficeHours, after which GetCurrentDestination consults the
					// schedule.
					Hours = value ? RuleHoursType.AllHours : RuleHoursType.OfficeHours;
				}
			}

			/// <summary>
			/// Alias of match, used during office hours or when hours are ignored.
			/// </summary>
			DestinationStruct HoursDestination.AllHours
			{
				get
				{
					return match;
				}
				set
				{
					match = value;
				}
			}

			/// <summary>
			/// Alias of dontmatch, used outside office hours.
			/// </summary>
			DestinationStruct HoursDestination.OutOfOfficeHours
			{
				get
				{
					return dontmatch;
				}
				set
				{
					dontmatch = value;
				}
			}
		}

		/// <summary>
		/// Route 2 view with the same rules as FirstDestnation over the slot-2 columns. It serves
		/// as Busy for Available routing and as External for Away routing.
		/// </summary>
		private struct SecondDestination : CallTypeDestination, HoursDestination
		{
			public Wfwdprofile _obj;

			public RuleConditionType Condition
			{
				get
				{
					return _obj.fkidrulecondition2.Type;
				}
				set
				{
					// Stores the looked-up condition record in slot 2. For Available profiles,
					// Init writes PhoneBusy here.
					_obj.fkidrulecondition2 = (Wrulecondition)PhoneSystem.CoreRoot.GetRuleConditionByType(value);
				}
			}

			public RuleHoursType Hours
			{
				get
				{
					return _obj.fkidrulehours2.Type;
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
					return _obj.fkidrulecalltype2.Type;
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
				// Both destinations start as the same default destination.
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
					return new DestinationStruct((DestinationType)_obj.forwardtypeto_match2, Wdn.BuildEntity(_obj.fkforwardtodn_match2), _obj.fwdtooutsidenumber_match2);
				}
				set
				{
					_obj.forwardtypeto_match2 = (int)value.To;
					// Internal must be null or an INativeDN; its fkiddn becomes the slot-2 match
					// DN.
					_obj.fkforwardtodn_match2 = ((INativeDN)value.Internal)?.fkiddn;
					_obj.fwdtooutsidenumber_match2 = value.External;
				}
			}

			public DestinationStruct dontmatch
			{
				get
				{
					return new DestinationStruct((DestinationType)_obj.forwardtypeto_dontmatch2, Wdn.BuildEntity(_obj.fkforwardtodn_dontmatch2), _obj.fwdtooutsidenumber_dontmatch2);
				}
				set
				{
					_obj.forwardtypeto_dontmatch2 = (int)value.To;
					_obj.fkforwardtodn_dontmatch2 = ((INativeDN)value.Internal)?.fkiddn;
					_obj.fwdtooutsidenumber_dontmatch2 = value.External;
				}
			}

			bool CallTypeDestination.InternalInactive
			{
				get
				{
					return CallType == RuleCallTypeType.AllCalls;
				}
				set
				{
					// False stores ExternalCallsOnly in slot 2, which activates the separate
					// internal destination for busy calls.
					CallType = value ? RuleCallTypeType.AllCalls : RuleCallTypeType.ExternalCallsOnly;
				}
			}

			DestinationStruct CallTypeDestination.AllCalls
			{
				get
				{
					return match;
				}
				set
				{
					match = value;
				}
			}

			DestinationStruct CallTypeDestination.Internal
			{
				get
				{
					return dontmatch;
				}
				set
				{
					dontmatch = value;
				}
			}

			bool HoursDestination.OutOfHoursInactive
			{
				get
				{
					return Hours == RuleHoursType.AllHours;
				}
				set
				{
					// False stores OfficeHours in slot 2, making external away calls depend on the
					// schedule.
					Hours = value ? RuleHoursType.AllHours : RuleHoursType.OfficeHours;
				}
			}

			DestinationStruct HoursDestination.AllHours
			{
				get
				{
					return match;
				}
				set
				{
					match = value;
				}
			}

			DestinationStruct HoursDestination.OutOfOfficeHours
			{
				get
				{
					return dontmatch;
				}
				set
				{
					dontmatch = value;
				}
			}
		}

		/// <summary>
		/// Route 3 view with the same rules over the slot-3 columns. It is NotRegistered for
		/// Available routing, while Away routing initializes it but exposes no member for it.
		/// </summary>
		private struct ThirdDestination : CallTypeDestination, HoursDestination
		{
			public Wfwdprofile _obj;

			public RuleConditionType Condition
			{
				get
				{
					return _obj.fkidrulecondition3.Type;
				}
				set
				{
					// Stores the looked-up condition record in slot 3. For Available profiles,
					// Init writes PhoneNotRegistered here.
					_obj.fkidrulecondition3 = (Wrulecondition)PhoneSystem.CoreRoot.GetRuleConditionByType(value);
				}
			}

			public RuleHoursType Hours
			{
				get
				{
					return _obj.fkidrulehours3.Type;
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
					return _obj.fkidrulecalltype3.Type;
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
				// Both destinations start as the same default destination.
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
					return new DestinationStruct((DestinationType)_obj.forwardtypeto_match3, Wdn.BuildEntity(_obj.fkforwardtodn_match3), _obj.fwdtooutsidenumber_match3);
				}
				set
				{
					_obj.forwardtypeto_match3 = (int)value.To;
					// Internal must be null or an INativeDN; its fkiddn becomes the slot-3 match
					// DN.
					_obj.fkforwardtodn_match3 = ((INativeDN)value.Internal)?.fkiddn;
					_obj.fwdtooutsidenumber_match3 = value.External;
				}
			}

			public DestinationStruct dontmatch
			{
				get
				{
					return new DestinationStruct((DestinationType)_obj.forwardtypeto_dontmatch3, Wdn.BuildEntity(_obj.fkforwardtodn_dontmatch3), _obj.fwdtooutsidenumber_dontmatch3);
				}
				set
				{
					_obj.forwardtypeto_dontmatch3 = (int)value.To;
					_obj.fkforwardtodn_dontmatch3 = ((INativeDN)value.Internal)?.fkiddn;
					_obj.fwdtooutsidenumber_dontmatch3 = value.External;
				}
			}

			bool CallTypeDestination.InternalInactive
			{
				get
				{
					return CallType == RuleCallTypeType.AllCalls;
				}
				set
				{
					// False stores ExternalCallsOnly in slot 3, which activates the separate
					// internal destination for unregistered-phone calls.
					CallType = value ? RuleCallTypeType.AllCalls : RuleCallTypeType.ExternalCallsOnly;
				}
			}

			DestinationStruct CallTypeDestination.AllCalls
			{
				get
				{
					return match;
				}
				set
				{
					match = value;
				}
			}

			DestinationStruct CallTypeDestination.Internal
			{
				get
				{
					return dontmatch;
				}
				set
				{
					dontmatch = value;
				}
			}

			bool HoursDestination.OutOfHoursInactive
			{
				get
				{
					return Hours == RuleHoursType.AllHours;
				}
				set
				{
					// False stores OfficeHours in slot 3.
					Hours = value ? RuleHoursType.AllHours : RuleHoursType.OfficeHours;
				}
			}

			DestinationStruct HoursDestination.AllHours
			{
				get
				{
					return match;
				}
				set
				{
					match = value;
				}
			}

			DestinationStruct HoursDestination.OutOfOfficeHours
			{
				get
				{
					return dontmatch;
				}
				set
				{
					dontmatch = value;
				}
			}
		}
	}
}
