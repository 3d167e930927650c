/*
 * Turns a call-control reply, read from a ParamListHolder, into a CallControlResult holding the
 * status, failure reason, reason text and affected ActiveConnection. OperationFailed carries such
 * a result as an exception. The result holds the connection it looked up and disposes it on
 * Dispose.
 */
using System;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Interop;
using static SOLLAVEX.PBXAPI.CallControlResult;

namespace SOLLAVEX.PBXAPI
{
    public class OperationFailed : Exception
    {
        internal OperationFailed(string str) : base(str)
        {
        }

        /// <summary>
        /// A null result gives a null message, so Exception supplies its default message, and
        /// TheResult stays null.
        /// </summary>
        internal OperationFailed(CallControlResult result) : base(result?.ReasonText)
        {
            TheResult = result;
        }

        public CallControlResult TheResult { get; init; }

        public override string ToString()
        {
            // After the string constructor, TheResult is null and prints as empty text.
            return $"Call control operation failed with result: {TheResult}";
        }
    }

    public class CallControlResult : IDisposable
    {
        internal CallControlResult()
        {
        }

        internal CallControlResult(ParamListHolder result)
        {
            FinalStatus = (CallRequestStatus)result.GetInt32("CA_result");
            Reason = (ReasonOfFailure)result.GetInt32("CA_reason");
            ReasonText = result.GetString("CA_result_text");
            // The connection is fetched through PhoneSystem.CoreRoot by the numeric ID in the
            // reply.
            Result = SOLLAVEX.Configuration.PhoneSystem.CoreRoot.GetByID<ActiveConnection>(result.GetInt32("CA_active_connection_id"));
            // Any nonzero slot number means a later notification is expected.
            NotificationExpected = result.GetInt32("CA_transaction_result_slot") != 0;
        }

        public ActiveConnection Result { get; init; }
        public CallRequestStatus FinalStatus { get; init; }
        public ReasonOfFailure Reason { get; init; }
        public string ReasonText { get; init; }
        public bool NotificationExpected { get; init; }
        public void Dispose()
        {
            Result?.Dispose();
        }

        public override string ToString()
        {
            return $"{FinalStatus}({Reason}:{ReasonText}):\n{Result}";
        }

        public enum CallRequestStatus
        {
            Failed = -1,
            Rejected = 0,
            Success = 1,
        }

        public enum ReasonOfFailure
        {
            NotSpecified = 0,
            OperationTimeout = 1,
            /// <summary>
            /// Unnumbered members count up from 1, so UnknownDestination is 2 and
            /// RoutingLoopDetected is 12.
            /// </summary>
            UnknownDestination,
            DestinationBusy,
            DestinationNoAnswer,
            DestinationIsNotRegistered,
            DestinationIsNotReachable,
            PartyConnectionLost,
            ParentConnectionTerminated,
            CompletedElsewhere,
            Cancelled,
            SubjectNotFound,
            RoutingLoopDetected,
        }
    }

}
