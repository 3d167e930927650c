/*
 * Wraps native fields in typed properties: times convert between string and DateTime, the stored
 * integer casts to a weekday, and CreateNew links a new record to a calendar.
 */
using System;

namespace SOLLAVEX.Configuration.Interop {
    internal partial class Wcalendarhours {
        internal static Wcalendarhours CreateNew(Wcalendar owner) {
            // The cast picks the ParamListHolder constructor; a bare null would be ambiguous with
            // the handle overload.
            var res = new Wcalendarhours((ParamListHolder)null);
            res.fkidcalendar = owner;
            return res;
        }

        public override string ToString() => $"{base.ToString()}: {this.DayOfWeek} - {this.StartTime.TimeOfDay}, {this.EndTime.TimeOfDay}";

        public DateTime EndTime
        {
            get => this.endtime.StringToDateTime();
            set => this.endtime = value.DateTimeToString();
        }

        public DateTime StartTime
        {
            get => this.starttime.StringToDateTime();
            set => this.starttime = value.DateTimeToString();
        }

        public DayOfWeek DayOfWeek
        {
            // Unchecked cast: a stored 1 reads as Monday.
            get => (DayOfWeek)joindow;
            set => joindow = (int)value;
        }
    }
}
