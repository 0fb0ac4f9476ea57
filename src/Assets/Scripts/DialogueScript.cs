  using System.Collections.Generic;
  using UnityEngine;
  using System.Linq;
  using UnityEngine.Events;

  public class DialogueScript : MonoBehaviour
  {
      public string dialogueName;

      public string content;

      public UnityEvent<ExecuteGameAction> OnConversationStarted;
      public UnityEvent<ExecuteGameAction> OnConversationCompleted;

      public List<BaseAction> Actions;

      public bool IsDynamicDialogue;

      public DynamicDialogueSystem DialogueSystem;

      public string NpcId;

      public QuestManager QuestManager;

      //Dynamic dialogues are meant for NPCs with several possible phrases.
      //You can set the ActivePhrases to be false to disable that phrase in a RandomDialogueSystem.

      //In dynamic dialogues there are restrictions that can be added. A restricted dynamic dialogue will activate
      //automatically after some other condition is met. Such as "After the player has gone through a game phase, then start this dialogue".

      public void NotifyConversation(ExecuteGameAction gameAction) {
          QuestManager.HandleAction(new GameActionHandledEvent {
              Action = "talk",
              Parameter = NpcId
          });
      }

      void Start()
      {
          // Actions is replaced by the child BaseAction components on Start.
          Actions = GetComponentsInChildren<BaseAction>().ToList();
      }

      // Update is called once per frame
      void Update()
      {

      }

      /// <summary>
      /// Returns null for plain dialogues; otherwise returns what the chain selects, which can also
      /// be null.
      /// </summary>
      public DynamicDialogueSystem GetValidDynamicDialogue() {
          if (!IsDynamicDialogue)
              return null;
          return DialogueSystem.GetValidDialogue();
      }

      /// <summary>
      /// Dynamic dialogues ask the system for its phrase directly, without selecting a valid
      /// dialogue first.
      /// </summary>
      public string GetContent() {
          if (!IsDynamicDialogue)
              return content;
          return DialogueSystem.GetPhrase();
      }
  }
