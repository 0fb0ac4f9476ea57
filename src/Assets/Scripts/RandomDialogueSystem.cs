  /*
   * Picks one node at random from the AvailablePhrases whose ActivePhrases is true.
   */
  using System.Linq;
  using UnityEngine;

  public class RandomDialogueSystem : DynamicDialogueSystem
  {
      public DynamicDialogueSystem[] AvailablePhrases;

      public override DynamicDialogueSystem GetValidDialogue() {
          var activePhrases = AvailablePhrases.Where(x => x.ActivePhrases).ToList();
          int count = activePhrases.Count;
          // The upper bound is exclusive, so count 3 gives index 0 to 2.
          int index = Random.Range(0, count);
          return count == 0 ? null : activePhrases[index];
      }
  }
