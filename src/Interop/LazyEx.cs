/*
 * Lazily read values of a wrapper: the first read asks the initializer (native code) and caches
 * the result; an assigned value stays cached and marked changed until a saver writes it back.
 * LazyEx is a value type: a wrapper's slots are usable without being created, and a slot handed
 * to a helper method is a copy. LazyExStandalone holds its own getter and setter.
 */
using System;
using System.Collections;

namespace SOLLAVEX.Configuration.Interop
{
    internal struct LazyEx<T>
    {
        internal delegate T Initializer();
        internal delegate void Saver(T value);

        private T value_;

        internal bool IsValueCreated { get; private set; }
        internal bool IsValueChanged { get; private set; }

        internal T getValue(Initializer initor)
        {
            if (!IsValueCreated)
            {
                value_ = initor();
                IsValueCreated = true;
            }
            return value_;
        }

        /// <summary>
        /// The value read from native code, whatever is cached.
        /// </summary>
        internal T getOriginal(Initializer initor)
        {
            return initor();
        }

        internal T Value
        {
            get { return value_; }
            set
            {
                value_ = value;
                IsValueCreated = true;
                IsValueChanged = true;
            }
        }

        internal void InitWith<U>(U value) where U : T
        {
            value_ = value;
            IsValueCreated = true;
            IsValueChanged = false;
        }

        internal void SaveNoReset(Saver saver)
        {
            if (IsValueChanged)
            {
                saver(value_);
                IsValueChanged = false;
            }
        }

        internal void Save(Saver saver)
        {
            SaveNoReset(saver);
            Reset();
        }

        internal void Reset(bool disposeAll = false)
        {
            if (disposeAll && IsValueCreated)
            {
                if (value_ is IEnumerable list && !(value_ is string))
                {
                    foreach (var item in list)
                        (item as IDisposable)?.Dispose();
                }
                else
                {
                    (value_ as IDisposable)?.Dispose();
                }
            }
            value_ = default(T);
            IsValueCreated = false;
            IsValueChanged = false;
        }
    }

    internal class LazyExStandalone<T>
    {
        private LazyEx<T> lazy_;
        private readonly Func<T> getter_;
        private readonly Action<T> setter_;

        internal LazyExStandalone(Func<T> getter, Action<T> setter = null)
        {
            getter_ = getter;
            setter_ = setter;
        }

        internal T Value
        {
            get { return lazy_.getValue(() => getter_()); }
            set { lazy_.Value = value; }
        }

        internal bool IsValueChanged => lazy_.IsValueChanged;

        internal void Save()
        {
            lazy_.SaveNoReset(x => setter_(x));
        }

        internal void Reset()
        {
            lazy_.Reset();
        }
    }
}
