/*
 * Wraps one voice prompt record held by a native configuration library and exposes its prompt
 * code, file name, transcription and language pack link. A static constructor hands the base class
 * the native functions for construction, listing, ID lookup, batch save and delete, refresh and
 * reload. The string properties call per-field native getters and setters directly on the record's
 * handle. The language pack link is kept in a lazy holder instead: it is read through an
 * initializer, written back through a saver in save(), and cleared by reset(). Static lookups
 * either build one record from a field value or return an array of every match.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
	internal class Wprompt : WbaseT<Wprompt>, Prompt, IOMSnapshot
	{
		/// <summary>
		/// Runs once before the type is first used. It points the base class's static hooks at the
		/// prompt-specific native entry points, so shared base code for construction, listing, ID
		/// lookup, batch operations and reloading calls the functions declared below.
		/// </summary>
		static Wprompt()
		{
			_construct               = construct_Wprompt;
			_construct_by_ID         = construct_Wprompt_by_ID;
			_get_all                 = get_Wprompt_all;
			_release_ptr_array       = ReleaseArray_Wprompt;
			_destruct                = destruct_Wprompt;
			_get_ID                  = get_Wprompt_ID;

			_save_batch              = save_batch_Wprompt;
			_delete_batch            = delete_batch_Wprompt;

			_refresh                 = refresh_Wprompt;
			_reload                  = reload_Wprompt;

			_get_id_from_batch       = get_id_from_batch_Wprompt;
			_reload_from_batch       = reload_Wprompt_from_batch;

			_reload_batch            = reload_batch_Wprompt;
		}

		#region interface from native

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern WpromptSafeHandle construct_Wprompt (ParamListHolder original_data);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern WpromptSafeHandle construct_Wprompt_by_ID (int ID);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wprompt_all (out int sz);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wprompt (IntPtr add);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wprompt (IntPtr obj);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wprompt_ID (Wbase.WbaseSafeHandle obj);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wprompt (Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wprompt (Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wprompt (Wbase.WbaseSafeHandle obj);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wprompt (Wbase.WbaseSafeHandle obj, int id);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wprompt (ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wprompt (ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wprompt_from_batch (Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		
		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern Wpromptlang.WpromptlangSafeHandle get_Wprompt_fkidpromptlang (Wbase.WbaseSafeHandle obj);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wprompt_fkidpromptlang (Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

		/// <summary>
		/// The array-returning imports give a native pointer with the element count in sz. Callers
		/// hand them to CreateFromIntPtrArray instead of reading the pointer themselves.
		/// </summary>
		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wprompt_by_fkidpromptlang (int ID, out int sz);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wprompt_file (Wbase.WbaseSafeHandle obj, out int sz);

		/// <summary>
		/// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer that lives only
		/// for the duration of the call.
		/// </summary>
		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wprompt_file (Wbase.WbaseSafeHandle obj, [MarshalAs (UnmanagedType.LPUTF8Str)] string data);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern WpromptSafeHandle construct_Wprompt_by_file ([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wprompt_by_file ([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wprompt_promptcode (Wbase.WbaseSafeHandle obj, out int sz);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wprompt_promptcode (Wbase.WbaseSafeHandle obj, [MarshalAs (UnmanagedType.LPUTF8Str)] string data);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern WpromptSafeHandle construct_Wprompt_by_promptcode ([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wprompt_by_promptcode ([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wprompt_transcription (Wbase.WbaseSafeHandle obj, out int sz);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wprompt_transcription (Wbase.WbaseSafeHandle obj, [MarshalAs (UnmanagedType.LPUTF8Str)] string data);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern WpromptSafeHandle construct_Wprompt_by_transcription ([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport (SOLLAVEX.Configuration.Interop.Wbase_native.dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wprompt_by_transcription ([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		#endregion interface from native
	
		#region safehandle

		/// <summary>
		/// Gives the native constructors a typed return value. The private parameterless
		/// constructor is what the marshaller uses to create the handle when a P/Invoke returns it.
		/// </summary>
		internal class WpromptSafeHandle : TWbaseSafeHandle
		{
			private WpromptSafeHandle ()
			{ }

			private WpromptSafeHandle (IntPtr ptr)
			: base (ptr) { }
		}

		#endregion
	
		#region native api

		/// <summary>
		/// Unlike the other two constructors, this one makes no native constructor call of its own.
		/// </summary>
		public Wprompt ()
		{ InitLazyReaders(); }

		internal Wprompt (WpromptSafeHandle nativeObjPtr)
		: base(nativeObjPtr) { InitLazyReaders (); }

		/// <summary>
		/// Passes the parameter list to the native constructor and chains to the handle
		/// constructor. Both CreateNew overloads pass null here.
		/// </summary>
		internal Wprompt (ParamListHolder original_data)
			: this (construct_Wprompt(original_data))
		{  }

		#endregion /* native api */

		#region interface

		internal LazyEx<Wpromptlang> _fkidpromptlang;

		/// <summary>
		/// The getter hands _fkidpromptlang__initor to the lazy holder. The setter only stores the
		/// value in the holder and makes no native call; the link reaches the native record through
		/// _fkidpromptlang__saver during save().
		/// </summary>
		internal Wpromptlang fkidpromptlang 
		{
			get {
				return _fkidpromptlang.getValue (_fkidpromptlang__initor);
			}
			set {
				_fkidpromptlang.Value = value;
			}
		}

		/// <summary>
		/// A null language pack is sent as ID 0. For example, get_by_fkidpromptlang(null) becomes
		/// get_Wprompt_by_fkidpromptlang(0, out sz).
		/// </summary>
		internal static Wprompt[] get_by_fkidpromptlang (Wpromptlang data)
		{
			return CreateFromIntPtrArray (delegate (out int sz)
								   {
									   return get_Wprompt_by_fkidpromptlang ((data ==null)? 0:data.ID , out sz);
								   });
		}

		/// <summary>
		/// Reads and writes go straight to the native record with no caching, so every get is a
		/// native call and every set takes effect before save().
		/// </summary>
		internal String file
		{
			get {
				int sz;
				return get_Wprompt_file (Ptr, out sz).fromUTF8(sz);
			}
			set {
				set_Wprompt_file (Ptr, value);
			}
		}

		/// <summary>
		/// An invalid handle from the native lookup triggers remove_active, and null is returned
		/// instead of a wrapper around that handle.
		/// </summary>
		internal static Wprompt create_by_file (String data)
		{
			var hr=construct_Wprompt_by_file (data);
			if (hr.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return hr.IsInvalid ? null : new Wprompt(hr);
		}

		/// <summary>
		/// Returns all matches as an array, whereas create_by_file yields a single record or null.
		/// </summary>
		internal static Wprompt[] get_by_file (String data)
		{
			return CreateFromIntPtrArray (delegate (out int sz)
								   {
									   return get_Wprompt_by_file (data, out sz);
								   });
		}

		/// <summary>
		/// Same pass-through pattern as file, applied to the prompt code; the public ID property
		/// maps onto this.
		/// </summary>
		internal String promptcode
		{
			get {
				int sz;
				return get_Wprompt_promptcode (Ptr, out sz).fromUTF8(sz);
			}
			set {
				set_Wprompt_promptcode (Ptr, value);
			}
		}

		/// <summary>
		/// Same invalid-handle handling as create_by_file: remove_active is called, then null is
		/// returned.
		/// </summary>
		internal static Wprompt create_by_promptcode (String data)
		{
			var hr=construct_Wprompt_by_promptcode (data);
			if (hr.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return hr.IsInvalid ? null : new Wprompt(hr);
		}

		internal static Wprompt[] get_by_promptcode (String data)
		{
			return CreateFromIntPtrArray (delegate (out int sz)
								   {
									   return get_Wprompt_by_promptcode (data, out sz);
								   });
		}

		/// <summary>
		/// Same pass-through pattern as file. Both CreateNew overloads make sure this is never left
		/// null by a caller.
		/// </summary>
		internal String transcription
		{
			get {
				int sz;
				return get_Wprompt_transcription (Ptr, out sz).fromUTF8(sz);
			}
			set {
				set_Wprompt_transcription (Ptr, value);
			}
		}

		internal static Wprompt create_by_transcription (String data)
		{
			var hr=construct_Wprompt_by_transcription (data);
			if (hr.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return hr.IsInvalid ? null : new Wprompt(hr);
		}

		internal static Wprompt[] get_by_transcription (String data)
		{
			return CreateFromIntPtrArray (delegate (out int sz)
								   {
									   return get_Wprompt_by_transcription (data, out sz);
								   });
		}
		#endregion /* interface */
    
		#region lazy readers with initializers

		/// <summary>
		/// Serves only as the lazy holder's initializer. An invalid handle yields a null language
		/// pack after remove_active.
		/// </summary>
		private Wpromptlang _fkidpromptlang__initor()
		{
			var hr=get_Wprompt_fkidpromptlang (Ptr);
			if (hr.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return hr.IsInvalid ? null : new Wpromptlang (hr);
		}

		#endregion /* lazy readers */
    
		#region savers to priorily save when save() is invoked only for initialized dependancy

		/// <summary>
		/// A null link is sent as InvalidHandleValue, so value.Ptr is read only when a language
		/// pack is present.
		/// </summary>
		void _fkidpromptlang__saver (Wpromptlang value)
		{ 
			set_Wprompt_fkidpromptlang (Ptr, (value ==null)? InvalidHandleValue : value.Ptr);
		}

		#endregion /* savers */

		/// <summary>
		/// Both the public constructor and the handle constructor call this; its body is empty.
		/// </summary>
		private void InitLazyReaders()
		{ 
		}

		#region snapshot
		/// <summary>
		/// The previous flag value is captured first and restored in finally, so a save() reached
		/// again while this one runs does nothing, and an exception cannot leave the flag set.
		/// SaveNoReset receives the saver for the language pack link.
		/// </summary>
		internal override void save()
		{
			bool recursion_guard = update_recursion_protect;
			try 
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					_fkidpromptlang.SaveNoReset (_fkidpromptlang__saver);}
			}
			finally
			{
				update_recursion_protect = recursion_guard;
			}
		}

		/// <summary>
		/// Mirrors save() but uses its own flag, reset_recursion_protect, so a save in progress
		/// does not block a reset. disposeAll is passed straight to the holder.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			bool recursion_guard = reset_recursion_protect;
			try 
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true; 
					_fkidpromptlang.Reset(disposeAll);}
			}
			finally
			{
				reset_recursion_protect = recursion_guard;
			}
		}

		#endregion

		/// <summary>
		/// Builds a record from a null parameter list, stores the owner in the lazy holder and
		/// writes an empty transcription immediately. Prompt code and file keep whatever the native
		/// constructor set.
		/// </summary>
		internal static Wprompt CreateNew (Wpromptlang owner)
		{
			return new Wprompt ((ParamListHolder)null) {
				fkidpromptlang  = owner,
				transcription = ""
			};
		}

		/// <summary>
		/// Object-initializer assignments run in order. The owner goes to the lazy holder and is
		/// not sent to native code until save(), while id, filename and transcription are written
		/// to the native record at once. A null transcription becomes "", for example
		/// CreateNew(pack, "p1", "a.wav", null).
		/// </summary>
		internal static Wprompt CreateNew (Wpromptlang owner, string id, string filename, string transcription)
		{      
			return new Wprompt ((ParamListHolder)null) {
				fkidpromptlang  = owner,
				promptcode      = id,
				file            = filename,
				transcription   = transcription ?? ""
			};
		}

		#region Prompt Members

		/// <summary>
		/// Public alias of the file property.
		/// </summary>
		public string Filename {
			get {
				return file;
			}
			set {
				file = value;
			}
		}

		public string Transcription {
			get {
				return transcription;
			}
			set {
				transcription = value;
			}
		}

		/// <summary>
		/// Maps to the string prompt code, not to the integer record ID that get_Wprompt_ID
		/// returns.
		/// </summary>
		public string ID {
			get {
				return promptcode;
			}
			set {
				promptcode = value;
			}
		}
		#endregion
	}
}
