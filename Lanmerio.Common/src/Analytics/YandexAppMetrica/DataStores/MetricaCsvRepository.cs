using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Networking;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Lanmerio.Common.Analytics.YandexAppMetrica.DataStores
{
    /// <summary>
    /// Keeps full CSV batches in a persisted pool until AppMetrica accepts them. A batch that
    /// fails to upload stays in the pool for the next attempt.
    /// </summary>
    public class MetricaCsvRepository
    {
        private const string PoolKey = "metrica_csv_pool";
        private const string NotFullCsvKey = "metrica_not_full_csv";
        private const string ImportPath = "/logs/v1/import/events.csv";

        private readonly CoreHttpMessageHandler _httpMessageHandler;
        private readonly IEnvironmentManager _environmentManager;
        private readonly MetricaBaseUrlProvider _baseUrlProvider = new MetricaBaseUrlProvider();
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);
        private readonly object _poolLock = new object();

        public MetricaCsvRepository(CoreHttpMessageHandler httpMessageHandler, IEnvironmentManager environmentManager)
        {
            _httpMessageHandler = httpMessageHandler;
            _environmentManager = environmentManager;
        }

        /// <summary>
        /// Stores the open batch so it survives the app being killed; it joins the pool with the
        /// next send. An empty batch clears the stored one.
        /// </summary>
        public void SaveNotFullCsv(string csv)
        {
            Preferences.Set(NotFullCsvKey, csv ?? string.Empty);
        }

        public void SaveCsvToPoolAndTryToSend(string csv)
        {
            lock (_poolLock)
            {
                var pool = ReadPool();
                var notFull = Preferences.Get(NotFullCsvKey, string.Empty);
                // The stored open batch is a snapshot of the one now being handed over, so it is
                // only kept when it differs from it.
                if (!string.IsNullOrEmpty(notFull) && !csv.StartsWith(notFull, StringComparison.Ordinal))
                {
                    pool.Add(notFull);
                }

                Preferences.Remove(NotFullCsvKey);
                pool.Add(csv);
                WritePool(pool);
            }

            SendPool().SafeFireAndForget();
        }

        private async Task SendPool()
        {
            await _sendLock.WaitAsync();
            try
            {
                List<string> pool;
                lock (_poolLock)
                {
                    pool = ReadPool();
                }

                foreach (var csv in pool)
                {
                    if (!await Send(csv))
                    {
                        return;
                    }

                    lock (_poolLock)
                    {
                        var current = ReadPool();
                        current.Remove(csv);
                        WritePool(current);
                    }
                }
            }
            finally
            {
                _sendLock.Release();
            }
        }

        private async Task<bool> Send(string csv)
        {
            try
            {
                var baseUrl = _baseUrlProvider.BaseUrlForEnvironment(_environmentManager.CurrentEnvironment);
                using (var httpClient = new HttpClient(_httpMessageHandler, false))
                using (var content = new StringContent(csv, Encoding.UTF8, "text/csv"))
                using (var response = await httpClient.PostAsync(baseUrl + ImportPath, content))
                {
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static List<string> ReadPool()
        {
            var json = Preferences.Get(PoolKey, string.Empty);
            return string.IsNullOrEmpty(json)
                ? new List<string>()
                : JsonConvert.DeserializeObject<List<string>>(json) ?? new List<string>();
        }

        private static void WritePool(List<string> pool)
        {
            Preferences.Set(PoolKey, JsonConvert.SerializeObject(pool));
        }
    }
}
