  using UnityEngine;

  public class InventoryListItem : ListSelectorItem<ItemScript>
  {
      /// <summary>
      /// WrappedItem must be set before Name is read.
      /// </summary>
      public override string Name { get => WrappedItem.Name; }
      // Start is called before the first frame update
      void Start()
      {
      
      }

    }
