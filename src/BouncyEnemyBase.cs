/*
 * Resets the enemy's default velocity on awake and on continue. When a layer completes, it waits
 * three seconds and resets again; on level 11 it first slows to 0.01.
 */
using UnityEngine;

public class BouncyEnemyBase : Enemy 
{
    protected void Awake()
    {
        base.Awake();
        resetToDefaultVelocity();
    }

    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    protected override void OnContinue()
    {
        base.OnContinue();
        resetToDefaultVelocity();
    }

    protected override void OnLayerDone()
    {
        base.OnLayerDone();

        if(SpongeWorldLevelGameplayManager.LevelNumber == 11)
            setVelocity(0.01f);

        this.WaitAndDo(3, resetToDefaultVelocity, false);
    }
}
