/*
 * Starts the app in memory, joins the hub over a raw WebSocket as user 7, and checks the shared
 * map gains that user then empties after the socket drops.
 */
using GALREVAN.Framework.SignalRUtils;
using Microsoft.AspNetCore.Mvc.Testing;
using System.Net.WebSockets;

namespace Tests
{
    [TestClass]
    public class UserManagerHubTests
    {
        [TestMethod]
        public async Task KeepsUserUntilDisconnect()
        {
            using var app = new WebApplicationFactory<Program>();
            // The concrete type is needed to read Values and IsEmpty, which the interface lacks.
            var manager = (UserConnectionManager)app.Services.GetService(typeof(IUserConnectionManager));
            var socket = await app.Server.CreateWebSocketClient().ConnectAsync(new Uri("ws://localhost/hubs/usermanager?userId=7"), default);
            // SignalR's JSON handshake message, ended by the 0x1E record separator the protocol
            // requires.
            await socket.SendAsync("{\"protocol\":\"json\",\"version\":1}\u001e"u8.ToArray(), WebSocketMessageType.Text, true, default);
            // SpinUntil polls for up to 5000 ms and returns false on timeout.
            Assert.IsTrue(SpinWait.SpinUntil(() => manager.Values.Contains("7"), 5000));
            // Abort drops the socket without a close handshake.
            socket.Abort();
            Assert.IsTrue(SpinWait.SpinUntil(() => manager.IsEmpty, 5000));
        }
    }
}
