/*
 * Wraps the native CallManager call-control interface in task-returning extension methods for
 * connections, DNs, devices and lines. The request methods build an RPCParameters list and hand
 * it, with a slot code, to CallToPBXAsync or CallToPBXNoNotificationsAsync. Those helpers mint a
 * transaction ID, park a TaskCompletionSource under it in activeRequestTasks and send the request
 * through send_call_control_request. The native side answers by invoking
 * CALLMANAGERTRANSACTIONRESULT, which removes the parked entry and completes or faults its task
 * once the transaction is final. Initialize must run before requests so the callback is
 * registered, and Shutdown unregisters it and fails the tasks still pending.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using SOLLAVEX.Configuration;
using System.Threading;
using SOLLAVEX.Configuration.Interop;
using System.Runtime.ConstrainedExecution;
using System.Net.Mail;
using System.Diagnostics;

namespace SOLLAVEX.PBXAPI
{
	/// <summary>
	/// APIs for source-controlling telephony call processes using PBX.CallManager (CallmanagerAPI.dll)
	/// </summary>
	public static class CallControlAPI
	{

		// SERVICE FUNCTION CALLS: Native functions, not for external calling
		[DllImport("tcxpscom_native", EntryPoint = "RegisterCallManagerListener", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int RegisterCallManagerListener(MyPFN_CALLMANAGER_TRANSACTION_CALLBACK theFunction);

		/// <summary>
		/// Given the same static mycmcb instance that Initialize registered.
		/// </summary>
		[DllImport("tcxpscom_native", EntryPoint = "UnregisterCallManagerListener", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int UnregisterCallManagerListener(MyPFN_CALLMANAGER_TRANSACTION_CALLBACK theFunction);

		/// <summary>
		/// Returns false when the request could not be handed over, and both CallToPBX helpers turn
		/// that into a faulted task. The transaction ID argument is null on the no-notification
		/// path, where the ID travels inside the parameter list instead.
		/// </summary>
		[DllImport("tcxpscom_native", EntryPoint = "send_call_control_request", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		internal static extern bool send_call_control_request(uint request, ParamListHolder.TParamListSafeHandle therequestdata, string transactionID);

		/// <summary>
		/// The returned pointer is not used by Push.
		/// </summary>
		[DllImport("tcxpscom_native", EntryPoint = "pbx_push_sbc", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr pbx_push_sbc(int sbcid, string data, bool update);

		//----------------------------------------------------------------------------
		// Call control request/response/notify infrastructure
		//----------------------------------------------------------------------------
		internal enum CallManagerSlots
		{
			/// <summary>
			/// Request codes, cast to uint and passed as the first argument of
			/// send_call_control_request.
			/// </summary>
			SLOT_CA_MAKE_CALL = 1879048197,
			SLOT_CA_TRANSFER_CALL = 1879048198,
			SLOT_CA_HANG_UP_CALL = 1879048201,
			SLOT_CA_PICK_UP_CALL = 1879048202,
			SLOT_CA_DIVERT = 1879048203,
			SLOT_CA_REGISTER_LINE = 1879048204,
			SLOT_CA_BARGEIN_CALL = 1879048206,
			SLOT_CA_INVOKE = 1879048207,
			SLOT_CA_INTERCOM_ANSWER = 1879048211,
			SLOT_CA_JOIN_CALLS = 1879048212,
			SLOT_CA_ATTACH_CONNECTION_DATA = 1879048213,
		};

		/// <summary>
		/// Sent as an int under P_CA_DIVERT_REASON by the divert, replace and route methods.
		/// </summary>
		public enum DivertReason
		{
			None = 0,
			NoAnswer = 1,
			PhoneBusy = 2,
			PhoneNotRegistered = 3,
			ForwardAll = 4,
			BasedOnCallerID = 5,
			BasedOnDID = 6,
			OutOfOfficeHours = 7,
			BreakTime = 8,
			Holiday = 9,
			OfficeHours = 10,
			NoDestinations = 11,
		}

		/// <summary>
		/// The string values are the keys used in the parameter lists exchanged with CallManager,
		/// so changing a value changes the key on the wire, while renaming the constant does not.
		/// </summary>
		internal const string P_CA_RESULT = "CA_result";
		internal const string P_CA_RESULT_TEXT = "CA_result_text";
		internal const string P_CA_REASON = "CA_reason";
		internal const string P_CA_TRANSACTION_RESULT_SLOT = "CA_transaction_result_slot";

		// Destination Number for DialOut
		internal const string P_CA_DN = "CA_dn";

		// To-number for MakeCall/DialOut and Divert
		internal const string P_CA_TO = "CA_to";

		//@structured destination string
		internal const string P_CA_DESTINATION_STR = "CA_deststr";

		// Divert call reason (Use only values from 0-4)
		internal const string P_CA_DIVERT_REASON = "CA_divert_reason";

		// Device contact
		internal const string P_CA_DEVICECONTACT = "CA_device_contact";

		// Service call handler - DN or IVR number
		internal const string P_CA_HANDLER = "CA_handler";

		// Use to select what to do with ActiveConnection that is in ringing state (see DropRingingAction)
		internal const string P_CA_DROP_RINGING_ACTION = "CA_drop_ringing_action";

		// Dictionary with public fields of call that must be sent to provider
		internal const string P_CA_DATASET = "CA_dataset";

		// Prefered Connection ID
		internal const string P_CA_ACTIVE_CONNECTION_ID = "CA_active_connection_id";

		// PartyOf Connection ID
		internal const string P_CA_PARTY_OF_CONNECTION_ID = "CA_party_of_connection_id";

		// 2=One way audio / 1=Whisper Mode / 0= No BargeIn
		internal const string P_CA_BARGEIN_MODE = "CA_bargein_mode";

		/// <summary>
		/// Only RouteToAsync sets this key, with the value reroute-to.
		/// </summary>
		internal const string P_CA_COMMAND = ".CA_cmd";

		// internal only
		internal const string P_CA_TRANSACTION_ID = "CA_transaction_id";

		// internal only
		[Obsolete("Should be replaced by usage of " + nameof(P_CA_BARGEIN_MODE) + " parameneter")]
		internal const string P_CA_ONEWAYAUDIO = "CA_onewayaudio";

		// internal only
		[Obsolete("Should be replaced by single " + nameof(P_CA_ACTIVE_CONNECTION_ID) + "")]
		internal const string P_CA_CALL_ID = "CA_call_id";

		// internal only
		[Obsolete("Should be replaced by single " + nameof(P_CA_ACTIVE_CONNECTION_ID) + "")]
		internal const string P_CA_LEG_ID = "CA_leg_id";

		// internal only
		[Obsolete("Should be replaced by usage of " + nameof(P_CA_BARGEIN_MODE) + " parameneter")]
		internal const string P_CA_WHISPERTO = "CA_wto";

		// internal only
		[Obsolete("Should be replaced by usage of P_CA_PARTY_OF_CONNECTION parameneter")]
		internal const string P_CA_CALL_TO = "CA_call_to";

		//internal only
		[Obsolete("Should be replaced by usage of P_CA_PARTY_OF_CONNECTION parameneter")]
		internal const string P_CA_LEG_TO = "CA_leg_to";

		// internal only
		[Obsolete("Should be replaced by supporting of RouteToDestinationString")]
		internal const string P_CA_VM_FLAG = "CA_vm";

		/// <summary>
		/// Pending requests keyed by transaction ID, each with its completion source and the UTC
		/// time it was started; the time is used only to log elapsed durations. Entries are added
		/// before the native send and removed by the callback, by a failed send or by Shutdown.
		/// </summary>
		private static readonly ConcurrentDictionary<string, Tuple<TaskCompletionSource<CallControlResult>, DateTime>> activeRequestTasks =
			new ConcurrentDictionary<string, Tuple<TaskCompletionSource<CallControlResult>, DateTime>>();
		/// <summary>
		/// Held in a static field so the delegate passed to native code stays reachable for the
		/// garbage collector for as long as it may be called back.
		/// </summary>
		private static MyPFN_CALLMANAGER_TRANSACTION_CALLBACK mycmcb = new MyPFN_CALLMANAGER_TRANSACTION_CALLBACK(CALLMANAGERTRANSACTIONRESULT);
		/// <summary>
		/// Counter for transaction IDs, advanced with Interlocked.Increment so concurrent callers
		/// never get the same number.
		/// </summary>
		private static long transactioninteger = 0;

		/// <summary>
		/// Cdecl and Ansi must match the native callback signature. isNotification is 1 for a
		/// notification, and notificationExpected is 0 when no notification will follow the
		/// response.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		internal delegate void MyPFN_CALLMANAGER_TRANSACTION_CALLBACK(
			int isNotification,
			string transactionID,
			CallControlResult.CallRequestStatus status,
			int notificationExpected,
			ParamListHolder theresult);

		/// <summary>
		/// Invoked from native code for every response and notification. A pending task is finished
		/// when the parameter handle is empty, the call is a notification, no notification is
		/// expected, or the status is not Success. Otherwise the message is an intermediate
		/// response and the entry stays parked for a later notification. All exceptions are caught
		/// and logged so none escape into the native caller.
		/// </summary>
		internal static void CALLMANAGERTRANSACTIONRESULT(int isNotification, string strTransactionId, CallControlResult.CallRequestStatus status, int notificationExpected, ParamListHolder result)
		{
			// Retrieve TaskCompletionSource
			try
			{
				Tuple<System.Threading.Tasks.TaskCompletionSource<CallControlResult>, System.DateTime> taskRef;

				// TryRemove acts as the claim on the entry: if a response and a notification race,
				// only the one that removes it completes the task, and the other falls to the else
				// branch and logs that the transaction already completed. A null ID is looked up
				// as an empty string.
				if (((result.HandleValue == IntPtr.Zero) || isNotification == 1 || notificationExpected == 0 || status != CallControlResult.CallRequestStatus.Success)
					&& activeRequestTasks.TryRemove(strTransactionId ?? string.Empty, out taskRef))
				{
					// An empty handle means no payload came back, so the task faults with
					// PBXIsNotConnected without building a CallControlResult.
					if (result.HandleValue == IntPtr.Zero)
					{
						PhoneSystem.Logger.Error($"No Response received for Request.'{strTransactionId}'. CallManager is not reachable {DateTime.UtcNow - taskRef.Item2}");
						taskRef.Item1.SetException(new PBXIsNotConnected());
						return;
					}

					// Not disposed here, because on success it becomes the task's result and on
					// failure it is carried inside OperationFailed.
					CallControlResult theResult = new CallControlResult(result);
					PhoneSystem.Logger.Trace("Call control transaction {0} has completed by {1}:\n{2} {3}", strTransactionId, isNotification == 1 ? "notification" : "response(no notifications)", theResult, DateTime.UtcNow - taskRef.Item2);

					// The outcome follows FinalStatus parsed from the payload, not the status
					// argument. For example, a response with status Success and
					// notificationExpected 0 still faults if its payload reports a failure.
					if (theResult.FinalStatus != CallControlResult.CallRequestStatus.Success)
					{
						// Try variants are used so a task already finished elsewhere, such as by
						// Shutdown, only produces a log line instead of an exception.
						if (!taskRef.Item1.TrySetException(new OperationFailed(theResult)))
							PhoneSystem.Logger.Error("Task for call control transaction '{0}' already completed. (TrySetException failed) {1}", strTransactionId, DateTime.UtcNow - taskRef.Item2);
					}
					else
					{
						if (!taskRef.Item1.TrySetResult(theResult))
							PhoneSystem.Logger.Error("Task for call control transaction '{0}' already completed. (TrySetResult failed){1}", strTransactionId, DateTime.UtcNow - taskRef.Item2);
					}
				}
				else
				{
					// notification shows about transition of call into a final state
					if (activeRequestTasks.TryGetValue(strTransactionId, out taskRef))
					{
						// The intermediate payload is constructed and disposed right away. Only
						// the elapsed time is logged, and the task stays pending.
						using (CallControlResult theResult = new CallControlResult(result))
						{
							PhoneSystem.Logger.Trace("CallManager transaciton '{0}' awaits for final status notification {1}", strTransactionId, DateTime.UtcNow - taskRef.Item2);
						}
					}
					else
						PhoneSystem.Logger.Trace("CallManager transaction '{0}' already completed (Notification={1})", strTransactionId, (isNotification == 1));
				}

				PhoneSystem.Logger.Trace($"Pending CallControlRequests:{activeRequestTasks.Count}");

			}
			catch (Exception ex)
			{
				PhoneSystem.Logger.Error("CALLMANAGERTRANSACTIONRESULT has failed for CallManager {0} transaction task '{1}'",
					isNotification == 1 ? "notification" : "request", strTransactionId);
				PhoneSystem.Logger.Exception(ex);
			}
		}

		/// <summary>
		/// Registers mycmcb so responses reach CALLMANAGERTRANSACTIONRESULT; without it, nothing
		/// but Shutdown removes or completes the entries parked by the CallToPBX helpers.
		/// </summary>
		internal static void Initialize()
		{
			// register call back function of CallManager
			RegisterCallManagerListener(mycmcb);
		}

		/// <summary>
		/// Removes the listener first, then faults every pending task with PBXIsNotConnected and
		/// empties the map, so callers awaiting requests see an exception rather than a task that
		/// stays pending.
		/// </summary>
		internal static void Shutdown()
		{

			// unregister call back function of CallManager
			UnregisterCallManagerListener(mycmcb);

			// Enumerating a ConcurrentDictionary while other threads change it does not throw, and
			// TrySetException simply returns false for tasks the callback already completed.
			foreach (var pair in activeRequestTasks)
			{
				try
				{
					pair.Value.Item1.TrySetException(new PBXIsNotConnected() { CustomMessage = "Connection lost" });
					PhoneSystem.Logger.Info("Cancelled CallManger Request transaction task {0}", pair.Key);
				}
				catch (Exception ex)
				{
					PhoneSystem.Logger.Info("CallManger Request transaction task {0} was not cancelled {1}", pair.Key, ex.GetType().Name);
				}
			}
			activeRequestTasks.Clear();
		}

		/// <summary>
		/// Builds the structured form sent under P_CA_DESTINATION_STR as [To.ID.External], with
		/// null parts rendered empty. For example, To Extension with internal ID 12 and no external
		/// number gives [Extension.12.].
		/// </summary>
		internal static string CallManagerDestinationString(this Destination dest) => $"[{dest?.To}.{dest?.Internal?.ID}.{dest?.External}]";

		/// <summary>
		/// CallManager could process structured destination string to reflect targeuted destinations like VoiceMail or CustomerQueue
		/// </summary>
		/// <returns></returns>
		public static string RouteToDestinationString(this Destination dest)
		{
			// dest must not be null. Voice mail gets a VM prefix, so mailbox 100 becomes VM100.
			// Boomerang joins both numbers as IF<number>_<external>, and deflect prefixes the
			// external number with DEFLECT. External returns dest.External unchanged, which may be
			// null, while None and unlisted types yield an empty string.
			switch (dest.To)
			{
				case DestinationType.None:
					return "";

				case DestinationType.VoiceMail:
					return "VM" + dest.Internal?.Number;

				case DestinationType.Extension:
				case DestinationType.Queue:
				case DestinationType.RingGroup:
				case DestinationType.IVR:
				case DestinationType.Fax:
				case DestinationType.RoutePoint:
				case DestinationType.ProceedWithNoExceptions:
					return dest.Internal?.Number ?? "";

				case DestinationType.External:
					return dest.External;

				case DestinationType.Boomerang:
					return "IF" + dest.Internal?.Number + "_" + dest.External;

				case DestinationType.Deflect:
					return "DEFLECT" + dest.External;

				default:
					return "";
			}
		}



		/// <summary>
		/// Same as CallToPBXAsync, except the transaction ID is added to data under
		/// P_CA_TRANSACTION_ID and the native call gets a null transaction ID, so data is modified.
		/// The task is still finished only by CALLMANAGERTRANSACTIONRESULT for that ID, or by
		/// Shutdown.
		/// </summary>
		private static System.Threading.Tasks.Task<CallControlResult> CallToPBXNoNotificationsAsync(CallManagerSlots CA_SLOT, RPCParameters data, String useNotificationWithPrefix = null)
		{
			// IDs take the form <application>.<prefix>.<n>. With prefix MakeCallFromNumberAsync
			// and counter 42, the ID ends in .MakeCallFromNumberAsync.42, and a null prefix leaves
			// the middle part empty.
			var transactionID = $"{PhoneSystem.ApplicationName}.{useNotificationWithPrefix ?? null}.{Interlocked.Increment(ref transactioninteger)}";
			PhoneSystem.Logger.Trace($"Starting {CA_SLOT}.{transactionID} (without notification)");

			// RunContinuationsAsynchronously keeps awaiting code from running inline on the thread
			// that completes the task, which for responses is the thread calling
			// CALLMANAGERTRANSACTIONRESULT.
			var tcs = new TaskCompletionSource<CallControlResult>(TaskCreationOptions.RunContinuationsAsynchronously);
			// Registered before the send so that a response can never arrive for an ID that is not
			// yet in the map.
			activeRequestTasks.TryAdd(transactionID, new Tuple<TaskCompletionSource<CallControlResult>, DateTime>(tcs, DateTime.UtcNow));

			try
			{
				data.Add(P_CA_TRANSACTION_ID, transactionID);

				// Hard IPC
				if (!send_call_control_request((uint)CA_SLOT, data.Ptr, null))
				{
					throw new PBXIsNotConnected() { CustomMessage = $"{transactionID} was not started: CallManager API is not available at the moment" };
				}

			}
			catch (Exception ex)
			{
				// A false return and any exception thrown during the send both end here. The entry
				// is removed and the task faulted, so callers see the failure when awaiting rather
				// than as a synchronous throw.
				PhoneSystem.Logger.Trace($"Failed to start {CA_SLOT}.{transactionID}:\n{ex}");
				activeRequestTasks.TryRemove(transactionID, out var voids);
				tcs.SetException(ex);
			}

			return tcs.Task;
		}

		/// <summary>
		/// Main request path. It returns a task that completes with the CallControlResult, or
		/// faults with OperationFailed or PBXIsNotConnected, when CALLMANAGERTRANSACTIONRESULT or
		/// Shutdown finishes the transaction. data is only read here, and the send happens before
		/// return, so the caller may dispose data as soon as this returns.
		/// </summary>
		internal static System.Threading.Tasks.Task<CallControlResult> CallToPBXAsync(CallManagerSlots CA_SLOT, RPCParameters data, String useNotificationWithPrefix = null)
		{
			var transactionID = $"{PhoneSystem.ApplicationName}.{useNotificationWithPrefix ?? null}.{Interlocked.Increment(ref transactioninteger)}";
			PhoneSystem.Logger.Trace($"Starting {CA_SLOT}.{transactionID}");

			var tcs = new TaskCompletionSource<CallControlResult>(TaskCreationOptions.RunContinuationsAsynchronously);
			activeRequestTasks.TryAdd(transactionID, new Tuple<TaskCompletionSource<CallControlResult>, DateTime>(tcs, DateTime.UtcNow));

			try
			{
				// Hard IPC
				if (!send_call_control_request((uint)CA_SLOT, data.Ptr, transactionID))
				{
					throw new PBXIsNotConnected() { CustomMessage = $"{transactionID} was not started: CallManager API is not available at the moment" };
				}

			}
			catch (Exception ex)
			{
				PhoneSystem.Logger.Trace($"Failed to start {CA_SLOT}.{transactionID}:\n{ex}");
				activeRequestTasks.TryRemove(transactionID, out var voids);
				tcs.SetException(ex);
			}

			return tcs.Task;
		}

		/// <summary>
		/// Adds the device's DN number as P_CA_HANDLER to the caller's list, which is changed and
		/// remains the caller's to dispose, and issues a make-call request.
		/// </summary>
		public static Task<CallControlResult> ServiceCallAsync(this RegistrarRecord device, RPCParameters parameters)
		{
			parameters.Add(P_CA_HANDLER, device.DN.Number);
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_MAKE_CALL, parameters, "ServiceCallAsync");

		}

		/// <summary>
		/// Call any internal service handlers inside the PBX, such as IVR menu
		/// </summary>
		public static Task<CallControlResult> ServiceCallAsync(string handler, RPCParameters parameters)
		{
			// Same make-call request as the other overloads, with the handler given directly as a
			// string.
			parameters.Add(P_CA_HANDLER, handler);
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_MAKE_CALL, parameters, "ServiceCallAsync");

		}
		/// <summary>
		/// Call any internal service handler inside the PBX, such as IVR menu, on behalf of SOLLAVEX DN
		/// </summary>
		/// <param name="dn"></param>
		public static Task<CallControlResult> ServiceCallAsync(this DN dn, RPCParameters parameters)
		{
			parameters.Add(P_CA_HANDLER, dn.Number);
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_MAKE_CALL, parameters, "ServiceCallAsync");
		}


		#region Call Routing

		/// <summary>
		/// Cell control Dial out from the device (sim-key)
		/// </summary>
		public static Task<CallControlResult> MakeCallAsync(this RegistrarRecord device, string destination_number)
		{
			// Disposed when the method returns, after CallToPBXAsync has sent it. The device's DN
			// is sent both as handler and as calling number, together with the device contact.
			using var parameters = new RPCParameters
			{
				{P_CA_HANDLER, device.DN.Number},
				{P_CA_DEVICECONTACT, device.Contact},
				{P_CA_DN, device.DN.Number},
				{P_CA_TO, destination_number}
			};
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_MAKE_CALL, parameters, "MakeCallFromDeviceAsync");

		}
		/// <summary>
		/// Cell control Dial out from the device (sim-key)
		/// </summary>
		public static Task<CallControlResult> MakeCallAsync(this DN sourcedn, string destination_number)
		{
			// With no handler or device contact, only the calling and called numbers are sent.
			using var parameters = new RPCParameters
			{
				{P_CA_DN, sourcedn.Number},
				{P_CA_TO, destination_number}
			};
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_MAKE_CALL, parameters, "MakeCallFromNumberAsync");

		}
		/// <summary>
		/// Same request as the DN overload, but taking the calling number as a plain string.
		/// </summary>
		public static Task<CallControlResult> MakeCallAsync(string source_number, string destination_number)
		{
			using var parameters = new RPCParameters
			{
				{P_CA_DN, source_number},
				{P_CA_TO, destination_number}
			};
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_MAKE_CALL, parameters, "MakeCallFromNumberAsync");

		}

		/// <summary>
		/// Names replace_connection both by its connection ID and by its obsolete call and leg IDs,
		/// with that connection's own DN as P_CA_TO and the device's DN and contact as the picking
		/// side.
		/// </summary>
		public static Task<CallControlResult> PickupCallbackAsync(this RegistrarRecord sendto, ActiveConnection replace_connection)
		{
			using var parameters = new RPCParameters
			{
				{P_CA_ACTIVE_CONNECTION_ID, replace_connection.ID},
				{P_CA_DN, sendto.DN.Number},
				{P_CA_TO, replace_connection.DN.Number},
				{P_CA_DEVICECONTACT, sendto.Contact},

				{P_CA_CALL_ID, replace_connection.CallID},
				{P_CA_LEG_ID, replace_connection.CallConnectionID}
			};
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_PICK_UP_CALL, parameters, "PickupCallbackToDevice");

		}

		/// <summary>
		/// As the device overload, but without a device contact, so only the DN is named.
		/// </summary>
		public static Task<CallControlResult> PickupCallbackAsync(this DN sendto, ActiveConnection replace_connection)
		{
			using var parameters = new RPCParameters
				{
					{P_CA_ACTIVE_CONNECTION_ID, replace_connection.ID},
					{P_CA_DN, sendto.Number},
					{P_CA_TO, replace_connection.DN.Number},
					
					{P_CA_CALL_ID, replace_connection.CallID},
					{P_CA_LEG_ID, replace_connection.CallConnectionID}
				};
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_PICK_UP_CALL, parameters, "PickupCallbackToDN");

		}

		/// <summary>
		/// Identifies the connection by its ID and by the obsolete call and leg IDs, then sends it
		/// on the intercom-answer slot.
		/// </summary>
		public static Task<CallControlResult> AnswerAsync(this ActiveConnection ac)
		{
			using var parameters = new RPCParameters
				{
					{P_CA_ACTIVE_CONNECTION_ID, ac.ID},
					{P_CA_CALL_ID, ac.CallID},
					{P_CA_LEG_ID, ac.CallConnectionID}
				};
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_INTERCOM_ANSWER, parameters, "AnswerAsync");

		}

		/// <summary>
		/// ringing_action is sent as a uint under P_CA_DROP_RINGING_ACTION and defaults to
		/// Terminate.
		/// </summary>
		public static Task<CallControlResult> DropAsync(this ActiveConnection ac, PhoneSystem.DropRingingAction ringing_action = PhoneSystem.DropRingingAction.Terminate)
		{
			using var parameters = new RPCParameters
				{
					{P_CA_DN, ac.DN.Number},
					{P_CA_ACTIVE_CONNECTION_ID, ac.ID},
					{P_CA_DROP_RINGING_ACTION, (uint) ringing_action},

					{P_CA_CALL_ID, ac.CallID},
					{P_CA_LEG_ID, ac.CallConnectionID}
				};
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_HANG_UP_CALL, parameters, "DropAsync");

		}

		/// <summary>
		/// Joins current connection with any other party of connection
		/// This call connection will be eliminated from system, when the other party(PartyOf) will hang-up (drop)
		/// </summary>
		public static Task<CallControlResult> ReplaceWithPartyOfAsync(this ActiveConnection ac, ActiveConnection partyOf)
		{
			// Unlike the other methods, here the obsolete call and leg IDs describe partyOf, while
			// ac's IDs go under the CALL_TO and LEG_TO keys. The device contact is read through
			// ac's indexer with the key devcontact.
			using var parameters = new RPCParameters
				{
					{P_CA_ACTIVE_CONNECTION_ID, ac.ID},
					{P_CA_PARTY_OF_CONNECTION_ID, partyOf.ID},
					{P_CA_CALL_TO, ac.CallID},
					{P_CA_LEG_TO, ac.CallConnectionID},

					{P_CA_CALL_ID, partyOf.CallID},
					{P_CA_LEG_ID, partyOf.CallConnectionID},

					{P_CA_DN, ac.DN.Number},
					{P_CA_DEVICECONTACT, ac["devcontact"]}
				};
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_JOIN_CALLS, parameters, "JoinCallsAsync");

		}

		/// <summary>
		/// Route call to destination. Only PBX structured data types are available.
		/// </summary>
		/// <param name="ac"></param>
		/// <param name="route"></param>
		/// <returns></returns>
		public static Task<CallControlResult> RouteToAsync(this ActiveConnection ac, RouteRequest route)
		{
			// Command-style request: the .CA_cmd key names the operation, and most other keys are
			// plain names rather than the CA_ constants. The list is released in the finally
			// rather than by a using declaration.
			var parameters = new RPCParameters { { P_CA_COMMAND, "reroute-to" } }; ;
			parameters.Add("call-id", ac.CallID.ToString());
			parameters.Add("leg-id", ac.CallConnectionID.ToString());
			// Sent as whole seconds, truncated toward zero, so a timeout of 90.7 s is sent as 90.
			parameters.Add("timeout", $"{(int)route.TimeOut.TotalSeconds}");
			parameters.Add("source_nameaddr", route.CustomSource ?? "");
			parameters.Add("on_behalf", route.OnBehalfOf);
			parameters.Add(P_CA_DIVERT_REASON, (int)route.Reason);


			try
			{
				// A raw destination string takes precedence; the structured RouteTarget is sent
				// under P_CA_DESTINATION_STR only when the string is null, so exactly one of the
				// two keys is added.
				if (route.Destination == null)
				{
					parameters.Add(P_CA_DESTINATION_STR, CallManagerDestinationString(route.RouteTarget));
				}
				else if (route.Destination!=null)
				{
					parameters.Add("destination", route.Destination);
				}

				// Optional keys are added only when set: an empty TargetID adds no
				// requested-target-id, and is-refer-request appears only when ReferRequest is
				// true.
				if (!String.IsNullOrEmpty(route.TargetID))
					parameters.Add("requested-target-id", route.TargetID);

				if (route.ReferRequest)
					parameters.Add("is-refer-request", 1u);
				
				return CallToPBXAsync(CallManagerSlots.SLOT_CA_INVOKE, parameters, "RouteToAsync");
			}
			finally
			{
				// Runs after CallToPBXAsync has returned, so the list is released only once the
				// send is done.
				parameters.Dispose();
			}
		}

		/// <summary>
		/// Wraps the destination in a DestinationStruct so it is sent as the structured string; the
		/// timeout defaults to 180 seconds.
		/// </summary>
		public static Task<CallControlResult> RouteToAsync(this ActiveConnection ac, Destination target, int timeout_seconds = 180, DivertReason divert_reason = DivertReason.None)
		{
			return RouteToAsync(ac, new RouteRequest() { RouteTarget = new DestinationStruct(target), TimeOut = TimeSpan.FromSeconds(timeout_seconds), Reason = divert_reason });
		}
		
		/// <summary>
		/// Passes the raw string as Destination, which takes precedence in the main overload, so no
		/// structured form is sent.
		/// </summary>
		public static Task<CallControlResult> RouteToAsync(this ActiveConnection ac, string destination, int timeout_seconds = 180, DivertReason divert_reason = DivertReason.None)
		{
			return RouteToAsync(ac, new RouteRequest() { Destination = destination, TimeOut = TimeSpan.FromSeconds(timeout_seconds), Reason = divert_reason });
		}

		/// <summary>
		/// Transfer request to a plain number. onBehalf may be null, in which case P_CA_DN is added
		/// with a null value.
		/// </summary>
		public static Task<CallControlResult> ReplaceWithAsync(this ActiveConnection ac, string number, DN onBehalf = null, DivertReason divertreason = DivertReason.None)
		{
			using var parameters = new RPCParameters
				{
					{P_CA_ACTIVE_CONNECTION_ID, ac.ID},
					{P_CA_TO, number},
					{P_CA_DN, onBehalf?.Number},
					{P_CA_DIVERT_REASON, (int) divertreason},

					{P_CA_CALL_ID, ac.CallID},
					{P_CA_LEG_ID, ac.CallConnectionID}
				};
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_TRANSFER_CALL, parameters, "ReplaceWithAsyncWithRouteToNumber");

		}
		/// <summary>
		/// Same parameters as the number overload of ReplaceWithAsync, but sent through
		/// CallToPBXNoNotificationsAsync, which carries the transaction ID inside the list and
		/// passes none as the native argument.
		/// </summary>
		public static Task<CallControlResult> ReplaceWithInitOnlyAsync(this ActiveConnection ac, string number, DN onBehalf = null, DivertReason divertreason = DivertReason.None)
		{
			using var parameters = new RPCParameters
			{
				{P_CA_ACTIVE_CONNECTION_ID, ac.ID},
				{P_CA_TO, number},
				{P_CA_DN, onBehalf?.Number},
				{P_CA_DIVERT_REASON, (int)divertreason},

				{P_CA_CALL_ID, ac.CallID},
				{P_CA_LEG_ID, ac.CallConnectionID}
			};
			return CallToPBXNoNotificationsAsync(CallManagerSlots.SLOT_CA_TRANSFER_CALL, parameters, "ReplaceWithAsyncInitOnlyWithRouteToNumber");
		}
		/// <summary>
		/// Transfer to a structured destination, sent under P_CA_DESTINATION_STR instead of
		/// P_CA_TO.
		/// </summary>
		public static Task<CallControlResult> ReplaceWithAsync(this ActiveConnection ac, DestinationStruct destination, DN onBehalf = null, DivertReason divertreason = DivertReason.None )
		{
			using var parameters = new RPCParameters
				{
					{P_CA_ACTIVE_CONNECTION_ID, ac.ID},
					{P_CA_DESTINATION_STR, CallManagerDestinationString(destination)},
					{P_CA_DN, onBehalf?.Number},
					{P_CA_DIVERT_REASON, (int) divertreason},

					{P_CA_CALL_ID, ac.CallID},
					{P_CA_LEG_ID, ac.CallConnectionID}
				};
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_TRANSFER_CALL, parameters, "ReplaceWithAsyncToDestination");

		}
		/// <summary>
		/// Transfer to a specific device, named by its contact instead of by a number.
		/// </summary>
		public static Task<CallControlResult> ReplaceWithAsync(this ActiveConnection ac, RegistrarRecord device, DN onBehalf = null, DivertReason divertreason = DivertReason.None)
		{
			using var parameters = new RPCParameters
				{
					{P_CA_ACTIVE_CONNECTION_ID, ac.ID},
					{P_CA_DEVICECONTACT, device.Contact},
					{P_CA_DN, onBehalf?.Number},
					{P_CA_DIVERT_REASON, (int) divertreason},

					{P_CA_CALL_ID, ac.CallID},
					{P_CA_LEG_ID, ac.CallConnectionID}
				};
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_TRANSFER_CALL, parameters, "ReplaceWithAsyncToDevice");

		}
		/// <summary>
		/// Structured-destination variant on the no-notification path. It reuses the prefix of the
		/// number variant, which affects only the transaction ID and the log text.
		/// </summary>
		public static Task<CallControlResult> ReplaceWithInitOnlyAsync(this ActiveConnection ac, DestinationStruct destination, DN onBehalf = null, DivertReason divertreason = DivertReason.None)
		{
			using var parameters = new RPCParameters
			{
				{P_CA_ACTIVE_CONNECTION_ID, ac.ID},
				{P_CA_DESTINATION_STR, CallManagerDestinationString(destination)},
				{P_CA_DN, onBehalf?.Number},
				{P_CA_DIVERT_REASON, (int)divertreason},

				{P_CA_CALL_ID, ac.CallID},
				{P_CA_LEG_ID, ac.CallConnectionID}
			};
			return CallToPBXNoNotificationsAsync(CallManagerSlots.SLOT_CA_TRANSFER_CALL, parameters, "ReplaceWithAsyncInitOnlyWithRouteToNumber");

		}
		/// <summary>
		/// Device variant on the no-notification path.
		/// </summary>
		public static Task<CallControlResult> ReplaceWithInitOnlyAsync(this ActiveConnection ac, RegistrarRecord device, DN onBehalf = null, DivertReason divertreason = DivertReason.None)
		{
			using var parameters = new RPCParameters
			{
				{P_CA_ACTIVE_CONNECTION_ID, ac.ID},
				{P_CA_DEVICECONTACT, device.Contact},
				{P_CA_DN, onBehalf?.Number},
				{P_CA_DIVERT_REASON, (int)divertreason},

				{P_CA_CALL_ID, ac.CallID},
				{P_CA_LEG_ID, ac.CallConnectionID}
			};
			return CallToPBXNoNotificationsAsync(CallManagerSlots.SLOT_CA_TRANSFER_CALL, parameters, "ReplaceWithAsyncToDevice");

		}

		/// <summary>
		/// Divert (CFWB) incomming connection to a destination defined by string
		/// </summary>
		/// <param name="ac"></param>
		/// <param name="destination">Destinaion string</param>
		/// <param name="vmailFlag"></param>
		/// <returns></returns>
		private static Task<CallControlResult> DivertAsync(ActiveConnection ac, string destination, bool vmailFlag, Destination to = null, DivertReason forwardingType = DivertReason.ForwardAll)
		{
			// Always sends the plain destination in P_CA_TO and the voice-mail flag as 1 or 0; the
			// structured form is added only when a Destination is also supplied.
			var parameters = new RPCParameters
				{
					{P_CA_ACTIVE_CONNECTION_ID, ac.ID},
					{P_CA_TO, destination},
					{P_CA_DN, ac.DN.Number},
					{P_CA_DIVERT_REASON, (int) forwardingType},

					{P_CA_CALL_ID, ac.CallID},
					{P_CA_LEG_ID, ac.CallConnectionID},
					
					{P_CA_VM_FLAG, vmailFlag ? 1 : 0}
				};

			try
			{
				if (to != null)
				{
					parameters.Add(P_CA_DESTINATION_STR, CallManagerDestinationString(to));
				}
				return CallToPBXAsync(CallManagerSlots.SLOT_CA_DIVERT, parameters, "DivertAsync");
			}
			finally
			{
				// Released after the send, in the same way as in RouteToAsync.
				parameters.Dispose();
			}
		}

		/// <summary>
		/// Forward call to a string defined destination:
		/// Destinations may be @1001, 1003, @1002.1234567, etc.
		/// </summary>
		public static Task<CallControlResult> DivertAsync(this ActiveConnection ac, string destination, bool vmailFlag = false, DivertReason forwardingType = DivertReason.ForwardAll)
		{
			// Passes no structured destination, so only the string and the flag reach CallManager.
			return DivertAsync(ac, destination, vmailFlag, (Destination)null, forwardingType);
		}
		/// <summary>
		/// Forward  Call to structured destination:
		/// </summary>
		public static Task<CallControlResult> DivertAsync(this ActiveConnection ac, Destination to, DivertReason forwardingType = DivertReason.ForwardAll)
		{
			// Derives the string from RouteToDestinationString. For voice mail, the two-character
			// VM prefix is stripped and the flag is set instead: mailbox 100 gives VM100, which is
			// sent as 100 with flag 1. The structured destination is sent as well, and to must not
			// be null.
			return DivertAsync(ac, RouteToDestinationString(to).Substring(to.To == DestinationType.VoiceMail? 2: 0), to.To == DestinationType.VoiceMail, to, forwardingType);
		}

		/// <summary>
		/// Use to reinit the registration with external line provider
		/// </summary>
		/// <param name="voipProviderTrunk"></param>
		/// <returns></returns>
		public static Task<CallControlResult> RefreshRegistrationAsync(this ExternalLine voipProviderTrunk)
		{
			// The line's number is the only parameter, sent as P_CA_DN on the register-line slot.
			using var parameters = new RPCParameters
				{
					{P_CA_DN, voipProviderTrunk.Number}
				};
			return CallToPBXAsync(CallManagerSlots.SLOT_CA_REGISTER_LINE, parameters, "RefreshRegistrationAsync");

		}
		#endregion Call Routing


		/// <summary>
		/// Attach information record to the ActiveConnection record, related to its call and leg numbers
		/// This is an non-blocking operatin with no CallControlResult returning
		/// </summary>
		/// <param name="dataset"></param>
		public static Task<CallControlResult> AttachConnectionDataAsync(this ActiveConnection ac, Dictionary<string, string> dataset)
		{
			// Only entries whose key starts with public_ are sent: {public_note, agent} yields
			// just public_note. dataset must not be null.
			var _dataset = dataset.Where(x => x.Key.StartsWith("public_")).ToDictionary(x => x.Key, x => x.Value);
			if (_dataset.Any())
			{
				// myds is nested inside the outer list and disposed only after the inner call has
				// sent both lists.
				using (var myds = new RPCParameters())
				{
					foreach (var e in _dataset)
					{
						myds.Add(e.Key, e.Value);
					}
					return AttachConnectionDataAsync(ac, myds);
				}
			}
			// With nothing to send, no request is made. The task is already completed with
			// Success, a clone of ac (null if ac is null) and NotificationExpected false.
			return Task.FromResult(new CallControlResult { Result = ac?.Clone() as ActiveConnection, Reason = CallControlResult.ReasonOfFailure.NotSpecified, ReasonText = "Nothing to attach", FinalStatus = CallControlResult.CallRequestStatus.Success, NotificationExpected=false });
		}

		/// <summary>
		/// Attach information record to the ActiveConnection record, related to its call and leg numbers
		/// This is an non-blocking operatin with no CallControlResult returning
		/// </summary>
		/// <param name="data"></param>
		private static Task<CallControlResult> AttachConnectionDataAsync(ActiveConnection ac, RPCParameters data)
		{
			// The dataset list is nested as a single value under P_CA_DATASET, next to the
			// connection identifiers.
			using var parameters = new RPCParameters
				{
					{P_CA_ACTIVE_CONNECTION_ID, ac.ID},
					{P_CA_DATASET, data},
					{P_CA_CALL_ID, ac.CallID},
					{P_CA_LEG_ID, ac.CallConnectionID}
				};

			return CallToPBXAsync(CallManagerSlots.SLOT_CA_ATTACH_CONNECTION_DATA, parameters, "AttachConnectionDataAsync");

		}



		/// <summary>
		/// Upon success returns a copy of ActiveConnection
		/// 
		/// </summary>
		/// <param name="ac"></param>
		/// <returns></returns>
		private static Task<CallControlResult> BargeInCallback(string dnNumber, RegistrarRecord device, ActiveConnection ac, PBXConnection.BargeInMode mode)
		{
			// The obsolete one-way-audio flag is derived from mode, set to 1 for any mode other
			// than 0, and sent beside P_CA_BARGEIN_MODE. device is null for the DN overloads, so
			// P_CA_DEVICECONTACT is then null.
			var parameters =
				new RPCParameters
				{
					{P_CA_ACTIVE_CONNECTION_ID, ac.ID},
					{P_CA_BARGEIN_MODE, (uint)mode},

					{P_CA_DN, dnNumber},
					{P_CA_DEVICECONTACT, device?.Contact},
					{P_CA_CALL_ID, ac.CallID},
					{P_CA_LEG_ID, ac.CallConnectionID},

					{P_CA_ONEWAYAUDIO, mode != 0 ? 1 : 0}
				};
			try
			{
				// Whisper additionally names the DN of the barged connection as the obsolete
				// whisper target.
				if (mode == PBXConnection.BargeInMode.Whisper)
				{
					parameters.Add(P_CA_WHISPERTO, ac.DN.Number);
				}
				return CallToPBXAsync(CallManagerSlots.SLOT_CA_BARGEIN_CALL, parameters, "BargeinCallbackAsync");
			}
			finally
			{
				parameters.Dispose();
			}
		}

		/// <summary>
		/// CallBarge from the specified DN
		/// </summary>
		/// <returns>Ref to Listen to ActiveConnection slot</returns>
		public static Task<CallControlResult> BargeInCallbackAsync(this DN dn, ActiveConnection ac, PBXConnection.BargeInMode mode)
		{
			// The DN overloads pass no device; the two overloads for each source differ only in
			// which argument the method extends.
			return BargeInCallback(dn.Number, null, ac, mode);
		}
		/// <summary>
		/// CallBarge from the specified DN
		/// </summary>
		/// <param name="ac"></param>
		/// <param name="dn"></param>
		/// <returns></returns>
		public static Task<CallControlResult> BargeInCallbackAsync(this ActiveConnection ac, DN dn, PBXConnection.BargeInMode mode)
		{
			return BargeInCallback(dn.Number, null, ac, mode);
		}
		/// <summary>
		/// CallBarge from the specified Device
		/// </summary>
		/// <param name="ac"></param>
		/// <param name="device"></param>
		/// <returns></returns>
		public static Task<CallControlResult> BargeInCallbackAsync(this RegistrarRecord device, ActiveConnection ac, PBXConnection.BargeInMode mode)
		{
			// The device overloads use the device's DNRef number as the barging DN and also send
			// its contact.
			return BargeInCallback(device.DNRef.Number, device, ac, mode);
		}
		/// <summary>
		/// CallBarge from the specified Device
		/// </summary>
		/// <param name="ac"></param>
		/// <param name="device"></param>
		/// <returns></returns>
		public static Task<CallControlResult> BargeInCallbackAsync(this ActiveConnection ac, RegistrarRecord device, PBXConnection.BargeInMode mode)
		{
			return BargeInCallback(device.DNRef.Number, device, ac, mode);
		}

		/// <summary>
		/// Sends data under this SBC's ID to the native side, with update passed through unchanged;
		/// the native return value is discarded.
		/// </summary>
		public static void Push(this SbcRuntimeData sbc, string data, bool update) =>
			pbx_push_sbc(sbc.ID, data, update);


	}

}
