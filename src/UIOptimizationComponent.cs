using UnityEngine;

public class UIOptimizationComponent : MonoBehaviour
{
	public void Scroll(Vector3 min, Vector3 max)
	{
		float x		= transform.position.x;
		gameObject.SetActive(x >= min.x && x <= max.x);
	}
}
