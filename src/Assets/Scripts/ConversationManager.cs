  /*
   * Shows and hides the conversation box and runs the start and end hooks of the chosen dialogue.
   * StartConversation finds a DialogueScript by the event's ConversationId and shows a dynamic
   * dialogue's phrase in preference to the static content. It keeps both for EndConversation,
   * which hides the UI, fires their end hooks and clears them. IsActive is what lets InvokeAction
   * and the player's movement close an open conversation.
   */
  using UnityEngine;
  using UnityEngine.Events;
  using UnityEngine.UI;

  //Event sent when the player wants to start talk to an NPC within the range
  public class ConversationStarted {
      public string ConversationId { get; set; }
      public string NpcId { get; set; }
  }

  //Event sent when the user closes the conversation
  public class ConversationEnded { }

  public class ConversationManager : MonoBehaviour
  {

      public UnityEvent<ConversationStarted> _conversationStarted;
      public UnityEvent<ConversationEnded> _conversationEnded;

      public Image renderer;
      public DialogueManager dialogueManager;
      public Text textControl;
      public bool IsActive;

      private DialogueScript ActiveDialogue;
      private DynamicDialogueSystem ActiveDynamicDialogue;

      // Start is called once before the first execution of Update after the MonoBehaviour is created
      void Start()
      {

      }

      // Update is called once per frame
      void Update()
      {

      }

      //Opens the conversation UI
      public void StartConversation(ConversationStarted conversationStartedEvent) {
          // A null event, or a null or empty ConversationId, counts as no dialogue: the box and
          // text are hidden and the text is cleared, but IsActive is left as it was.
          var hasDialogue = !string.IsNullOrEmpty(conversationStartedEvent?.ConversationId);
          renderer.enabled = hasDialogue;
          textControl.enabled = hasDialogue;
          if (hasDialogue) {
              DialogueScript dialogue = dialogueManager.GetDialogueById(conversationStartedEvent.ConversationId);
              // Null when the dialogue is not dynamic or its chain finds no valid node; the text
              // then falls back to GetContent.
              var dynamicDialogue = dialogue.GetValidDynamicDialogue();
              ActiveDialogue = dialogue;
              if (dialogue.OnConversationStarted != null)
              {
                // Only the start hook gets the NPC id from the event; the end hooks in
                // EndConversation get an empty ExecuteGameAction.
                dialogue.OnConversationStarted.Invoke(new ExecuteGameAction { NpcId = conversationStartedEvent.NpcId});
              } 

              if (dynamicDialogue != null)
              {
                textControl.text = dynamicDialogue.GetPhrase();
                // Kept so EndConversation fires OnDialoguePresented only for a dynamic node that
                // actually supplied the shown phrase.
                ActiveDynamicDialogue = dynamicDialogue;
              }
              else
              {
                textControl.text = dialogue.GetContent();
              }

              IsActive = true;
          } else {

              textControl.text = "";
          }
      }

      //Closes the conversation UI
      public void EndConversation( ConversationEnded conversationEnded) {
          renderer.enabled = false;
          textControl.enabled = false;
          IsActive = false;
          if (ActiveDialogue != null)
          {
            ActiveDialogue.OnConversationCompleted.Invoke(new ExecuteGameAction());
            ActiveDialogue = null;
          }

          if (ActiveDynamicDialogue != null)
          {
              if (ActiveDynamicDialogue.OnDialoguePresented != null)
              {
                ActiveDynamicDialogue.OnDialoguePresented.Invoke(new ExecuteGameAction());
              }
              ActiveDynamicDialogue = null;
          }
      }

      /// <summary>
      /// Pressing the action button while a conversation is open closes it.
      /// </summary>
      public void InvokeAction(InvokeActionEvent invokeAction) {
          if (IsActive)
              EndConversation(new ConversationEnded());

      }
  }
