  /*
   * Always chooses itself and returns the same Phrase, ending a dialogue chain.
   */
  using UnityEngine;

  public class StaticPhrase : DynamicDialogueSystem
  {
      public string Phrase;

      public override DynamicDialogueSystem GetValidDialogue() {
          return this;
      }

      public override string GetPhrase() {
          return Phrase;
      }
  }
