using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Android.Gms.Auth.Api.Phone;
using Android.Gms.Extensions;
using Lanmerio.Common.Analytics.AppCenter;
using Lanmerio.Common.Sms;
using SmsRetriever = Android.Gms.Auth.Api.Phone.SmsRetriever;

namespace Lanmerio.Android.Sms
{
    /// <summary>
    /// Forwards every SMS delivered by the broadcast receiver to all registered listeners, in the
    /// order they were added.
    /// </summary>
    public class GmsDroidSmsRetriever : IAndroidSmsRetriever
    {
        private List<ISmsRetrieverListener> _listeners = new List<ISmsRetrieverListener>();

        /// <summary>
        /// Подготовка ресивера смс
        ///
        /// https://developers.google.com/identity/sms-retriever/overview
        ///
        /// Если возникает ошибка
        /// [GooglePlayServicesUtil] Google Play Store signing certificate ... does not match
        /// Значит нужно проверить, что пакет с которым собрано приложение тот же, что зарегистрирован
        /// в консоли разработчика в ключе, используемом для подписи приложения
        ///
        /// </summary>
        /// <returns>Получилось ли подготовить ресивер</returns>
        public async Task<bool> Prepare()
        {
            var client = SmsRetriever.GetClient(global::Android.App.Application.Context);
            try
            {
                // Any failure here, such as Play Services being unavailable, is reported and
                // turned into false instead of being thrown.
                await client.StartSmsRetriever();
            }
            catch (Exception e)
            {
                DevAnalytics.Report("Failed to start sms retriever", e);
                return false;
            }

            return true;
        }

        public IDisposable AddListener(ISmsRetrieverListener listener)
        {
            // Adding the same listener twice gives two entries. Each disposal removes one
            // occurrence.
            _listeners.Add(listener);
            return Disposable.Create(_listeners, l => l.Remove(listener));
        }

        public void RetrieveSms(string sms)
        {
            // Listeners get the full message text. Pulling out the code is left to them.
            _listeners.ForEach(l => l.OnSmsRecieved(sms));
        }
    }
}
