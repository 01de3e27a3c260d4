/*
 * Hosts the SignalR hub at /hubs/usermanager and registers one shared connection map for it.
 */
using GALREVAN.Framework.SignalRUtils;
using GALREVAN.NotificationService.Apis.SignalRHubs;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSignalR();
// As a singleton, every hub and the test host resolve this same map instance.
builder.Services.AddSingleton<IUserConnectionManager, UserConnectionManager>();
var app = builder.Build();
app.MapHub<UserManagerHub>("/hubs/usermanager");
app.Run();
