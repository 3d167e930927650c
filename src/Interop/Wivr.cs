/*
 * Gives managed code a handle-backed view of one native menu record. Scalar columns go straight to
 * the native object on every get and set. The linked DN, the timeout destination DN and the menu
 * item list sit in lazy slots that load on first read and are written back only by save(). The
 * static constructor plugs this type's native entry points into the generic base so shared code
 * can construct, batch-save, batch-delete and reload it. The public Save, Delete and Refresh wrap
 * those steps in batch calls, and most DN-level settings pass through to the linked Wdn.
 */
using System;

namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// One instance owns one native handle, exposed as Ptr. Because it implements both the menu
	/// contract and the DN contract, DN-level members are satisfied by forwarding to the Wdn held
	/// in _fkiddn rather than by storing those values here.
	/// </summary>
	internal class Wivr : WbaseT<Wivr>, IVR, global::SOLLAVEX.Configuration.DN, IOMStorable, IOMRemovable, IOMSnapshot, global::System.IEquatable<object>, ICalendarHolder, global::System.IDisposable, global::System.IEquatable<global::SOLLAVEX.Configuration.DN>, INativeDN, ISnapshotBuilder<IVR, Wdn>
	{
		/// <summary>
		/// Runs once, before the first use of Wivr. The static slots belong to the closed type
		/// WbaseT&lt;Wivr&gt;, so these assignments affect only this wrapper type and do not touch
		/// the slots of other wrappers built on the same generic base.
		/// </summary>
		static Wivr()
		{
			// Each slot receives a delegate to one native entry point declared further down. The
			// shared base code calls through these slots, so a missing assignment would leave that
			// operation unavailable for this type.
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._construct = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__construct(SOLLAVEX.Configuration.Interop.Wivr.construct_Wivr);
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._construct_by_ID = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__construct_by_ID(SOLLAVEX.Configuration.Interop.Wivr.construct_Wivr_by_ID);
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._get_all = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__get_array(SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_all);
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._release_ptr_array = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__release_ptr_array(SOLLAVEX.Configuration.Interop.Wivr.ReleaseArray_Wivr);
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._destruct = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__destruct(SOLLAVEX.Configuration.Interop.Wivr.destruct_Wivr);
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._get_ID = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__get_ID(SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_ID);
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._save_batch = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__save_batch(SOLLAVEX.Configuration.Interop.Wivr.save_batch_Wivr);
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._delete_batch = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__delete_batch(SOLLAVEX.Configuration.Interop.Wivr.delete_batch_Wivr);
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._refresh = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__refresh(SOLLAVEX.Configuration.Interop.Wivr.refresh_Wivr);
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._reload = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__reload(SOLLAVEX.Configuration.Interop.Wivr.reload_Wivr);
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._get_id_from_batch = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__get_id_from_batch(SOLLAVEX.Configuration.Interop.Wivr.get_id_from_batch_Wivr);
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._reload_from_batch = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__reload_from_batch(SOLLAVEX.Configuration.Interop.Wivr.reload_Wivr_from_batch);
			SOLLAVEX.Configuration.Interop.WbaseT<Wivr>._reload_batch = new SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.__reload_batch(SOLLAVEX.Configuration.Interop.Wivr.reload_batch_Wivr);
		}
		
		/// <summary>
		/// Builds a wrapper with no handle passed in; the handle the base class holds in this case
		/// is decided by the base constructor, which is not part of this type.
		/// </summary>
		public Wivr()
		{
			this.InitLazyReaders();
		}
		
		/// <summary>
		/// Used by the factory methods and lazy loaders once a native call has produced a handle;
		/// the handle is passed to the base, which exposes it as Ptr.
		/// </summary>
		internal Wivr(SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle nativeObjPtr) : 
				base(nativeObjPtr)
		{
			this.InitLazyReaders();
		}
		
		/// <summary>
		/// Asks the native side to build a record from a parameter list and wraps the returned
		/// handle. CreateNew passes null here.
		/// </summary>
		internal Wivr(SOLLAVEX.Configuration.Interop.ParamListHolder original_data) : 
				this(SOLLAVEX.Configuration.Interop.Wivr.construct_Wivr(original_data))
		{
		}
		
		/// <summary>
		/// The menu items that belong to this record. On first read they are loaded through
		/// _list_ivrmenuitem_fkidivr__initor; an assigned array is only written natively when
		/// save() runs the saver.
		/// </summary>
		internal SOLLAVEX.Configuration.Interop.Wivrmenuitem[] list_ivrmenuitem_fkidivr
		{
			get
			{
				// getValue calls the initializer only when the lazy slot has no value yet, so
				// later reads return the same cached array.
				return this._list_ivrmenuitem_fkidivr.getValue(new SOLLAVEX.Configuration.Interop.LazyEx<SOLLAVEX.Configuration.Interop.Wivrmenuitem[]>.Initializer(this._list_ivrmenuitem_fkidivr__initor));
			}
			set
			{
				// Stores the array in the lazy slot only; nothing reaches the native object until
				// save() calls SaveNoReset on this slot.
				this._list_ivrmenuitem_fkidivr.Value = value;
			}
		}
		
		/// <summary>
		/// The DN that the timeout action sends callers to. It is loaded lazily from the native
		/// link and written back by _fkforwardtodn__saver during save().
		/// </summary>
		internal SOLLAVEX.Configuration.Interop.Wdn fkforwardtodn
		{
			get
			{
				return this._fkforwardtodn.getValue(new SOLLAVEX.Configuration.Interop.LazyEx<SOLLAVEX.Configuration.Interop.Wdn>.Initializer(this._fkforwardtodn__initor));
			}
			set
			{
				this._fkforwardtodn.Value = value;
			}
		}
		
		/// <summary>
		/// Finds every record whose timeout destination is the given DN. A null DN is searched as
		/// ID 0.
		/// </summary>
		internal static SOLLAVEX.Configuration.Interop.Wivr[] get_by_fkforwardtodn(SOLLAVEX.Configuration.Interop.Wdn data)
		{
			return SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.CreateFromIntPtrArray(delegate(out int sz)
			{
				// The native call returns a pointer to an array of handles and reports its element
				// count in sz; CreateFromIntPtrArray turns those handles into wrappers.
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_by_fkforwardtodn(((data != null) ? data.ID : 0), out sz);
			});
		}
		
		/// <summary>
		/// The DN row that this record is attached to. Nearly every DN-level member below reads or
		/// writes through it, so touching any of them forces this slot to load.
		/// </summary>
		internal SOLLAVEX.Configuration.Interop.Wdn fkiddn
		{
			get
			{
				return this._fkiddn.getValue(new SOLLAVEX.Configuration.Interop.LazyEx<SOLLAVEX.Configuration.Interop.Wdn>.Initializer(this._fkiddn__initor));
			}
			set
			{
				this._fkiddn.Value = value;
			}
		}
		
		/// <summary>
		/// Same lookup pattern as get_by_fkforwardtodn, but it matches the owning DN link; a null
		/// argument becomes ID 0.
		/// </summary>
		internal static SOLLAVEX.Configuration.Interop.Wivr[] get_by_fkiddn(SOLLAVEX.Configuration.Interop.Wdn data)
		{
			return SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.CreateFromIntPtrArray(delegate(out int sz)
			{
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_by_fkiddn(((data != null) ? data.ID : 0), out sz);
			});
		}
		
		/// <summary>
		/// Scalar string column. Each get and each set is a separate native call, and nothing is
		/// cached on the managed side.
		/// </summary>
		internal string description
		{
			get
			{
				int sz;
				// The native getter returns a pointer to UTF-8 bytes and their length in sz;
				// fromUTF8 decodes exactly sz bytes, so the text is not cut at an embedded
				// terminator.
				return SOLLAVEX.Configuration.Interop.StringTOUTFExtention.fromUTF8(SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_description(this.Ptr, out sz), sz);
			}
			set
			{
				// Marshalled as a UTF-8 string, per the LPUTF8Str attribute on
				// set_Wivr_description.
				SOLLAVEX.Configuration.Interop.Wivr.set_Wivr_description(this.Ptr, value);
			}
		}
		
		/// <summary>
		/// Looks up one record by description. When the native side returns an invalid handle,
		/// remove_active is called and the method returns null, so callers must check for null
		/// rather than expect an exception.
		/// </summary>
		internal static SOLLAVEX.Configuration.Interop.Wivr create_by_description(string data)
		{
			SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle wivrSafeHandle = SOLLAVEX.Configuration.Interop.Wivr.construct_Wivr_by_description(data);
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			}
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				return null;
			}
			return new SOLLAVEX.Configuration.Interop.Wivr(wivrSafeHandle);
		}
		
		/// <summary>
		/// Returns every record whose description matches; the array may be empty.
		/// </summary>
		internal static SOLLAVEX.Configuration.Interop.Wivr[] get_by_description(string data)
		{
			return SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.CreateFromIntPtrArray(delegate(out int sz)
			{
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_by_description(data, out sz);
			});
		}
		
		/// <summary>
		/// String column read and written through native UTF-8 calls, following the same pattern as
		/// description.
		/// </summary>
		internal string fwdtooutsidenumber
		{
			get
			{
				int sz;
				return SOLLAVEX.Configuration.Interop.StringTOUTFExtention.fromUTF8(SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_fwdtooutsidenumber(this.Ptr, out sz), sz);
			}
			set
			{
				SOLLAVEX.Configuration.Interop.Wivr.set_Wivr_fwdtooutsidenumber(this.Ptr, value);
			}
		}
		
		/// <summary>
		/// Single-record lookup by this column, with the same behaviour on an invalid handle:
		/// remove_active is called and null is returned.
		/// </summary>
		internal static SOLLAVEX.Configuration.Interop.Wivr create_by_fwdtooutsidenumber(string data)
		{
			SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle wivrSafeHandle = SOLLAVEX.Configuration.Interop.Wivr.construct_Wivr_by_fwdtooutsidenumber(data);
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			}
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				return null;
			}
			return new SOLLAVEX.Configuration.Interop.Wivr(wivrSafeHandle);
		}
		
		internal static SOLLAVEX.Configuration.Interop.Wivr[] get_by_fwdtooutsidenumber(string data)
		{
			return SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.CreateFromIntPtrArray(delegate(out int sz)
			{
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_by_fwdtooutsidenumber(data, out sz);
			});
		}
		
		/// <summary>
		/// Backs the public Name property. Values are passed to the native setter unchanged, with
		/// no check against MaxFieldLengthName.
		/// </summary>
		internal string name
		{
			get
			{
				int sz;
				return SOLLAVEX.Configuration.Interop.StringTOUTFExtention.fromUTF8(SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_name(this.Ptr, out sz), sz);
			}
			set
			{
				SOLLAVEX.Configuration.Interop.Wivr.set_Wivr_name(this.Ptr, value);
			}
		}
		
		/// <summary>
		/// Finds one record by name. An invalid native handle triggers remove_active and yields
		/// null.
		/// </summary>
		internal static SOLLAVEX.Configuration.Interop.Wivr create_by_name(string data)
		{
			SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle wivrSafeHandle = SOLLAVEX.Configuration.Interop.Wivr.construct_Wivr_by_name(data);
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			}
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				return null;
			}
			return new SOLLAVEX.Configuration.Interop.Wivr(wivrSafeHandle);
		}
		
		internal static SOLLAVEX.Configuration.Interop.Wivr[] get_by_name(string data)
		{
			return SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.CreateFromIntPtrArray(delegate(out int sz)
			{
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_by_name(data, out sz);
			});
		}
		
		/// <summary>
		/// Backs PromptFilename; it holds the prompt file name as native UTF-8 text.
		/// </summary>
		internal string prompt
		{
			get
			{
				int sz;
				return SOLLAVEX.Configuration.Interop.StringTOUTFExtention.fromUTF8(SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_prompt(this.Ptr, out sz), sz);
			}
			set
			{
				SOLLAVEX.Configuration.Interop.Wivr.set_Wivr_prompt(this.Ptr, value);
			}
		}
		
		/// <summary>
		/// Single-record lookup by prompt file name, using the same invalid-handle path as the
		/// other create_by methods.
		/// </summary>
		internal static SOLLAVEX.Configuration.Interop.Wivr create_by_prompt(string data)
		{
			SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle wivrSafeHandle = SOLLAVEX.Configuration.Interop.Wivr.construct_Wivr_by_prompt(data);
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			}
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				return null;
			}
			return new SOLLAVEX.Configuration.Interop.Wivr(wivrSafeHandle);
		}
		
		internal static SOLLAVEX.Configuration.Interop.Wivr[] get_by_prompt(string data)
		{
			return SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.CreateFromIntPtrArray(delegate(out int sz)
			{
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_by_prompt(data, out sz);
			});
		}
		
		/// <summary>
		/// Raw native int behind the public ushort Timeout property.
		/// </summary>
		internal int timeout
		{
			get
			{
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_timeout(this.Ptr);
			}
			set
			{
				SOLLAVEX.Configuration.Interop.Wivr.set_Wivr_timeout(this.Ptr, value);
			}
		}
		
		/// <summary>
		/// Finds one record by timeout value. An invalid handle triggers remove_active and yields
		/// null.
		/// </summary>
		internal static SOLLAVEX.Configuration.Interop.Wivr create_by_timeout(int data)
		{
			SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle wivrSafeHandle = SOLLAVEX.Configuration.Interop.Wivr.construct_Wivr_by_timeout(data);
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			}
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				return null;
			}
			return new SOLLAVEX.Configuration.Interop.Wivr(wivrSafeHandle);
		}
		
		internal static SOLLAVEX.Configuration.Interop.Wivr[] get_by_timeout(int data)
		{
			return SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.CreateFromIntPtrArray(delegate(out int sz)
			{
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_by_timeout(data, out sz);
			});
		}
		
		/// <summary>
		/// Raw int behind TimeoutForwardType; the public property casts it to and from the enum.
		/// </summary>
		internal int timeoutaction
		{
			get
			{
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_timeoutaction(this.Ptr);
			}
			set
			{
				SOLLAVEX.Configuration.Interop.Wivr.set_Wivr_timeoutaction(this.Ptr, value);
			}
		}
		
		internal static SOLLAVEX.Configuration.Interop.Wivr create_by_timeoutaction(int data)
		{
			SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle wivrSafeHandle = SOLLAVEX.Configuration.Interop.Wivr.construct_Wivr_by_timeoutaction(data);
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			}
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				return null;
			}
			return new SOLLAVEX.Configuration.Interop.Wivr(wivrSafeHandle);
		}
		
		internal static SOLLAVEX.Configuration.Interop.Wivr[] get_by_timeoutaction(int data)
		{
			return SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.CreateFromIntPtrArray(delegate(out int sz)
			{
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_by_timeoutaction(data, out sz);
			});
		}
		
		/// <summary>
		/// String column read and written through the native side; no code in this class sets it
		/// automatically.
		/// </summary>
		internal string updated
		{
			get
			{
				int sz;
				return SOLLAVEX.Configuration.Interop.StringTOUTFExtention.fromUTF8(SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_updated(this.Ptr, out sz), sz);
			}
			set
			{
				SOLLAVEX.Configuration.Interop.Wivr.set_Wivr_updated(this.Ptr, value);
			}
		}
		
		internal static SOLLAVEX.Configuration.Interop.Wivr create_by_updated(string data)
		{
			SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle wivrSafeHandle = SOLLAVEX.Configuration.Interop.Wivr.construct_Wivr_by_updated(data);
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			}
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				return null;
			}
			return new SOLLAVEX.Configuration.Interop.Wivr(wivrSafeHandle);
		}
		
		internal static SOLLAVEX.Configuration.Interop.Wivr[] get_by_updated(string data)
		{
			return SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.CreateFromIntPtrArray(delegate(out int sz)
			{
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_by_updated(data, out sz);
			});
		}
		
		/// <summary>
		/// Raw int flag behind UseMSExchange. Any nonzero value reads as true.
		/// </summary>
		internal int usemsexch
		{
			get
			{
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_usemsexch(this.Ptr);
			}
			set
			{
				SOLLAVEX.Configuration.Interop.Wivr.set_Wivr_usemsexch(this.Ptr, value);
			}
		}
		
		internal static SOLLAVEX.Configuration.Interop.Wivr create_by_usemsexch(int data)
		{
			SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle wivrSafeHandle = SOLLAVEX.Configuration.Interop.Wivr.construct_Wivr_by_usemsexch(data);
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			}
			if (((global::System.Runtime.InteropServices.SafeHandle)wivrSafeHandle).IsInvalid)
			{
				return null;
			}
			return new SOLLAVEX.Configuration.Interop.Wivr(wivrSafeHandle);
		}
		
		internal static SOLLAVEX.Configuration.Interop.Wivr[] get_by_usemsexch(int data)
		{
			return SOLLAVEX.Configuration.Interop.WbaseT<Wivr>.CreateFromIntPtrArray(delegate(out int sz)
			{
				return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_by_usemsexch(data, out sz);
			});
		}
		
		/// <summary>
		/// Loads the menu items from the native list through aex and wraps each handle. Each new
		/// item gets its _fkidivr slot seeded with this instance, so reading an item's parent
		/// returns this wrapper instead of making another native lookup.
		/// </summary>
		private SOLLAVEX.Configuration.Interop.Wivrmenuitem[] _list_ivrmenuitem_fkidivr__initor()
		{
			return SOLLAVEX.Configuration.Interop.WbaseT<Wivrmenuitem>.CreateFromIntPtrArray(new SOLLAVEX.Configuration.Interop.WbaseT<Wivrmenuitem>.__get_array(this.aex), delegate(SOLLAVEX.Configuration.Interop.Wivrmenuitem x)
			{
				x._fkidivr.InitWith<SOLLAVEX.Configuration.Interop.Wivr>(this);
			});
		}
		
		/// <summary>
		/// Writes the menu item list back. Each item is saved first, then the native list is
		/// replaced with the items' raw handles. A null array is sent as a null pointer with size
		/// 0.
		/// </summary>
		private void _list_ivrmenuitem_fkidivr__saver(SOLLAVEX.Configuration.Interop.Wivrmenuitem[] value)
		{
			if (value != null)
			{
				foreach (SOLLAVEX.Configuration.Interop.Wivrmenuitem menuItem in value)
				{
					// Items are saved before their handles are handed over, so the native list
					// refers to objects that already hold their current state.
					menuItem.save();
				}
			}
			// DangerousGetHandle gives raw pointers that the runtime does not track. Example:
			// three items produce an IntPtr array of length 3 and sz = 3.
			SOLLAVEX.Configuration.Interop.Wivr.set_Wivr_list_ivrmenuitem_fkidivr(this.Ptr, (value != null) ? global::System.Linq.Enumerable.ToArray<global::System.IntPtr>(global::System.Linq.Enumerable.Select<SOLLAVEX.Configuration.Interop.Wivrmenuitem, global::System.IntPtr>(value, delegate(SOLLAVEX.Configuration.Interop.Wivrmenuitem x)
			{
				return x.Ptr.DangerousGetHandle();
			})) : null, (value != null) ? value.Length : 0);
			// Keeps the array, and through it the items whose raw handles were just passed,
			// reachable until after the native call has returned.
			global::System.GC.KeepAlive(value);
		}
		
		/// <summary>
		/// Reads the timeout destination link. An invalid handle means there is no destination:
		/// remove_active is called and null is returned, so the lazy slot caches null.
		/// </summary>
		private SOLLAVEX.Configuration.Interop.Wdn _fkforwardtodn__initor()
		{
			SOLLAVEX.Configuration.Interop.Wdn.WdnSafeHandle wdnSafeHandle = SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_fkforwardtodn(this.Ptr);
			if (((global::System.Runtime.InteropServices.SafeHandle)wdnSafeHandle).IsInvalid)
			{
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			}
			if (((global::System.Runtime.InteropServices.SafeHandle)wdnSafeHandle).IsInvalid)
			{
				return null;
			}
			return new SOLLAVEX.Configuration.Interop.Wdn(wdnSafeHandle);
		}
		
		/// <summary>
		/// A null destination is sent as Wbase.InvalidHandleValue, so clearing TimeoutForwardDN and
		/// saving writes an invalid link rather than skipping the write.
		/// </summary>
		private void _fkforwardtodn__saver(SOLLAVEX.Configuration.Interop.Wdn value)
		{
			SOLLAVEX.Configuration.Interop.Wivr.set_Wivr_fkforwardtodn(this.Ptr, (value == null) ? SOLLAVEX.Configuration.Interop.Wbase.InvalidHandleValue : value.Ptr);
		}
		
		/// <summary>
		/// Loads the owning DN through the same invalid-handle path as _fkforwardtodn__initor; when
		/// it yields null, the forwarding members below dereference a null fkiddn.
		/// </summary>
		private SOLLAVEX.Configuration.Interop.Wdn _fkiddn__initor()
		{
			SOLLAVEX.Configuration.Interop.Wdn.WdnSafeHandle wdnSafeHandle = SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_fkiddn(this.Ptr);
			if (((global::System.Runtime.InteropServices.SafeHandle)wdnSafeHandle).IsInvalid)
			{
				SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
			}
			if (((global::System.Runtime.InteropServices.SafeHandle)wdnSafeHandle).IsInvalid)
			{
				return null;
			}
			return new SOLLAVEX.Configuration.Interop.Wdn(wdnSafeHandle);
		}
		
		/// <summary>
		/// Writes the owning DN link, with null mapped to Wbase.InvalidHandleValue.
		/// </summary>
		private void _fkiddn__saver(SOLLAVEX.Configuration.Interop.Wdn value)
		{
			SOLLAVEX.Configuration.Interop.Wivr.set_Wivr_fkiddn(this.Ptr, (value == null) ? SOLLAVEX.Configuration.Interop.Wbase.InvalidHandleValue : value.Ptr);
		}
		
		private void InitLazyReaders()
		{
			return;
		}
		
		/// <summary>
		/// Pushes the three lazy slots to the native object in a fixed order: owning DN, then
		/// timeout destination, then menu items. SaveNoReset keeps the cached values after writing
		/// them.
		/// </summary>
		internal override void save()
		{
			// The previous flag value is kept so that the finally block restores it. An outer call
			// therefore stays guarded, while a top-level call clears the flag on exit even if a
			// saver throws.
			bool isLongOperation = this.update_recursion_protect;
			try
			{
				// While the flag is set, a re-entrant save() on this instance returns without
				// doing any work.
				if (!this.update_recursion_protect)
				{
					this.update_recursion_protect = true;
					this._fkiddn.SaveNoReset(new SOLLAVEX.Configuration.Interop.LazyEx<SOLLAVEX.Configuration.Interop.Wdn>.Saver(this._fkiddn__saver));
					this._fkforwardtodn.SaveNoReset(new SOLLAVEX.Configuration.Interop.LazyEx<SOLLAVEX.Configuration.Interop.Wdn>.Saver(this._fkforwardtodn__saver));
					this._list_ivrmenuitem_fkidivr.SaveNoReset(new SOLLAVEX.Configuration.Interop.LazyEx<SOLLAVEX.Configuration.Interop.Wivrmenuitem[]>.Saver(this._list_ivrmenuitem_fkidivr__saver));
				}
			}
			finally
			{
				this.update_recursion_protect = isLongOperation;
			}
		}
		
		/// <summary>
		/// Deletion here covers only the menu item list. deletelist receives both the saver and the
		/// initializer, so it can act on items that have not been loaded yet. The guard works as in
		/// save().
		/// </summary>
		internal override void delete()
		{
			bool isLongOperation = this.update_recursion_protect;
			try
			{
				if (!this.update_recursion_protect)
				{
					this.update_recursion_protect = true;
					this.deletelist<SOLLAVEX.Configuration.Interop.Wivrmenuitem>(this._list_ivrmenuitem_fkidivr, new SOLLAVEX.Configuration.Interop.LazyEx<SOLLAVEX.Configuration.Interop.Wivrmenuitem[]>.Saver(this._list_ivrmenuitem_fkidivr__saver), new SOLLAVEX.Configuration.Interop.LazyEx<SOLLAVEX.Configuration.Interop.Wivrmenuitem[]>.Initializer(this._list_ivrmenuitem_fkidivr__initor));
				}
			}
			finally
			{
				this.update_recursion_protect = isLongOperation;
			}
		}
		
		/// <summary>
		/// Clears the three lazy slots so the next read loads fresh native state. disposeAll is
		/// passed through to each slot. A separate flag guards re-entry, so reset can run while a
		/// save is in progress.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			bool isLongOperation = this.reset_recursion_protect;
			try
			{
				if (!this.reset_recursion_protect)
				{
					this.reset_recursion_protect = true;
					this._fkiddn.Reset(disposeAll);
					this._fkforwardtodn.Reset(disposeAll);
					this._list_ivrmenuitem_fkidivr.Reset(disposeAll);
				}
			}
			finally
			{
				this.reset_recursion_protect = isLongOperation;
			}
		}
		
		/// <summary>
		/// The owning DN joins the batch only when its slot holds a loaded or changed value. This
		/// avoids a native load of the DN just to save it.
		/// </summary>
		internal override void before_batch_upsert(global::SOLLAVEX.Configuration.PhoneSystem.WBatchUpdater update)
		{
			if (this._fkiddn.IsValueCreated || this._fkiddn.IsValueChanged)
			{
				this.fkiddn.apply_changes(update);
			}
		}
		
		/// <summary>
		/// Unlike the upsert hook, this reads fkiddn through the property, which loads the DN if
		/// needed so that its deletion is added to the batch.
		/// </summary>
		internal override void after_batch_delete(global::SOLLAVEX.Configuration.PhoneSystem.WBatchUpdater update)
		{
			this.fkiddn.apply_delete(update);
		}
		
		/// <summary>
		/// Two DN wrappers are equal when their underlying Wdn objects are equal. A null other
		/// gives a null argument to Wdn.Equals, and an other that is not an INativeDN throws
		/// InvalidCastException.
		/// </summary>
		public bool Equals(global::SOLLAVEX.Configuration.DN other)
		{
			return ((global::SOLLAVEX.Configuration.Interop.INativeDN)((global::SOLLAVEX.Configuration.DN)this)).fkiddn.Equals(((global::SOLLAVEX.Configuration.Interop.INativeDN)other)?.fkiddn);
		}
		
		/// <summary>
		/// Builds an unsaved record in memory. The native record is constructed from a null
		/// parameter list and a new DN is linked to it.
		/// </summary>
		internal static SOLLAVEX.Configuration.Interop.Wivr CreateNew(string dnName)
		{
			SOLLAVEX.Configuration.Interop.Wivr wivr = new SOLLAVEX.Configuration.Interop.Wivr((SOLLAVEX.Configuration.Interop.ParamListHolder)null)
			{
				fkiddn = SOLLAVEX.Configuration.Interop.Wdn.CreateNew(dnName)
			};
			// Sets the reverse link on the new DN to a one-element array holding this record, so
			// both sides refer to each other before anything is saved.
			wivr.fkiddn.list_ivr_fkiddn = new SOLLAVEX.Configuration.Interop.Wivr[]
			{
				wivr
			};
			// Fills the prompt column through the native setter before the record is returned.
			wivr.PromptFilename = "";
			return wivr;
		}
		
		public global::SOLLAVEX.Configuration.IVRForward GetForwardByNumber(byte number)
		{
			return null;
		}
		
		/// <summary>
		/// Creates an item with empty input, the RepeatPrompt action, no target DN and empty custom
		/// data.
		/// </summary>
		public global::SOLLAVEX.Configuration.IVRForward CreateIVRForward()
		{
			return SOLLAVEX.Configuration.Interop.Wivrmenuitem.CreateNew(this, "", global::SOLLAVEX.Configuration.IVRForwardType.RepeatPrompt, null, "");
		}
		
		/// <summary>
		/// The key number becomes the item input in decimal with no padding. Example: number 5
		/// gives "5" and number 12 gives "12".
		/// </summary>
		public global::SOLLAVEX.Configuration.IVRForward CreateIVRForward(byte number, global::SOLLAVEX.Configuration.IVRForwardType forwardType, global::SOLLAVEX.Configuration.DN dn = null)
		{
			return SOLLAVEX.Configuration.Interop.Wivrmenuitem.CreateNew(this, number.ToString(), forwardType, dn, "");
		}
		
		/// <summary>
		/// A record with ID 0 returns false without any native call. Otherwise the DN is refreshed
		/// first, and because &amp;&amp; short-circuits, the record itself is refreshed only if the
		/// DN refresh succeeded.
		/// </summary>
		public bool Refresh()
		{
			return this.ID != 0 && (this.fkiddn.refreshBatch() && this.refresh());
		}
		
		public void Save()
		{
			// The batch label is built from the type name, the hash code and the number. Example:
			// type Wivr, hash 4711 and number "800" give "Save Wivr.4711 - '800'".
			using (global::SOLLAVEX.Configuration.PhoneSystem.WBatchUpdater wbatchUpdater = new global::SOLLAVEX.Configuration.PhoneSystem.WBatchUpdater(string.Format("Save {2}.{0} - '{1}'", this.GetHashCode(), this.Number, this.GetType().Name)))
			{
				// Adds this record to the batch; its before_batch_upsert hook decides whether the
				// linked DN joins the same batch.
				wbatchUpdater.apply_changes(new SOLLAVEX.Configuration.Interop.Wbase[]
				{
					this
				});
				using (global::SOLLAVEX.Configuration.PhoneSystem.WBatchUpdater.WBatchResult wbatchResult = wbatchUpdater.Commit())
				{
					// After the commit, the native state of this wrapper is reloaded from the
					// batch result so that values assigned by the commit, such as the ID, become
					// visible here. Both the result and the updater are disposed by the using
					// blocks.
					wbatchResult.ReloadFromBatch<SOLLAVEX.Configuration.Interop.Wivr>(this);
				}
			}
		}
		
		/// <summary>
		/// All work happens inside DeleteBatch. The returned object is disposed at once by the
		/// empty using block.
		/// </summary>
		public void Delete()
		{
			// The first argument, this, is the object whose type selects the batch routines, and
			// the array holds the records to delete. after_batch_delete then adds the owning DN.
			using (global::SOLLAVEX.Configuration.PhoneSystem.WBatchUpdater.DeleteBatch<SOLLAVEX.Configuration.Interop.Wivr>(this, new SOLLAVEX.Configuration.Interop.Wbase[]
			{
				this
			}))
			{
			}
		}
		
		/// <summary>
		/// From here on, members forward to the owning Wdn. Each call loads fkiddn first if it has
		/// not been loaded yet.
		/// </summary>
		public global::SOLLAVEX.Configuration.PhoneBookEntry CreatePhoneBookEntry()
		{
			return this.fkiddn.CreatePhoneBookEntry();
		}
		
		public bool DeleteProperty(string name)
		{
			return this.fkiddn.DeleteProperty(name);
		}
		
		/// <summary>
		/// The default min_len is uint.MaxValue; the Wdn decides what that value means.
		/// </summary>
		public global::SOLLAVEX.Configuration.PhoneBookEntry[] FindContacts(string number, uint min_len = 4294967295u)
		{
			return this.fkiddn.FindContacts(number, min_len);
		}
		
		public global::SOLLAVEX.Configuration.ActiveConnection[] GetActiveConnections()
		{
			return this.fkiddn.GetActiveConnections();
		}
		
		public global::SOLLAVEX.Configuration.PhoneBookEntry[] GetPhoneBookEntries()
		{
			return this.fkiddn.GetPhoneBookEntries();
		}
		
		public global::SOLLAVEX.Configuration.DNProperty[] GetProperties()
		{
			return this.fkiddn.GetProperties();
		}
		
		public global::SOLLAVEX.Configuration.DNProperty GetPropertyByName(string name)
		{
			return this.fkiddn.GetPropertyByName(name);
		}
		
		public global::SOLLAVEX.Configuration.DNProperty GetPropertyByName(string name, bool last_modified_value)
		{
			return this.fkiddn.GetPropertyByName(name, last_modified_value);
		}
		
		public string GetPropertyValue(string name)
		{
			return this.fkiddn.GetPropertyValue(name);
		}
		
		public global::SOLLAVEX.Configuration.Queue[] GetQueues()
		{
			return this.fkiddn.GetQueues();
		}
		
		public string[] GetRegistrarContacts()
		{
			return this.fkiddn.GetRegistrarContacts();
		}
		
		public global::SOLLAVEX.Configuration.RegistrarRecord[] GetRegistrarContactsEx()
		{
			return this.fkiddn.GetRegistrarContactsEx();
		}
		
		public global::SOLLAVEX.Configuration.RingGroup[] GetRingGroups()
		{
			return this.fkiddn.GetRingGroups();
		}
		
		public global::SOLLAVEX.Configuration.Tenant GetTenant()
		{
			return this.fkiddn.GetTenant();
		}
		
		public bool SetProperty(string name, string value)
		{
			return this.fkiddn.SetProperty(name, value);
		}
		
		public bool SetProperty(string name, string value, global::SOLLAVEX.Configuration.PropertyType type, string desc)
		{
			return this.fkiddn.SetProperty(name, value, type, desc);
		}
		
		/// <summary>
		/// The menu items exposed through the public contract. The getter loads them lazily; the
		/// setter replaces the cached list and takes effect only on save().
		/// </summary>
		public global::SOLLAVEX.Configuration.IVRForward[] Forwards
		{
			get
			{
				// Array covariance returns the same Wivrmenuitem array typed as IVRForward[].
				// Storing an element of another IVRForward type into it throws
				// ArrayTypeMismatchException.
				global::SOLLAVEX.Configuration.IVRForward[] list_ivrmenuitem_fkidivr2 = this.list_ivrmenuitem_fkidivr;
				return list_ivrmenuitem_fkidivr2;
			}
			set
			{
				// Every element must be a Wivrmenuitem; ToArray runs the cast at once, so a
				// foreign element throws InvalidCastException before anything is stored. Null
				// clears the list.
				this.list_ivrmenuitem_fkidivr = ((value != null) ? global::System.Linq.Enumerable.ToArray<SOLLAVEX.Configuration.Interop.Wivrmenuitem>(global::System.Linq.Enumerable.Cast<SOLLAVEX.Configuration.Interop.Wivrmenuitem>(value)) : null);
			}
		}
		
		/// <summary>
		/// The public view of the timeout destination, built from the Wdn in the lazy slot.
		/// </summary>
		public global::SOLLAVEX.Configuration.DN TimeoutForwardDN
		{
			get
			{
				return SOLLAVEX.Configuration.Interop.Wdn.BuildEntity(this.fkforwardtodn);
			}
			set
			{
				// Accepts only DN objects that implement INativeDN; any other non-null DN throws
				// InvalidCastException. Null clears the destination, and the change is written on
				// save().
				this.fkforwardtodn = ((global::SOLLAVEX.Configuration.Interop.INativeDN)value)?.fkiddn;
			}
		}
		
		/// <summary>
		/// Plain enum cast in both directions. A native int with no matching enum member still
		/// converts without error.
		/// </summary>
		public global::SOLLAVEX.Configuration.IVRForwardType TimeoutForwardType
		{
			get
			{
				return (global::SOLLAVEX.Configuration.IVRForwardType)this.timeoutaction;
			}
			set
			{
				this.timeoutaction = (int)value;
			}
		}
		
		/// <summary>
		/// The native int is narrowed to ushort. In an unchecked context, 70000 reads as 4464 and
		/// -1 reads as 65535.
		/// </summary>
		public ushort Timeout
		{
			get
			{
				return (ushort)this.timeout;
			}
			set
			{
				this.timeout = (int)value;
			}
		}
		
		public bool UseMSExchange
		{
			get
			{
				// Example: a native value of 2 reads as true, and setting true writes 1 back.
				return this.usemsexch != 0;
			}
			set
			{
				this.usemsexch = (value ? 1 : 0);
			}
		}
		
		/// <summary>
		/// Alias of prompt; each get and set is a native call.
		/// </summary>
		public string PromptFilename
		{
			get
			{
				return this.prompt;
			}
			set
			{
				this.prompt = value;
			}
		}
		
		/// <summary>
		/// Alias of name; values longer than MaxFieldLengthName are passed to the native side
		/// unchanged.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		
		/// <summary>
		/// Address fields 0 through 9 are stored on the owning DN; reading or writing any of them
		/// loads fkiddn.
		/// </summary>
		public string AddressNumberOrData0
		{
			get
			{
				return this.fkiddn.AddressNumberOrData0;
			}
			set
			{
				this.fkiddn.AddressNumberOrData0 = value;
			}
		}
		
		public string AddressNumberOrData1
		{
			get
			{
				return this.fkiddn.AddressNumberOrData1;
			}
			set
			{
				this.fkiddn.AddressNumberOrData1 = value;
			}
		}
		
		public string AddressNumberOrData2
		{
			get
			{
				return this.fkiddn.AddressNumberOrData2;
			}
			set
			{
				this.fkiddn.AddressNumberOrData2 = value;
			}
		}
		
		public string AddressNumberOrData3
		{
			get
			{
				return this.fkiddn.AddressNumberOrData3;
			}
			set
			{
				this.fkiddn.AddressNumberOrData3 = value;
			}
		}
		
		public string AddressNumberOrData4
		{
			get
			{
				return this.fkiddn.AddressNumberOrData4;
			}
			set
			{
				this.fkiddn.AddressNumberOrData4 = value;
			}
		}
		
		public string AddressNumberOrData5
		{
			get
			{
				return this.fkiddn.AddressNumberOrData5;
			}
			set
			{
				this.fkiddn.AddressNumberOrData5 = value;
			}
		}
		
		public string AddressNumberOrData6
		{
			get
			{
				return this.fkiddn.AddressNumberOrData6;
			}
			set
			{
				this.fkiddn.AddressNumberOrData6 = value;
			}
		}
		
		public string AddressNumberOrData7
		{
			get
			{
				return this.fkiddn.AddressNumberOrData7;
			}
			set
			{
				this.fkiddn.AddressNumberOrData7 = value;
			}
		}
		
		public string AddressNumberOrData8
		{
			get
			{
				return this.fkiddn.AddressNumberOrData8;
			}
			set
			{
				this.fkiddn.AddressNumberOrData8 = value;
			}
		}
		
		public string AddressNumberOrData9
		{
			get
			{
				return this.fkiddn.AddressNumberOrData9;
			}
			set
			{
				this.fkiddn.AddressNumberOrData9 = value;
			}
		}
		
		public string ContactImage
		{
			get
			{
				return this.fkiddn.ContactImage;
			}
			set
			{
				this.fkiddn.ContactImage = value;
			}
		}
		
		public global::SOLLAVEX.Configuration.GroupMember[] GroupMembership
		{
			get
			{
				return this.fkiddn.GroupMembership;
			}
			set
			{
				this.fkiddn.GroupMembership = value;
			}
		}
		
		public global::SOLLAVEX.Configuration.Group[] Groups
		{
			get
			{
				return this.fkiddn.Groups;
			}
			set
			{
				this.fkiddn.Groups = value;
			}
		}
		
		/// <summary>
		/// Read-only: registration state comes from the owning DN.
		/// </summary>
		public bool IsRegistered
		{
			get
			{
				return this.fkiddn.IsRegistered;
			}
		}
		
		/// <summary>
		/// The extension number lives on the DN. ToString and the Save batch label both read it.
		/// </summary>
		public string Number
		{
			get
			{
				return this.fkiddn.Number;
			}
			set
			{
				this.fkiddn.Number = value;
			}
		}
		
		public global::SOLLAVEX.Configuration.VMBInformation VoiceMailBox
		{
			get
			{
				return this.fkiddn.VoiceMailBox;
			}
			set
			{
				this.fkiddn.VoiceMailBox = value;
			}
		}
		
		public global::SOLLAVEX.Configuration.Schedule Hours
		{
			get
			{
				return this.fkiddn.Hours;
			}
			set
			{
				this.fkiddn.Hours = value;
			}
		}
		
		public global::SOLLAVEX.Configuration.RuleHoursType CalendarHoursType
		{
			get
			{
				return this.fkiddn.CalendarHoursType;
			}
			set
			{
				this.fkiddn.CalendarHoursType = value;
			}
		}
		
		public global::SOLLAVEX.Configuration.RuleHours CalendarHours
		{
			get
			{
				return this.fkiddn.CalendarHours;
			}
			set
			{
				this.fkiddn.CalendarHours = value;
			}
		}
		
		/// <summary>
		/// Explicit interface member: it returns what the owning Wdn reports as its own fkiddn.
		/// Equals compares through this path.
		/// </summary>
		SOLLAVEX.Configuration.Interop.Wdn SOLLAVEX.Configuration.Interop.INativeDN.fkiddn
		{
			get
			{
				return ((SOLLAVEX.Configuration.Interop.INativeDN)this.fkiddn).fkiddn;
			}
		}
		
		public global::SOLLAVEX.Configuration.PhoneBookEntry[] PhoneBookEntries
		{
			get
			{
				return this.fkiddn.PhoneBookEntries;
			}
		}
		
		/// <summary>
		/// Forwards to GetProperties, which asks the DN, so each read is a new call.
		/// </summary>
		public global::SOLLAVEX.Configuration.DNProperty[] Properties
		{
			get
			{
				return this.GetProperties();
			}
		}
		
		public global::SOLLAVEX.Configuration.QueueAgent[] QueueMembership
		{
			get
			{
				return this.fkiddn.QueueMembership;
			}
		}
		
		public global::SOLLAVEX.Configuration.ExternalLineRule[] InOfficeInboundReferences
		{
			get
			{
				return this.fkiddn.InOfficeInboundReferences;
			}
		}
		
		public global::SOLLAVEX.Configuration.ExternalLineRule[] OutOfOfficeInboundReferences
		{
			get
			{
				return this.fkiddn.OutOfOfficeInboundReferences;
			}
		}
		
		public global::SOLLAVEX.Configuration.ExternalLineRule[] HolidayInboundReferences
		{
			get
			{
				return this.fkiddn.HolidayInboundReferences;
			}
		}
		
		public global::SOLLAVEX.Configuration.HolidaysHandling HolidaysActivity
		{
			get
			{
				return this.fkiddn.HolidaysActivity;
			}
			set
			{
				this.fkiddn.HolidaysActivity = value;
			}
		}
		
		public bool DialCodePrefix
		{
			get
			{
				return this.fkiddn.DialCodePrefix;
			}
			set
			{
				this.fkiddn.DialCodePrefix = value;
			}
		}
		
		public string SendTo
		{
			get
			{
				return this.fkiddn.SendTo;
			}
			set
			{
				this.fkiddn.SendTo = value;
			}
		}
		
		public bool RemovePrefixOnDelivery
		{
			get
			{
				return this.fkiddn.RemovePrefixOnDelivery;
			}
			set
			{
				this.fkiddn.RemovePrefixOnDelivery = value;
			}
		}
		
		public bool SystemDN
		{
			get
			{
				return this.fkiddn.SystemDN;
			}
		}
		
		/// <summary>
		/// Example: if the base text is "X" and the number is "800", the result is "X: 800".
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + ": " + this.Number;
		}
		
		/// <summary>
		/// Fills the owning DN slot with an already built Wdn without a native lookup, and returns
		/// this so the call can be chained.
		/// </summary>
		public global::SOLLAVEX.Configuration.IVR CatchData(global::SOLLAVEX.Configuration.Interop.Wdn dn)
		{
			this._fkiddn.Value = dn;
			return this;
		}
		
		/// <summary>
		/// General form of the two overloads above; it passes the input text and custom data
		/// through unchanged.
		/// </summary>
		public global::SOLLAVEX.Configuration.IVRForward CreateIVRForward(string input, global::SOLLAVEX.Configuration.IVRForwardType forwardType, global::SOLLAVEX.Configuration.DN forwardToDn, string customData)
		{
			return SOLLAVEX.Configuration.Interop.Wivrmenuitem.CreateNew(this, input, forwardType, forwardToDn, customData);
		}
		
		public bool ResetPrimaryGroup(global::SOLLAVEX.Configuration.Group g)
		{
			return this.fkiddn.ResetPrimaryGroup(g);
		}
		
		/// <summary>
		/// The four route destinations and their prompt texts and enabled flags below are stored on
		/// the owning DN.
		/// </summary>
		public global::SOLLAVEX.Configuration.DestinationStruct HolidaysRoute
		{
			get
			{
				return this.fkiddn.HolidaysRoute;
			}
			set
			{
				this.fkiddn.HolidaysRoute = value;
			}
		}
		
		public global::SOLLAVEX.Configuration.DestinationStruct OutOfOfficeHoursRoute
		{
			get
			{
				return this.fkiddn.OutOfOfficeHoursRoute;
			}
			set
			{
				this.fkiddn.OutOfOfficeHoursRoute = value;
			}
		}
		
		public global::SOLLAVEX.Configuration.DestinationStruct BreakTimeRoute
		{
			get
			{
				return this.fkiddn.BreakTimeRoute;
			}
			set
			{
				this.fkiddn.BreakTimeRoute = value;
			}
		}
		
		public global::SOLLAVEX.Configuration.DestinationStruct OfficeHoursRoute
		{
			get
			{
				return this.fkiddn.OfficeHoursRoute;
			}
			set
			{
				this.fkiddn.OfficeHoursRoute = value;
			}
		}
		
		public string HolidaysRoutePrompt
		{
			get
			{
				return this.fkiddn.HolidaysRoutePrompt;
			}
			set
			{
				this.fkiddn.HolidaysRoutePrompt = value;
			}
		}
		
		public bool HolidaysRoutePromptEnabled
		{
			get
			{
				return this.fkiddn.HolidaysRoutePromptEnabled;
			}
			set
			{
				this.fkiddn.HolidaysRoutePromptEnabled = value;
			}
		}
		
		public string OutOfOfficeHoursRoutePrompt
		{
			get
			{
				return this.fkiddn.OutOfOfficeHoursRoutePrompt;
			}
			set
			{
				this.fkiddn.OutOfOfficeHoursRoutePrompt = value;
			}
		}
		
		public bool OutOfOfficeHoursRoutePromptEnabled
		{
			get
			{
				return this.fkiddn.OutOfOfficeHoursRoutePromptEnabled;
			}
			set
			{
				this.fkiddn.OutOfOfficeHoursRoutePromptEnabled = value;
			}
		}
		
		public string BreakTimeRoutePrompt
		{
			get
			{
				return this.fkiddn.BreakTimeRoutePrompt;
			}
			set
			{
				this.fkiddn.BreakTimeRoutePrompt = value;
			}
		}
		
		public bool BreakTimeRoutePromptEnabled
		{
			get
			{
				return this.fkiddn.BreakTimeRoutePromptEnabled;
			}
			set
			{
				this.fkiddn.BreakTimeRoutePromptEnabled = value;
			}
		}
		
		public string OfficeHoursRoutePrompt
		{
			get
			{
				return this.fkiddn.OfficeHoursRoutePrompt;
			}
			set
			{
				this.fkiddn.OfficeHoursRoutePrompt = value;
			}
		}
		
		public bool OfficeHoursRoutePromptEnabled
		{
			get
			{
				return this.fkiddn.OfficeHoursRoutePromptEnabled;
			}
			set
			{
				this.fkiddn.OfficeHoursRoutePromptEnabled = value;
			}
		}
		
		/// <summary>
		/// Supplies the native menu item pointer array, with its element count in sz, to
		/// _list_ivrmenuitem_fkidivr__initor.
		/// </summary>
		private global::System.IntPtr aex(out int sz)
		{
			return SOLLAVEX.Configuration.Interop.Wivr.get_Wivr_list_ivrmenuitem_fkidivr(this.Ptr, out sz);
		}
		
		/// <summary>
		/// Native entry points follow. All use Cdecl. Functions that return IntPtr together with an
		/// out int sz hand back either a handle array with its count or UTF-8 bytes with their
		/// length.
		/// </summary>
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="construct_Wivr", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle construct_Wivr(SOLLAVEX.Configuration.Interop.ParamListHolder original_data);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="construct_Wivr_by_ID", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle construct_Wivr_by_ID(int ID);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_all", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_all(out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="ReleaseArray_Wivr", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wivr(global::System.IntPtr add);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="destruct_Wivr", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void destruct_Wivr(global::System.IntPtr obj);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_ID", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int get_Wivr_ID(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="save_batch_Wivr", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern bool save_batch_Wivr(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle updateList);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="delete_batch_Wivr", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wivr(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle updateList);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="refresh_Wivr", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern bool refresh_Wivr(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="reload_Wivr", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern bool reload_Wivr(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, int id);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="reload_batch_Wivr", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wivr(SOLLAVEX.Configuration.Interop.ParamListHolder.TParamListSafeHandle updateResult);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_id_from_batch_Wivr", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wivr(SOLLAVEX.Configuration.Interop.ParamListHolder.TParamListSafeHandle updateResult);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="reload_Wivr_from_batch", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern bool reload_Wivr_from_batch(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, SOLLAVEX.Configuration.Interop.ParamListHolder.TParamListSafeHandle updateResult);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_list_ivrmenuitem_fkidivr", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_list_ivrmenuitem_fkidivr(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, out int sz);
		
		/// <summary>
		/// Marshalled as an input-only array of raw handles plus an explicit count, matching what
		/// _list_ivrmenuitem_fkidivr__saver builds.
		/// </summary>
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="set_Wivr_list_ivrmenuitem_fkidivr", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wivr_list_ivrmenuitem_fkidivr(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, [global::System.Runtime.InteropServices.In] global::System.IntPtr[] data, int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_fkforwardtodn", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern SOLLAVEX.Configuration.Interop.Wdn.WdnSafeHandle get_Wivr_fkforwardtodn(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="set_Wivr_fkforwardtodn", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wivr_fkforwardtodn(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle data);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_by_fkforwardtodn", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_by_fkforwardtodn(int ID, out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_fkiddn", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern SOLLAVEX.Configuration.Interop.Wdn.WdnSafeHandle get_Wivr_fkiddn(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="set_Wivr_fkiddn", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wivr_fkiddn(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle data);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_by_fkiddn", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_by_fkiddn(int ID, out int sz);
		
		/// <summary>
		/// Returns the pointer and byte length that the description getter decodes with fromUTF8.
		/// </summary>
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_description", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_description(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, out int sz);
		
		/// <summary>
		/// LPUTF8Str makes the marshaller encode the managed string as UTF-8 for this call; the
		/// other string setters and searches below do the same.
		/// </summary>
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="set_Wivr_description", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wivr_description(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="construct_Wivr_by_description", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle construct_Wivr_by_description([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_by_description", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_by_description([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_fwdtooutsidenumber", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_fwdtooutsidenumber(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="set_Wivr_fwdtooutsidenumber", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wivr_fwdtooutsidenumber(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="construct_Wivr_by_fwdtooutsidenumber", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle construct_Wivr_by_fwdtooutsidenumber([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_by_fwdtooutsidenumber", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_by_fwdtooutsidenumber([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_name", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_name(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="set_Wivr_name", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wivr_name(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="construct_Wivr_by_name", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle construct_Wivr_by_name([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_by_name", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_by_name([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_prompt", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_prompt(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="set_Wivr_prompt", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wivr_prompt(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="construct_Wivr_by_prompt", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle construct_Wivr_by_prompt([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_by_prompt", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_by_prompt([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_timeout", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int get_Wivr_timeout(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="set_Wivr_timeout", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wivr_timeout(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, int data);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="construct_Wivr_by_timeout", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle construct_Wivr_by_timeout(int search_for);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_by_timeout", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_by_timeout(int search_for, out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_timeoutaction", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int get_Wivr_timeoutaction(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="set_Wivr_timeoutaction", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wivr_timeoutaction(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, int data);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="construct_Wivr_by_timeoutaction", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle construct_Wivr_by_timeoutaction(int search_for);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_by_timeoutaction", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_by_timeoutaction(int search_for, out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_updated", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_updated(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="set_Wivr_updated", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wivr_updated(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="construct_Wivr_by_updated", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle construct_Wivr_by_updated([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_by_updated", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_by_updated([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_usemsexch", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int get_Wivr_usemsexch(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="set_Wivr_usemsexch", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wivr_usemsexch(SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle obj, int data);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="construct_Wivr_by_usemsexch", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern SOLLAVEX.Configuration.Interop.Wivr.WivrSafeHandle construct_Wivr_by_usemsexch(int search_for);
		
		[global::System.Runtime.InteropServices.DllImport("tcxpscom_native", EntryPoint="get_Wivr_by_usemsexch", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern global::System.IntPtr get_Wivr_by_usemsexch(int search_for, out int sz);
		
		/// <summary>
		/// Typed handle returned by the construct and lookup entry points, so those results can be
		/// checked with IsInvalid and passed to the wrapper constructor.
		/// </summary>
		internal class WivrSafeHandle : SOLLAVEX.Configuration.Interop.WbaseT<SOLLAVEX.Configuration.Interop.Wivr>.TWbaseSafeHandle
		{
			/// <summary>
			/// The interop marshaller creates SafeHandle return values through a parameterless
			/// constructor, which may be private.
			/// </summary>
			private WivrSafeHandle() : 
					base()
			{
			}
			
			private WivrSafeHandle(global::System.IntPtr ptr) : 
					base(ptr)
			{
			}
		}
		
		/// <summary>
		/// Published limits for callers. The setters in this class pass values through without
		/// checking them.
		/// </summary>
		public static readonly ushort MaxFieldLengthName = 50;
		
		public static readonly ushort MaxFieldLengthPromptFilename = 255;
		
		/// <summary>
		/// Together with MaxValueTimeout this gives the range 1 to 300, which fits in the ushort
		/// used by Timeout.
		/// </summary>
		public static readonly ushort MinValueTimeout = 1;
		
		public static readonly ushort MaxValueTimeout = 300;
		
		/// <summary>
		/// Cached menu items. Read by the list property, written by
		/// _list_ivrmenuitem_fkidivr__saver, and cleared by reset().
		/// </summary>
		private LazyEx<Wivrmenuitem[]> _list_ivrmenuitem_fkidivr;
		
		/// <summary>
		/// Cached timeout destination, also used by TimeoutForwardDN.
		/// </summary>
		internal LazyEx<Wdn> _fkforwardtodn;
		
		/// <summary>
		/// Internal, so that other code can read it or set it directly; CatchData sets it without a
		/// native call, and before_batch_upsert checks whether it has been loaded or changed.
		/// </summary>
		internal LazyEx<Wdn> _fkiddn;
	}
}
