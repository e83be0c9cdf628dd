/*
 * Gives NPCs a spawn point reference, which AIMelee uses when despawning far from the player.
 */
using UnityEngine;

public class AINPCBase : TriggerBase
{
    public SpawnPointBase parentSpawnPoint;
}
