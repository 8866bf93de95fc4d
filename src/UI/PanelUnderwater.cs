using UnityEngine;

/// <summary>
/// The underwater overlay with the oxygen bar.
/// </summary>
public class PanelUnderwater : MonoBehaviour
{
}
