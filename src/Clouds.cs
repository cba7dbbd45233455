using UnityEngine;

public class Clouds : MonoBehaviour
{
	public void Scroll(float x)
	{
		transform.localPosition	= new Vector3(-x, transform.localPosition.y, 0);
	}
}
