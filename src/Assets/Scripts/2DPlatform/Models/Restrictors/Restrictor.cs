using UnityEngine;

public abstract class Restrictor : MonoBehaviour
{
    public string Message;

    // Start is called before the first frame update
    void Start() { }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The base restrictor never blocks; subclasses override it with their own condition.
    /// </summary>
    public virtual bool CouldActivate() => true;
}
