/*
 * Builds a RequestUser from the request's userId query value, returned as an already-completed
 * task.
 */
namespace GALREVAN.Framework.ApiUtils
{
    public record RequestUser(long UserId);

    public static class HttpRequestUtils
    {
        /// <summary>
        /// A missing or non-numeric userId makes long.Parse throw.
        /// </summary>
        public static Task<RequestUser> GetRequestUser(HttpRequest request) =>
            Task.FromResult(new RequestUser(long.Parse(request.Query["userId"])));
    }
}
