/*
 * Looks inside a requestor-based HTTP service to list its chain of requestors and to find one by
 * type. The chain starts at the service's Requestor and follows NextRequestor for as long as each
 * link is chainable. GetRequestor scans that list in order.
 */
using System.Collections.Generic;
using System.Reflection;
using NormeZo.LoggerFacade;
using NormeZo.Net.Impl;

namespace NormeZo.Net.Internals
{
    public static class HttpServiceInspector
    {

        public static T GetRequestor<T>(IHttpService httpService)
            where T : class, IRequestor
        {
            foreach (var requestor in GetRequestorChain(httpService))
            {
                // Returns the first match counted from the head, so when two requestors qualify,
                // the one closest to the head wins; returns null when none matches.
                if (requestor is T || typeof(T).IsAssignableFrom(requestor.GetType()))
                {
                    return requestor as T;
                }
            }

            return null;
        }

        public static IList<IRequestor> GetRequestorChain(IHttpService httpService)
        {
            var result = new List<IRequestor>();
            // A service that is not requestor-based yields null here, so the result is an empty
            // list.
            var start = (httpService as IRequestorBasedHttpService)?.Requestor;
            var current = start;
            while (current != null)
            {
                result.Add(current);
                // A requestor that is not chainable ends the walk, and so does a null
                // NextRequestor.
                if (current is IChainableRequestor requestor)
                {
                    current = requestor.NextRequestor;
                }
                else
                {
                    current = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Goes through TypeInfo and returns true when a targetType value can be assigned to a
        /// srcType variable.
        /// </summary>
        static bool IsAssignableFrom(this System.Type srcType, System.Type targetType)
        {
            var typeinfo = srcType.GetTypeInfo();
            return typeinfo.IsAssignableFrom(targetType.GetTypeInfo());
        }

        static bool IsAssignableFrom<T>(this System.Type srcType)
        {
            return srcType.IsAssignableFrom(typeof(T));
        }
    }
}
