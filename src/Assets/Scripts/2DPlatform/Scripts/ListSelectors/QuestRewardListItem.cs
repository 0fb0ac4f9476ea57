using UnityEngine;
using UnityEngine.UI;

public class QuestRewardListItem : MonoBehaviour
{
    public QuestReward Reward;
    public Text Target;


    // Start is called before the first frame update
    void Start() { }
    /// <summary>
    /// Must be called after Reward is assigned; Start does not fill in the text.
    /// </summary>
    public void Initialize()
    {
        this.Target.text = this.Reward.GetReward();
    }
}
