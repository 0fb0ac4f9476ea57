using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// As the first member, NotVisible is the default for quests and tasks without a set status.
/// </summary>
public enum QuestStatus { NotVisible, Started, Completed, Failed }
public class QuestScript : MonoBehaviour
{
    public QuestStatus Status;

    public string Description;

    public List<QuestReward> QuestRewards;

    public int ActivePhase = 0;
    public List<QuestTask> Tasks;

    public string QuestName;

    public string Code;

    // Start is called before the first frame update
    void Start() { }

    // Update is called once per frame
    void Update() { }
}
