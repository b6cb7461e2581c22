/// <summary>
/// Groups the game's named constants as nested enums for scenes, analytics event categories, object
/// visual states and sound identifiers. Unity serializes enum fields by numeric value, so inserting
/// or reordering members shifts what saved scenes and prefabs refer to.
/// </summary>
public class Enums
{

	/// <summary>
	/// Splash, Menu and Map take values 0 to 2, then levels follow in order, so LevelN has the
	/// value N + 2, for example Level1 is 3.
	/// </summary>
	public enum SceneName
	{
		Splash,
		Menu,
		Map,
		Level1,
		Level2,
		Level3,
		Level4,
		Level5,
		Level6,
		Level7,
		Level8,
		Level9,
		Level10,
		Level11,
		Level12,
		Level13,
		Level14,
		Level15,
		Level16,
		Level17,
		Level18,
		Level19,
		Level20,
		Level21,
		Level22,
		Level23,
		Level24,
		Level25,
		Level26,
		Level27,
		Level28,
		Level29,
		Level30,
		Level31,
		Level32,
		Level33,
		Level34,
		Level35,
		Level36,
		Level37,
		Level38,
		Level39,
		Level40,
		Level41,
		Level42,
		Level43,
		Level44,
		Level45,
		Level46,
		Level47,
		Level48,
		Level49,
		Level50,
		Level51,
		Level52,
		Level53,
		Level54,
		Level55,
		Level56,
		Level57,
		Level58,
		Level59,
		Level60,
		Level61,
		Level62,
		Level63,
		Level64,
		Level65,
		Level66,
		Level67,
		Level68,
		Level69,
		Level70,
		test_powerup,
		Tutorial,
        Loading,
        StoryIntro,
        Story1,
        Story2,
        Story3,
        Story4,
		NONE
	}


	/// <summary>
	/// FacebookLoginButton passes a member through ToString as the analytics category text, so
	/// renaming a member changes the reported category.
	/// </summary>
	public enum GoogleAnalyticsEventCategory
	{
		Trivia,
		Facebook
	}
	
	


	public enum ObjectState
	{
		Normal,
		Frozen,
		Burned,
		Smashed,
		Oh,
		Sliced,
		Happy,
		Disappear,
		Zombie,
		redSponge,
		GreenSponge,
		o
	}

	
	/// <summary>
	/// Extensions.ToSound checks Enum.IsDefined, which is case-sensitive, so a string must match a
	/// member name exactly or it maps to None.
	/// </summary>
	public enum Sound
	{
		None,
		
		Act_LevelMusic,
		Fan_LevelMusic,
		Hr_LevelMusic,
		Hr_Level22Music,


		CoinSound,
		
		StartAndContinueEffect,
		WinLevelEffect,
		LooseLevelEffect,
		DefaultEffect,
		PauseButtonEffect,
		
		FiveSecClock,
		IcePickShaking,
		SpongeFreeze,
		HulkSmash,
		Explosion,
		
		BGMMenuMusic,
		BGMGameMusic,
		BGMMapMusic,
		BGMSplashMusic,
		BGMOneToTenMusic,
		BGMElevenToTwentyMusic,
		
		
		SpongeExplosion,
		BombFalling,
		SpongeScream,
		
		
		SpiderWeb,
		ShurikenEffect,
		
		WolverineKnives,
		SetOnFire,
		
		
		CoinsEarnedEffect,
		
		
		//trivia game sounds:
		TriviaIntro,
		TriviaLoop,
		RightTriviaAnswer,
		WrongTriviaAnswer,
		
		
		RightTriviaAnswer_11to20,
		WrongTriviaAnswer_11to20,
		
		
		batmantoolwhenhitframe,
		Shurikenwhenhitframe,
		TriviaBeginning,
		ContinueButton,
		SoundOffOn,
		
		
		//other frames etc
		Hr_FreddyKrugerKnives,
		Fan_Arrow,
		Act_Sword,
		Act_RobotFoot,
		
		
		//warrior sounds:
		SuperManCapeWarrior,
		AvatarWarrior,
		HellSpongeWarrior,
		NinjaWarrior,
		RamboWarrior,
		SpartanWarrior,
		WizardWarrior
	}
	
}
