/*
 * Adapts a caller-supplied async function into Kiota's IAccessTokenProvider: each token request
 * calls that function again, so the function decides whether to refresh or cache.
 */
using Microsoft.Kiota.Abstractions.Authentication;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TalneZo
{
    public class RefreshableTokenProvider : IAccessTokenProvider
    {
        private readonly Func<Task<string>> _getTokenFunc;

        public RefreshableTokenProvider(Func<Task<string>> getTokenFunc)
        {
            _getTokenFunc = getTokenFunc;
        }

        /// <summary>
        /// Created with no hosts, and never consulted by GetAuthorizationTokenAsync.
        /// </summary>
        public AllowedHostsValidator AllowedHostsValidator { get; } = new AllowedHostsValidator();

        /// <summary>
        /// The uri, the context and the cancellation token are all ignored.
        /// </summary>
        public async Task<string> GetAuthorizationTokenAsync(Uri uri, Dictionary<string, object> additionalAuthenticationContext = default, CancellationToken cancellationToken = default)
        {
            return await _getTokenFunc();
        }
    }
}
