/*
 * Wraps the Facebook SDK as a lazily created, scene-persistent singleton that chains
 * initialisation, login and a follow-up action through stored callbacks. RunAfterLogin stores the
 * post-login action, then Initialise calls CallFBInit, which runs CallFBLogin once the SDK is
 * ready; a successful login logs permissions and runs the stored action. Publishing a level story
 * fetches the app's level Open Graph objects once and caches them. It then posts a finish action
 * for each object whose number matches the level, or for a new inline level otherwise, and reports
 * the result through one pending callback, which is then cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook;

using System.Linq;

public class FacebookManager : MonoBehaviour{
	
	/// <summary>
	/// Sent as the access_token parameter only by GetOpenGraphObjects.
	/// </summary>
	private const string 		FB_APP_TOKEN		= "YOUR_APP_ID|YOUR_APP_SECRET";
	/// <summary>
	/// Namespace prefix joined with an action or object type as namespace:type in the Graph paths
	/// below.
	/// </summary>
	private const string 		FB_APP_NS 			= "cydevio";
	private const string 		FB_LEVEL_OBJECT 	= "level";
	private const string 		FB_LEVEL_TYPE 		= "Level";
	private const string 		FB_LEVEL_NUMBER 	= "number";
	private const string 		FB_LEVEL_ID 		= "id";
	private const string		FB_LEVEL_IS_SCRAPED	= "is_scraped";
	private const string		FB_FINISH_ACTION	= "finish";
	private const string		FB_OBJECT_DATA		= "data";
	private const string		FB_EXPLICIT_SHARE	= "fb:explicitly_shared";

	/// <summary>
	/// Reward written to the gameplay manager's shared share-coins value when a story publishes
	/// with a callback waiting.
	/// </summary>
	public const int 			COINS_EARN			= 500;

	private static FacebookManager instance;

	public static FacebookManager Instance{
		get{
			// Creates a new GameObject carrying this component on first access; Start then
			// re-points instance at the component and keeps it across scene loads.
			return instance ?? (instance = new GameObject("FacebookManager").AddComponent<FacebookManager>());
		}
	}
	

	protected void Start()
	{
		// Also covers a component placed in a scene rather than created by Instance; the last one
		// to start replaces any earlier reference.
		instance = this;
		DontDestroyOnLoad(this);
	}


	/// <summary>
	/// Each is a single slot: a new Initialise or RunAfterLogin call replaces whatever was stored,
	/// and nothing clears it afterwards.
	/// </summary>
	private System.Action OnInitCompleteEvent;
	private System.Action OnLoginCompleteEvent;

	/// <summary>
	/// Cached list from the first successful GetOpenGraphObjects call; later calls return it
	/// without a new request, whatever type they ask for.
	/// </summary>
	private List<object> openGraphObjects;

	private void CallFBInit()
	{
		// When the SDK is already initialised the stored callback runs at once, so callers see the
		// same flow either way.
		if (!FB.IsInitialized) {
			// Initialize the Facebook SDK
			FB.Init(OnInitComplete, OnHideUnity, null);
		} else {
			if( OnInitCompleteEvent != null )
				OnInitCompleteEvent();
		}
	}
	
	private void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);

		if( OnInitCompleteEvent != null )
			OnInitCompleteEvent();
	}
	
	private void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	
	private void CallFBLogin()
	{
		// When already logged in, the permission check and stored action run only if an action is
		// stored.
		if (!FB.IsLoggedIn) {
			FB.Login("publish_actions", LoginCallback);
		} else {
			if( OnLoginCompleteEvent != null ){
				CheckForPermissions();
				OnLoginCompleteEvent ();
			}
		}
	}

	private void CheckForPermissions()
	{
		// Only logs the granted permissions; nothing here acts on the response.
		FB.API ("/me/permissions", HttpMethod.GET, delegate(FBResult response){
			Debug.Log ("Permissions: " + response.Text);
		});
	}

	void LoginCallback(FBResult result)
	{
		// An error is checked first; a null error with no logged-in user is treated as the player
		// cancelling.
		if (result.Error != null)
		{
			Debug.LogError("Error Response:\n" + result.Error);
		}
		else if (!FB.IsLoggedIn) 
		{
			Debug.LogWarning("Login cancelled by Player");
		}
		else
		{
			Debug.Log("Login was successful!");
			
			if( OnLoginCompleteEvent != null ){
				CheckForPermissions();
				OnLoginCompleteEvent ();
			}
		}
	}
	
	private IEnumerator TakeScreenshot(string imageName, string message)
	{
		// Wait till the last possible moment before screen rendering
		yield return new WaitForEndOfFrame();
		
		// Using Screen.width and Screen.height will grab the entire screen instead of the Game View
		// If you need to capture a specific area, pass in the parameters for the screen area you want
		int width = Screen.width;
		int height = Screen.height;
		
		// The texture is destroyed right after PNG encoding, so only the byte array is kept for
		// the upload.
		Texture2D tex = new Texture2D(width, height, TextureFormat.ARGB32, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		Destroy(tex);
		
		WWWForm w = new WWWForm();
		// Posted as a form with the PNG under the image field and a message caption, to the user's
		// photos.
		w.AddBinaryData("image", screenshot, imageName + ".png");
		w.AddField("message", message);
		FB.API ("me/photos", HttpMethod.POST, ApiCallback, w);
	}
	/// <summary>
	/// Only logs the outcome, checked in the order error, text, texture, then empty.
	/// </summary>
	protected void ApiCallback(FBResult result)
	{
		if (!string.IsNullOrEmpty (result.Error)) {
			Debug.LogError ("Error Response:\n" + result.Error);
		} else if (!string.IsNullOrEmpty (result.Text)) {
			Debug.Log ("Success Response:\n" + result.Text);
		} else if (result.Texture != null) {
			Debug.Log ("Success Response: texture - " + result.Texture);
		} else {
			Debug.Log ("Empty Response:\n");
		}
	}

	public void Initialise(System.Action onInitComplete = null){
		// Replaces the stored init action even with null, then initialises or, if already
		// initialised, runs it at once.
		OnInitCompleteEvent = onInitComplete;
		CallFBInit();
	}

	public void RunAfterLogin(System.Action onLoginComplete){
		OnLoginCompleteEvent = onLoginComplete;
		// Login is passed as the init callback, so it starts only after the SDK is ready.
		Initialise(CallFBLogin);
	}

	public void ScreenShot(string imageName, string message){
		RunAfterLogin (delegate() {
			// The coroutine waits for the end of a frame, so the capture happens after login and
			// after the next render.
			StartCoroutine(TakeScreenshot(imageName, message));
		});
	}


	public void SubmitStory(string action, Dictionary<string, string> props, FacebookDelegate onComplete){
		// Example: action finish posts to me/namespace:finish; the two overloads differ only in
		// whether props go as a dictionary or a form.
		FB.API( string.Format("me/{0}:{1}", FB_APP_NS, action),  HttpMethod.POST, onComplete, props);
	}

	public void SubmitStory(string action, WWWForm props, FacebookDelegate onComplete){
		FB.API( string.Format("me/{0}:{1}", FB_APP_NS, action),  HttpMethod.POST, onComplete, props);
	}

	/// <summary>
	/// -1 means no publish is pending; PublishLevelCompleteStory sets it, and the publish result
	/// handler, or a failed object fetch with a callback pending, resets it together with the
	/// callback.
	/// </summary>
	private int m_current_level_number = -1;
	private System.Action<bool> m_current_publish_callback;

	/// <summary>
	/// Stores the level and callback for the asynchronous chain, then fetches level objects; a
	/// second call before the result arrives overwrites both.
	/// </summary>
	public void PublishLevelCompleteStory(int levelNumber, System.Action<bool> onComplete){
		m_current_level_number = levelNumber;
		m_current_publish_callback = onComplete;
		GetOpenGraphObjects(FB_LEVEL_OBJECT, m_on_got_object_callback);
	}

	private void m_on_got_object_callback(List<object> ograph_leveldata){
		// With no level stored no publish is pending, so the object list is ignored and no
		// callback runs.
		if(m_current_level_number == -1){
			Debug.Log("Level Number not updated, skipping share");
			return;
		}

		Debug.Log ("FB Level Graph Data: " + ograph_leveldata.Count);

		// Keeps entries whose data map holds a number equal to the level when both are compared as
		// text, so a parsed 3 matches level 3 whatever numeric type the JSON parser produced.
		List<Dictionary<string, object>> levelDatas = (from level in ograph_leveldata.Select((level) => {return level as Dictionary<string, object>;})
										  where level != null && level.ContainsKey(FB_OBJECT_DATA)
										  		let levelData = level[FB_OBJECT_DATA] as Dictionary<string, object>
										  where levelData != null && levelData.ContainsKey(FB_LEVEL_NUMBER)
										  let lNumber = levelData[FB_LEVEL_NUMBER]
										  where lNumber.ToString() == m_current_level_number.ToString()
										  select level).ToList();

		Debug.Log ("FB Total LevelDatas found: " + levelDatas.Count);

		if(levelDatas.Count > 0){
			Debug.Log ("FB Level Datas Count: " + levelDatas.Count);
			// Each matching object gets its own finish post, so several matches lead to several
			// calls to m_on_publish_result.
			foreach(Dictionary<string, object> levelData in levelDatas){
				Debug.Log ("LevelData: " + Facebook.MiniJSON.Json.Serialize(levelData));
				this.SubmitStory(FB_FINISH_ACTION, new Dictionary<string, string>{
																	{FB_LEVEL_OBJECT, levelData[FB_LEVEL_ID].ToString()},
																	{FB_EXPLICIT_SHARE, bool.TrueString}
																}, this.m_on_publish_result);
			}
		}else{
			Debug.Log ("FB Level Data Not Found, Creating a new Action");
			// With no existing object the level is described inline: its properties are serialised
			// to JSON and sent under the Level key instead of an object id.
			Dictionary<string, string> levelProps = new Dictionary<string, string>{
																{"title","level "+m_current_level_number.ToString()},
																{FB_LEVEL_NUMBER, m_current_level_number.ToString()},
																{FB_EXPLICIT_SHARE, bool.TrueString}
															};

			string jsonLevelProps = Facebook.MiniJSON.Json.Serialize(levelProps);

			// Create a new action...
			Dictionary<string, string> levelActionParams = new Dictionary<string, string>{
																{"app_id",FB.AppId},
																{FB_LEVEL_TYPE,jsonLevelProps},
																{FB_EXPLICIT_SHARE, bool.TrueString}
															};

			this.SubmitStory(FB_FINISH_ACTION, levelActionParams, m_on_publish_result);
		}
	}

	/// <summary>
	/// Success needs non-empty response text, not just a missing error; coins are recorded only
	/// when it succeeds with a callback waiting.
	/// </summary>
	private void m_on_publish_result(FBResult result){
		if (!string.IsNullOrEmpty (result.Error)) {
			Debug.Log ("FB: Publish Failed, Error: " + result.Error);
			if(m_current_publish_callback != null)
				m_current_publish_callback(false);
		} else if (!string.IsNullOrEmpty (result.Text)) {
			Debug.Log ("FB: Published Successfully");
			if(m_current_publish_callback != null){
				SpongeWorldLevelGameplayManager.FBShareCoinsEarned = COINS_EARN;
				m_current_publish_callback(true);
			}

		} else {
			Debug.Log ("FB: Publish Failed, Error: result.Text return NullOrEmpty");
			if(m_current_publish_callback != null)
				m_current_publish_callback(false);
		}

		// Cleared after every outcome, so later results for the same publish find no callback.
		m_current_level_number = -1;
		m_current_publish_callback = null;
	}

	private void m_on_object_created(string objectID){
		Debug.Log ("Object Created with: " + objectID);
	}
	
	public void GetOpenGraphObjects(string type, System.Action<List<object>> onGotObjects){

		Debug.Log ("Getting Graph Object Data");
		if(openGraphObjects == null){
			// Example: type level requests <app id>/objects/namespace:level?limit=1000 with the
			// app token, asking for up to 1000 objects.
			FB.API( string.Format("{0}/objects/{1}:{2}?limit=1000", FB.AppId, FB_APP_NS, type),  HttpMethod.GET, delegate(FBResult result){
				bool gotObjects = false;
				if (!string.IsNullOrEmpty (result.Error)) {
					Debug.LogError ("Error Response:\n" + result.Error);
				} else if (!string.IsNullOrEmpty (result.Text)) {
					Debug.Log ("Success Response:\n" + result.Text);

					Dictionary<string, object> data = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;


					// On an error, an empty reply or a missing data key, onGotObjects is never
					// called; a pending publish is ended as failed below instead.
					if(data!=null && data.ContainsKey(FB_OBJECT_DATA)){
						gotObjects = true;
						this.openGraphObjects = data[FB_OBJECT_DATA] as List<object>;
						if(onGotObjects != null)
							onGotObjects(this.openGraphObjects);
					}

				} else {
					Debug.Log ("Empty Response:\n");
				}

				if(!gotObjects && m_current_publish_callback != null){
					m_current_publish_callback(false);
					m_current_level_number = -1;
					m_current_publish_callback = null;
				}
			}, new Dictionary<string, string>{ { "access_token", FB_APP_TOKEN } });

		}else{
			// Served from the cache synchronously, so the callback runs before this method
			// returns.
			if(onGotObjects != null)
				onGotObjects(this.openGraphObjects);
		}


	}

	/// <summary>
	/// Creates an object of type namespace:type through me/objects; extraProps, if given, are
	/// nested under data, and onCreated receives the raw response text rather than a parsed id.
	/// </summary>
	public void CreateObject(string type, string title, Dictionary<string, string> extraProps, System.Action<string> onCreated = null){
		string url = string.Format("{0}:{1}", FB_APP_NS, type);

		Dictionary<string, object> returnProps = new Dictionary<string, object>{
																{"app_id",FB.AppId},
																{"title",title},
															};

		if(extraProps != null)
			returnProps.Add(FB_OBJECT_DATA, extraProps);

		string newLevelRequestURL = "me/objects/"+url;

		Debug.Log ("Request: " + newLevelRequestURL + " with: " + Facebook.MiniJSON.Json.Serialize(returnProps));

		FB.API( newLevelRequestURL , HttpMethod.POST, delegate(FBResult result){
			if (!string.IsNullOrEmpty (result.Error)) {
				Debug.LogError ("FB Graph Object Creation Error Response:\n" + result.Error);
			} else if (!string.IsNullOrEmpty (result.Text)) {
				Debug.Log ("FB Graph Object Creation Success Response:\n" + result.Text);
				if(onCreated != null)
					onCreated(result.Text);
			} else {
				Debug.Log ("FB Graph Object Creation Empty Response:\n");
			}
		}, new Dictionary<string, string>{ { "object", Facebook.MiniJSON.Json.Serialize(returnProps) } });
	}
}
