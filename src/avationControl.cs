using UnityEngine;

/// <summary>
/// Marks a selectable vehicle prefab for GameGUI.
/// </summary>
public class avationControl : MonoBehaviour {
}
