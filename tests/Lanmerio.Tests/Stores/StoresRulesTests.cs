using System.Linq;
using DryIoc;
using Lanmerio.Common.Profile.Stores.Models;
using Lanmerio.Common.Profile.Stores.Repositories;
using Lanmerio.Common.Profile.Stores.Services;
using Xamarin.Essentials;
using Xunit;

namespace Lanmerio.Tests.Stores
{
    /// <summary>
    /// The store list's search under the filter the filter screens apply: region, store type and
    /// services; nearest first from the user's position.
    /// </summary>
    public class StoresRulesTests
    {
        [Fact]
        public void StoreSearch_IsNarrowedByTheAppliedFilter_AndSortedByDistance()
        {
            _ = TestApp.Container;
            var stores = TestApp.Container.Resolve<IStoreRepository>();
            var filter = TestApp.Container.Resolve<IFullStoreFilterService>();
            string[] Names(string query, Location at = null) => stores.FromCacheOrApiAsync(query, at).Result.Value.Select(s => s.Name).ToArray();
            try
            {
                Assert.Equal(4, Names("Ланмерио").Length);

                filter.SetRegion(1, "Москва");
                filter.SetService(true, 1);
                Assert.True(filter.IsServicesChanged);
                filter.Apply(true);
                Assert.False(filter.IsServicesChanged);
                Assert.Equal(new[] { "Ланмерио Тверская", "Ланмерио Гипер Юг" }, Names("Ланмерио"));

                filter.SetStoreType(StoreType.Hypermarket);
                filter.Apply(true);
                Assert.Equal(new[] { "Ланмерио Гипер Юг" }, Names("Ланмерио"));

                // An unapplied service edit is dropped by ReloadServices.
                filter.SetService(true, 3);
                filter.ReloadServices();
                Assert.Equal(new[] { 1 }, filter.Filter.ServiceIds);

                filter.ClearAll();
                var arbat = new Location(55.751, 37.594);
                Assert.Equal("Ланмерио Арбат", Names("Москва", arbat).First());
                Assert.Equal("Ланмерио Невский", Names("Ланмерио", arbat).Last());

                // A store of a purchase is found by its external number; an unknown one is the server's error.
                Assert.Equal("Ланмерио Невский", stores.FromCacheOrApiByExternalIdAsync(504).Result.Value.Name);
                Assert.True(stores.FromCacheOrApiAsync(99).Result.IsFailure);
            }
            finally
            {
                filter.ClearAll();
            }
        }
    }
}
