/*
 * Request settings: the api key set at startup, the fixed ad server endpoint, and the app's bundle
 * identifier used as the app id.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace PelteTra.Unity.Api
{
    public static class QuariToSettings
    {
        public static string apiKey;
        public static string getUrl { get => "http://banner.adserver.example/"; }
        public static string appId { get => Application.identifier; }
    }
}
