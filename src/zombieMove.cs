using UnityEngine;

public class zombieMove : MonoBehaviour
{
}
