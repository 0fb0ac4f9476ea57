/*
 * Adds count of the item identified by code through the first InventoryManager found in the scene.
 */
using UnityEngine;

public class AddToInventoryAction : BaseAction
{
    public int count;
    public string code;

    public override void Execute(ExecuteGameAction executeGameAction)
    {
        var inventory = FindObjectOfType<InventoryManager>();

        inventory.TryAddItem(code, count);
    }
}
