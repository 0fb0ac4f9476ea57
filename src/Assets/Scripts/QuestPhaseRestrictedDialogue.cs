  /*
   * Answers with its own Phrase while the named quest's ActivePhase equals Phase, and otherwise
   * passes the choice to NextDialogueSystem; QuestName is matched against quest Code.
   */
  using UnityEngine;

  public class QuestPhaseRestrictedDialogue : DynamicDialogueSystem
  {
      public string QuestName;
      public int Phase;
      public QuestManager QuestManager;
      public DynamicDialogueSystem NextDialogueSystem;
      public string Phrase;

      public override DynamicDialogueSystem GetValidDialogue() {
          var quest = QuestManager.GetQuest(QuestName);
          if (quest.ActivePhase == Phase)
              return this;
          return NextDialogueSystem.GetValidDialogue();
      }

      public override string GetPhrase() {
          return Phrase;
      }
  }
