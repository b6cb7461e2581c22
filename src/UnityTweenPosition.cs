/// <summary>
/// NGUI's TweenPosition under the game's name.
/// </summary>
public class UnityTweenPosition : TweenPosition
{

}
