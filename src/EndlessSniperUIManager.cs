using UnityEngine;

public class EndlessSniperUIManager : MonoBehaviour
{
	public IZombieEnvironment endlessSniperController;
}
