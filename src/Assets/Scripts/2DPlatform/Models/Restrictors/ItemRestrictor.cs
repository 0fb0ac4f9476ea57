/*
 * Passes once RequiredItem.Count is at least RequiredCount.
 */
using UnityEngine;

public class ItemRestrictor : Restrictor
{
    public ItemScript RequiredItem;
    public int RequiredCount;

    public override bool CouldActivate() => this.RequiredItem.Count >= this.RequiredCount;
}
