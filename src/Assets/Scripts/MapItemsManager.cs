  /*
   * Tracks the single map item in range and runs its actions. SetMapItemInRange stores the item
   * and sets the prompt text. InvokeAction later executes each entry in that item's
   * ActionToInvoke, but only if the item is active.
   */
  using System.Linq;
  using UnityEngine;
  using UnityEngine.Events;
  using UnityEngine.UI;

  public class MapItemInRange {
      public MapItemAction MapItem;
  }

  public class MapItemsManager : MonoBehaviour {
      // Start is called once before the first execution of Update after the MonoBehaviour is created
      void Start() {

      }

      // Update is called once per frame
      void Update() {

      }

      public UnityEvent<MapItemInRange> _mapItemInRange;
      public MapItemAction _mapItem;
      public Text _mapItemIndicator;

      public void SetMapItemInRange(MapItemInRange mapItemInRange) {
          _mapItem = mapItemInRange.MapItem;
          _mapItemIndicator.enabled = _mapItem != null;
          if (_mapItem != null) {
              _mapItem.UpdateActive();
              if (_mapItem.IsActive) {
                  _mapItemIndicator.text = "Click E to talk interact with: " + _mapItem.Name;
              } else {
                  // An inactive item shows the message of the first restrictor whose CouldActivate
                  // returns false.
                  _mapItemIndicator.text = _mapItem.Restrictors.First(x => !x.CouldActivate()).Message;
              }
          } else
              _mapItemIndicator.text = "NpcInRange";
      }

      public void InvokeAction(InvokeActionEvent invokeAction) {
          if (_mapItem != null && _mapItem.IsActive) {
              foreach (var action in _mapItem.ActionToInvoke) {
                  // The item's Code is passed as NpcId in the action payload.
                  action.Execute(new ExecuteGameAction { NpcId = _mapItem.Code });
              }
          }
      }
  }
