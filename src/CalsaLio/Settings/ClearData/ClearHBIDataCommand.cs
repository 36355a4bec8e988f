/*
 * Sends an erasure request for the current analytics user to a configured endpoint, then either
 * reloads the splash scene or shows a connection error. Execute retains the command and starts a
 * coroutine, so the command outlives Execute while the web call runs. CreateEndpointCall builds a
 * JSON POST with an API-key header, CallClearDataEndpoint waits for it, and ProcessEndpointCall
 * hides the loader and ends the command with Release on success or Fail on error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CalsaLio.AsyncLoader;
using CalsaLio.Config;
using CalsaLio.Loader;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using CalsaLio.Windows.Factory;
using CalsaLio.Windows.Windows;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CalsaLio.Settings.ClearData
{
    /// <summary>
    /// Command to clear HBI collected data from our endpoint
    /// </summary>
    public class ClearHBIDataCommand : HCommand
    {
        private const string ERROR_WINDOW_TITLE = "Connection Error";
        private const string ERROR_WINDOW_TEXT = "Could not connect to endpoint. Try again in a minute";
        
        [Inject]
        private IAsyncLoaderModel asyncLoaderModel { get; set; }
        
        [Inject]
        private Analytics.IAnalyticsUserID analyticsUserId { get; set; }
        
        [Inject]
        private IConfigService configService { get; set; }
        
        [Inject]
        private WindowFactory windowFactory { get; set; }

        public override void Execute()
        {
            // Retain keeps the command alive after Execute returns; ProcessEndpointCall must later
            // call Release or Fail to end it.
            Retain();
            asyncLoaderModel.TryShow(10);

            string hbiUserId = analyticsUserId.UserId; 
            CoroutineManager.StartCoroutine(CallClearDataEndpoint(hbiUserId));
        }

        private IEnumerator CallClearDataEndpoint(string userID)
        {
            WWW endpointCall = CreateEndpointCall(userID);
            // Yielding the WWW object suspends the coroutine until the request completes, whether
            // it succeeds or fails.
            yield return endpointCall;
            ProcessEndpointCall(endpointCall);
        }

        private void ProcessEndpointCall(WWW endpointCall)
        {
            Debug.LogFormat("[ClearDataCommand] Endpoint Call result {0}, error - {1}",
                            endpointCall.text, endpointCall.error);
            
            asyncLoaderModel.TryHide();

            // Any non-empty error string counts as failure; the response text is only logged and
            // never checked.
            if (!string.IsNullOrEmpty(endpointCall.error))
            {
                ShowConnectionErrorWindow();
                Fail();
            }
            else
            {
                // The splash scene is reloaded only after a call that reported no error.
                SceneManager.LoadScene(SceneName.SPLASH);
                Release();
            }
        }

        private void ShowConnectionErrorWindow()
        {
            var infoWindow = windowFactory.CreateWindow<InfoWindow>();
            infoWindow.Instance.InitWindow(ERROR_WINDOW_TITLE, ERROR_WINDOW_TEXT, "Ok");
            infoWindow.Show();
        }

        private WWW CreateEndpointCall(string userID)
        {
            ClearDataConfig config = configService.GetConfig<ClearDataConfig>();
            
            // The "o" format gives a round-trip ISO 8601 timestamp, and the bundle name is the
            // running application's identifier.
            var endpointJson = new EndpointJson
            {
                subject_request_type = ClearDataConfig.ERASURE,
                submitted_time = DateTime.Now.ToString("o"),
                hbi_user_id = userID,
                hbi_project = "hb",
                hbi_bundle_name = Application.identifier
            };

            // JsonUtility serialises the object's public fields, and passing the UTF-8 bytes as
            // the body makes WWW send a POST.
            string postContent = JsonUtility.ToJson(endpointJson);
            var endpointUrl = config.EndpointUrl;
            byte[] postContentBytes = System.Text.Encoding.UTF8.GetBytes (postContent);
            var headers = new Dictionary<string, string>{{ClearDataConfig.X_API_KEY, config.XApiKey}};
            return new WWW(endpointUrl, postContentBytes, headers);
        }
    }
}
