using UnityEngine;

public class SZEvent : MonoBehaviour
{
}
