using System.IO;
using UnityEngine;

/// <summary>
/// The player's saved progress, kept in persistentDataPath, and the events raised when parts of it change.
/// </summary>
public static class Profile
{
	public static System.Action<int, int>	ResistorChangedEvent;
	public static System.Action<int, int>	MaxMultiplierChangedEvent;
	public static System.Action<int, int>	StartMultiplierChangedEvent;
	public static System.Action				VipCaseUpdatedEvent;

	public static readonly SaleData			SaleData	= new SaleData();

	private static ProfileData				_Data;
	public static ProfileData				Data
	{
		get
		{
			if(_Data == null)
			{
				_Data	= File.Exists(FilePath) ? JsonUtility.FromJson<ProfileData>(File.ReadAllText(FilePath)) : new ProfileData();
			}
			return _Data;
		}
		set
		{
			_Data	= value;
		}
	}

	private static string FilePath
	{
		get
		{
			return Path.Combine(Application.persistentDataPath, "profile.json");
		}
	}

	public static int Stars
	{
		get
		{
			int stars	= 0;
			foreach(LevelData level in Data.Levels)
			{
				stars	+= level.Stars;
			}
			return stars;
		}
	}

	public static int Resistor
	{
		get { return Data.Resistor; }
		set { Change(ref Data.Resistor, value, ResistorChangedEvent); }
	}

	public static int MaxMultiplier
	{
		get { return Data.MaxMultiplier; }
		set { Change(ref Data.MaxMultiplier, value, MaxMultiplierChangedEvent); }
	}

	public static int StartMultiplier
	{
		get { return Data.StartMultiplier; }
		set { Change(ref Data.StartMultiplier, value, StartMultiplierChangedEvent); }
	}

	public static int TimeToVipCase
	{
		get
		{
			return Data.TimeToVipCase;
		}
		set
		{
			Data.TimeToVipCase	= value;
			if(VipCaseUpdatedEvent != null)
			{
				VipCaseUpdatedEvent();
			}
		}
	}

	private static void Change(ref int count, int value, System.Action<int, int> changedEvent)
	{
		int oldValue	= count;
		count			= value;
		if(changedEvent != null)
		{
			changedEvent(oldValue, value);
		}
	}

	public static void Save(bool force)
	{
		File.WriteAllText(FilePath, JsonUtility.ToJson(Data));
	}

	public static void PutLifeOnDeposite()
	{
		Data.Lives--;
		Data.LivesOnDeposite++;
	}
}
