using UnityEngine;

public class Blood : MonoBehaviour
{
}
