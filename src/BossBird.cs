using UnityEngine;

public class BossBird : MonoBehaviour
{
}
