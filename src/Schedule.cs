/*
 * Holds a weekly timetable of time ranges keyed by day of week, plus a rule-hours type that
 * decides how those ranges are read. PeriodOfDay is one validated range within a day, PeriodsOfDay
 * is the list for one day, and Schedule maps days to those lists. A schedule is built empty from a
 * rule type or loaded from a calendar record whose hour rows are parsed from strings. IsActiveTime
 * decides whether a moment is active, either from the schedule's own ranges or by walking a chain
 * of parent schedules for types that defer to them. Equality and hashing ignore the order of
 * periods within a day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration
{
    public sealed class Schedule : Dictionary<DayOfWeek, Schedule.PeriodsOfDay>
    {
        public class PeriodOfDay
        {
            private TimeSpan _begin;
            public TimeSpan begin
            {
                get
                {
                    return _begin;
                }
                set
                {
                    // The accepted range is 00:00:00 through exactly one day inclusive, so an end
                    // of 24:00 can close a period at midnight.
                    if (value.TotalDays > 1 || value < TimeSpan.Zero)
                        throw new ArgumentOutOfRangeException("value", value, "Should not exceed 1 day");
                    _begin = value;
                }
            }
            private TimeSpan _end;
            public TimeSpan end
            {
                get
                {
                    return _end;
                }
                set
                {
                    // begin and end are checked separately, so an end earlier than begin is
                    // accepted here.
                    if (value.TotalDays > 1 || value < TimeSpan.Zero)
                        throw new ArgumentOutOfRangeException("value", value, "Should not exceed 1 day");
                    _end = value;
                }
            }
            public TimeSpan duration
            {
                get
                {
                    return end - begin;
                }
                set
                {
                    // This keeps begin and moves end, so the end setter's range check still
                    // applies: begin 20:00 with a duration of 5h gives 25:00, which throws.
                    end = begin + value;
                }
            }

            public PeriodOfDay(TimeSpan begin_, TimeSpan end_)
            {
                begin = begin_;
                end = end_;
            }

            public override bool Equals(object obj)
            {
                PeriodOfDay poj = obj as PeriodOfDay;
                if (poj == null)
                    return false;
                return begin == poj.begin && end == poj.end;
            }

            public override int GetHashCode()
            {
                // Weighting begin by 2 usually makes swapped ranges, such as 09:00-17:00 and
                // 17:00-09:00, hash differently.
                return 2 * begin.GetHashCode() + end.GetHashCode();
            }

            public override string ToString()
            {
                // hh prints only the hours part, so an end of exactly one day shows as 00:00.
                return begin.ToString("hh\\:mm") + "-" + end.ToString("hh\\:mm");
            }
        }

        public class PeriodsOfDay : List<PeriodOfDay>
        {
            public void Add(TimeSpan begin_, TimeSpan end_)
            {
                Add(new PeriodOfDay(begin_, end_));
            }

            public override string ToString()
            {
                // Gives text such as 09:00-12:00,13:00-17:00, or an empty string for a day with no
                // periods.
                return (String.Join(",", this) ?? "");
            }

    }
        public Schedule(RuleHours rh)
        {
            HoursType = rh;
        }

        public Schedule(RuleHoursType rht) : this(PhoneSystem.CoreRoot.GetRuleHourTypeByType(rht))
        {
        }

        public RuleHours HoursType { get; set; }



        public bool IgnoreHolidays
        {
            get
            {
                // The stored flag is kept for every type but reads true only for office hours, so
                // it shows again if HoursType is later changed to OfficeHours.
                return HoursType.Type == RuleHoursType.OfficeHours && _ignoreholidays;
            }
            set
            {
                _ignoreholidays = value;
            }
        }

        private bool _ignoreholidays = false;

        public HolidaysHandling HolidaysActivity
        {
            get
            {
                return _holidaysActivity;
            }
            set
            {
                _holidaysActivity = value;
            }
        }

        private HolidaysHandling _holidaysActivity;

        private static string[] formats =
                    {
                "yyyy-MM-dd HH\\:mm\\:ss", "HH\\:mm\\:ss"
            };


        public void Add(DayOfWeek dow, PeriodOfDay periodOfDay)
        {
            PeriodsOfDay prds;
            // The day's list is created on first use; base[dow] writes to the dictionary directly,
            // past the hiding indexer declared below.
            if (!TryGetValue(dow, out prds))
                base[dow] = prds = new PeriodsOfDay();
            prds.Add(periodOfDay);
        }

        public void Add(DayOfWeek dow, TimeSpan begin, TimeSpan end)
        {
            Add(dow, new PeriodOfDay(begin, end));
        }

        internal Schedule(Wcalendar calendar)
        {
            // The record's rule-hours ID is cast straight to RuleHoursType, and joindow to
            // DayOfWeek, where 0 is Sunday.
            HoursType = PhoneSystem.CoreRoot.GetRuleHourTypeByType((RuleHoursType)calendar.fkidrulehours.ID);
            foreach (Wcalendarhours _dow in calendar.list_calendarhours_fkidcalendar)
            {
                try
                {
                    // Times are read as three colon-separated integers; a row that does not split
                    // and parse that way throws inside the try and is skipped, so the other rows
                    // still load.
                    var startSplit = _dow.starttime.Split(':');
                    var endSplit = _dow.endtime.Split(':');
                    Add((DayOfWeek)_dow.joindow, new PeriodOfDay(TimeSpan.FromHours(Int32.Parse(startSplit[0]))
                                                                 + TimeSpan.FromMinutes(Int32.Parse(startSplit[1]))
                                                                 + TimeSpan.FromSeconds(Int32.Parse(startSplit[2])),
                                                                 TimeSpan.FromHours(Int32.Parse(endSplit[0]))
                                                                 + TimeSpan.FromMinutes(Int32.Parse(endSplit[1]))
                                                                 + TimeSpan.FromSeconds(Int32.Parse(endSplit[2]))));
                }
                catch { }

            }

            if (HoursType.Type == RuleHoursType.OfficeHours)
                _ignoreholidays = calendar.IgnoreHolidays;

            _holidaysActivity = calendar.HolidaysActivity;
        }

        public new PeriodsOfDay this[DayOfWeek dow]
        {
            get
            {
                PeriodsOfDay res;
                // A missing day yields a new empty list that is not stored, so adding to the
                // returned list does not change the schedule; use Add(dow, ...) instead.
                if (!TryGetValue(dow, out res))
                    res = new PeriodsOfDay();
                return res;
            }
            set
            {
            }
        }

        public bool IsActiveTime(DateTime dt, params Schedule[] parentSchedules)
        {
            Schedule defBy;
            return IsActiveTime(dt, out defBy, parentSchedules);
        }

        public bool IsActiveTime(DateTime dt, out Schedule definedBy, params Schedule[] parentSchedules)
        {
            definedBy = this;
            // Only whole seconds of the time of day are kept; the date and milliseconds play no
            // part in the range checks.
            var timeSpanOfTheDay = new TimeSpan(dt.Hour, dt.Minute, dt.Second);
            PeriodsOfDay pod;
            switch (HoursType.Type)
            {
                // For these two fixed types definedBy stays as this schedule.
                case RuleHoursType.AllHours:
                    return true;
                case RuleHoursType.Never:
                    return false;
                case RuleHoursType.OfficeHours:
                case RuleHoursType.BreakTime:
                    // These types have no hours of their own: the first parent is asked with the
                    // rest of the chain, and definedBy is whatever schedule that call settles on;
                    // with no parent the answer is false and definedBy null.
                    definedBy = null;
                    return parentSchedules.FirstOrDefault()?.IsActiveTime(dt, out definedBy, parentSchedules.Skip(1).ToArray()) ?? false;
                case RuleHoursType.OutOfOfficeHours: //All Hours - parent
                    definedBy = null;
                    // Out-of-office is the negation of the parent chain, so with no parent it
                    // defaults to active. The ?? false sits inside the negation for that reason.
                    return !(parentSchedules.FirstOrDefault()?.IsActiveTime(dt, out definedBy, parentSchedules.Skip(1).ToArray()) ?? false);
                case RuleHoursType.SpecificHours:
                case RuleHoursType.SpecificHoursExcludingHolidays:
                    // Ranges are half-open: for 09:00-17:00, 09:00:00 is active and 17:00:00 is
                    // not, and a period whose end is not after its begin matches nothing.
                    return TryGetValue(dt.DayOfWeek, out pod) && pod.Any(x => timeSpanOfTheDay >= x.begin && timeSpanOfTheDay < x.end);
                case RuleHoursType.OutOfSpecificHours:
                case RuleHoursType.OutOfSpecificHoursIncludingHolidays:
                    // The inverse of the check above, so a day with no entry at all counts as
                    // fully active.
                    return !TryGetValue(dt.DayOfWeek, out pod) || !pod.Any(x => timeSpanOfTheDay >= x.begin && timeSpanOfTheDay < x.end);
            }
            definedBy = null;
            return false;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Schedule;
            if (other == null)
                return false;
            // IgnoreHolidays is compared through its getter, so the two stored flags only matter
            // when the type is office hours.
            if (!((IEquatable<object>)HoursType).Equals(other.HoursType))
                return false;
            if (IgnoreHolidays != other.IgnoreHolidays)
                return false;
            if (HolidaysActivity != other.HolidaysActivity)
                return false;
            try
            {
                // Equal counts together with a union no larger than this key set mean both
                // schedules cover exactly the same days.
                if ((other.Count == Count) && (Keys.Union(other.Keys).Count() == Count))
                {
                    foreach (KeyValuePair<DayOfWeek, PeriodsOfDay> kvp in this)
                    {
                        var dow = kvp.Value;
                        if (other.TryGetValue(kvp.Key, out var other_dow)
                                && dow.Count == other_dow.Count)
                        {
                            if (!dow.SequenceEqual(other_dow))
                            {
                                // The in-order comparison is tried first; only when it fails are
                                // both lists sorted by begin then end, so the same periods in
                                // another order still match.
                                if (!dow.OrderBy(x => x.begin).ThenBy(x => x.end).SequenceEqual(other_dow.OrderBy(x => x.begin).ThenBy(x => x.end)))
                                    return false;
                            }
                        }
                        else
                            return false;
                    }

                    return true;
                }
            }
            catch
            {
            }
            // Reached when the day sets differ, or when any exception was thrown and caught above.
            return false;
        }

        public override int GetHashCode()
        {
            int hash = GetType().GetHashCode();
            hash ^= ((IOMSnapshot)HoursType).GetHashCode();
            // Days and periods are visited in sorted order, and every term is folded in with XOR,
            // so period order within a day does not change the hash, in line with Equals.
            foreach (KeyValuePair<DayOfWeek, PeriodsOfDay> kvp in this.OrderBy(x => x.Key))
            {
                hash ^= 3 * kvp.Key.GetHashCode();
                foreach (PeriodOfDay pod in kvp.Value.OrderBy(x => x.begin).ThenBy(x => x.end))
                {
                    hash ^= 7 * pod.GetHashCode();
                }
            }
            return hash;
        }

        public override string ToString()
        {
            // The first line gives the rule type and holiday handling, followed by one line per
            // stored day such as Monday:09:00-17:00.
            return $"{HoursType.Type} - {HolidaysActivity}\n" +
                   $"{String.Join("\n", this.Select(x => ($"{x.Key}:{x.Value}")))}";
        }
    }
}
