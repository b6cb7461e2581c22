// The trivia after a first win (TriviaTime's glare, the trivia modal with the level's TriviaData,
// its answers and Skip) and the share message of the success screen's Facebook button.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterTriviaPrefabs()
	{
		// TriviaTime instantiates it and destroys it when the modal opens; its glares start hidden.
		Engine.Prefab("Level/glareEffect", () =>
		{
			var glare = Obj("glareEffect");
			var glares = new glares[3];
			for (int i = 0; i < glares.Length; i++) glares[i] = Add<glares>(Obj("glare" + i, glare, false));
			Add<GlareEffect>(glare, "_glare", glares);
			return glare;
		});
	}

	static partial void AddTrivia(LevelParts parts)
	{
		var modal = parts.TriviaModal;
		var controller = modal.transform.parent.GetComponent<UIModalTriviaController>();
		// The level's question: three answers, the right one by the level's number.
		Add<TriviaData>(controller.gameObject, "Answer0Text", "Answer A", "Answer1Text", "Answer B", "Answer2Text", "Answer C",
			"CorrectAnswer", parts.Level % 3);
		// The answers find Question, Right and Wrong beside them under one parent. The game is frozen
		// by then, so the tweens play in real time (NGUI's default).
		Obj("Question", modal);
		Obj("Right", modal, false);
		Obj("Wrong", modal, false);
		for (int i = 0; i < 3; i++)
		{
			var answer = Obj("Answer" + i, modal);
			Add<BoxCollider>(answer);
			Add<TweenColor>(answer, "enabled", false, "ignoreTimeScale", true);
			Add<TweenAlpha>(answer, "enabled", false, "ignoreTimeScale", true, "to", 0f);
			Set(controller, "Answer" + i, Add<TriviaAnswer>(answer, "Answerlabel", Label("Answerlabel", answer)));
		}
		var skip = Obj("Skip", modal);
		Add<BoxCollider>(skip);
		Add<SkipTriviaQuestion>(skip, "Currentscence", System.Enum.Parse<Enums.SceneName>("Level" + parts.Level));

		// The share message fades in when the post answers.
		var message = parts.SuccessScreen.GetComponentsInChildren<FacebookLoginButton>(true)[0].ShareMessageContainer;
		Add<TweenAlpha>(message.GetComponentsInChildren<UILabel>(true)[0].gameObject, "enabled", false, "ignoreTimeScale", true, "from", 0f);
	}
}
