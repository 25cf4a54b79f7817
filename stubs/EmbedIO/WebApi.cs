// Stand-in for the NuGet package EmbedIO 3.x (not served here): Web API controllers routed by
// [Route] attributes, [QueryData] binding, and the action module. Own code written from the
// callers in src/BBWebServer.cs and src/BBController.cs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using EmbedIO.Routing;

namespace EmbedIO.Routing
{
    /// <summary>Binds a controller method to a verb and a path relative to the module's base route.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class RouteAttribute : Attribute
    {
        /// <summary>
        /// Routes are compared as whole literal strings in this stub, so a route with a parameter
        /// segment such as "/item/{id}" never matches a request, unlike EmbedIO, which reads such
        /// segments as route parameters and binds them to method arguments.
        /// </summary>
        public RouteAttribute(HttpVerbs verb, string route)
        {
            Verb = verb;
            Route = route;
        }

        public HttpVerbs Verb { get; }

        public string Route { get; }
    }
}

namespace EmbedIO.WebApi
{
    /// <summary>A NameValueCollection parameter with this attribute gets the query-string values.</summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class QueryDataAttribute : Attribute
    {
    }

    /// <summary>Base of the controllers; a new instance serves each request.</summary>
    public abstract class WebApiController
    {
        public IHttpContext HttpContext { get; internal set; }
    }

    public class WebApiModule : IWebModule
    {
        private readonly List<(Type Controller, MethodInfo Method, RouteAttribute Route)> _routes = new List<(Type, MethodInfo, RouteAttribute)>();

        public WebApiModule(string baseRoute, ResponseSerializerCallback serializer = null)
        {
            BaseRoute = baseRoute;
            Serializer = serializer ?? ResponseSerializer.Default;
        }

        public string BaseRoute { get; }

        public ResponseSerializerCallback Serializer { get; }

        /// <summary>Answers the HTTP exceptions thrown by the controllers; plain text when not set.</summary>
        public HttpExceptionHandlerCallback OnHttpException { get; set; }

        public WebApiModule WithController<TController>()
            where TController : WebApiController, new()
        {
            var type = typeof(TController);
            foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                foreach (var route in method.GetCustomAttributes<RouteAttribute>())
                    _routes.Add((type, method, route));
            }

            return this;
        }

        public async Task<bool> HandleRequestAsync(IHttpContext context)
        {
            var baseRoute = (BaseRoute ?? "").TrimEnd('/');
            var path = context.RequestedPath.Substring(baseRoute.Length);
            if (path.Length == 0)
                path = "/";

            var verb = ParseVerb(context.Request.HttpMethod);
            var pathMatches = _routes.Where(r => string.Equals(NormalizeRoute(r.Route.Route), path, StringComparison.Ordinal)).ToList();
            if (pathMatches.Count == 0)
                return false;

            var match = pathMatches.FirstOrDefault(r => r.Route.Verb == verb || r.Route.Verb == HttpVerbs.Any);
            try
            {
                if (match.Method == null)
                    throw new HttpException((int)HttpStatusCode.MethodNotAllowed);

                var controller = (WebApiController)Activator.CreateInstance(match.Controller);
                controller.HttpContext = context;
                var args = match.Method.GetParameters().Select(p => BindParameter(context, p)).ToArray();

                object result;
                try
                {
                    result = match.Method.Invoke(controller, args);
                }
                catch (TargetInvocationException ex) when (ex.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    throw;
                }

                var returnType = match.Method.ReturnType;
                if (result is Task task)
                {
                    await task.ConfigureAwait(false);
                    if (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>))
                        await Serializer(context, returnType.GetProperty("Result").GetValue(task)).ConfigureAwait(false);
                }
                else if (returnType != typeof(void))
                {
                    await Serializer(context, result).ConfigureAwait(false);
                }
            }
            catch (HttpException httpException)
            {
                ((HttpContextImpl)context).ResetResponseBody();
                context.Response.StatusCode = httpException.StatusCode;
                if (OnHttpException != null)
                    await OnHttpException(context, httpException).ConfigureAwait(false);
                else
                    await HttpExceptionHandler.Default(context, httpException).ConfigureAwait(false);
            }

            return true;
        }

        /// <summary>
        /// Only a NameValueCollection marked [QueryData] is filled in this stub; any other
        /// parameter gets its declared default, or null or a zero value by type, whereas EmbedIO
        /// also binds route parameters and attributes such as [QueryField] and [FormField].
        /// </summary>
        private static object BindParameter(IHttpContext context, ParameterInfo parameter)
        {
            if (parameter.GetCustomAttribute<QueryDataAttribute>() != null && parameter.ParameterType == typeof(NameValueCollection))
                return context.Request.QueryString ?? new NameValueCollection();
            return parameter.HasDefaultValue ? parameter.DefaultValue : (parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null);
        }

        private static string NormalizeRoute(string route)
        {
            if (string.IsNullOrEmpty(route))
                return "/";
            if (!route.StartsWith("/"))
                route = "/" + route;
            return route.Length > 1 ? route.TrimEnd('/') : route;
        }

        internal static HttpVerbs ParseVerb(string method)
            => Enum.TryParse(method, true, out HttpVerbs verb) ? verb : HttpVerbs.Any;
    }
}

namespace EmbedIO.Actions
{
    /// <summary>Runs one handler for every request under the base route with a matching verb.</summary>
    public class ActionModule : IWebModule
    {
        private readonly HttpVerbs _verb;
        private readonly RequestHandlerCallback _handler;

        public ActionModule(string baseRoute, HttpVerbs verb, RequestHandlerCallback handler)
        {
            BaseRoute = baseRoute;
            _verb = verb;
            _handler = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        public string BaseRoute { get; }

        public async Task<bool> HandleRequestAsync(IHttpContext context)
        {
            if (_verb != HttpVerbs.Any && WebApi.WebApiModule.ParseVerb(context.Request.HttpMethod) != _verb)
                return false;
            await _handler(context).ConfigureAwait(false);
            return true;
        }
    }
}
