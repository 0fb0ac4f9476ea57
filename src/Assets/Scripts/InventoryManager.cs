  /*
   * Holds the inventory's ItemScript children and changes their counts, reporting each change to
   * the QuestManager as an item_add or item_removed action. OpenInventory shows the list with only
   * the items whose Count is above zero, and OnItemRefresh fills the detail fields from the
   * selected item.
   */
  using System.Collections.Generic;
  using System.Linq;
  using UnityEngine;
  using UnityEngine.Events;
  using UnityEngine.UI;

  public class InventoryManager : ListSelector<InventoryListItem,ItemScript>
  {
      public List<ItemScript> AllItems;
      public Text MaxItems;
      public Text ItemName;
      public Image ItemRender;
      public Text Description;

      public QuestManager  QuestManager;

      // Start is called once before the first execution of Update after the MonoBehaviour is created
      void Start()
      {
          AllItems = GetComponentsInChildren<ItemScript>().ToList();
      }

      protected override void OnItemRefresh()
      {
          // With no selection, for example an empty list, the detail fields keep their old values.
          if (SelectedItem == null)
              return;
          MaxItems.text = string.Format("{0} / {1}", SelectedItem.Count,SelectedItem.MaxCount);
          ItemName.text = SelectedItem.Name;
          Description.text = SelectedItem.Description;
          ItemRender.sprite = SelectedItem.SpriteToRender;
      }

      public void TryAddItem(string code, int count) {
          foreach(var item in AllItems) {
              if (item.Code == code && item.Count < item.MaxCount) {
                  // Clamped to MaxCount: Count 3, MaxCount 5, adding 4 gives Min(5, 7) = 5. Full
                  // items are skipped and send no quest action. Every item with a matching Code is
                  // changed.
                  item.Count = System.Math.Min(item.MaxCount, item.Count + count);
                  QuestManager.HandleAction(new GameActionHandledEvent { Parameter =  item.Code,Action = "item_add"});
              }
          }
      }

      public void OpenInventory(){
          enabled = true;
          IsActive = true;
          ComponentCanvas.gameObject.SetActive(true);
          var available = new List<ItemScript>();
          foreach (var item in AllItems)
          {
              if (item.Count > 0)
              {
                  available.Add(item);
              }
          }
          Repopulate(available);
          OnItemRefresh();
      }

      public void TryRemove(string code, int count) {
          foreach (var item in AllItems)
          {
              // Removal is all or nothing for each item: Count 2 with count 3 leaves the item
              // untouched and sends no quest action.
              if (item.Code == code && count <= item.Count)
              {
                  item.Count = item.Count - count;
                  QuestManager.HandleAction(new GameActionHandledEvent { Parameter = item.Code, Action = "item_removed" });
              }
          }
      }
  }
