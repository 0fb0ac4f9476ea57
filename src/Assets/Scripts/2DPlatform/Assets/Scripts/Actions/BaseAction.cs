using UnityEngine;

public abstract class BaseAction:MonoBehaviour
{
    public ActionPhase Indicator;

    /// <summary>
    /// Does nothing by default; subclasses override it to perform their effect.
    /// </summary>
    public virtual void Execute(ExecuteGameAction executeGameAction) { }

    // Start is called before the first frame update
    void Start() { }

    // Update is called once per frame
    void Update() { }
}
