using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;



public static class Extensions {
    public const string PREFAB_LOC = "Prefabs/Final/";

    /// <summary>
    /// Logs a warning for each instance field of T that is null, to catch references left
    /// unassigned in the inspector.
    /// </summary>
    public static void CheckEditorProperties<T> ( this T script ) where T : MonoBehaviour {
	    Type type = typeof( T );
	    FieldInfo[] fields = type.GetFields( BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public );

	    foreach( var field in fields ) {
		    object value = field.GetValue( script );
		    
		    // Unassigned UnityEngine.Object references deserialize as fake-null objects, so those
		    // are compared through UnityEngine.Object's own equality.
		    if ( value == null || ( value is Object && (Object)value == null ) ) {
			    Debug.LogWarning( string.Format( "Object '{0}' => Script '{1}' => Property '{2}' == NULL", script.name, type, field )  );
		    }
	    }

    }
    /// <summary>
    /// Returns the existing component of type T or adds one, so calling it twice never adds a
    /// duplicate.
    /// </summary>
    public static T GetOrCreateComponent<T> ( this Behaviour obj ) where T : Component {
		T component = obj.GetComponent<T>();
		
		if ( component == null ) {
			component = obj.gameObject.AddComponent<T>();
		}

		return component;
	}

    /// <summary>
    /// Simulates gun camera shake or death camera shake as in day breaker,
    /// "Shake" component on the main camera
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    private static IEnumerator CameraShakeCoroutine(Transform target, int numberOfShakes = 3, float shakeForce = .4f, float shakeSpeed = 55, float decay = .5f, 
		float? resetTo = null, Action onComplete = null)
    {
	    // hitTime is reset after each full sine cycle so every shake restarts its phase from zero.
	    float hitTime = Time.time;

        float oldX = target.localPosition.x;
        int shakeCounter = numberOfShakes;
        float force =  shakeForce;
        while (shakeCounter > 0)
        {
            float timer = (Time.time - hitTime) * shakeSpeed;
	        // While paused the position is left unchanged, but Time.time still stops, so the shake
	        // resumes afterward.
	        if ( Time.timeScale > 0 ) {
		        float newX = oldX + Mathf.Sin( timer ) * force;
		        Vector3 pos = target.localPosition;
		        pos.x = newX;
		        target.localPosition = pos;
	        }

            // One shake is one full sine period; at speed 55 that takes about 2π/55 ≈ 0.114
            // seconds.
            if (timer > Mathf.PI * 2)
            {
                hitTime = Time.time;
                // Each shake is weaker than the last: with force 0.4 and decay 0.5, the three
                // shakes have amplitudes 0.4, 0.2 and 0.1.
                force *= decay;
                shakeCounter--;
            }

            yield return new WaitForSeconds(.01f);
        }

        //reset to old position
        if (resetTo != null)
        {
            Vector3 pos = target.position;
            pos.x = (float)resetTo;
            target.position = pos;
        }
        else
        {
			Vector3 pos = target.localPosition;
			pos.x = oldX;
			target.localPosition = pos;
        }
	    if ( onComplete != null ) {
			onComplete();
	    }
    }

    /// <summary>
    /// Makes the target shake.
    /// Alternatively, leave camera as is, and instantiate a parent game object that does not have a camera.
    /// Then make the camera a child of that parent.  Call this method to shake the parent object.
    /// http://answers.unity3d.com/questions/681631/shake-camera.html
    /// 
    /// note, i added a decay so it shakes gradually less, looks better. 
    /// </summary>
    /// <param name="target"></param>
    public static void Shake(this Transform target,MonoBehaviour shakerInitiator, int numberOfShakes = 3, float shakeForce = .4f, float shakeSpeed = 55, float decay = 0.5f,
        float? resetTo = null, Action onComplete = null)
    {
        // The coroutine runs on shakerInitiator, so it stops if that behaviour is disabled or
        // destroyed before the shake finishes.
        shakerInitiator.StartCoroutine(CameraShakeCoroutine(target,
	        numberOfShakes, shakeForce, shakeSpeed, decay, 
	        resetTo, onComplete));
    }


    /// <summary>
    /// Resets the texture to the passed in color
    /// http://answers.unity3d.com/questions/157155/reset-a-texture-to-all-transparent.html
    /// </summary>
    /// <param name="texture"></param>
    /// <param name="color"></param>
    public static void ResetImage(this Texture2D texture, Color color)
    {
        for (int y = 0; y < texture.height; ++y)
        {
            for (int x = 0; x < texture.width; ++x)
            {
                texture.SetPixel(x, y, color);
            }
        }
        texture.Apply();
    }

