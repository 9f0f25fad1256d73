// Stand-in for the ads server that the promotion overlay talks to: it answers the config, the ad
// list (read from ads.json beside it, or the list a caller gives), a blank PNG for each image and
// keeps and logs each posted report. It answers through the WWW stand-in, in process.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class AdsServer
{
    public const string configUrl = "https://ads-config.example/ads.json";
    public const string api = "https://ads-api.example/list";
    const string reports = "https://ads-server.example/server/ads/";

    // The JSON answered for the ad list: {"data":[...]}.
    public string adList = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "stubs", "ads.json"));
    // Each posted form: the report's name (appStart, adsShow, adsPress) and its fields.
    public readonly List<KeyValuePair<string, Dictionary<string, string>>> posted = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public void Answer(WWW request)
    {
        string url = request.url;
        if (request.form != null && url.StartsWith(reports))
        {
            string report = url.Substring(reports.Length);
            posted.Add(new KeyValuePair<string, Dictionary<string, string>>(report, new Dictionary<string, string>(request.form.fields)));
            Debug.Log("ads server: " + report + " " + string.Join("&", request.form.fields));
            request.text = "{\"code\":0,\"received\":" + posted.Count + "}";
        }
        else if (url == configUrl)
        {
            request.text = "{\"api\":\"" + api + "\"}";
        }
        else if (url == api + "/13/1")
        {
            request.text = adList;
        }
        else if (url.EndsWith(".png"))
        {
            request.bytes = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "stubs", "blank.png"));
        }
        else
        {
            request.error = "404 Not Found";
        }
    }
}
