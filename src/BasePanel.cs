using UnityEngine;

/// <summary>
/// The screen or popup that GameNavigationController opens for a GameState.
/// </summary>
public class BasePanel : MonoBehaviour
{
}
