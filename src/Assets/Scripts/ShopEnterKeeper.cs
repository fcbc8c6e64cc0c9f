using UnityEngine;

public class ShopEnterKeeper : MonoBehaviour {
	public SceneLoadButton button;
	public UILabel title, descriptionLabel;
	public UITexture shopIcon;
}