    /// <summary>
    /// Reads the source texture at the same coordinates, so it must be at least as large as the
    /// target.
    /// </summary>
    public static void ResetImage(this Texture2D texture, Texture2D textureToCopy)
    {
        for (int y = 0; y < texture.height; ++y)
        {
            for (int x = 0; x < texture.width; ++x)
            {
                texture.SetPixel(x, y, textureToCopy.GetPixel(x, y));
            }
        }
        texture.Apply();
    }

    /// <summary>
    /// specify variable time in seconds so you can have random times using this.       
    /// </summary>
    /// <param name="mono"></param>
    /// <param name="seconds"></param>
    /// <param name="action"></param>
    /// <param name="timescaled"></param>
    public static void WaitAndDo(this MonoBehaviour mono, float seconds, Action action, bool timescaled=true)
    {
        // timescaled false waits in real time, so the action still fires while Time.timeScale is
        // 0.
        if (timescaled) mono.StartCoroutine(WaitAndDoCoroutine(seconds, action));
	    else {
			mono.StartCoroutine(WaitForRealSeconds(seconds, action));
	    }
    }

    private static IEnumerator WaitAndDoCoroutine(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }

    /// <summary>
    /// Wait for a certain number of seconds that are not scaled by Time.timeScale
    /// From http://forum.unity3d.com/threads/waiting-for-in-game-seconds.193815/#post-1343890
    /// 
    /// </summary>
    /// <param name="time">Time.</param>
    /// <param name="action">Action.</param>
    public static IEnumerator WaitForRealSeconds(float time, Action action)
    {
        float start = Time.realtimeSinceStartup;
        // Checks once per frame, so the action can fire up to one frame later than the requested
        // time.
        while (Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
        action();
    }


    /// <summary>
    /// WaitAndDo with an argument.
    /// </summary>
    /// <param name="mono"></param>
    /// <param name="seconds"></param>
    /// <param name="action"></param>
    /// <param name="arg"></param>
    public static void WaitAndDo(this MonoBehaviour mono, float seconds, Action<object> action, object arg, bool timescaled = true)
    {
        if (timescaled) mono.StartCoroutine(WaitAndDoCoroutine(seconds, action, arg));
        else mono.StartCoroutine(WaitForRealSeconds(seconds, action, arg));
    }

    public static IEnumerator WaitForRealSeconds(float time, Action<object> action, object arg)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
        action(arg);
    }

    private static IEnumerator WaitAndDoCoroutine(float seconds, Action<object> action, object arg)
    {
        yield return new WaitForSeconds(seconds);
        action(arg);
    }


    public static Enums.Sound ToSound(this string value)
    {
        // IsDefined matches names case-sensitively, so the ignoreCase flag on Parse never changes
        // the result.
        return Enum.IsDefined(typeof(Enums.Sound), value) ? (Enums.Sound)Enum.Parse(typeof(Enums.Sound), value, true) : Enums.Sound.None;
    }


    public static TSource[] ToArray<TSource>(this IEnumerable<TSource> source)
    {
        List<TSource> list = new List<TSource>();
        IEnumerator<TSource> enumerator = source.GetEnumerator();
        while (enumerator.MoveNext())
        {
            list.Add(enumerator.Current);
        }
        return list.ToArray();
    }

    /// <summary>
    /// Returns default(T) on an empty sequence instead of throwing.
    /// </summary>
    public static TSource First<TSource>(this IEnumerable<TSource> source)
    {
        IEnumerator<TSource> enumerator = source.GetEnumerator();
        TSource result = default(TSource);
        if (enumerator.MoveNext())
        {
            result = enumerator.Current;
        }
        return result;
    }

    /// <summary>
    /// Walks the whole sequence; returns default(T) when it is empty.
    /// </summary>
    public static TSource Last<TSource>(this IEnumerable<TSource> source)
    {
        IEnumerator<TSource> enumerator = source.GetEnumerator();
        TSource result = default(TSource);
        while (enumerator.MoveNext())
        {
            result = enumerator.Current;
        }
        return result;
    }

