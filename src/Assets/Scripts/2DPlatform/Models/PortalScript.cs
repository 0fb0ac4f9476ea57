/*
 * A portal that is usable only when all its Restrictors allow it. It announces itself to
 * PortalManager through OnPortalInRangeEvent when a 2D collider enters its trigger, and sends an
 * event without a portal when one leaves.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PortalScript : MonoBehaviour
{
    public string Name;
    public string TargetPortal;
    public string PortalCode;
    public PortalManager PortalManager;
    public List<Restrictor> Restrictors;

    public bool IsActive;

    // Start is called before the first frame update
    void Start() { UpdatePortal(); }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// A null or empty Restrictors list makes the portal active. Otherwise every restrictor must
    /// pass, and checking stops at the first failure. Start runs this only once.
    /// </summary>
    public void UpdatePortal()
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
                IsActive = IsActive && rest.CouldActivate();
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // This fires for any collider that enters, because no tag or layer check is made here.
        this.PortalManager.OnPortalInRangeEvent.Invoke(new PortalInRangeEvent()
        {
            Portal = this
        });
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        this.PortalManager.OnPortalInRangeEvent.Invoke(new PortalInRangeEvent());
    }
}
