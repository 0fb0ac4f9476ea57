/*
 * Destroys every NpcScript whose NpcId equals the executed action's NpcId. It then destroys every
 * MapItemAction whose Code equals that same id.
 */
using UnityEngine;

public class CharacterDisapear : BaseAction
{

    public override void Execute(ExecuteGameAction executeGameAction)
    {
        var npcs = FindObjectsOfType<NpcScript>();

        foreach (var npc in npcs)
            if (npc.NpcId == executeGameAction.NpcId)
            {
                DestroyImmediate(npc.gameObject);
            }

        var mapItems = FindObjectsOfType<MapItemAction>();

        foreach (var mapItem in mapItems)
            if(mapItem.Code == executeGameAction.NpcId)
            {
                DestroyImmediate(mapItem.gameObject);
            }
    }
}
