  /*
   * Makes a GameObject a talkable NPC. Its 2D trigger reports entering and leaving to the scene's
   * NpcManager, and UpdateActive uses its restrictors to decide whether talking is allowed.
   */
  using System.Collections.Generic;
  using System.Linq;
  using UnityEngine;

  public class NpcInRangeEvent {
      public NpcScript NpcInRange { get; set; }
  }

  public class NpcScript : MonoBehaviour {
      NpcManager _npcManager;

      public string Name;
      public string DialogueId;
      public string NpcId;
      public List<Restrictor> Restrictors;
      public bool IsActive;

      void Start() {
          _npcManager = FindObjectOfType<NpcManager>();
          UpdateActive();
      }


      public void UpdateActive() {
          if (Restrictors == null || !Restrictors.Any()) {
              IsActive = true;
          } else {
              IsActive = true;
              foreach (var requirement in Restrictors) {
                  // Every restrictor must pass, and a null or empty list means active. Once one
                  // fails, the && skips CouldActivate for the remaining restrictors.
                  IsActive = IsActive && requirement.CouldActivate();
              }
          }
      }

      // Update is called once per frame
      void Update() {

      }

      void OnTriggerEnter2D(Collider2D col) {
          _npcManager._npcInRangeEvent.Invoke(new NpcInRangeEvent { NpcInRange = this });
      }
      void OnTriggerExit2D(Collider2D col) {
          // Leaving sends an event with no NPC, which NpcManager treats as nothing in range.
          _npcManager._npcInRangeEvent.Invoke(new NpcInRangeEvent { });
      }
  }
