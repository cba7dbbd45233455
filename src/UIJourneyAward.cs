using UnityEngine;

public class UIJourneyAward : MonoBehaviour
{
}
