/*
 * Instantiates an item and lets its IGeneratable component react through OnGenerated before the
 * item is moved. It then offsets the item by a random point inside the rectangle of one randomly
 * chosen spawn region.
 */
using UnityEngine;

public class OnScreenRandomItemGenerator : RandomItemGenerator
{
    [SerializeField]
    private SpawnRegion[] spawnregion;
    protected override void GenerateItem(GameObject itemToGenerate)
	{
	    var itemGo = Instantiate(itemToGenerate) as GameObject;
        var generatableObject = itemGo.GetCustomComponent<IGeneratable>();
	
	    if(generatableObject != null)
            generatableObject.OnGenerated();

        var rand = Random.Range(0, spawnregion.Length);
        var generateXPosition = UnityEngine.Random.Range(spawnregion[rand].MinGenerationRange.x,
            spawnregion[rand].MaxGenerationRange.x);
        var generateYPosition = UnityEngine.Random.Range(spawnregion[rand].MinGenerationRange.y,
            spawnregion[rand].MaxGenerationRange.y);

        // Translate moves in the object's local space, so the offset is added to where the prefab
        // spawned and follows its rotation.
        itemGo.transform.Translate(generateXPosition, generateYPosition, 0 );
    }
}
