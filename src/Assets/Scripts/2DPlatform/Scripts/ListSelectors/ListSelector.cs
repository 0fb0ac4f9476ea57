using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class ListSelector<TType,TWrapper>:MonoBehaviour where TType:ListSelectorItem<TWrapper>
{
    public GameObject Prefab;

    public List<TType> Items;

    public int Index = 0;


    public GameObject ListPresenter;

    public TWrapper SelectedItem;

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
                this.enabled = false;
                PlayerController.ReturnToGame();
                ComponentCanvas.gameObject.SetActive(false);
                IsActive = false;
            }

            if (Input.GetKeyDown(KeyCode.W) && Items.Count > 0)
            {
                Items[Index].IsActive = false;
                Index = (Index - 1 + Items.Count) % Items.Count;
                Items[Index].IsActive = true;
                SelectedItem = Items[Index].WrappedItem;
                OnItemRefresh();
            }
            else if (Input.GetKeyDown(KeyCode.S) && Items.Count > 0)
            {
                var count = Items.Count;
                Items[Index].IsActive = false;
                Index = (Index + 1 + count) % count;
                Items[Index].IsActive = true;
                SelectedItem = Items[Index].WrappedItem;
                OnItemRefresh();
            }
        }
    }

    protected void Repopulate(List<TWrapper> newList)
    {
        foreach(Transform qst in this.ListPresenter.transform)
        {
            Destroy(qst.gameObject);
        }

        Items = new List<TType>();
        foreach(var item in newList)
        {
            var obj = Instantiate(this.Prefab, ListPresenter.transform);
            var scrpt = obj.GetComponent<TType>();
            scrpt.WrappedItem = item;
            Items.Add(scrpt);
        }

        if (Items.Count > 0)
            Items[0].IsActive = true;
        SelectedItem = Items.Count > 0 ? Items[0].WrappedItem : default;
        Index = 0;
    }
}
