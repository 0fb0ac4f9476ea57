  /*
   * Shows Phrase once, then hands both node choice and text to Next. GetValidDialogue does not use
   * up the phrase; the first GetPhrase call sets AlreadyUsed.
   */
  using UnityEngine;

  public class OneTimePhrase : DynamicDialogueSystem
  {
      public string Phrase;
      public bool AlreadyUsed;
      public DynamicDialogueSystem Next;

      public override DynamicDialogueSystem GetValidDialogue() {
          if (AlreadyUsed)
              return Next.GetValidDialogue();
          return this;
      }

      public override string GetPhrase() {
          if (AlreadyUsed)
              return Next.GetPhrase();
          AlreadyUsed = true;
          return Phrase;
      }
  }
