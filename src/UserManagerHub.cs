/*
 * SignalR hub that tracks which user owns each connection: on connect it reads the user from the
 * connection's HTTP request and records it with the connection id, and on disconnect it removes
 * that connection id from the shared manager.
 */
using Microsoft.AspNetCore.SignalR;
using GALREVAN.Framework.ApiUtils;
using GALREVAN.Framework.SignalRUtils;
using System;
using System.Threading.Tasks;

namespace GALREVAN.NotificationService.Apis.SignalRHubs
{
    public class UserManagerHub : Hub
    {
        private readonly IUserConnectionManager _userConnectionManager;
        public UserManagerHub(IUserConnectionManager userConnectionManager)
        {
            this._userConnectionManager = userConnectionManager;
        }

        public override async Task OnDisconnectedAsync(Exception exception)
        {
            _userConnectionManager.RemoveUserConnection(this.Context.ConnectionId);
        }

        public override async Task OnConnectedAsync()
        {
            RequestUser user = await HttpRequestUtils.GetRequestUser(Context.GetHttpContext().Request);
            // The user id is passed as a string, paired with this connection's id.
            _userConnectionManager.KeepUserConnection(user.UserId.ToString(), Context.ConnectionId);
        }
    }
}
