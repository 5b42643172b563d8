using UnityEngine;

/// <summary>
/// Direction holder for a monster moved by its animation instead of csMonsterNav; csMonsterDirection
/// reads mCurrentDirection as an Animator trigger.
/// </summary>
public class csMonsterNavAni : MonoBehaviour
{
	public string mCurrentDirection = string.Empty;
}
