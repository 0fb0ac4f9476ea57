/*
 * Invokes the NPC and map-item in-range events with empty event objects. This is the same payload
 * MapItemAction sends when something leaves its trigger.
 */
using UnityEngine;

public class CharacterDissapearFinally : BaseAction
{
    public override void Execute(ExecuteGameAction executeGameAction)
    {
        var npcMan = FindObjectOfType<NpcManager>();
        npcMan._npcInRangeEvent.Invoke(new NpcInRangeEvent());

        var mapItemMan = FindObjectOfType<MapItemsManager>();
        mapItemMan._mapItemInRange.Invoke(new MapItemInRange());
    }
}
