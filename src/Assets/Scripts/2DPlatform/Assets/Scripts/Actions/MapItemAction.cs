/*
 * Makes a map object usable only when all its Restrictors allow it. It also reports 2D trigger
 * contact to its MapItemsManager: entering sends an event carrying this item, and leaving sends an
 * event without one.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MapItemAction : MonoBehaviour
{
    public List<Restrictor> Restrictors;

    public bool IsActive;

    public List<BaseAction> ActionToInvoke;

    public string Name;
    public MapItemsManager _MapItemsManager;
    public string Code;

    void Start() { UpdateActive(); }

    /// <summary>
    /// A null or empty list means the item is active. Start evaluates this only once, so call it
    /// again when the items or skills behind the restrictors change.
    /// </summary>
    public void UpdateActive()
    {
        if(Restrictors == null || !Restrictors.Any())
        {
            IsActive = true;
        }
        else
        {
            IsActive = true;
            foreach(var rest in Restrictors)
            {
                // Because && short-circuits, restrictors after the first failing one are not
                // asked.
                IsActive = IsActive && rest.CouldActivate();
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        this._MapItemsManager._mapItemInRange.Invoke(new MapItemInRange()
        {
            MapItem = this
        });
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        this._MapItemsManager._mapItemInRange.Invoke(new MapItemInRange());
    }
}
