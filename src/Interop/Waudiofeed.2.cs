/*
 * Wraps an audio-feed record held by the tcxpscom_native library and exposes it through the
 * AudioFeed interface. Each instance holds a safe handle (Ptr) to the native object. Scalar
 * columns are read and written straight through P/Invoke on every access. The list of content
 * records linked to the feed is loaded lazily and written back through a saver delegate during
 * save and delete. The static constructor gives the generic WbaseT base the native construct,
 * lookup, batch save/delete/reload and release functions. Public members turn native ints into
 * bools, an enum and a range-checked volume, and Save and Delete run through WBatchUpdater.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using static SOLLAVEX.Configuration.PhoneSystem;

// This file has been generated automatically. Don't even try to edit it manually

namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// Managed wrapper for one native audio-feed object. Lifetime and batch logic live in WbaseT,
	/// which calls the native functions assigned in the static constructor.
	/// </summary>
	internal class Waudiofeed: WbaseT<Waudiofeed>, AudioFeed
	{
		/// <summary>
		/// Caches the content records whose _fkidaudiofeed refers to this feed. The getter fills it
		/// through the initor, and save and delete write it back through the saver.
		/// </summary>
		private LazyEx<Waudiofeedcontent[]> _list_audiofeedcontent_fkidaudiofeed;
		/// <summary>
		/// Creates a native feed from a parameter list. Only the internal ParamListHolder
		/// constructor calls it.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WaudiofeedSafeHandle construct_Waudiofeed(ParamListHolder original_data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_ID(int ID);

		/// <summary>
		/// Returns a native array of object pointers and its length in sz. ReleaseArray_Waudiofeed
		/// is handed to the base class next to it as the matching release function.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_all(out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Waudiofeed(IntPtr add);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Waudiofeed(IntPtr obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Waudiofeed_ID(WbaseSafeHandle obj);

		/// <summary>
		/// The batch save and delete entry points take this object's handle and an update-list
		/// handle, and report success as a bool.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Waudiofeed(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Waudiofeed(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Waudiofeed(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Waudiofeed(WbaseSafeHandle obj, int id);

		/// <summary>
		/// These three functions work on a batch result list: reload every object in it, read the
		/// ID stored in it, or reload one object from it.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Waudiofeed(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Waudiofeed(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Waudiofeed_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		/// <summary>
		/// Returns the linked content records as a raw pointer array with its count in sz. The
		/// setter below takes handles taken from managed records plus a count.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_list_audiofeedcontent_fkidaudiofeed(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Waudiofeed_list_audiofeedcontent_fkidaudiofeed(WbaseSafeHandle obj, IntPtr[] data, int sz);
		/// <summary>
		/// Each int column has four entry points: getter, setter, construct the single object
		/// matching a value, and get all matching objects as a pointer array.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Waudiofeed_autogain(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Waudiofeed_autogain(WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_autogain(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_by_autogain(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Waudiofeed_feedtype(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Waudiofeed_feedtype(WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_feedtype(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_by_feedtype(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Waudiofeed_maxannouncementpause(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Waudiofeed_maxannouncementpause(WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_maxannouncementpause(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_by_maxannouncementpause(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Waudiofeed_maxvolume(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Waudiofeed_maxvolume(WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_maxvolume(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_by_maxvolume(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Waudiofeed_minannouncementpause(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Waudiofeed_minannouncementpause(WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_minannouncementpause(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_by_minannouncementpause(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Waudiofeed_nonstop(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Waudiofeed_nonstop(WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_nonstop(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_by_nonstop(int search_for, out int sz);
		/// <summary>
		/// String columns come back as a UTF-8 pointer and a byte count in sz. Setters and lookups
		/// marshal the managed string as UTF-8.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_pipename(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Waudiofeed_pipename(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_pipename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_by_pipename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Waudiofeed_playannouncements(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Waudiofeed_playannouncements(WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_playannouncements(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_by_playannouncements(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_thename(WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Waudiofeed_thename(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_thename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Waudiofeed_by_thename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		/// <summary>
		/// Runs once before the type is first used. Base-class operations invoked through the
		/// delegates therefore reach these native functions.
		/// </summary>
		static Waudiofeed()
		{
			Waudiofeed._construct = construct_Waudiofeed;
			Waudiofeed._construct_by_ID = construct_Waudiofeed_by_ID;
			Waudiofeed._get_all = get_Waudiofeed_all;
			Waudiofeed._release_ptr_array = ReleaseArray_Waudiofeed;
			Waudiofeed._destruct = destruct_Waudiofeed;
			Waudiofeed._get_ID = get_Waudiofeed_ID;
			Waudiofeed._save_batch = save_batch_Waudiofeed;
			Waudiofeed._delete_batch = delete_batch_Waudiofeed;
			Waudiofeed._refresh = refresh_Waudiofeed;
			Waudiofeed._reload = reload_Waudiofeed;
			Waudiofeed._get_id_from_batch = get_id_from_batch_Waudiofeed;
			Waudiofeed._reload_from_batch = reload_Waudiofeed_from_batch;
			Waudiofeed._reload_batch = reload_batch_Waudiofeed;
		}

		/// <summary>
		/// Every constructor path ends in InitLazyReaders, whose body is empty in this class.
		/// </summary>
		public Waudiofeed()
			: base()
		{
			InitLazyReaders();
		}

		/// <summary>
		/// Wraps an existing native handle, such as one returned by a lookup.
		/// </summary>
		internal Waudiofeed(WaudiofeedSafeHandle nativeObjPtr)
			: base(nativeObjPtr)
		{
			InitLazyReaders();
		}

		/// <summary>
		/// Builds the native object first, then chains to the handle constructor, so
		/// InitLazyReaders runs exactly once.
		/// </summary>
		internal Waudiofeed(ParamListHolder original_data)
			: this(construct_Waudiofeed(original_data))
		{
		}
		/// <summary>
		/// The getter loads the records from native code on the first read. The setter only
		/// replaces the cached array, and native code sees the change when save runs the saver.
		/// </summary>
		internal Waudiofeedcontent[] list_audiofeedcontent_fkidaudiofeed
		{
			get
			{
				return _list_audiofeedcontent_fkidaudiofeed.getValue(_list_audiofeedcontent_fkidaudiofeed__initor);
			}
			set
			{
				_list_audiofeedcontent_fkidaudiofeed.Value = value;
			}
		}

		/// <summary>
		/// The raw native column. Every read and write crosses into native code, with no managed
		/// caching.
		/// </summary>
		internal int autogain
		{
			get
			{
				return get_Waudiofeed_autogain(Ptr);
			}
			set
			{
				set_Waudiofeed_autogain(Ptr, value);
			}
		}
		/// <summary>
		/// Looks up one feed by column value. An invalid handle triggers
		/// WbaseSafeHandle.remove_active and returns null instead of a wrapper.
		/// </summary>
		internal static Waudiofeed create_by_autogain(int data)
		{
			WaudiofeedSafeHandle p = construct_Waudiofeed_by_autogain(data);
			if (p.IsInvalid)
				WbaseSafeHandle.remove_active();
			return p.IsInvalid ? null : new Waudiofeed(p);
		}

		/// <summary>
		/// Returns every match. The lambda forwards the native count to CreateFromIntPtrArray,
		/// which wraps each pointer.
		/// </summary>
		internal static Waudiofeed[] get_by_autogain(int data)
		{
			return CreateFromIntPtrArray((out int sz) => Waudiofeed.get_Waudiofeed_by_autogain(data, out sz));
		}
		internal int feedtype
		{
			get
			{
				return get_Waudiofeed_feedtype(Ptr);
			}
			set
			{
				set_Waudiofeed_feedtype(Ptr, value);
			}
		}
		/// <summary>
		/// Same lookup pattern as create_by_autogain: an invalid handle yields remove_active and
		/// null.
		/// </summary>
		internal static Waudiofeed create_by_feedtype(int data)
		{
			WaudiofeedSafeHandle p = construct_Waudiofeed_by_feedtype(data);
			if (p.IsInvalid)
				WbaseSafeHandle.remove_active();
			return p.IsInvalid ? null : new Waudiofeed(p);
		}

		internal static Waudiofeed[] get_by_feedtype(int data)
		{
			return CreateFromIntPtrArray((out int sz) => Waudiofeed.get_Waudiofeed_by_feedtype(data, out sz));
		}
		/// <summary>
		/// Stored and returned as given. Nothing here checks it against minannouncementpause.
		/// </summary>
		internal int maxannouncementpause
		{
			get
			{
				return get_Waudiofeed_maxannouncementpause(Ptr);
			}
			set
			{
				set_Waudiofeed_maxannouncementpause(Ptr, value);
			}
		}
		internal static Waudiofeed create_by_maxannouncementpause(int data)
		{
			WaudiofeedSafeHandle p = construct_Waudiofeed_by_maxannouncementpause(data);
			if (p.IsInvalid)
				WbaseSafeHandle.remove_active();
			return p.IsInvalid ? null : new Waudiofeed(p);
		}

		internal static Waudiofeed[] get_by_maxannouncementpause(int data)
		{
			return CreateFromIntPtrArray((out int sz) => Waudiofeed.get_Waudiofeed_by_maxannouncementpause(data, out sz));
		}
		/// <summary>
		/// The native setter itself has no range check; the public MaxVolume property adds one.
		/// </summary>
		internal int maxvolume
		{
			get
			{
				return get_Waudiofeed_maxvolume(Ptr);
			}
			set
			{
				set_Waudiofeed_maxvolume(Ptr, value);
			}
		}
		internal static Waudiofeed create_by_maxvolume(int data)
		{
			WaudiofeedSafeHandle p = construct_Waudiofeed_by_maxvolume(data);
			if (p.IsInvalid)
				WbaseSafeHandle.remove_active();
			return p.IsInvalid ? null : new Waudiofeed(p);
		}

		internal static Waudiofeed[] get_by_maxvolume(int data)
		{
			return CreateFromIntPtrArray((out int sz) => Waudiofeed.get_Waudiofeed_by_maxvolume(data, out sz));
		}
		internal int minannouncementpause
		{
			get
			{
				return get_Waudiofeed_minannouncementpause(Ptr);
			}
			set
			{
				set_Waudiofeed_minannouncementpause(Ptr, value);
			}
		}
		internal static Waudiofeed create_by_minannouncementpause(int data)
		{
			WaudiofeedSafeHandle p = construct_Waudiofeed_by_minannouncementpause(data);
			if (p.IsInvalid)
				WbaseSafeHandle.remove_active();
			return p.IsInvalid ? null : new Waudiofeed(p);
		}

		internal static Waudiofeed[] get_by_minannouncementpause(int data)
		{
			return CreateFromIntPtrArray((out int sz) => Waudiofeed.get_Waudiofeed_by_minannouncementpause(data, out sz));
		}
		/// <summary>
		/// Raw flag behind NoPauseIfEmpty. Any non-zero value counts as set.
		/// </summary>
		internal int nonstop
		{
			get
			{
				return get_Waudiofeed_nonstop(Ptr);
			}
			set
			{
				set_Waudiofeed_nonstop(Ptr, value);
			}
		}
		internal static Waudiofeed create_by_nonstop(int data)
		{
			WaudiofeedSafeHandle p = construct_Waudiofeed_by_nonstop(data);
			if (p.IsInvalid)
				WbaseSafeHandle.remove_active();
			return p.IsInvalid ? null : new Waudiofeed(p);
		}

		internal static Waudiofeed[] get_by_nonstop(int data)
		{
			return CreateFromIntPtrArray((out int sz) => Waudiofeed.get_Waudiofeed_by_nonstop(data, out sz));
		}
		/// <summary>
		/// The getter decodes exactly sz bytes, so the length comes from native code and not from a
		/// terminator.
		/// </summary>
		internal string pipename
		{
			get
			{
				int sz;
				return (get_Waudiofeed_pipename(Ptr, out sz)).fromUTF8(sz);
			}
			set
			{
				set_Waudiofeed_pipename(Ptr, value);
			}
		}
		internal static Waudiofeed create_by_pipename(string data)
		{
			WaudiofeedSafeHandle p = construct_Waudiofeed_by_pipename(data);
			if (p.IsInvalid)
				WbaseSafeHandle.remove_active();
			return p.IsInvalid ? null : new Waudiofeed(p);
		}

		internal static Waudiofeed[] get_by_pipename(string data)
		{
			return CreateFromIntPtrArray((out int sz) => Waudiofeed.get_Waudiofeed_by_pipename(data, out sz));
		}
		internal int playannouncements
		{
			get
			{
				return get_Waudiofeed_playannouncements(Ptr);
			}
			set
			{
				set_Waudiofeed_playannouncements(Ptr, value);
			}
		}
		internal static Waudiofeed create_by_playannouncements(int data)
		{
			WaudiofeedSafeHandle p = construct_Waudiofeed_by_playannouncements(data);
			if (p.IsInvalid)
				WbaseSafeHandle.remove_active();
			return p.IsInvalid ? null : new Waudiofeed(p);
		}

		internal static Waudiofeed[] get_by_playannouncements(int data)
		{
			return CreateFromIntPtrArray((out int sz) => Waudiofeed.get_Waudiofeed_by_playannouncements(data, out sz));
		}
		/// <summary>
		/// Backs the public Source property, while pipename backs Name.
		/// </summary>
		internal string thename
		{
			get
			{
				int sz;
				return (get_Waudiofeed_thename(Ptr, out sz)).fromUTF8(sz);
			}
			set
			{
				set_Waudiofeed_thename(Ptr, value);
			}
		}
		internal static Waudiofeed create_by_thename(string data)
		{
			WaudiofeedSafeHandle p = construct_Waudiofeed_by_thename(data);
			if (p.IsInvalid)
				WbaseSafeHandle.remove_active();
			return p.IsInvalid ? null : new Waudiofeed(p);
		}

		internal static Waudiofeed[] get_by_thename(string data)
		{
			return CreateFromIntPtrArray((out int sz) => Waudiofeed.get_Waudiofeed_by_thename(data, out sz));
		}
		/// <summary>
		/// Wraps each native content pointer. It also sets each record's _fkidaudiofeed
		/// back-reference to this instance through InitWith, so the records share this managed
		/// parent.
		/// </summary>
		private Waudiofeedcontent[] _list_audiofeedcontent_fkidaudiofeed__initor()
		{
			return WbaseT<Waudiofeedcontent>.CreateFromIntPtrArray((out int sz) => get_Waudiofeed_list_audiofeedcontent_fkidaudiofeed(Ptr, out sz), (x) => x._fkidaudiofeed.InitWith<Waudiofeed>(this));
		}
		/// <summary>
		/// Saves each content record first, then passes their raw handles and the count to native
		/// code; null sends a null array and 0. GC.KeepAlive keeps the array, and the records it
		/// references, reachable until the native call returns, because DangerousGetHandle does not
		/// hold a reference.
		/// </summary>
		private void _list_audiofeedcontent_fkidaudiofeed__saver(Waudiofeedcontent[] value)
		{
			if (value != null)
				foreach (var p in value)
					p.save();
			set_Waudiofeed_list_audiofeedcontent_fkidaudiofeed(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, value != null ? value.Length : 0);
			GC.KeepAlive(value);
		}

		private void InitLazyReaders()
		{
		}

		/// <summary>
		/// Saves the flag's previous value, sets it, and restores it in finally, even on exception.
		/// A re-entrant save on this instance during the list save then does nothing.
		/// </summary>
		internal override void save()
		{
			var last_update_recursion_protect = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					_list_audiofeedcontent_fkidaudiofeed.SaveNoReset(_list_audiofeedcontent_fkidaudiofeed__saver);
				}
			}
			finally
			{
				update_recursion_protect = last_update_recursion_protect;
			}
		}
		/// <summary>
		/// Uses the same guard as save. deletelist receives the lazy holder together with its saver
		/// and initor.
		/// </summary>
		internal override void delete()
		{
			var last_update_recursion_protect = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					this.deletelist(_list_audiofeedcontent_fkidaudiofeed, _list_audiofeedcontent_fkidaudiofeed__saver, _list_audiofeedcontent_fkidaudiofeed__initor);
				}
			}
			finally
			{
				update_recursion_protect = last_update_recursion_protect;
			}
		}
		/// <summary>
		/// Uses its own flag, separate from the one shared by save and delete. disposeAll is
		/// forwarded to the list holder unchanged.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			var last_reset_recursion_protect = reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					_list_audiofeedcontent_fkidaudiofeed.Reset(disposeAll);
				}
			}
			finally
			{
				reset_recursion_protect = last_reset_recursion_protect;
			}
		}

		/// <summary>
		/// Returns the base refresh result unchanged.
		/// </summary>
		public bool Refresh()
		{
			return refresh();
		}
		/// <summary>
		/// Creates a save batch for this feed, then reloads this instance from the batch result.
		/// The updater is disposed at the end of the method by the using declaration.
		/// </summary>
		public void Save()
		{
			using var update = WBatchUpdater.SaveBatch<Waudiofeed>(this, this);
			update.ReloadFromBatch<Waudiofeed>(this);
		}
		/// <summary>
		/// Creates a delete batch and disposes it at once. Unlike Save, it reloads nothing.
		/// </summary>
		public void Delete()
		{
			using var update = WBatchUpdater.DeleteBatch<Waudiofeed>(this, this);
		}
		/// <summary>
		/// Maps to autogain. A stored 2 reads as true, and writing true back stores 1.
		/// </summary>
		public bool AutoGain
		{
			get
			{
				return autogain != 0;
			}
			set
			{
				autogain = (value == true) ? 1 : 0;
			}
		}

		/// <summary>
		/// Only the setter checks the range. 100 is stored; 101 or -1 throws
		/// PropertyFormatException before the native value changes.
		/// </summary>
		public int MaxVolume
		{
			get
			{
				return maxvolume;
			}
			set
			{
				if (value < 0 || value > 100)
					throw new SOLLAVEX.Configuration.Exceptions.PropertyFormatException("Value should be in the range [0,100]");
				maxvolume = value;
			}
		}
		/// <summary>
		/// Maps to the nonstop column, with 0 meaning false.
		/// </summary>
		public bool NoPauseIfEmpty
		{
			get
			{
				return nonstop != 0;
			}
			set
			{
				nonstop = (value == true) ? 1 : 0;
			}
		}

		/// <summary>
		/// Casts without validation, so a native value outside the enum yields an undefined
		/// AudioFeedType.
		/// </summary>
		public AudioFeedType Type
		{
			get
			{
				return (AudioFeedType)feedtype;
			}
			set
			{
				feedtype = (int)value;
			}
		}

		/// <summary>
		/// Maps to thename, not to pipename.
		/// </summary>
		public string Source
		{
			get
			{
				return thename;
			}
			set
			{
				thename = value;
			}
		}
		/// <summary>
		/// No range or ordering check, so this may be set below MinAnnouncementPause.
		/// </summary>
		public int MaxAnnouncementPause
		{
			get
			{
				return maxannouncementpause;
			}
			set
			{
				maxannouncementpause = value;
			}
		}
		/// <summary>
		/// Passes straight through to minannouncementpause without validation.
		/// </summary>
		public int MinAnnouncementPause
		{
			get
			{
				return minannouncementpause;
			}
			set
			{
				minannouncementpause = value;
			}
		}

		/// <summary>
		/// Maps to playannouncements, with 0 meaning false and true stored as 1.
		/// </summary>
		public bool PlayAnnouncements
		{
			get
			{
				return playannouncements != 0;
			}
			set
			{
				playannouncements = (value == true) ? 1 : 0;
			}
		}
		/// <summary>
		/// Maps to pipename, not to thename.
		/// </summary>
		public string Name
		{
			get
			{
				return pipename;
			}
			set
			{
				pipename = value;
			}
		}
		/// <summary>
		/// Typed handle that P/Invoke returns use. The marshaller can create it through the private
		/// parameterless constructor.
		/// </summary>
		internal class WaudiofeedSafeHandle: TWbaseSafeHandle
		{
			private WaudiofeedSafeHandle(): base()
			{
			}

			private WaudiofeedSafeHandle(IntPtr ptr): base(ptr)
			{
			}

		}
	}
}
