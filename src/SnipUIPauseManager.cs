using UnityEngine;

public class SnipUIPauseManager : MonoBehaviour
{
}
