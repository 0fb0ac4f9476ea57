/*
 * Base quest task holding a phase and a status. Subclasses supply its text and update the status
 * from reported actions.
 */
using UnityEngine;

public abstract class QuestTask : MonoBehaviour
{
    public int Phase;
    public QuestStatus Status;

    public string Name;
    public abstract string GetTask();

    public abstract void UpdateStatus(string action, string parameter);
}
