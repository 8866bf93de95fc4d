using UnityEngine;
using System.Xml.Serialization;


/// <summary>
/// Empty component with no save logic of its own.
/// </summary>
public class SaveData : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
