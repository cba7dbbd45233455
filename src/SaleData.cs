public class SaleData
{
	public System.Action<bool>	ShowHideEvent;

	private bool				_Active;
	public bool					Active
	{
		get
		{
			return _Active;
		}
		set
		{
			if(_Active == value)
			{
				return;
			}

			_Active		= value;
			if(ShowHideEvent != null)
			{
				ShowHideEvent(value);
			}
		}
	}
}
