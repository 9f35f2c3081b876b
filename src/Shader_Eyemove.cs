using UnityEngine;
/// <summary>
/// Looks up polySurface1225's renderer once at start; a missing object throws there.
/// </summary>
public class Shader_Eyemove : MonoBehaviour
{
    public SkinnedMeshRenderer gom;
    // Use this for initialization
    void Start()
    {
        gom = GameObject.Find("polySurface1225").GetComponent<SkinnedMeshRenderer>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
