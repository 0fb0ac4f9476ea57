/*
 * Base for quest rewards; each subclass supplies its display text through GetReward.
 */
using UnityEngine;

public abstract class QuestReward : MonoBehaviour
{
    public abstract string GetReward();
}
