/*
 * Tracks live connections as a thread-safe map from connection id to user id, added and dropped
 * one connection at a time.
 */
using System.Collections.Concurrent;

namespace GALREVAN.Framework.SignalRUtils
{
    public interface IUserConnectionManager
    {
        void KeepUserConnection(string userId, string connectionId);
        void RemoveUserConnection(string connectionId);
    }

    public class UserConnectionManager : ConcurrentDictionary<string, string>, IUserConnectionManager
    {
        /// <summary>
        /// Writing an existing connection id overwrites its user, and one user holding several
        /// connections gets one entry per connection.
        /// </summary>
        public void KeepUserConnection(string userId, string connectionId) => this[connectionId] = userId;

        /// <summary>
        /// An unknown connection id is a no-op.
        /// </summary>
        public void RemoveUserConnection(string connectionId) => TryRemove(connectionId, out _);
    }
}
