/*
 * Wraps an array of disposable items so they can be released together. The filtering constructor
 * and Extract dispose every item the predicate rejects and keep the rest, Dispose releases each
 * item still held, and ExcludeFromDispose removes items by reference so the caller keeps ownership
 * of them. The indexer, Length and enumeration read the current array, which ExcludeFromDispose
 * and Extract replace.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SOLLAVEX.Configuration.Interop
{
    internal class WArrayDisposer<T> : IArrayDisposer<T> 
        where T : IDisposable
    {
        private T[] _arr;
        /// <summary>
        /// Items failing the filter are disposed at once; only passing items are kept, in their
        /// original order.
        /// </summary>
        public WArrayDisposer(T[] arr, Func<T, bool> filter)
        {
            List<T> data = new List<T>();
            foreach (var f in arr)
            {
                if (filter(f))
                {
                    data.Add(f);
                }
                else
                {
                    f.Dispose();
                }
            }
            _arr = data.ToArray();
        }
        /// <summary>
        /// Holds the caller's array itself, so changes made to it show through until the array is
        /// replaced.
        /// </summary>
        public WArrayDisposer(T[] arr)
        {
            _arr = arr;
        }
        public void Dispose()
        {
            foreach (var v in _arr)
            {
                v.Dispose();
            }
        }
        public T[] Value => _arr;
        public static WArrayDisposer<T> create(T[] arr)
        {
            return new WArrayDisposer<T>(arr);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)_arr).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _arr.GetEnumerator();
        }

        public T this[int idx] => _arr[idx];

        public int Length => _arr.Length;

        public void ExcludeFromDispose(T? t)
        {
            if(t != null)
                ExcludeFromDispose(new[] { t });
        }
        /// <summary>
        /// Matches by reference, so an excluded item is removed only if it is the same instance,
        /// whatever its Equals override says.
        /// </summary>
        private class RefComparer<U> : IEqualityComparer<U>
        {
            public bool Equals(U? x, U? y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(U obj)
            {
                return ReferenceEquals(obj, null)? 0 : obj.GetHashCode();
            }
        }

        public void ExcludeFromDispose(IEnumerable<T> objs)
        {
            // Except also drops repeated references, so each remaining item is listed once.
            _arr = _arr.Except(objs,new RefComparer<T>()).ToArray();
        }

        /// <summary>
        /// Filters in place and returns this same holder, not a new one; rejected items are
        /// disposed.
        /// </summary>
        public IArrayDisposer<T> Extract(Func<T, bool> filter)
        {
            List<T> data = new List<T>();
            foreach (var f in _arr)
            {
                if (filter(f))
                {
                    data.Add(f);
                }
                else
                {
                    f.Dispose();
                }
            }
            _arr = data.ToArray();
            return this;
        }
    }
    internal static class ParamListHolderHelpers
    {
        internal static WArrayDisposer<T> getDisposer<T>(this T[] arr)
            where T : WbaseT<T>
            ,new()
            => new WArrayDisposer<T>(arr);
    }
}
