/*
 * Fills one quest-task row from Task: it shows the completion image only for Completed status and
 * sets the task text and phase number. Assign Task before calling Initialize.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestTaskHandler : MonoBehaviour
{
    public Image Completed;
    public Text Target;
    public Text Phase;
    public QuestTask Task;

    // Start is called before the first frame update
    void Start() { }
    public void Initialize()
    {
        this.Completed.enabled = this.Task.Status == QuestStatus.Completed;
        this.Target.text = this.Task.GetTask();
        this.Phase.text = this.Task.Phase.ToString();
    }
}
