  /*
   * Moves the player each frame from the input axes, keeps the camera over it and turns button
   * presses into game actions. Actions and the inventory and quest screens open only while no
   * movement input is held. Opening a screen disables this controller until ReturnToGame enables
   * it again.
   */
  using UnityEngine;
  using UnityEngine.Events;
  using UnityEngine.UI;

  public class InvokeActionEvent { }
  public class ExecuteGameAction{
      public string NpcId; 
  }

  public class PlayerController : MonoBehaviour {
      public float speed = 10.0f;
      public Camera cameraToFollow;

      public UnityEvent<InvokeActionEvent> InvokedBasicAction;
      public ConversationManager ConversationManager;

      public InventoryManager InventoryManager;
      public QuestManager QuestManager;

      public Canvas PlayCanvas;


      // Use this for initialization
      void Start() {
      }

      // Update is called once per frame
      void Update()
      {
          float translation_x = Input.GetAxis("Horizontal") * speed;
          float translation_y = Input.GetAxis("Vertical") * speed;
          // Scaling by frame time makes speed a rate per second: axis 1 at speed 10 and 60 frames
          // per second moves about 0.17 units per frame.
          translation_x *= Time.deltaTime;
          translation_y *= Time.deltaTime;
          transform.Translate(translation_x, translation_y, 0);

          // Raw axis values drop to zero as soon as the keys are released, unlike the smoothed
          // GetAxis values used for movement.
          if (Input.GetAxisRaw("Horizontal") == 0.0f && Input.GetAxisRaw("Vertical") == 0.0f ){
              if (Input.GetButtonDown("Fire1")) {
                  InvokedBasicAction.Invoke(new InvokeActionEvent());
              }
              if (Input.GetButtonDown("Fire2")){
                  enabled = false;
                  PlayCanvas.gameObject.SetActive(false);
                  InventoryManager.OpenInventory();
              }
              if (Input.GetButtonDown("Fire3")){
                  enabled = false;
                  PlayCanvas.gameObject.SetActive(false);
                  QuestManager.OpenQuest();
              }
          } else {
              // Any movement input while a conversation is open ends the conversation.
              if (ConversationManager.IsActive)
              {
                  ConversationManager._conversationEnded.Invoke(new ConversationEnded());
              }
          }

          if (Input.GetKeyDown(KeyCode.Escape))
          {
              Application.Quit();
          }

          // The camera keeps its own z, so only its x and y follow the player.
          cameraToFollow.transform.position = new Vector3(transform.position.x, transform.position.y, cameraToFollow.transform.position.z);
        
      }

      public void ReturnToGame() {
        enabled = true;
        PlayCanvas.gameObject.SetActive(true);
      }
  }
