using UnityEngine;

public class NOSButton : MonoBehaviour {
	public static bool pressed;
	public static float extraNos;
}
