/*
 * Generic keyboard list menu. Repopulate builds one TListItem row from Prefab under ListPresenter
 * for each wrapped value. While IsActive is set, Update moves a highlight with W and S and wraps
 * at both ends. The highlighted row's IsActive flag drives how it is drawn, SelectedItem mirrors
 * that row's wrapped value, and OnItemRefresh lets subclasses react after each move. Fire3 or
 * Escape closes the menu and hands control back to the PlayerController.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class ListSelector<TListItem,TWrapped>:MonoBehaviour where TListItem:ListSelectorItem<TWrapped>
{
    public GameObject Prefab;

    public List<TListItem> Items;

    public int Index = 0;


    public GameObject ListPresenter;

    public TWrapped SelectedItem;

    public bool IsActive;

    public Canvas ComponentCanvas;

    public PlayerController PlayerController;

    protected abstract void OnItemRefresh();

    // Start is called before the first frame update
    void Start() { }

    // Update is called once per frame
    void Update()
    {
        if (IsActive)
        {
            if (Input.GetButtonDown("Fire3") || Input.GetKeyDown(KeyCode.Escape))
            {
                // Closing disables this component, returns control to the player, hides the canvas
                // and clears IsActive. The W/S checks below still run during this same frame.
                this.enabled = false;
                PlayerController.ReturnToGame();
                ComponentCanvas.gameObject.SetActive(false);
                IsActive = false;
            }

            if (Input.GetKeyDown(KeyCode.W) && Items.Count > 0)
            {
                Items[Index].IsActive = false;
                // Adding Items.Count before the modulo keeps the index non-negative. For example,
                // with 4 items index 0 becomes (0-1+4)%4 = 3.
                Index = (Index - 1 + Items.Count) % Items.Count;
                Items[Index].IsActive = true;
                SelectedItem = Items[Index].WrappedItem;
                OnItemRefresh();
            }
            else if (Input.GetKeyDown(KeyCode.S) && Items.Count > 0)
            {
                var count = Items.Count;
                Items[Index].IsActive = false;
                // With 4 items, index 3 becomes (3+1+4)%4 = 0, which wraps back to the top.
                Index = (Index + 1 + count) % count;
                Items[Index].IsActive = true;
                SelectedItem = Items[Index].WrappedItem;
                OnItemRefresh();
            }
        }
    }

    protected void Repopulate(List<TWrapped> newList)
    {
        // Destroy is deferred to the end of the frame, so the old rows still exist while the new
        // ones are added.
        foreach(Transform child in this.ListPresenter.transform)
        {
            Destroy(child.gameObject);
        }

        Items = new List<TListItem>();
        foreach(var item in newList)
        {
            var obj = Instantiate(this.Prefab, ListPresenter.transform);
            // The prefab must carry a TListItem component for the next line to work.
            var listItem = obj.GetComponent<TListItem>();
            listItem.WrappedItem = item;
            Items.Add(listItem);
        }

        if (Items.Count > 0)
            Items[0].IsActive = true;
        // An empty list leaves no highlighted row, and SelectedItem becomes the type's default
        // value.
        SelectedItem = Items.Count > 0 ? Items[0].WrappedItem : default;
        Index = 0;
    }
}
