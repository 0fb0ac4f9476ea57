/*
 * Quest list row whose displayed name is the wrapped quest's QuestName.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestListItem : ListSelectorItem<QuestScript>
{
    public override string Name => this.WrappedItem.QuestName;
    void Start () { }
}
