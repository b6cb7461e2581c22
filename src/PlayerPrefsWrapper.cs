using System;
using UnityEngine;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// Static access to saved data. Every key but SoundVolume and MusicVolume gets the "sponge." prefix,
/// so the same name read through PlayerPrefs directly is a different key; the two volumes are the
/// unprefixed keys that everything that plays reads.
/// </summary>
public class PlayerPrefsWrapper : MonoBehaviour
{
    #region CONSTANTS
    private const string PLAYER_PREFS_PREFIX = "sponge.";
    private const string SOUND_VOLUME = "SoundVolume";
    private const string MUSIC_VOLUME = "MusicVolume";
    private const string LEVEL_KEY = "Level";
    private const string LEVEL_COMPLETED_KEY = "LevelCompleted";
    private const string LEVEL_QUESTION_STATE = "LevelQuestion";
	private const string COINS_AMOUNT = "CoinsAmount";
	private const string RATE_ATTEMPT = "RateAttempt";
	private const string RATE_ASKED_THREE = "RateAskedThree";
    #endregion

    #region PROPERTIES
    /// <summary>
    /// Gets or sets the sound volume as a float value between 0.0 and 1.0.
    /// </summary>
    public static float SoundVolume
    {
        get
        {
            // An unset volume reads as 1, which is full volume.
            return PlayerPrefs.GetFloat(SOUND_VOLUME, 1f);
        }
        set
        {
            PlayerPrefs.SetFloat(SOUND_VOLUME, value);
        }
    }

    /// <summary>
    /// Gets or sets the music volume as a float value between 0.0 and 1.0.
    /// </summary>
    public static float MusicVolume
    {
        get
        {
            return PlayerPrefs.GetFloat(MUSIC_VOLUME, 1f);
        }
        set
        {
            PlayerPrefs.SetFloat(MUSIC_VOLUME, value);
        }
    }

	public static int RateAttempt
	{
		get
		{
			// -1 means no rating attempt has been saved.
			return GetInt(RATE_ATTEMPT, -1);
		}
		set
		{
			SetInt(RATE_ATTEMPT, value);
		}
	}
	
	public static int IsAsked3Rating
	{
		get
		{
			return GetInt(RATE_ASKED_THREE, 2);
		}
		set
		{
			SetInt(RATE_ASKED_THREE, value);
		}
	}
	
	public static int GetCompletedLevelNumber()
	{	
		int levelcompleted = GetInt( LEVEL_COMPLETED_KEY, 0);
		
		return levelcompleted;
	}
	
	public static void SetCompletedLevelNumber( int levelnumber)
	{
		// The completed count only grows. A lower or equal value is ignored, so replaying an early
		// level never lowers progress.
		if( levelnumber > GetCompletedLevelNumber())
		{
			SetInt( LEVEL_COMPLETED_KEY , levelnumber );
		}
	}
	
	public static void ClearMemory()
	{
		// Deletes every PlayerPrefs key, prefixed or not.
		PlayerPrefs.DeleteAll();
		Debug.Log("Memory Cleared");
	}
	
	//kee track of the level Completion state 0 - Uncompleted : 1 - Completed 
	public static bool IsLevelStateCompleted(int levelNum)
	{
		// Stored as "sponge.Level" followed by the number. Only the value 1 counts as completed,
		// and a missing key means uncompleted.
		return GetInt(LEVEL_KEY+levelNum, 0) == 1;
	}
	
	public static void SetLevelState(int LevelNum, bool LevelState)
	{
		SetInt(LEVEL_KEY + LevelNum, (LevelState == true ? 1 : 0) );
	}
	
	public static bool GetLevelQuestionState(int levelNum)
	{
		return GetInt(LEVEL_QUESTION_STATE+levelNum, 0) == 1;
	}
	
	public static void SetLevelQuestionState(int LevelNum)
	{
		// There is no way to clear this flag except ClearMemory.
		SetInt(LEVEL_QUESTION_STATE + LevelNum, 1 );
	}
	
	// to keep track of the new user pressing level1 first time.
	public static bool GetFirstGameLoadState()
	{
		return GetInt("IsFirstLoad", 1) == 1;
	}
	
