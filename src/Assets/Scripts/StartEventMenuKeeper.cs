using UnityEngine;

public class StartEventMenuKeeper : MonoBehaviour {
	public UIButton startButton;
	public UITexture titleIcon, backIcon;
	public UILabel title, cashRewardLabel, cupRewardLabel, descriptionLabel, timeLabel, requiredPointsLabel;
	public GameObject timeParent, requiredPointsParent;
}
