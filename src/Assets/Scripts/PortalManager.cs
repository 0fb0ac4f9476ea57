  /*
   * Tracks the portal in range and teleports the player. SetNpcInRange takes portal events,
   * rechecks the portal and sets the prompt. InvokeAction moves the player onto the portal in
   * Portals whose PortalCode matches the active portal's TargetPortal.
   */
  using System.Collections.Generic;
  using System.Linq;
  using UnityEngine;
  using UnityEngine.Events;
  using UnityEngine.UI;

  public class PortalInRangeEvent {
      public PortalScript Portal;
  }

  public class PortalManager : MonoBehaviour {
      public PortalScript PortalInRange;
      public Text PortalInRangeIndicator;

      public PlayerController Player;
      public List<PortalScript> Portals;

      public UnityEvent<PortalInRangeEvent> OnPortalInRangeEvent;

      // Use this for initialization
      void Start() {

      }

      // Update is called once per frame
      void Update() {

      }

      public void SetNpcInRange(PortalInRangeEvent portalInRange) {
          PortalInRange = portalInRange.Portal;
          PortalInRangeIndicator.enabled = PortalInRange != null;
          if (PortalInRange != null) {
              PortalInRange.UpdatePortal();
              if (PortalInRange.IsActive) {
                  PortalInRangeIndicator.text = "Click E to enter: " + PortalInRange.Name;
              } else {
                  // An inactive portal shows the message of the first restrictor whose
                  // CouldActivate returns false.
                  var restrictor = PortalInRange.Restrictors.First(x => !x.CouldActivate());
                  PortalInRangeIndicator.text = restrictor.Message;
              }
          } else { 
              PortalInRangeIndicator.text = "NpcInRange";
          }
      }

      public void InvokeAction(InvokeActionEvent invokeAction) {
          if (PortalInRange != null && PortalInRange.IsActive) {
              var target = PortalInRange.TargetPortal;
              // First throws when Portals has no portal with that code, so every target must be in
              // the list; only the player's position changes.
              var transition = Portals.First(x => x.PortalCode == target);
              Player.transform.position = transition.transform.position;
          }
      }
  }