	public static void SetFirstGameLoadState(bool value)
	{
		SetInt("IsFirstLoad", value ? 1 : 0);
	}

	//***************shop code***************
	public static void AddToCoinsAmount(int value)
	{
		// There is no lower bound, and a read-modify-write is not atomic across callers.
		SetInt( COINS_AMOUNT, GetCoinsAmount() + value );
	}
	
	public static int GetCoinsAmount()
	{
		return GetInt(COINS_AMOUNT, 0);
	}
	
	public static void RemoveCoinsAmount(int value)
	{
		SetInt( COINS_AMOUNT, GetCoinsAmount() - value);
	}
	//***************shop code***************
	#endregion

    #region PRIVATE METHODS
    /// <summary>
    /// Gets a string from player prefs.
    /// </summary>
    private static string GetString(string key)
    {
        var str = PlayerPrefs.GetString(PLAYER_PREFS_PREFIX + key);
        // A missing key and an empty string both come back as null.
        return String.IsNullOrEmpty(str) ? null : str;
    }

    /// <summary>
    /// Sets the string value in player prefs.
    /// </summary>
    private static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(PLAYER_PREFS_PREFIX + key, value);
    }

    /// <summary>
    /// Gets the float from player prefs.
    /// </summary>
    private static float GetFloat(string key, float defaultValue)
    {
        return PlayerPrefs.GetFloat(PLAYER_PREFS_PREFIX + key, defaultValue);
    }

    /// <summary>
    /// Sets the float value in player prefs.
    /// </summary>
    private static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(PLAYER_PREFS_PREFIX + key, value);
    }

    /// <summary>
    /// Gets the int from player prefs.
    /// </summary>
    private static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(PLAYER_PREFS_PREFIX + key, defaultValue);
    }

    /// <summary>
    /// Sets the int value in player prefs.
    /// </summary>
    private static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(PLAYER_PREFS_PREFIX + key, value);
    }

    /// <summary>
    /// Gets the long from player prefs.
    /// </summary>
    private static long GetLong(string key, long defaultValue)
    {
        string str = PlayerPrefs.GetString(PLAYER_PREFS_PREFIX + key, defaultValue.ToString());
        // Stored as a string because PlayerPrefs has no long type. A non-numeric stored value
        // throws.
        return Convert.ToInt64(str);
    }

    /// <summary>
    /// Sets the long value in player prefs.
    /// </summary>
    private static void SetLong(string key, long value)
    {
        PlayerPrefs.SetString(PLAYER_PREFS_PREFIX + key, value.ToString());
    }

    /// <summary>
    /// Gets the serialized data from player prefs.
    /// </summary>
    private static T GetData<T>(string key) where T : class
    {
        var str = GetString(key);

        if (str == null)
        {
            return null;
        }

        var bf = new BinaryFormatter();
        // The binder rejects any type outside the allowed set before it is created.
        bf.Binder = new RestrictedTypeBinder(typeof(T));
        using (var ms = new MemoryStream(Convert.FromBase64String(str)))
        {
            return bf.Deserialize(ms) as T;
        }
    }

    /// <summary>
    /// Serializes the data class and saves it in the string in player prefs.
    /// </summary>
    private static void SetData<T>(string key, T value) where T : class
    {
        using (var ms = new MemoryStream())
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(ms, value);
            var str = Convert.ToBase64String(ms.GetBuffer());
            SetString(key, str);
        }
    }

    /// <summary>
    /// Limits deserialization to the stored type's assembly, primitives, strings and generic collections.
    /// </summary>
    private sealed class RestrictedTypeBinder : SerializationBinder
    {
        private readonly Assembly allowedAssembly;

        public RestrictedTypeBinder(Type rootType)
        {
            allowedAssembly = rootType.Assembly;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Type not allowed: " + typeName);
            }
            return type;
        }

        private bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                // An array is allowed only if its element type is allowed.
                return IsAllowed(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                // Generic arguments are checked first. Then the open definition is checked, so
                // List<T> is allowed from System.Collections.Generic.
                type = type.GetGenericTypeDefinition();
            }
            if (type.Assembly == allowedAssembly || type.IsPrimitive || type.IsEnum || type == typeof(string))
            {
                return true;
            }
            return type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic";
        }
    }
    #endregion
}
