// Stand-in for the Facebook Unity SDK (FB, FBResult, the delegate types, Facebook.HttpMethod):
// sign-in lets the player in, and the Graph API is a small in-memory server of the objects, actions
// and photos posted to it, read back by its GET. Callbacks run at once.
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook
{
    public enum HttpMethod { GET, POST, DELETE }
}

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isUnityShown);
public delegate void FacebookDelegate(FBResult result);

/// <summary>A Graph or login answer: Text is the reply's body, Error is set when it failed.</summary>
public class FBResult
{
    public FBResult(string text, string error = null)
    {
        Text = text;
        Error = error;
    }

    public string Text { get; }
    public string Error { get; }
    /// <summary>
    /// Texture is never set here, so it is always null; in the SDK it holds an image that a reply
    /// carried.
    /// </summary>
    public Texture2D Texture { get; }
}

public static class FB
{
    static readonly List<(string type, Dictionary<string, object> fields)> objects = new List<(string, Dictionary<string, object>)>();
    static readonly List<Dictionary<string, object>> actions = new List<Dictionary<string, object>>();
    static readonly List<Dictionary<string, object>> photos = new List<Dictionary<string, object>>();
    static readonly List<string> permissions = new List<string>();
    static long nextId = 100001;

    /// <summary>The app's id: the environment variable FB_APP_ID, else "0".</summary>
    public static string AppId
    {
        get
        {
            string id = Environment.GetEnvironmentVariable("FB_APP_ID");
            return string.IsNullOrEmpty(id) ? "0" : id;
        }
    }

    public static bool IsInitialized { get; private set; }
    public static bool IsLoggedIn { get; private set; }

    /// <summary>Test-only: while true, every POST answers with an error and stores nothing.</summary>
    public static bool FailPosts;

    /// <summary>Test-only view of what was posted: objects (each with its id) and actions.</summary>
    public static IReadOnlyList<Dictionary<string, object>> Objects => objects.Select(o => o.fields).ToList();
    public static IReadOnlyList<Dictionary<string, object>> Actions => actions;

    /// <summary>Test-only: signed out, not initialized, nothing stored, posts succeed.</summary>
    public static void ResetForTests()
    {
        IsInitialized = false;
        IsLoggedIn = false;
        FailPosts = false;
        objects.Clear();
        actions.Clear();
        photos.Clear();
        permissions.Clear();
        nextId = 100001;
    }

    /// <summary>
    /// The onHideUnity and authResponse arguments are ignored, so onHideUnity is never called; the
    /// SDK calls it when its own dialogs cover or uncover the game.
    /// </summary>
    public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
    {
        Debug.Log("FB.Init: app " + AppId);
        IsInitialized = true;
        onInitComplete?.Invoke();
    }

    public static void Login(string scope = "", FacebookDelegate callback = null)
    {
        if (!IsInitialized)
        {
            Debug.LogError("FB.Login called before FB.Init.");
            callback?.Invoke(new FBResult(null, "FB.Init has not been called"));
            return;
        }
        // Every requested permission is granted, with no dialog in which the player could decline
        // one.
        foreach (string p in (scope ?? "").Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
            if (!permissions.Contains(p)) permissions.Add(p);
        IsLoggedIn = true;
        Debug.Log("FB.Login: " + scope);
        callback?.Invoke(new FBResult(Json.Serialize(new Dictionary<string, object>
        {
            { "is_logged_in", true }, { "user_id", "1" }, { "access_token", "token" },
        })));
    }

    public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
    {
        FBResult result = Answer(query, method, formData ?? new Dictionary<string, string>(), null);
        Debug.Log($"FB.API {method} {query}: " + (result.Error != null ? "error " + result.Error : result.Text));
        callback?.Invoke(result);
    }

    public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
    {
        var fields = formData == null ? new Dictionary<string, string>() : new Dictionary<string, string>(formData.fields);
        FBResult result = Answer(query, method, fields, formData);
        Debug.Log($"FB.API {method} {query}: " + (result.Error != null ? "error " + result.Error : result.Text));
        callback?.Invoke(result);
    }

    static FBResult Fail(string message, int code = 100) =>
        new FBResult(Json.Serialize(new Dictionary<string, object>
        {
            { "error", new Dictionary<string, object> { { "message", message }, { "type", "OAuthException" }, { "code", code } } },
        }), "400 Bad Request");

    static string NewId() => (nextId++).ToString();

    static FBResult Answer(string query, HttpMethod method, Dictionary<string, string> form, WWWForm wwwForm)
    {
        string path = (query ?? "").Trim();
        int q = path.IndexOf('?');
        if (q >= 0) path = path.Substring(0, q);
        string[] parts = path.Trim('/').Split('/');
        bool me = parts[0] == "me";
        if (me && !IsLoggedIn) return Fail("An active access token must be used to query information about the current user.", 2500);

        // DELETE is never handled and always falls through to the failure at the end, as does any
        // path not matched below.
        if (method == HttpMethod.POST)
        {
            if (FailPosts) return Fail("The post failed.", 1);
            if (me && parts.Length == 3 && parts[1] == "objects" && parts[2].Contains(':'))
            {
                var fields = new Dictionary<string, object> { { "id", NewId() } };
                if (form.TryGetValue("object", out string json) && Json.Deserialize(json) is Dictionary<string, object> obj)
                    foreach (var kv in obj) if (kv.Key != "id") fields[kv.Key] = kv.Value;
                objects.Add((parts[2], fields));
                return Id(fields);
            }
            if (me && parts.Length == 2 && parts[1] == "photos")
            {
                var photo = new Dictionary<string, object> { { "id", NewId() } };
                foreach (var kv in form) photo[kv.Key] = kv.Value;
                if (wwwForm != null) foreach (var f in wwwForm.files) photo[f.Key] = f.Value.data;
                photos.Add(photo);
                return Id(photo);
            }
            if (me && parts.Length == 2 && parts[1].Contains(':'))
            {
                var action = new Dictionary<string, object> { { "id", NewId() }, { "type", parts[1] } };
                foreach (var kv in form) action[kv.Key] = kv.Value;
                actions.Add(action);
                return Id(action);
            }
        }
        else if (method == HttpMethod.GET)
        {
            if (parts.Length == 3 && parts[0] == AppId && parts[1] == "objects")
                return Data(objects.Where(o => o.type == parts[2]).Select(o => (object)new Dictionary<string, object>(o.fields)));
            if (me && parts.Length == 2 && parts[1] == "permissions")
                return Data(permissions.Select(p => (object)new Dictionary<string, object> { { "permission", p }, { "status", "granted" } }));
        }
        return Fail($"Unsupported {method} request: {query}");
    }

    static FBResult Id(Dictionary<string, object> stored) =>
        new FBResult(Json.Serialize(new Dictionary<string, object> { { "id", stored["id"] } }));

    static FBResult Data(IEnumerable<object> items) =>
        new FBResult(Json.Serialize(new Dictionary<string, object> { { "data", items.ToList() } }));
}
