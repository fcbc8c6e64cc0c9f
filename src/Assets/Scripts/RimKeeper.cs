using UnityEngine;

public class RimKeeper : MonoBehaviour {
}
