  /*
   * Base for chained dialogue nodes: GetValidDialogue chooses which node answers, and GetPhrase
   * returns that node's text, empty unless overridden.
   */
  using UnityEngine;
  using UnityEngine.Events;

  public abstract class DynamicDialogueSystem : MonoBehaviour
  {
      public bool ActivePhrases;
      public UnityEvent<ExecuteGameAction> OnDialoguePresented;

      public abstract DynamicDialogueSystem GetValidDialogue();

      void Start()
      {

      }

      // Update is called once per frame
      void Update()
      {

      }

      public virtual string GetPhrase() {
          return string.Empty;
      }
  }
