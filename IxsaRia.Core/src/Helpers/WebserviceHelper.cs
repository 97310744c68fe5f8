/*
 * Wraps the HTTP calls to the backend. CallService downloads a URL and deserializes its JSON into
 * T. RegisterDevice posts a DeviceInfo as JSON to the registration endpoint. Both create a new
 * HttpClient per call and turn any exception into a fallback result instead of throwing.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using IxsaRia.Core.Models;

namespace IxsaRia.Core.Helpers
{
    public static class WebserviceHelper
    {
        public static async Task<T> CallService<T>(string url)
        {
            try
            {
                using (var getClient = new HttpClient())
                {
                    string data = await getClient.GetStringAsync(url).ConfigureAwait(continueOnCapturedContext: false);
                    return JsonConvert.DeserializeObject<T>(data);
                }
            }
            catch (Exception)
            {
            }
            // Reached after any network or JSON failure, so callers get null for reference types
            // and cannot tell it from a JSON body of null.
            return default(T);
        }

        public static async Task<bool> RegisterDevice(DeviceInfo device)
        {
            try
            {
                using (HttpClient postClient = new HttpClient())
                {
                    // SERVICE_URL ends with a slash, so the relative path is appended under it,
                    // giving .../app/api/deviceid/.
                    var uri = new Uri(new Uri(CommonConstants.Webservice.SERVICE_URL),
                        CommonConstants.Webservice.REGISTER_DEVICE);
                    var httpContent = new StringContent(JsonConvert.SerializeObject(device),
                        Encoding.UTF8,
                        CommonConstants.Webservice.JSON_MEDIA_TYPE);
                    // A non-success status throws inside the continuation, which faults the
                    // awaited task so the catch returns false.
                    await postClient.PostAsync(uri, httpContent).ContinueWith(postTask => { postTask.Result.EnsureSuccessStatusCode(); }).ConfigureAwait(continueOnCapturedContext: false);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
