/*
 * Reports a riddle answer to the assigned QuestManager as a "riddle" action whose parameter is
 * RiddlePhrase. The incoming action argument is ignored.
 */
using System;
using UnityEngine;

public class AnswerRiddle : BaseAction
{
    public QuestManager QuestManager;
    public string RiddlePhrase;

    public override void Execute(ExecuteGameAction executeGameAction)
    {
        this.QuestManager.HandleAction(new GameActionHandledEvent()
        {
            Action = "riddle",
            Parameter = RiddlePhrase
        });
    }
}
