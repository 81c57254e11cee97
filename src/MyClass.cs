/*
 * Sends HTTP GET requests and turns the JSON replies into a QuotesCollection. Both static methods
 * build a request that asks for JSON, send it through a new client with a 120-second timeout, and
 * parse the body only when the status is 200 OK. For any other status they return the collection
 * with nothing added. GetAllQuotes reads a JSON array of quote rows into collection, while
 * GetAppSettings reads one JSON object into a single AppSettings that it adds to appSettings.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Quote2.Common
{
    public class MyClass
    {
        /// <summary>
        /// apiURL must be an absolute URI string, since the Uri constructor throws on a null or
        /// relative string.
        /// </summary>
        public static async Task<QuotesCollection> GetAllQuotes(string apiURL)
        {
            QuotesCollection arrmodel = new QuotesCollection();
            var request = new HttpRequestMessage();

            request.Headers.Add("Accept", "application/json");
            request.Method = HttpMethod.Get;
            request.RequestUri = new Uri(apiURL);

            HttpClient httpClient = new HttpClient
            {
                BaseAddress = new Uri("http://203.0.113.10"),
                Timeout = TimeSpan.FromSeconds(120),
            };

            // Nothing here ever cancels this token, so the client's 120-second Timeout is what
            // limits how long a slow request waits.
            System.Threading.CancellationToken ct = new System.Threading.CancellationTokenSource().Token;

            var output = await httpClient.SendAsync(request, ct).ConfigureAwait(false);
            if (output.StatusCode == System.Net.HttpStatusCode.OK)
            {
                var content = await output.Content.ReadAsStringAsync();
                // Deserializing to object gives a Json.NET token, used dynamically; the loop
                // expects an array whose rows are objects indexed by the exact keys Author, ID and
                // Quote, and each value is converted at run time to the matching Quote property's
                // type.
                dynamic model = JsonConvert.DeserializeObject<object>(content);
                foreach (var row in model)
                {
                    Quote q = new Quote();
                    q.Author = row["Author"];
                    q.ID = row["ID"];
                    // The JSON key "Quote" is stored in the Quote1 property.
                    q.Quote1 = row["Quote"];

                    arrmodel.collection.Add(q);
                }
            }

            // The response and the client are released before returning, and arrmodel is returned
            // even when the status was not OK.
            output.Dispose();
            httpClient.Dispose();
            return arrmodel;
        }

        public static async Task<QuotesCollection> GetAppSettings(string appID)
        {
            QuotesCollection arrmodel = new QuotesCollection();
            var request = new HttpRequestMessage();

            request.Headers.Add("Accept", "application/json");
            request.Method = HttpMethod.Get;
            // The settings address is fixed, and appID becomes its last path segment.
            request.RequestUri = new Uri("http://api.quotes.example/api/appsettings/" + appID);

            HttpClient httpClient = new HttpClient
            {
                BaseAddress = new Uri("http://203.0.113.10"),
                Timeout = TimeSpan.FromSeconds(120),
            };

            System.Threading.CancellationToken ct = new System.Threading.CancellationTokenSource().Token;

            var output = await httpClient.SendAsync(request, ct).ConfigureAwait(false);
            if (output.StatusCode == System.Net.HttpStatusCode.OK)
            {
                var content = await output.Content.ReadAsStringAsync();
                dynamic model = JsonConvert.DeserializeObject<object>(content);
                AppSettings ap = new AppSettings();

                // The body is expected to be a single JSON object, and enumerating it yields its
                // properties.
                // Each property is matched by exact, case-sensitive name; unknown names are
                // ignored and missing ones leave the field unset.
                foreach (var property in model)
                {
                    // property.Value is a Json.NET token, converted at run time to the type of the
                    // field it is assigned to.
                    if (property.Name == "AlertMessage")
                        ap.AlertMessage = property.Value;
                    else if (property.Name == "AlertTitle")
                        ap.AlertTitle = property.Value;
                    else if (property.Name == "APIPath")
                        ap.APIPath = property.Value;
                    else if (property.Name == "AppName")
                        ap.AppName = property.Value;
                    else if (property.Name == "AppShortURL")
                        ap.AppShortURL = property.Value;
                    else if (property.Name == "BackgroundColor")
                        ap.BackgroundColor = property.Value;
                    else if (property.Name == "BackGroundImage")
                        ap.BackGroundImage = property.Value;
                    else if (property.Name == "BannerAdUnitID")
                        ap.BannerAdUnitID = property.Value;
                    else if (property.Name == "Fonts")
                        ap.Fonts = property.Value;
                    else if (property.Name == "InterstitialAdID")
                        ap.InterstitialAdID = property.Value;
                    else if (property.Name == "MenuName")
                        ap.MenuName = property.Value;
                    else if (property.Name == "PkgName")
                        ap.PkgName = property.Value;
                    else if (property.Name == "PlayStorePath")
                        ap.PlayStorePath = property.Value;
                    else if (property.Name == "SharingMessage")
                        ap.SharingMessage = property.Value;
                    else if (property.Name == "Title")
                        ap.Title = property.Value;
                    else if (property.Name == "URLIP")
                        ap.URLIP = property.Value;
                }
                // Exactly one AppSettings is added for each OK reply, even when no property name
                // matched, in which case all of its fields stay unset.
                arrmodel.appSettings.Add(ap);
            }

            // When the status is not OK, appSettings is left as the new QuotesCollection created
            // it.
            output.Dispose();
            httpClient.Dispose();
            return arrmodel;
        }
    }
}
