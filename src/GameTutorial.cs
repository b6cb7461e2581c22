/*
 * Plays a scripted tutorial by moving this object along four iTween paths in a fixed order. Each
 * move's onComplete names the next method by string: Start, then Move, InitEnemies, EnemiesOut and
 * Done. Between legs the real sponge replaces the dummy, the enemy and next label appear, and Done
 * shows the ending label. The callbacks are looked up by name, so renaming any of these methods
 * ends the chain at that step.
 */
using UnityEngine;
using System.Linq;

public class GameTutorial : MonoBehaviour
{
    public GameObject Sponge;
    public GameObject DummySponge;
    public GameObject Enemy;
    public GameObject NextLabelStart;
    public GameObject EndingLabel;

    public iTweenPath EnterPath;
    public iTweenPath CleanPath;
    public iTweenPath ExitPath;
    public iTweenPath DonePath;

    /// <summary>
    /// Durations in seconds of the enter, clean, enemies-in and exit legs, in that order. Each one
    /// is used as the iTween time of a single path.
    /// </summary>
    public int SecondsToStart = 2;
    public int SecondsToMove = 10;
    public int SecondsToEnemiesIn = 5;
    public int SecondsToEnemiesOut = 3;

    public void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash("path", EnterPath.nodes.ToArray(),
                "time", SecondsToStart, "easetype", iTween.EaseType.easeInOutSine,
                "onComplete", "Move", "onCompleteTarget", gameObject));
    }

    public void Move()
    {
        // The real sponge replaces the dummy only once the enter path has finished.
        Sponge.SetActive(true);
        DummySponge.SetActive(false);

        iTween.MoveTo(gameObject, iTween.Hash("path", CleanPath.nodes.ToArray(),
                "time", SecondsToMove, "easetype", iTween.EaseType.easeInOutSine,
                "onComplete", "InitEnemies", "onCompleteTarget", gameObject));
    }

    public void InitEnemies()
    {
        Enemy.SetActive(true);
        NextLabelStart.SetActive(true);

        iTween.MoveTo(gameObject, iTween.Hash("path", ExitPath.nodes.ToArray(),
                "time", SecondsToEnemiesIn, "easetype", iTween.EaseType.easeInOutSine,
                "onComplete", "EnemiesOut", "onCompleteTarget", gameObject));
    }

    public void EnemiesOut()
    {
        iTween.MoveTo(gameObject, iTween.Hash("path", DonePath.nodes.ToArray(),
                "time", SecondsToEnemiesOut, "easetype", iTween.EaseType.easeInOutSine,
                "onComplete", "Done", "onCompleteTarget", gameObject));
    }

    public void Done()
    {
        EndingLabel.SetActive(true);
    }
}