    public static GameObject InstantiateGameObject(this MonoBehaviour mono, GameObject gob)
    {
        return Object.Instantiate(gob) as GameObject;
    }

    public static T GetCustomComponent<T>(this GameObject gob) where T : class
    {
        MonoBehaviour comp = null;
        foreach (var mb in gob.GetComponents<MonoBehaviour>())
        {
            if (mb is T)
            {
                comp = mb;
                break;
            }
        }
        return comp as T;
    }

    public static T GetRandomItem<T>(this IEnumerable<T> source)
    {
        var arr = source.ToArray();
        // The upper bound is exclusive for ints; for an empty source the index is 0 and default(T)
        // is returned.
        int index = Random.Range(0, arr.Length);
        return arr.Length > index ? arr[index] : default(T);
    }

    /// <summary>
    /// Send a message to target game object in hopes of apply damage.
    /// Generates message name based on sending component name.
    /// 
    /// for example, a weapon sends its hit to a target, which in turn look for the message "GetHitBy_Bullet", 
    /// 	where the part after the underscore is the component.GetType().Name of the sending object.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="target"></param>
    public static void SendHitMessage(this Component sender, Component target)
    {
        // Hits are dropped entirely when the game is not playing.
        if (!SpongeWorldLevelGameplayManager.getInstance().IsGamePlaying)
            return;
        // A Bullet sender produces the message name GetHitBy_Bullet, sent to the target and its
        // ancestors with no receiver required.
        string msg = "GetHitBy_" + sender.GetType().Name;
        target.SendMessageUpwards(msg, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Specify prefab, returns its resource path
    /// </summary>
    /// <param name="prefabname"></param>
    /// <returns></returns>
    public static string getPrefab(string prefabname)
    {
        // For example "FX/FX_BasicExplosion" resolves to "Prefabs/Final/FX/FX_BasicExplosion".
        return Extensions.PREFAB_LOC + prefabname;
    }

    /// <summary>
    /// Explode!  Shake the camera and make a noise.  Hooray!
    /// </summary>
    public static void Explode(this MonoBehaviour mono, bool playSound = true)
    {
        Object prefab = Resources.Load(getPrefab("FX/FX_BasicExplosion"));
        Object.Instantiate(prefab, mono.transform.position, new Quaternion());

		if ( playSound )
		{
			SoundManager.Instance.PlaySound( Enums.Sound.SpongeExplosion );
		}

        // After the shake the camera's world x is forced back to 0.
        Camera.main.transform.Shake(mono, resetTo: 0f);
    }

    /// <summary>
    /// Cast a shadow on the specified game object.
    /// </summary>
    public static GameObject CastShadow(this MonoBehaviour mono)
    {
        // The folder is written as "Fx" here and "FX" in Explode, so the Resources path depends on
        // how the folder name is cased.
        Object prefab = Resources.Load(getPrefab("Fx/Shadow"));
        GameObject go = Object.Instantiate(prefab, mono.transform.position, new Quaternion()) as GameObject;
        go.GetComponent<AlphaByDistance>().Target = mono.transform; //make the alpha channel relative to distance of
        return go;
    }

    public static void SetX(this GameObject mono, float x)
    {
        Vector3 v = mono.transform.position;
        v.x = x;
        mono.transform.position = v;
    }

    public static void SetY(this GameObject mono, float y)
    {
        Vector3 v = mono.transform.position;
        v.y = y;
        mono.transform.position = v;
    }

	public static void SetZ(this GameObject mono, float z)
	{
		Vector3 v = mono.transform.position;
		v.z = z;
		mono.transform.position = v;
	}

    /// <summary>
    /// Get the width and height of the sprite.
    /// </summary>
    /// <param name="sprenderer"></param>
    /// <returns></returns>
    public static Vector2 GetScaledSize(this SpriteRenderer sprenderer)
    {
        // Only the renderer's own local scale is applied, not the scale of any parent.
        return new Vector2(sprenderer.sprite.bounds.size.x * sprenderer.transform.localScale.x, sprenderer.sprite.bounds.size.y * sprenderer.transform.localScale.y);
    }

    /// <summary>
    /// get the width and height of the texture itself.
    /// </summary>
    /// <param name="sprenderer"></param>
    /// <returns></returns>
    public static Vector2 GetTextureSize(this SpriteRenderer sprenderer)
    {
        return new Vector2(sprenderer.sprite.texture.width, sprenderer.sprite.texture.height);
    }

}
