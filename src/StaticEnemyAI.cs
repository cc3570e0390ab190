using UnityEngine;

/// <summary>
/// Enemy script. An enemy's hit on the player sets isDrawBloodTexture, and GameController draws the
/// blood overlay while it is set.
/// </summary>
[System.Serializable]
public class StaticEnemyAI : MonoBehaviour
{
    public static bool isDrawBloodTexture;
}
