/*
 * One day-of-week window, given by DateTime start and end values, that can be snapshotted and
 * disposed.
 */
using System;

namespace SOLLAVEX.Configuration;

public interface HoursRange : IOMSnapshot, IDisposable
{
    DayOfWeek DayOfWeek { get; set; }

    DateTime EndTime { get; set; }

    DateTime StartTime { get; set; }
}
