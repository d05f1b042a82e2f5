/*
 * Presents a list of regions for the stores filter and records the chosen region in the shared
 * store filter service. Regions are fetched from cache or API and wrapped in item view models.
 * Choosing a region forwards its id and name to the filter service. Applying calls Apply(false)
 * and reports the stored region name back through the caller's callback.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Profile.Stores.Models;
using Lanmerio.Common.Profile.Stores.Repositories;
using Lanmerio.Common.Profile.Stores.Services;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Profile.Stores
{
    /// <summary>
    /// Wraps one region model for the list, exposing its name, id and RegionFias value read-only,
    /// plus a Selected flag that notifies only on change.
    /// </summary>
    public class StoresFilterRegionItemViewModel : BaseItemViewModel
    {
        private readonly RegionModel _region;

        private bool _isSelected;

        public StoresFilterRegionItemViewModel(RegionModel region)
        {
            _region = region;
        }

        public string Name => _region.Name;
        public int Id => _region.Id;
        public string FiasId => _region.RegionFias;

        public bool Selected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                RaisePropertyChanged(nameof(Selected));
            }
        }
    }

    public class StoresFilterRegionsViewModel : ScreenViewModel
    {
        private readonly IFullStoreFilterService _fullStoreFilter;
        private readonly IRegionRepository _regionRepository;
        private readonly Action<Result> _onResult;

        public StoresFilterRegionsViewModel(IFullStoreFilterService fullStoreFilter, IRegionRepository regionRepository,
            Action<Result> onResult)
        {
            _fullStoreFilter = fullStoreFilter;
            _regionRepository = regionRepository;
            _onResult = onResult;
        }

        public ObservableRangeCollection<StoresFilterRegionItemViewModel> Regions { get; } =
            new ObservableRangeCollection<StoresFilterRegionItemViewModel>();

        public FullStoreFilterModel Filter => _fullStoreFilter.Filter;

        public override async Task Start()
        {
            // Base start and region loading run concurrently.
            await Task.WhenAll(base.Start(), LoadRegions());
        }

        public async Task LoadRegions()
        {
            // Once the list is filled it is kept, so later Start calls do not fetch again; a
            // failed fetch leaves it empty with nothing shown, and the next call tries again.
            if (Regions.Any())
            {
                return;
            }

            var result = await _regionRepository.FromCacheOrApiAsync();
            if (result.IsFailure)
            {
                return;
            }

            Regions.ReplaceRange(result.Value.Select(c => new StoresFilterRegionItemViewModel(c)));
        }

        /// <summary>
        /// Apply(false) commits the filter; the callback then receives the region name as the
        /// filter holds it after the last SetRegionsId call.
        /// </summary>
        public void ApplyFilter()
        {
            _fullStoreFilter.Apply(false);
            _onResult(new Result(_fullStoreFilter.Filter.RegionName));
        }

        public void SetRegionsId(int regionId, string regionName)
        {
            _fullStoreFilter.SetRegion(regionId, regionName);
        }

        public class Result
        {
            public Result(string regionName)
            {
                RegionName = regionName;
            }

            public string RegionName { get; set; }
        }
    }
}
