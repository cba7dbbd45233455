using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fortune wheel: its gold or silver look, and a spin that stops on a random one of its ten slots.
/// </summary>
public class Wheel : MonoBehaviour
{
	public SimpleAnimationComponent	Anim;
	public Image					Background;
	public Sprite					GoldSprite;
	public Sprite					SilverSprite;
	public float					Speed			= 900;

	public System.Action<int>		RotationEndedEvent;

	private float					_Angle;
	private float					_TargetAngle;
	private int						_Index;

	public void SetupGold()
	{
		Background.sprite	= GoldSprite;
	}

	public void SetupSilver()
	{
		Background.sprite	= SilverSprite;
	}

	public void Rotate()
	{
		_Index			= Random.Range(0, 10);

		// Three full turns, then 36 degrees a slot, which brings slot _Index under the arrow.
		_Angle			%= 360;
		_TargetAngle	= 3 * 360 + _Index * 36;
	}

	private void Update()
	{
		if(_Angle == _TargetAngle)
		{
			return;
		}

		_Angle	= Mathf.MoveTowards(_Angle, _TargetAngle, Speed * Time.deltaTime);
		if(_Angle == _TargetAngle && RotationEndedEvent != null)
		{
			RotationEndedEvent(_Index);
		}
	}
}
