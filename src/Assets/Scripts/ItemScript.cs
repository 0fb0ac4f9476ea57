  using UnityEngine;
  using UnityEngine.UI;

  /// <summary>
  /// InventoryManager clamps Count to MaxCount on add and never removes more than Count.
  /// </summary>
  public class ItemScript : MonoBehaviour
  {
      public string Name;
      public string Code;
      public int Count;
      public int MaxCount;
      public string Description;
      public Sprite SpriteToRender;

      // Start is called once before the first execution of Update after the MonoBehaviour is created
      void Start()
      {

      }

      // Update is called once per frame
      void Update()
      {

      }
  }
