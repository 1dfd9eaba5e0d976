using UnityEngine;

public class EndlessSniperUIManager : MonoBehaviour
{
	public EndlessSniperController endlessSniperController;
}
