/*
 * Riddle task whose text shows the phrase from Phrase. A Started task completes when it receives
 * RequiredAnswer.
 */
using UnityEngine;

public class AnswerRiddleQuestTask: QuestTask
{
    public DynamicDialogueSystem Phrase;
    public string RequiredAnswer;
    public override string GetTask() => "Find riddle answer: "+this.Phrase.GetPhrase();
    public override void UpdateStatus(string action, string parameter)
    {
        // The action name is not checked, so any action carrying the matching parameter completes
        // the task.
        if(this.Status == QuestStatus.Started && this.RequiredAnswer == parameter)
        {
            this.Status = QuestStatus.Completed;
        }
    }
}
