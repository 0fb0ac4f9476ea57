/*
 * When a 2D collider enters this object's trigger, the player's controller is disabled and the
 * play canvas is replaced by CanvasToShow.
 */
using UnityEngine;

public class Congratulations : MonoBehaviour
{
    public Canvas CanvasToShow;
    public Canvas PlayCanvas;
    public PlayerController Controller;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        this.enabled = true;
        Controller.enabled = false;
        PlayCanvas.gameObject.SetActive(false);
        CanvasToShow.gameObject.SetActive(true);
    }
}
