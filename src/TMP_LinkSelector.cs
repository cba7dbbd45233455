using UnityEngine;

public class TMP_LinkSelector : MonoBehaviour
{
}
