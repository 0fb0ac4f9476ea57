using UnityEngine;
using UnityEngine.UI;

public abstract class ListSelectorItem<T> : MonoBehaviour,WrappedItemTemplate
{
    public Text TextContent;

    public T WrappedItem;

    public virtual string Name { get; }

    public bool IsActive;

    public Image Content;

    // Start is called before the first frame update
    void Start() { }

    // Update is called once per frame
    void Update()
    {
        // Translucent red when selected, fully transparent otherwise; redrawn every frame.
        Content.color = this.IsActive ? new Color(1, 0, 0, 0.1f) : new Color(1, 1, 1, 0);
        TextContent.text = Name;
    }
}
