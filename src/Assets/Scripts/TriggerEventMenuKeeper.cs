using UnityEngine;

public class TriggerEventMenuKeeper : MonoBehaviour {
	public UITexture titleIcon;
	public UILabel title, cashRewardLabel, cupRewardLabel;
}
