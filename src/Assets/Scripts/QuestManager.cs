  /*
   * Holds the quests and moves them through numbered phases of tasks in response to game actions
   * such as talk and item_add. TryStartQuest starts a hidden quest and its lowest phase.
   * HandleAction passes each action to the tasks of every started quest, opens the next phase when
   * one is complete, and completes the quest when its highest phase is complete. OpenQuest and
   * OnItemRefresh list the visible quests and rebuild the task and reward rows of the selected
   * one.
   */
  using System.Collections.Generic;
  using System.Linq;
  using UnityEngine;
  using UnityEngine.Events;
  using UnityEngine.UI;

  public class QuestUpdatedEvent {
      public int Phase;
      public string Code;
  }

  public class GameActionHandledEvent {
      public string Action;
      public string Parameter;
  }

  public class QuestManager : ListSelector<QuestListItem,QuestScript>
  {
      public List<QuestScript> AllQuests;
      public UnityEvent<QuestUpdatedEvent> QuestUpdatedEvent;
      public GameObject RewardsPanel;
      public GameObject TasksPanel;
      public GameObject TaskPrefab;
      public GameObject RewardPrefab;

      [Header("UI components")]
      public Text Name;
      public Text Description;

      // Start is called once before the first execution of Update after the MonoBehaviour is created
      void Start()
      {
          // Refreshes the UI on start; with no selection it returns without changing anything.
          OnItemRefresh();
      }

      public void TryStartQuest(string questCode) {
          var quest = AllQuests.FirstOrDefault(x => x.Code == questCode);
          // Only a quest that is still NotVisible starts, so a repeated call for a started quest
          // has no effect.
          if (quest != null && quest.Status == QuestStatus.NotVisible) {
              quest.Status = QuestStatus.Started;
              var tasksByPhase = quest.Tasks.GroupBy(x => x.Phase);
              var minPhase = 99;
              foreach(var task in quest.Tasks) {
                  if (minPhase > task.Phase) {
                      minPhase = task.Phase;
                  }
              }
              // Tasks in the lowest phase start; with phases 2 and 3, the phase 2 tasks start.
              // ActivePhase is then set to 1 whatever that lowest number is.
              var firstPhase = tasksByPhase.First(x => x.Key == minPhase);
              foreach( var task in firstPhase) {
                  task.Status = QuestStatus.Started;
              }
              quest.ActivePhase = 1;
          }
      }

      public QuestScript GetQuest(string questCode) {
          return AllQuests.FirstOrDefault(x => x.Code == questCode);
      }

      protected override void OnItemRefresh() {
          if (SelectedItem == null)
              return;
          Name.text = SelectedItem.QuestName;
          Description.text = SelectedItem.Description;
          
          // Old rows are removed before new ones are made; Unity's Destroy takes effect at the end
          // of the frame.
          foreach (Transform child in TasksPanel.transform)
          {
              Destroy(child.gameObject);
          }
          // Only started or completed tasks get rows, so NotVisible tasks of later phases stay
          // hidden.
          foreach(var task in SelectedItem.Tasks.Where(x => x.Status == QuestStatus.Started || x.Status == QuestStatus.Completed)){
              var listItemObject = Instantiate(TaskPrefab, TasksPanel.transform);
              var taskHandler = listItemObject.GetComponent<QuestTaskHandler>();
              taskHandler.Task = task;
              taskHandler.Initialize();
          }

          foreach (Transform child in RewardsPanel.transform){
              Destroy(child.gameObject);
          }

          foreach(var reward in SelectedItem.QuestRewards){
              var listItemObject = Instantiate(RewardPrefab, RewardsPanel.transform);
              var rewardHandler = listItemObject.GetComponent<QuestRewardListItem>();
              rewardHandler.Reward = reward;
              rewardHandler.Initialize();
          }

      }

      public void HandleAction(GameActionHandledEvent gameEvent) {
          foreach (var quest in AllQuests.Where(x => x.Status == QuestStatus.Started)){
              if (!quest.Tasks.Any())
                  continue;
              var allTasksByPhase = quest.Tasks.GroupBy(x => x.Phase);
              // Phases are walked in ascending order, so a completed phase can start the next
              // phase within the same call.
              var phases = allTasksByPhase.OrderBy(x => x.Key).ToList();
              var previousPhaseCompleted = false;
              var anyPhaseCompleted = false;
              int newPhaseStarted = 0;
              for (int i = 0; i < phases.Count; i++) {
                  var phase = phases[i];
                  var phaseIsCompleted = true;

                  foreach (var task in phase) {
                      // Example with phases 1 and 2: once every phase 1 task is Completed, the
                      // NotVisible tasks of phase 2 become Started and receive this same action.
                      if (previousPhaseCompleted && task.Status == QuestStatus.NotVisible) {
                          task.Status = QuestStatus.Started;
                      }
                      task.UpdateStatus(gameEvent.Action, gameEvent.Parameter);
                      phaseIsCompleted = phaseIsCompleted && task.Status == QuestStatus.Completed;
                  }

                  var phaseNumber = phase.Key;
                  // Reset for each phase, so after the loop it is true only when the highest phase
                  // is complete. ActivePhase and newPhaseStarted end as the last complete phase
                  // plus one.
                  previousPhaseCompleted = false;
                  if (phaseIsCompleted){
                      // Phases completed on earlier calls count again, so the event fires on every
                      // action while any phase is complete.
                      anyPhaseCompleted = true;
                      quest.ActivePhase = phaseNumber + 1;
                      previousPhaseCompleted = true;
                      newPhaseStarted = phaseNumber + 1;
                  }
              }

              if (anyPhaseCompleted)
              {
                  QuestUpdatedEvent.Invoke(new QuestUpdatedEvent { Code = quest.Code, Phase = newPhaseStarted });
              }
              
              if (previousPhaseCompleted)
              {
                  // With phases 1 and 2 both complete, ActivePhase becomes 3 and the quest becomes
                  // Completed. With only phase 1 complete, the quest stays Started with
                  // ActivePhase 2.
                  quest.Status = QuestStatus.Completed;
              }
          }
      }

      public void OpenQuest()
      {
          enabled = true;
          IsActive = true;
          ComponentCanvas.gameObject.SetActive(true);
          var available = new List<QuestScript>();
          foreach (var quest in AllQuests)
          {
              // The list holds every quest except NotVisible ones, finished quests included.
              if (quest.Status != QuestStatus.NotVisible)
              {
                  available.Add(quest);
              }
          }
          Repopulate(available);
          OnItemRefresh();
      }
  }
