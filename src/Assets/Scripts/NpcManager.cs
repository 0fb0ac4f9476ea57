  /*
   * Holds the NPC now in range, as reported by each NpcScript's trigger events, and shows the talk
   * prompt for it. On the action button it starts that NPC's conversation and reports a talk
   * action to the QuestManager. With no NPC in range it sends a conversation start with no id.
   */
  using System.Linq;
  using UnityEngine;
  using UnityEngine.Events;
  using UnityEngine.UI;

  public class NpcManager : MonoBehaviour {
      public UnityEvent<NpcInRangeEvent> _npcInRangeEvent;
      public NpcScript NpcInRange;
      public Text NpcInRangeIndicator;
      public ConversationManager ConversationManager;
      public QuestManager QuestManager;

      void Start()
      {

      }

      void Update()
      {

      }

      public void SetNpcInRange(NpcInRangeEvent npcEvent) {
          NpcInRange = npcEvent.NpcInRange;
          NpcInRangeIndicator.enabled = NpcInRange != null;
          if (NpcInRange != null) {
              // Restrictors are rechecked on entering range, so IsActive is current both for the
              // prompt text and for the test in InvokeAction.
              NpcInRange.UpdateActive();
              if (NpcInRange.IsActive) {
                  NpcInRangeIndicator.text = "Click E to talk with: " + NpcInRange.Name;
              } else {
                  NpcInRangeIndicator.text = NpcInRange.Restrictors.First(x => !x.CouldActivate()).Message;
              }
          } else {
              NpcInRangeIndicator.text = "NpcInRange";
              // StartConversation treats a null ConversationId as no dialogue and hides the box,
              // so walking away closes it.
              ConversationManager._conversationStarted.Invoke(new ConversationStarted { ConversationId = null });

          }
              
      }

      public void InvokeAction(InvokeActionEvent invokeAction) {
          if (NpcInRange != null && NpcInRange.IsActive) {
              ConversationManager._conversationStarted.Invoke(new ConversationStarted { ConversationId = NpcInRange.DialogueId, NpcId = NpcInRange.NpcId });
              // The talk action is sent only for an active NPC; an inactive NPC in range gets no
              // action.
              QuestManager.HandleAction(new GameActionHandledEvent {
                  Action = "talk",
                  Parameter = NpcInRange.NpcId
              });
          } else if (NpcInRange == null ) {
              ConversationManager._conversationStarted.Invoke(new ConversationStarted { ConversationId = null });
          }
      }
  }
