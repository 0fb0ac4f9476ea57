/*
 * Asks the first InventoryManager found in the scene to remove count of the item identified by
 * code.
 */
using UnityEngine;

public class RemoveFromInventory : BaseAction
{
    public int count;
    public string code;


    public override void Execute(ExecuteGameAction executeGameAction)
    {
        var inventory = FindObjectOfType<InventoryManager>();

        inventory.TryRemove(code, count);
    }
}
