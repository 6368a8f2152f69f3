/*
 * Wraps the SelviRio server's REST endpoints as typed async calls and caches one HTTP client per
 * connection setting. SelviRioHttpClientProvider.Instance normalizes the address and hands every
 * caller with the same address, login and certificate flag the same SelviRioHTTPClient, so they
 * share one HttpClient. Each public call picks a path from SelviRioApi and goes through Send,
 * which throws on a non-success status and deserializes the JSON body. GETFindAllMaps and
 * GETCreateTemporarySelviRioUser catch and log any failure and return null; the other calls let
 * exceptions reach the caller.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SelviRio.Plugins.Client;

namespace SelviRio.Common.Comms
{
    /// <summary>
    /// Paths of the SelviRio server's REST API, relative to the server address (AeroIP).
    /// </summary>
    internal static class SelviRioApi
    {
        /// <summary>
        /// These paths have no leading slash, so they resolve under the base address's path: a base
        /// ending in '/sub/' sends this to '/sub/api/maps', while a leading slash would drop 'sub'.
        /// </summary>
        public const string Maps = "api/maps";
        /// <summary>
        /// A format string: string.Format fills {0}, so map 7 requests api/maps/7/zones.
        /// </summary>
        public const string MapZones = "api/maps/{0}/zones";
        public const string Assets = "api/assets";
        public const string EventSpecs = "api/eventspecs";
        public const string EventTypes = "api/eventtypes";
        public const string TemporaryUsers = "api/users/temporary";
    }

    /// <summary>
    /// Hands out one client per server address, login and certificate setting.
    /// </summary>
    public class SelviRioHttpClientProvider
    {
        public static SelviRioHttpClientProvider Instance { get; } = new SelviRioHttpClientProvider();

        /// <summary>
        /// Entries are added but never removed here, so each distinct setting keeps its client for
        /// the life of the process.
        /// </summary>
        private readonly ConcurrentDictionary<string, SelviRioHTTPClient> _clients = new ConcurrentDictionary<string, SelviRioHTTPClient>();

        public SelviRioHTTPClient GetSelviRioHttpClientFor(SelviRioSettings settings)
        {
            // Null settings give null instead of throwing.
            return settings == null ? null : GetSelviRioHttpClientFor(settings.AeroIP, settings.AeroUsername, settings.AeroPassword, settings.IgnoreCertificateValidation);
        }

        /// <summary>
        /// Returns null when baseAddress is not an absolute http(s) address.
        /// </summary>
        public SelviRioHTTPClient GetSelviRioHttpClientFor(string baseAddress, string username, string password, bool ignoreCertificateValidation)
        {
            // Trailing slashes are trimmed and exactly one is added, so '…/x//' and '…/x' both
            // become '…/x/' and relative paths extend the last segment instead of replacing it. A
            // null address becomes '/', and any scheme other than http or https returns null.
            if (!Uri.TryCreate(baseAddress?.TrimEnd('/') + "/", UriKind.Absolute, out Uri uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                return null;

            // The key joins the normalized Uri, login and flag with newlines. Under a race
            // GetOrAdd may build more than one client, but only one is stored and returned.
            return _clients.GetOrAdd($"{uri}\n{username}\n{password}\n{ignoreCertificateValidation}",
                                     _ => new SelviRioHTTPClient(uri, username, password, ignoreCertificateValidation));
        }
    }

    /// <summary>
    /// Calls the SelviRio server with basic authentication. The list calls throw on a failed
    /// request; GETFindAllMaps and GETCreateTemporarySelviRioUser return null instead.
    /// </summary>
    public class SelviRioHTTPClient
    {
        /// <summary>
        /// When deserializing, a JSON null leaves the property at its default instead of
        /// overwriting it.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        private readonly HttpClient _httpClient;

        /// <summary>
        /// Internal, so code outside this assembly gets clients only through the provider.
        /// </summary>
        internal SelviRioHTTPClient(Uri baseAddress, string username, string password, bool ignoreCertificateValidation)
        {
            var handler = new HttpClientHandler();
            if (ignoreCertificateValidation)
                handler.ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => true;

            _httpClient = new HttpClient(handler) { BaseAddress = baseAddress };
            // The credentials are fixed for the client's lifetime: Base64 of UTF-8
            // 'username:password' goes with every request, and a null part is formatted as empty
            // text.
            _httpClient.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes($"{username}:{password}")));
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public async Task<List<SelviRioMap>> GETFindAllMaps()
        {
            try
            {
                // Awaiting inside the try turns status, network and JSON errors into null. A body
                // of JSON null also yields null, so null does not tell the cause.
                return await Send<List<SelviRioMap>>(HttpMethod.Get, SelviRioApi.Maps).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.Log(ex, nameof(GETFindAllMaps));
                return null;
            }
        }

        public Task<List<SelviRioZoneDto>> GetZonesByMapId(int mapId)
        {
            return Send<List<SelviRioZoneDto>>(HttpMethod.Get, string.Format(SelviRioApi.MapZones, mapId));
        }

        public Task<List<SelviRioAssetDto>> GetAllAssets()
        {
            return Send<List<SelviRioAssetDto>>(HttpMethod.Get, SelviRioApi.Assets);
        }

        public Task<List<SelviRioEventSpecDto>> GetAllEventSpecs()
        {
            return Send<List<SelviRioEventSpecDto>>(HttpMethod.Get, SelviRioApi.EventSpecs);
        }

        public Task<List<SelviRioEventTypeDto>> GetAllEventTypes()
        {
            return Send<List<SelviRioEventTypeDto>>(HttpMethod.Get, SelviRioApi.EventTypes);
        }

        /// <summary>
        /// Creates a short-lived login for the server's web pages. Null when the server refuses
        /// (e.g. the stored login is no longer valid) or cannot be reached.
        /// </summary>
        public async Task<AeroTemporaryUserInfo> GETCreateTemporarySelviRioUser()
        {
            try
            {
                // Sent as a POST with no body, despite the method's name.
                return await Send<AeroTemporaryUserInfo>(HttpMethod.Post, SelviRioApi.TemporaryUsers).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.Log(ex, nameof(GETCreateTemporarySelviRioUser));
                return null;
            }
        }

        private async Task<T> Send<T>(HttpMethod method, string path)
        {
            // The using block disposes the response whether the status check throws or not.
            using (HttpResponseMessage response = await _httpClient.SendAsync(new HttpRequestMessage(method, path)).ConfigureAwait(false))
            {
                // Throws HttpRequestException for any status outside 200–299 before the body is
                // read.
                response.EnsureSuccessStatusCode();
                string json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // An empty body gives default(T), which is null for these types.
                return JsonConvert.DeserializeObject<T>(json, JsonSettings);
            }
        }
    }
}
