  using UnityEngine;

  /// <summary>
  /// This class has no fields or logic.
  /// </summary>
  public class PowerDialogueRestriction : MonoBehaviour
  {
      void Start()
      {

      }

      // Update is called once per frame
      void Update()
      {

      }
  }
