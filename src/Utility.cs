/*
 * Small helpers that compare values by hash code, convert date strings to and from UTC DateTime,
 * and cast tenant and group objects to their interop wrapper types.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace SOLLAVEX.Configuration
{
    internal static class Utility
    {
        /// <summary>
        /// Two values count as equal if they are the same reference, or if both are non-null with
        /// matching non-zero hash codes. Two distinct objects whose hash is 0 compare unequal.
        /// </summary>
        public static bool HashEquals<T>(T a, T b)
        {
            if (object.ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;
            var h = a.GetHashCode();
            return h != 0 && b.GetHashCode() == h;
        }

        /// <summary>
        /// Tries a full timestamp, then date only, then time only, then a timestamp with offset,
        /// all read as UTC, and time-only text takes the current date. Empty text, or text that
        /// matches none of these, returns the DateTime at zero ticks.
        /// </summary>
        public static DateTime StringToDateTime(this string str)
        {
            DateTime dt = new DateTime(0, DateTimeKind.Utc);
            if (string.IsNullOrEmpty(str))
                return dt;

            try
            {
                if (!(
                DateTime.TryParseExact(str, "yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dt) ||
                DateTime.TryParseExact(str, "yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dt) ||
                DateTime.TryParseExact(str, "HH:mm:ss", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dt)))
                {
                    DateTimeOffset dto;
                    DateTimeOffset.TryParseExact(str, "yyyy-MM-dd HH:mm:sszz", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dto);
                    dt = dto.UtcDateTime;
                }

            }
            catch { }
            return dt;
        }

        public static string DateTimeToString(this DateTime dt)
        {
            // The escaped colons are written literally, so the output matches the first format
            // that StringToDateTime accepts.
            return dt.ToString("yyyy-MM-dd HH\\:mm\\:ss");
        }

        /// <summary>
        /// The wrapper behind a tenant or group of this library.
        /// </summary>
        internal static Interop.Wtenant AsInterop(this Tenant tenant) => (Interop.Wtenant)tenant;

        internal static Interop.Wgrp AsInterop(this Group group) => (Interop.Wgrp)group;

        /// <summary>
        /// Casts any snapshot to the group wrapper and throws InvalidCastException if it is not
        /// one.
        /// </summary>
        internal static Interop.Wgrp AsWrapper(this IOMSnapshot group) => (Interop.Wgrp)group;
    }
}
