/*
 * Reads, resets and edits the admin settings record through POST calls to AdminSettings paths.
 * None of the calls puts an id in the path. GetSettings parses the raw response text with Json.NET
 * instead of returning RestSharp's typed Data. The two write calls hand back the numeric HTTP
 * status, so callers compare against values such as 200 themselves.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using Entities.Request;
using Newtonsoft.Json;
using RestSharp;

namespace Business
{
    public class AdminSettingsManager : IAdminSettingsManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;

        public AdminSettingsManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }
        public AdminSettings GetSettings()
        {
            var request = requestFactory.GetRequest("AdminSettings/GetSettings/", Method.POST);
            var response = client.Execute<AdminSettings>(request);
            // Only the Json.NET parse of the raw Content is returned; the typed result from
            // Execute above goes unused.
            var settings = JsonConvert.DeserializeObject<AdminSettings>(response.Content);
            return settings;
        }

        public int ResetSettings()
        {
            var request = requestFactory.GetRequest("AdminSettings/ResetSettings/", Method.POST);
            var response = client.Execute<int>(request);

            // Casting HttpStatusCode gives its numeric value, for example 200 for OK. RestSharp
            // leaves it at 0 when no HTTP response arrived at all.
            return (int)response.StatusCode;
        }

        /// <summary>
        /// Each argument is copied into the same-named property of the request object, so adding a
        /// setting means changing this signature, the object initializer and every caller together.
        /// </summary>
        public int EditSettings(int ExpertAdvisorId, int PublisherId, int SubscriberId, int ValidatorScriptId, int StarterScriptId, int RefreshRate, string ThumbnailFile, string ReportFile, string SharedBaseUrl, string SharedFolderDirectory, string VPSUsername, string VPSPassword, int DefaultDesktopSessionNumber)
        {
            var request = requestFactory.GetRequest("AdminSettings/EditSettings/", Method.POST);
            var request_var = new UpdateAdminSettingsRequestData { ExpertAdvisorId = ExpertAdvisorId, PublisherId = PublisherId, SubscriberId = SubscriberId, ValidatorScriptId = ValidatorScriptId, StarterScriptId = StarterScriptId, RefreshRate = RefreshRate, ThumbnailFile = ThumbnailFile, ReportFile = ReportFile, SharedBaseUrl = SharedBaseUrl, SharedFolderDirectory = SharedFolderDirectory, VPSUsername = VPSUsername, VPSPassword = VPSPassword, DefaultDesktopSessionNumber = DefaultDesktopSessionNumber };
            // The whole settings object is sent as one JSON body; nothing about the settings goes
            // in the path.
            request.AddJsonBody(request_var);
            var response = client.Execute<int>(request);
            return (int)response.StatusCode;
        }

    }
}
