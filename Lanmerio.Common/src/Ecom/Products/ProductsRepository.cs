/*
 * Wraps the products API behind methods that return a Result. Each call goes through the request
 * executor, and on success the DTO is mapped to a domain model while any error is turned into a
 * DomainError. Product detail responses are patched with gluing lists that the constructor builds
 * once from a fixed code table and keeps in a per-instance dictionary keyed by product code. Sort
 * types are read from the cache first; only on a miss are they fetched, validated, cached and
 * sorted. Reviews and filters follow the same execute-then-map path, and reviews use their own
 * mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Cache;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.ProducModels.Filters;
using Lanmerio.Common.Ecom.Reviews.Model;
using Lanmerio.Common.Ecom.Search.Infrastructure;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using CSharpFunctionalExtensions;
using EcomReviewsDTO = Lanmerio.Common.Ecom.Reviews.DTO;

namespace Lanmerio.Common.Ecom.Products
{
    /// <summary>
    /// Besides the injected services, the only state is the gluing dictionary, which the
    /// constructor fills and later calls only read.
    /// </summary>
    public class ProductsRepository : IProductsRepository
    {
        /// <summary>
        /// Key under which the mapped ProductSortTypes are stored in ICache, with
        /// _sortCacheLifeTime as their lifetime.
        /// </summary>
        private const string _sortTypeCache = "sort_type_cache";

        private readonly ICache _cache;
        private readonly IProductsApi _productApi;
        private readonly IRequestExecutor _requestExecutor;
        private readonly IEcomContext _ecomContext;

        /// <summary>
        /// Maps a product code to the gluing list attached to that product's detail; only
        /// AddMockGluings writes to it.
        /// </summary>
        private Dictionary<string, List<GluingDto>> _mockGluings = new Dictionary<string, List<GluingDto>>();
        private readonly TimeSpan _sortCacheLifeTime = TimeSpan.FromHours(4.0);

        public ProductsRepository(
            IProductsApi productApi,
            IRequestExecutor requestExecutor,
            ICache cache, 
            ISearchAPI searchAPI,
            IEcomContext ecomContext)
        {
            _productApi = productApi;
            _requestExecutor = requestExecutor;
            _cache = cache;
            _ecomContext = ecomContext;

            // Runs here so the dictionary is complete before any GetProductDetailAsync call;
            // Dictionary.Add throws if the table lists the same code twice, which would make
            // construction fail.
            AddMockGluings();
        }

        public async Task<Result<ProductResult, DomainError>> GetAllProductsByBrandAsync(string brandCode, int storeId, int offset,
            string orderField, string orderDirection, List<string> filters, bool? isAdult = null, int perPage = 25)
        {
            // The executor gets a lambda so it can supply the token t; on success Map turns the
            // DTO into a ProductResult, on failure the error is converted with ToBaseDomainError.
            return (await _requestExecutor.Execute(t => _productApi.GetAllProductsByBrandAsync(brandCode, storeId, offset, orderField, orderDirection, filters, isAdult, perPage, t)).ConfigureAwait(false))
                .Map(dto => Mapper.Map(dto), err => err.ToBaseDomainError());
        }

        public async Task<Result<ProductResult, DomainError>> GetAllProductsByCategoryAsync(string categoryCode, int storeId, int offset, string orderField, string orderDirection, 
            bool? isAdult = null, List<string> filters = null, int perPage = 25)
        {
            return (await _requestExecutor.Execute(t => _productApi.GetAllProductsByCategoryAsync(categoryCode, storeId, offset, orderField, orderDirection, isAdult, filters, perPage, t)).ConfigureAwait(false))
                .Map(dto => Mapper.Map(dto), err => err.ToBaseDomainError());
        }

        public async Task<Result<ProductResult, DomainError>> GetAllProductsByCategoryAsync(int storeId, int offset, string orderField, string orderDirection,
            ProductRequestDto request = null, int perPage = 25)
        {

            return (await _requestExecutor.Execute(t => _productApi.GetAllProductsByCategoryAsync(storeId, offset, orderField, orderDirection, request, perPage, t)).ConfigureAwait(false))
                .Map(dto => Mapper.Map(dto), err => err.ToBaseDomainError());
        }

        public async Task<Result<ProductResult, DomainError>> GetProductsPromoOnlyAsync(int storeId, int offset, string orderField, string orderDirection, List<string> filters, bool? isAdult = null, int perPage = 25)
        {
            // The fixed 1 passed after isAdult is not exposed to callers, so every call from here
            // sends that same value.
            return (await _requestExecutor.Execute(t => _productApi.GetProductsPromoOnlyAsync(storeId, offset, orderField, orderDirection, filters, isAdult, 1, perPage, t)).ConfigureAwait(false))
                .Map(dto => Mapper.Map(dto), err => err.ToBaseDomainError());
        }

        public async Task<Result<ProductResult, DomainError>> GetProductsWithCashbackAsync(int storeId, int offset, string orderField, string orderDirection, List<string> filters, bool? isAdult = null, int perPage = 25)
        {
            // Likewise, both fixed 1 arguments are hard-wired and cannot be changed by callers of
            // this method.
            return (await _requestExecutor.Execute(t => _productApi.GetProductsCashbackOnlyAsync(storeId, 1, offset, orderField, orderDirection, filters, isAdult, 1, perPage, t)).ConfigureAwait(false))
                .Map(dto => Mapper.Map(dto), err => err.ToBaseDomainError());
        }

        public async Task<Result<Product, DomainError>> GetProductDetailAsync(string productCode, int storeId, string gimaId, string channel = "online")
        {
            var result = await _requestExecutor.Execute(t => _productApi.GetProductDetailAsync(productCode, storeId, gimaId, channel, t)).ConfigureAwait(false);
            // The patch is applied to the DTO before mapping so that Mapper.Map carries the
            // gluings into the Product; products whose code is not in the table keep whatever
            // gluings the API returned.
            if (result.IsSuccess && _mockGluings.ContainsKey(result.Value.Code))
            {
                result.Value.Gluings = _mockGluings[result.Value.Code];
            }

            return result.Map(dto => Mapper.Map(dto), err => err.ToBaseDomainError());
        }

        /// <summary>
        /// Builds gluing lists from a grid. Row i of codes pairs with genders[i] under the sizeName
        /// property, column j pairs with sizes[j] under colName, and an empty string marks a cell
        /// with no product. For each filled cell, the list starts with the cell itself carrying
        /// both properties. It then adds every filled cell in the same column with only sizeName,
        /// then every filled cell in the same row with only colName.
        /// </summary>
        private void AddMockGluings()
        {
            var colName = "Вид товара";
            var sizeName = "Диапазон цены";

            var sizes = new List<string>
            {
                "Миска",
                "Ошейник",
                "Игрушка"
            };

            var genders = new List<string>
            {
                    "0 - 30",
                    "30 - 100",
                    "100 - 200",
                    "200 - 300"
            };

            // Four rows match genders.Count and three columns match sizes.Count; the loops index
            // codes[i][j] directly, so the grid must keep exactly this shape or indexing throws.
            var codes = new List<List<string>>
            {
                new List<string>
                {
                    "miska-dlya-koshek-zoonik-plastmassovaya-250-ml",    
                    "",
                    ""
                },
                new List<string>
                {
                    "miska-dlya-koshek-zoonik-dvoynaya-oranzhevaya-0-45-l",  
                    "osheynik-dlya-koshek-triol-zvezdochki-10h220h280-mm",
                    "igrushka-dlya-koshek-triol-udochka-draznilka-myshka-1-4-5h50-sm"
                },
                new List<string>
                {
                    "miska-triol-dlya-zhivotnyh-metallicheskaya-na-rezinke-0-3-l",    
                    "osh_k_repel_38sm_kras_dk_mskiss",
                    "igrushka-dlya-koshek-triol-xw530-raznocvetnye-myachi-3-5-sm"
                },
                new List<string>
                {
                    "",
                    "osheyn_ds_kozhan_ukrash_25_gamma",
                    "igrushka-dlya-koshek-alpiyskie-luga-sharik-s-koshachey-myatoy-3-5-sm"
                }

            };

            for (int i = 0; i < genders.Count; i++)
            {
                for (int j = 0; j < sizes.Count; j++)
                {
                    // Empty cells get no dictionary entry of their own and are also skipped when
                    // neighbours are collected below.
                    if (!string.IsNullOrEmpty(codes[i][j]))
                    {
                        var gluings = new List<GluingDto>();

                        var gluing0 = new GluingDto
                        {
                            Code = codes[i][j],                             
                            Id = 1
                        };

                        // The cell's own entry uses SortOrder 10 plus its index, while neighbour
                        // entries use the plain index k. For i=1, its sizeName value is ordered
                        // 11, against 0 and 2 for its column neighbours.
                        var props0_0 = new GluingPropDto
                        {
                            Name = sizeName,
                            Code = sizeName,
                            Value = genders[i],
                            SortOrder = 10 + i
                        };

                        var props0_1 = new GluingPropDto
                        {
                            Name = colName,
                            Code = colName,
                            Value = sizes[j],
                            SortOrder = 10 + j
                        };

                        gluing0.Properties.Add(props0_0);
                        gluing0.Properties.Add(props0_1);
                        gluings.Add(gluing0);

                        // Worked example for i=1, j=0: rows 0 and 2 of column 0 are filled and row
                        // 3 is empty, so two entries are added here. Row 1 columns 1 and 2 are
                        // filled, adding two more in the next loop, for five entries in total.
                        for (int k = 0; k < genders.Count; k++)
                        {
                            if (k != i)
                            {
                                if (!string.IsNullOrEmpty(codes[k][j]))
                                {
                                    var gluing = new GluingDto
                                    {
                                        Code = codes[k][j],                                         
                                        Id = 1
                                    };

                                    var props = new GluingPropDto
                                    {
                                        Name = sizeName,
                                        Code = sizeName,
                                        Value = genders[k],                                        
                                        SortOrder = k
                                    };

                                    gluing.Properties.Add(props);
                                    gluings.Add(gluing);
                                }
                            }
                        }

                        // Walks the other columns of the same row, so these entries differ from
                        // the cell only in the colName value.
                        for (int k = 0; k < sizes.Count; k++)
                        {
                            if (k != j)
                            {
                                if (!string.IsNullOrEmpty(codes[i][k]))
                                {
                                    var gluing = new GluingDto
                                    {
                                        Code = codes[i][k],                                        
                                        Id = 1
                                    };

                                    var props = new GluingPropDto
                                    {
                                        Name = colName,
                                        Code = colName,
                                        Value = sizes[k],                                        
                                        SortOrder = k
                                    };

                                    gluing.Properties.Add(props);
                                    gluings.Add(gluing);
                                }
                            }
                        }

                        // The cell's own code is the key, and that code is also the first entry in
                        // its list.
                        _mockGluings.Add(codes[i][j], gluings);
                    }
                }
            }
        }

        public async Task<Result<Product[], DomainError>> GetProductsByGimaIdAsync(string storeId, IEnumerable<string> gimaIds)
        {
            // A null or empty array is treated as a contract failure, so callers never receive a
            // successful empty result.
            return (await _requestExecutor.Execute(t => _productApi.GetProductsByGimaIdAsync(storeId, gimaIds, t)).ConfigureAwait(false))
                .Ensure(p => p != null && p.Length != 0, new ApiContractError())
                .Map(dto => Mapper.Map(dto), err => err.ToBaseDomainError());
        }

        public async Task<Result<ProductSortTypes, DomainError>> GetSortTypes()
        {
            // A cache hit returns the stored object directly and skips the validation and sorting
            // steps below.
            var cachedTypes = await _cache.TryGet<ProductSortTypes>(_sortTypeCache).ConfigureAwait(false);
            if (cachedTypes != null)
            {
                return Result.Success<ProductSortTypes, DomainError>(cachedTypes);
            }

            // On a miss, a null DTO becomes ApiContractError, and a null mapped value or null or
            // empty Items becomes NoDataError. Only a value that passes every check is saved, with
            // the four-hour lifetime.
            return await (await _requestExecutor.Execute(_ => _productApi.GetSortTypes()).ConfigureAwait(false))
                .Ensure(p => p != null, new ApiContractError())
                .Map(dto => Mapper.Map(dto), err => err.ToBaseDomainError())
                .Ensure(x => x != null, new NoDataError())
                .Ensure(x => x.Items.IsNotNullOrEmpty(), new NoDataError())
                .Tap(async x => await _cache.Save(_sortTypeCache, x, _sortCacheLifeTime).ConfigureAwait(false))
                .Tap(x => x.Items = x.Items?.OrderBy(item => item.SerialNumber).ToList()).ConfigureAwait(false);
        }

        public async Task<Result<List<Lanmerio.Common.Ecom.Reviews.Model.Review>, DomainError>> GetProductReviewsAsync(string productCode, string gimaId)
        {
            // A single request with Limit 100 and no other pagination fields, so at most that many
            // reviews come back from one call.
            var body = new EcomReviewsDTO.ReviewsRequestBodyDto
            {
                Code = productCode,
                GimaId = gimaId,
                Pagination = new EcomReviewsDTO.ReviewsPaginationDto
                {
                    Limit = 100
                }
            };
            return (await _requestExecutor.Execute(t => _productApi.GetProductReviewsAsync(body, t)).ConfigureAwait(false))
                .Map(dto => Lanmerio.Common.Ecom.Reviews.Model.ReviewMapper.Map(dto), err => err.ToBaseDomainError());
        }

        public async Task<Result<ProductFilterResult, DomainError>> GetFiltersAsync(string categoryCode, int storeId, FilterRequestDto request = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Unlike the other methods here, this one passes the caller's cancellationToken to the
            // executor as a named argument.
            return (await _requestExecutor.Execute(t => _productApi.GetFiltersAsync(categoryCode, storeId, request, t), cancellationToken : cancellationToken))
                .Map(dto => Mapper.Map(dto), err => err.ToBaseDomainError());
        }
    }
}
