using static SOLLAVEX.Configuration.PhoneSystem;
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
	internal partial class Woutboundrule
	{
		static Woutboundrule()
		{
			_construct = construct_Woutboundrule;
			_construct_by_ID = construct_Woutboundrule_by_ID;
			_get_all = get_Woutboundrule_all;
			_release_ptr_array = ReleaseArray_Woutboundrule;
			_destruct = destruct_Woutboundrule;
			_get_ID = get_Woutboundrule_ID;
			_save_batch = save_batch_Woutboundrule;
			_delete_batch = delete_batch_Woutboundrule;
			_refresh = refresh_Woutboundrule;
			_reload = reload_Woutboundrule;
			_get_id_from_batch = get_id_from_batch_Woutboundrule;
			_reload_from_batch = reload_Woutboundrule_from_batch;
			_reload_batch = reload_batch_Woutboundrule;
		}
		
		public Woutboundrule()
		{
			InitLazyReaders();
		}
		
		internal Woutboundrule(WoutboundruleSafeHandle nativeObjPtr) : base(nativeObjPtr)
		{
			InitLazyReaders();
		}
		
		internal Woutboundrule(ParamListHolder original_data) : this(construct_Woutboundrule(original_data)) {}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule (ParamListHolder original_data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_ID (int ID);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_all(out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Woutboundrule (IntPtr add);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Woutboundrule (IntPtr obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Woutboundrule_ID (WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Woutboundrule (WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Woutboundrule (WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Woutboundrule (WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Woutboundrule (WbaseSafeHandle obj, int id);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Woutboundrule(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Woutboundrule(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Woutboundrule_from_batch (WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_list_dnrange2rule_fkidoutboundrule (WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_list_dnrange2rule_fkidoutboundrule (WbaseSafeHandle obj, IntPtr[] data, int sz);
		
		internal Wdnrange2rule[] list_dnrange2rule_fkidoutboundrule 
		{
			get { return _list_dnrange2rule_fkidoutboundrule.getValue(_list_dnrange2rule_fkidoutboundrule__initor); }
			set { _list_dnrange2rule_fkidoutboundrule.Value = value; }
		}
		
		private LazyEx<Wdnrange2rule[]> _list_dnrange2rule_fkidoutboundrule;
		
		private Wdnrange2rule[] _list_dnrange2rule_fkidoutboundrule__initor ()
		{
			return WbaseT<Wdnrange2rule>.CreateFromIntPtrArray((out int sz) => get_Woutboundrule_list_dnrange2rule_fkidoutboundrule(Ptr, out sz), (x) => { x._fkidoutboundrule.InitWith(this);});
		} 
		
		private void _list_dnrange2rule_fkidoutboundrule__saver ( Wdnrange2rule[] value )
		{
			if(value != null)
				foreach(var p in value)
					p.save();
			set_Woutboundrule_list_dnrange2rule_fkidoutboundrule(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, value != null ? value.Length : 0); GC.KeepAlive(value);
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_list_outboundroute_fkidoutboundrule (WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_list_outboundroute_fkidoutboundrule (WbaseSafeHandle obj, IntPtr[] data, int sz);
		
		internal Woutboundroute[] list_outboundroute_fkidoutboundrule 
		{
			get { return _list_outboundroute_fkidoutboundrule.getValue(_list_outboundroute_fkidoutboundrule__initor); }
			set { _list_outboundroute_fkidoutboundrule.Value = value; }
		}
		
		private LazyEx<Woutboundroute[]> _list_outboundroute_fkidoutboundrule;
		
		private Woutboundroute[] _list_outboundroute_fkidoutboundrule__initor ()
		{
			return WbaseT<Woutboundroute>.CreateFromIntPtrArray((out int sz) => get_Woutboundrule_list_outboundroute_fkidoutboundrule(Ptr, out sz), (x) => { x._fkidoutboundrule.InitWith(this);});
		} 
		
		private void _list_outboundroute_fkidoutboundrule__saver ( Woutboundroute[] value )
		{
			if(value != null)
				foreach(var p in value)
					p.save();
			set_Woutboundrule_list_outboundroute_fkidoutboundrule(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, value != null ? value.Length : 0); GC.KeepAlive(value);
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_list_rule2grp_fkidoutboundrule (WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_list_rule2grp_fkidoutboundrule (WbaseSafeHandle obj, IntPtr[] data, int sz);
		
		internal Wrule2grp[] list_rule2grp_fkidoutboundrule 
		{
			get { return _list_rule2grp_fkidoutboundrule.getValue(_list_rule2grp_fkidoutboundrule__initor); }
			set { _list_rule2grp_fkidoutboundrule.Value = value; }
		}
		
		private LazyEx<Wrule2grp[]> _list_rule2grp_fkidoutboundrule;
		
		private Wrule2grp[] _list_rule2grp_fkidoutboundrule__initor ()
		{
			return WbaseT<Wrule2grp>.CreateFromIntPtrArray((out int sz) => get_Woutboundrule_list_rule2grp_fkidoutboundrule(Ptr, out sz), (x) => { x._fkidoutboundrule.InitWith(this);});
		} 
		
		private void _list_rule2grp_fkidoutboundrule__saver ( Wrule2grp[] value )
		{
			if(value != null)
				foreach(var p in value)
					p.save();
			set_Woutboundrule_list_rule2grp_fkidoutboundrule(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, value != null ? value.Length : 0); GC.KeepAlive(value);
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wtenant.WtenantSafeHandle get_Woutboundrule_fkidtenant (WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_fkidtenant (WbaseSafeHandle obj, WbaseSafeHandle data);
		
		internal Wtenant fkidtenant 
		{
			get { return _fkidtenant.getValue(_fkidtenant__initor); }
			set { _fkidtenant.Value = value; }
		}
		
		internal LazyEx<Wtenant> _fkidtenant;
		
		private Wtenant _fkidtenant__initor ()
		{
			var handle = get_Woutboundrule_fkidtenant(Ptr);
			if (handle.IsInvalid)
				WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Wtenant(handle);
		}

		private void _fkidtenant__saver ( Wtenant value )
		{
			set_Woutboundrule_fkidtenant(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_fkidtenant(int ID, out int sz);
		
		internal static Woutboundrule[] get_by_fkidtenant(Wtenant data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_fkidtenant(data?.ID ?? 0, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Woutboundrule_calltype (WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_calltype (WbaseSafeHandle obj, int data);
		
		internal int calltype 
		{
			get { return get_Woutboundrule_calltype (Ptr); }
			set { set_Woutboundrule_calltype (Ptr, value); }
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_calltype(int search_for);
		
		internal static Woutboundrule create_by_calltype(int data)
		{
			var handle = construct_Woutboundrule_by_calltype(data);
			if (handle.IsInvalid)
				WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Woutboundrule(handle);
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_calltype(int search_for, out int sz);
		
		internal static Woutboundrule[] get_by_calltype(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_calltype(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_masknumbers (WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_masknumbers (WbaseSafeHandle obj, [MarshalAs (UnmanagedType.LPUTF8Str)] string data);
		
		internal String masknumbers
		{
			get { return get_Woutboundrule_masknumbers (Ptr, out var sz).fromUTF8(sz); }
			set { set_Woutboundrule_masknumbers (Ptr, value); }
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_masknumbers([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for);
		
		internal static Woutboundrule create_by_masknumbers(string data)
		{
			var handle = construct_Woutboundrule_by_masknumbers(data);
			if (handle.IsInvalid)
				WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Woutboundrule(handle);
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_masknumbers([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		
		internal static Woutboundrule[] get_by_masknumbers(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_masknumbers(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_masktransform (WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_masktransform (WbaseSafeHandle obj, [MarshalAs (UnmanagedType.LPUTF8Str)] string data);
		
		internal String masktransform
		{
			get { return get_Woutboundrule_masktransform (Ptr, out var sz).fromUTF8(sz); }
			set { set_Woutboundrule_masktransform (Ptr, value); }
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_masktransform([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for);
		
		internal static Woutboundrule create_by_masktransform(string data)
		{
			var handle = construct_Woutboundrule_by_masktransform(data);
			if (handle.IsInvalid)
				WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Woutboundrule(handle);
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_masktransform([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		
		internal static Woutboundrule[] get_by_masktransform(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_masktransform(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_name (WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_name (WbaseSafeHandle obj, [MarshalAs (UnmanagedType.LPUTF8Str)] string data);
		
		internal String name
		{
			get { return get_Woutboundrule_name (Ptr, out var sz).fromUTF8(sz); }
			set { set_Woutboundrule_name (Ptr, value); }
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_name([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for);
		
		internal static Woutboundrule create_by_name(string data)
		{
			var handle = construct_Woutboundrule_by_name(data);
			if (handle.IsInvalid)
				WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Woutboundrule(handle);
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_name([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		
		internal static Woutboundrule[] get_by_name(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_name(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_numlength (WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_numlength (WbaseSafeHandle obj, [MarshalAs (UnmanagedType.LPUTF8Str)] string data);
		
		internal String numlength
		{
			get { return get_Woutboundrule_numlength (Ptr, out var sz).fromUTF8(sz); }
			set { set_Woutboundrule_numlength (Ptr, value); }
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_numlength([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for);
		
		internal static Woutboundrule create_by_numlength(string data)
		{
			var handle = construct_Woutboundrule_by_numlength(data);
			if (handle.IsInvalid)
				WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Woutboundrule(handle);
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_numlength([MarshalAs (UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		
		internal static Woutboundrule[] get_by_numlength(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_numlength(data, out sz));
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Woutboundrule_priority (WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Woutboundrule_priority (WbaseSafeHandle obj, int data);
		
		internal int priority 
		{
			get { return get_Woutboundrule_priority (Ptr); }
			set { set_Woutboundrule_priority (Ptr, value); }
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WoutboundruleSafeHandle construct_Woutboundrule_by_priority(int search_for);
		
		internal static Woutboundrule create_by_priority(int data)
		{
			var handle = construct_Woutboundrule_by_priority(data);
			if (handle.IsInvalid)
				WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Woutboundrule(handle);
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Woutboundrule_by_priority(int search_for, out int sz);
		
		internal static Woutboundrule[] get_by_priority(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Woutboundrule_by_priority(data, out sz));
		}

		private void InitLazyReaders()
		{
		}

		internal override void save()
		{
			var updater = update_recursion_protect;
			try 
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					_fkidtenant.SaveNoReset(_fkidtenant__saver);
					_list_dnrange2rule_fkidoutboundrule.SaveNoReset(_list_dnrange2rule_fkidoutboundrule__saver);
					_list_outboundroute_fkidoutboundrule.SaveNoReset(_list_outboundroute_fkidoutboundrule__saver);
					_list_rule2grp_fkidoutboundrule.SaveNoReset(_list_rule2grp_fkidoutboundrule__saver);
				}
			} finally {update_recursion_protect = updater;}
		}

		internal override void delete()
		{
			var updater = update_recursion_protect;
			try 
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					deletelist(_list_dnrange2rule_fkidoutboundrule, _list_dnrange2rule_fkidoutboundrule__saver, _list_dnrange2rule_fkidoutboundrule__initor);
					deletelist(_list_outboundroute_fkidoutboundrule, _list_outboundroute_fkidoutboundrule__saver, _list_outboundroute_fkidoutboundrule__initor);
					deletelist(_list_rule2grp_fkidoutboundrule, _list_rule2grp_fkidoutboundrule__saver, _list_rule2grp_fkidoutboundrule__initor);
				}
			} finally {update_recursion_protect = updater;}
		}

		internal override void reset(bool disposeAll = false)
		{
			var updater = reset_recursion_protect;
			try 
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					_fkidtenant.Reset(disposeAll);
					_list_dnrange2rule_fkidoutboundrule.Reset(disposeAll);
					_list_outboundroute_fkidoutboundrule.Reset(disposeAll);
					_list_rule2grp_fkidoutboundrule.Reset(disposeAll);
				}
			} finally {reset_recursion_protect = updater;}
		}

		internal class WoutboundruleSafeHandle : WbaseT<Woutboundrule>.TWbaseSafeHandle
		{
			private WoutboundruleSafeHandle()
			{
			}

			private WoutboundruleSafeHandle(IntPtr ptr) : base(ptr)
			{
			}
		}
	}
}
