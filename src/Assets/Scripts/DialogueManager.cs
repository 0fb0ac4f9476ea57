  /*
   * Gathers every DialogueScript on this object and its children at Start, then looks one up by
   * dialogueName, returning null when none matches.
   */
  using System.Collections.Generic;
  using System.Linq;
  using UnityEngine;

  public class DialogueManager : MonoBehaviour
  {
      public List<DialogueScript> Dialogues;

      void Start()
      {
          Dialogues = GetComponentsInChildren<DialogueScript>().ToList();
      }

      // Update is called once per frame
      void Update()
      {

      }

      public DialogueScript GetDialogueById(string dialogueId) {
          return Dialogues.FirstOrDefault(x => x.dialogueName == dialogueId);
      }
  }
