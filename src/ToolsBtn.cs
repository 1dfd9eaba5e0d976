/*
 * MonoBehaviour with empty Start and Update.
 */
using UnityEngine;

public class ToolsBtn : MonoBehaviour
{

    void Start()
    {
        
    }

    void Update()
    {

    }
}
