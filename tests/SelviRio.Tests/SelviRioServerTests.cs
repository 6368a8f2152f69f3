/*
 * Calls each read operation of the plug-in's HTTP client against a tracking server that TestHost
 * starts in process from the JSON data below. The tests check how replies map onto DTOs: flat
 * lists, zone trees, and assets or event specs with their linked category or type. The server
 * starts once per class through a static field and is shared by every test. The login in the data
 * must match the one the Client helper passes, and the last test shows how a refused login
 * surfaces.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using SelviRio.Common.Comms;
using Xunit;

namespace SelviRio.Tests
{
    /// <summary>
    /// The plug-in's REST client against the SelviRio server replacement (stubs/SelviRioServer), started in process.
    /// </summary>
    public class SelviRioServerTests
    {
        /// <summary>
        /// Assets point at categories and event specs point at event types by id. Map 2 has no
        /// zones, and category 2 is a child of category 1.
        /// </summary>
        private const string Data = @"{ ""user"": ""operator"", ""password"": ""pw1"",
            ""maps"": [ { ""id"": 1, ""name"": ""Hall"", ""zones"": [ { ""id"": 10, ""name"": ""North"", ""children"": [ { ""id"": 11, ""name"": ""Door"" } ] } ] },
                        { ""id"": 2, ""name"": ""Yard"" } ],
            ""categories"": [ { ""id"": 1, ""name"": ""Equipment"", ""children"": [ { ""id"": 2, ""name"": ""Pumps"" } ] } ],
            ""assets"": [ { ""id"": 100, ""name"": ""Pump 1"", ""category"": 2 } ],
            ""eventTypes"": [ { ""id"": 5, ""name"": ""Zone entry"" }, { ""id"": 6, ""name"": ""Zone exit"" } ],
            ""eventSpecs"": [ { ""id"": 50, ""name"": ""Pump enters hall"", ""eventType"": 5 } ] }";

        /// <summary>
        /// A static initializer starts the server once, the first time the class is used, and every
        /// test in the class uses it.
        /// </summary>
        private static readonly string BaseAddress = TestHost.StartTrackingServer(Data);


        /// <summary>
        /// Clients come from the shared provider, built from settings; the default password matches
        /// the data, so only WrongPasswordIsRefused gets a refused login.
        /// </summary>
        private static SelviRioHTTPClient Client(string password = "pw1") => SelviRioHttpClientProvider.Instance.GetSelviRioHttpClientFor(
            new SelviRioSettings { AeroIP = BaseAddress, AeroUsername = "operator", AeroPassword = password });

        [Fact]
        public async Task FindAllMapsListsTheMaps()
        {
            Assert.Equal(new[] { "1 Hall", "2 Yard" }, (await Client().GETFindAllMaps()).Select(m => $"{m.id} {m.name}"));
        }

        [Fact]
        public async Task ZonesOfAMapComeAsATree()
        {
            // Map 1 returns only its top-level zone 10, and zone 11 is nested under that zone's
            // Children.
            SelviRioZoneDto zone = Assert.Single(await Client().GetZonesByMapId(1));
            SelviRioZoneDto child = Assert.Single(zone.Children);
            Assert.Equal("10 North > 11 Door", $"{zone.Id} {zone.Name} > {child.Id} {child.Name}");
        }

        [Fact]
        public async Task AssetsCarryTheirCategoryAndItsParent()
        {
            SelviRioAssetDto asset = Assert.Single(await Client().GetAllAssets());
            // Asset 100 has category 2, "Pumps", and that category's parent id is 1, so the
            // category comes with its parent filled in.
            Assert.Equal("100 Pump 1: 2 Pumps < 1", $"{asset.Id} {asset.Name}: {asset.primaryCategory.id} {asset.primaryCategory.name} < {asset.primaryCategory.parent.id}");
        }

        [Fact]
        public async Task EventSpecsCarryTheirEventType()
        {
            SelviRioEventSpecDto spec = Assert.Single(await Client().GetAllEventSpecs());
            Assert.Equal("50 Pump enters hall: 5 Zone entry", $"{spec.Id} {spec.Name}: {spec.EventType.Id} {spec.EventType.Name}");
        }

        [Fact]
        public async Task EventTypesAreListed()
        {
            Assert.Equal(new[] { "5 Zone entry", "6 Zone exit" }, (await Client().GetAllEventTypes()).Select(t => $"{t.Id} {t.Name}"));
        }

        [Fact]
        public async Task TemporaryUserIsCreatedForTheLogin()
        {
            var user = await Client().GETCreateTemporarySelviRioUser();
            // The temporary user's name is built from the login user, with a prefix and suffix
            // around it.
            Assert.StartsWith("tmp-operator-", user.username);
            Assert.NotEmpty(user.password);
        }

        [Fact]
        public async Task WrongPasswordIsRefused()
        {
            // A refused login fails in two different ways: the temporary-user call returns null,
            // while the event-type listing throws HttpRequestException.
            Assert.Null(await Client("wrong").GETCreateTemporarySelviRioUser());
            await Assert.ThrowsAsync<HttpRequestException>(() => Client("wrong").GetAllEventTypes());
        }
    }
}
