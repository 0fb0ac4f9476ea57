  /*
   * Holds skill names without duplicates. Adding a new skill calls CouldActivate on every
   * SkillRestrictor in the scene and discards the results.
   */
  using System.Collections.Generic;
  using UnityEngine;

  public class SkillManager : MonoBehaviour {
      public List<string> Skills;

      // Use this for initialization
      void Start() {

      }

      // Update is called once per frame
      void Update() {

      }

      public void AddSkill(string skillName) {
          if (!Skills.Contains(skillName)) {
              Skills.Add(skillName);
              var notifiers = FindObjectsOfType<SkillRestrictor>();
              foreach (var notifier in notifiers) {
                  notifier.CouldActivate();
              }
          }
      }

      public bool HasSkill(string requiredSkill) {
          return Skills.Contains(requiredSkill);
      }
  }
