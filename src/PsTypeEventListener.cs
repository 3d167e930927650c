/*
 * Hands PhoneSystem's Inserted, Updated and Deleted notifications of one kind of object to typed
 * handlers: those of objects of type T, or, when a data class is named, those of that entity.
 */
using System;

namespace SOLLAVEX.Configuration
{
    /// <summary>
    /// Subscribes to PhoneSystem.Root's Inserted, Updated and Deleted events as soon as it is
    /// constructed, before any handler is set, and stays subscribed until Dispose removes the same
    /// three handlers.
    /// </summary>
    internal sealed class PsTypeEventListener<T> : IDisposable
        where T : class
    {
        private readonly string dataClass;
        private Action<T> inserted;
        private Action<T> updated;
        private Action<T, int> deleted;

        internal PsTypeEventListener()
            : this(null)
        {
        }

        internal PsTypeEventListener(string DataClass)
        {
            this.dataClass = DataClass;
            PhoneSystem.Root.Inserted += this.OnInserted;
            PhoneSystem.Root.Updated += this.OnUpdated;
            PhoneSystem.Root.Deleted += this.OnDeleted;
        }

        /// <summary>
        /// Replaces all three handlers together; passing null for one means that kind of
        /// notification is dropped.
        /// </summary>
        internal void SetTypeHandler(Action<T> inserted, Action<T> updated, Action<T, int> deleted)
        {
            this.inserted = inserted;
            this.updated = updated;
            this.deleted = deleted;
        }

        /// <summary>
        /// With a data class, only an exact entity-name match counts; otherwise a notification
        /// matches when its object is a T or when the wrapper type for its entity name is
        /// assignable to T.
        /// </summary>
        private bool Matches(NotificationEventArgs e) =>
            this.dataClass != null
                ? this.dataClass == e.EntityName
                : e.ConfObject is T || typeof(T).IsAssignableFrom(PhoneSystem.WrapperType(e.EntityName));

        private void OnInserted(object sender, NotificationEventArgs e)
        {
            if (this.Matches(e))
                this.inserted?.Invoke(e.ConfObject as T);
        }

        private void OnUpdated(object sender, NotificationEventArgs e)
        {
            if (this.Matches(e))
                this.updated?.Invoke(e.ConfObject as T);
        }

        /// <summary>
        /// The record ID goes with the object, since the object cast with as is null whenever it is
        /// not a T.
        /// </summary>
        private void OnDeleted(object sender, NotificationEventArgs e)
        {
            if (this.Matches(e))
                this.deleted?.Invoke(e.ConfObject as T, e.RecID);
        }

        public void Dispose()
        {
            PhoneSystem.Root.Inserted -= this.OnInserted;
            PhoneSystem.Root.Updated -= this.OnUpdated;
            PhoneSystem.Root.Deleted -= this.OnDeleted;
        }
    }
}
