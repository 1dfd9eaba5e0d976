using UnityEngine;

public class TryCameraEffect : MonoBehaviour
{
    public Material mat;
    /// <summary>
    /// Runs every frame and logs each time; mat must be set or the blit has no material to apply.
    /// </summary>
    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        Debug.Log("OnRenderImage");
        Graphics.Blit(src, dest, mat);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
