/*
 * Spawns a randomly chosen prefab from ItemsToGenerate at random intervals while gameplay is
 * running. Start stamps the current time and draws the first delay. Each Update compares the time
 * since the last spawn with that delay and, when the level manager reports play, spawns an item at
 * a random offset, then draws the next delay.
 */
using UnityEngine;

public class RandomItemGenerator : MonoBehaviour
{
    public GeneratableObject[] ItemsToGenerate;

    private float lastItemFall;
    private float nextItemGenerated;

    public int MinRandomSeconds = 3;
    public int MaxRandomSeconds = 7;

    public Vector2 MinGenerationRange = new Vector2(-7, -5);
    public Vector2 MaxGenerationRange = new Vector2(7, 5);

    protected void Start()
    {
        lastItemFall = Time.time;
        nextItemGenerated = GenerateNextFallTime();
    }

    protected void Update()
    {

        float currentTime = Time.time;

        // The clock keeps running while play is off, so if the delay has already passed, the first
        // frame after play resumes spawns at once.
        if (currentTime - lastItemFall > nextItemGenerated
            && SpongeWorldLevelGameplayManager.getInstance().IsGamePlaying)
        {
            GenerateItem(Extensions.GetRandomItem(ItemsToGenerate), MinGenerationRange, MaxGenerationRange);
            lastItemFall = currentTime;
            nextItemGenerated = GenerateNextFallTime();
        }
    }

    private void _generateItem(GameObject g)
    {
            this.GenerateItem(g);
    }

    protected virtual void GenerateItem(GameObject g)
    {

    }


    protected static void GenerateItem(GeneratableObject itemToGenerate, Vector2 minRange, Vector2 maxRange)
    {
        GeneratableObject newItem = (GeneratableObject)Instantiate(itemToGenerate);
        newItem.OnGenerated();

        float x = Random.Range(minRange.x, maxRange.x);
        float y = Random.Range(minRange.y, maxRange.y);

        // Translate moves from where Instantiate placed the copy, so the ranges act as offsets
        // from the prefab's own position.
        newItem.transform.Translate(x, y, 0);
    }

    private float GenerateNextFallTime()
    {
        // The int overload excludes the maximum, so the defaults give whole delays of 3 to 6
        // seconds.
        return Random.Range(MinRandomSeconds, MaxRandomSeconds);
    }
}
