// The host, playing Unity's part: it builds a scene's objects, runs its frames, sends it the lines typed
// on stdin, and prints the visible dialogs with their texts, and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public const string	Usage	= "Write Type.Method [args] (LevelDialog.Buttons.0.OnClick), Type.Member value (Profile.Data.Level 5), back, scroll X or quit.";

	private static readonly Type[]						Managers	= { typeof(UIManager), typeof(HelperManager), typeof(LoaderDialog), typeof(BlackDialog) };
	private static readonly Dictionary<string, Type[]>	Scenes		= new Dictionary<string, Type[]>
	{
		["Lobby"]	= Managers.Concat(new[] { typeof(TopDialog), typeof(MessageBoxDialog), typeof(TutorialDialog), typeof(Tutorial_Safe), typeof(OptionsDialog),
						typeof(ChallengeDialog), typeof(SaleDialog), typeof(VipDetectiveCaseDialog), typeof(VipSubscriptionDialog), typeof(UpgradeDialog),
						typeof(BonusDialog), typeof(AboutBoosterDialog), typeof(LevelDialog), typeof(LobbyDialog) }).ToArray(),
		["Fortune"]	= Managers.Concat(new[] { typeof(MessageBoxDialog), typeof(FortuneAwardDialog), typeof(FortuneDialog) }).ToArray(),
	};

	public static void Main(string[] args)
	{
		Load(args.Length > 0 ? args[0] : "Lobby");
		for(string line = ""; line != null && line.Trim() != "quit"; line = Console.ReadLine())
		{
			try
			{
				if(line != "" && !Run(line))
				{
					Console.WriteLine(Usage);
					continue;
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("Error: " + e.Message);
			}
			Frames(2);
			Print();
		}
	}

	/// <summary>
	/// Builds a scene as Unity loads it: each component on its own inactive object, its empty public fields
	/// filled with child objects; then all are activated and one frame runs.
	/// </summary>
	public static void Load(string scene)
	{
		SceneManager.Loader	= Load;
		GameObject.DestroyAll();
		if(!Scenes.TryGetValue(scene, out Type[] types))
		{
			Debug.Log("Scene " + scene + " is not in these files");
			return;
		}

		Camera.main				= new Camera { orthographicSize = 540 };
		List<GameObject> roots	= new List<GameObject>();
		foreach(Type type in types)
		{
			roots.Add(new GameObject(type.Name));
			roots[^1].SetActive(false);
			Fill(roots[^1].AddComponent(type));
		}

		LobbyDialog lobby		= roots.Last().GetComponent<LobbyDialog>();
		if(lobby != null)
		{
			foreach(Component mapPart in lobby.LevelButtons.Concat<Component>(lobby.ChallengeButtons).Append(lobby.PlayerMarker))
			{
				mapPart.transform.parent	= lobby.Scroll.content;
			}
			lobby.Scroll.content.sizeDelta						= new Vector2(2700, 1080);
			lobby.Scroll.GetComponent<RectTransform>().sizeDelta	= new Vector2(1920, 1080);
		}
		roots.ForEach(root => root.SetActive(true));
		GameObject.RunFrame(0);
		lobby?.Show();
	}

	private static void Fill(Component component)
	{
		foreach(FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(component) == null))
		{
			Type type	= field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			Array items	= Array.CreateInstance(type, !field.FieldType.IsArray ? 1 : field.Name == "Items" || field.Name == "LevelButtons" ? 10 : 3);
			for(int i = 0; i < items.Length && (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)); i++)
			{
				GameObject child				= new GameObject(field.Name);
				child.transform.parent			= component.transform;
				child.transform.localPosition	= new Vector3(i * 300, 0, 0);
				child.SetActive(!typeof(Dialog).IsAssignableFrom(type));
				Component part					= type == typeof(RectTransform) ? child.transform : type == typeof(GameObject) ? null : child.AddComponent(type);
				if(part != null)
				{
					Fill(part);
				}
				items.SetValue(part ?? (object)child, i);
				field.SetValue(component, field.FieldType.IsArray ? items : part ?? (object)child);
			}
		}
	}

	public static void Frames(float seconds)
	{
		for(float time = 0; time < seconds; time += 1 / 30f)
		{
			GameObject.RunFrame(1 / 30f);
		}
	}

	/// <summary>
	/// Sends one typed line to the scene; false when it can't be read.
	/// </summary>
	public static bool Run(string line)
	{
		string[] words	= Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).Append("").ToArray();
		if(line.Trim() == "back")
		{
			Input.Pressed	= KeyCode.Escape;
			return true;
		}
		if(words[0] == "scroll" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float position))
		{
			((ScrollRect)Find(typeof(ScrollRect))).horizontalNormalizedPosition	= position;
			return true;
		}

		string[] path	= words[0].Split('.');
		Type type		= typeof(Dialog).Assembly.GetType(path[0]);
		object target	= type == null ? null : Find(type);
		for(int i = 1; type != null && i < path.Length - 1; i++)
		{
			MemberInfo member	= type.GetMember(path[i]).FirstOrDefault();
			target				= target is IList list && int.TryParse(path[i], out int index) ? list[index]
								: member is FieldInfo field ? field.GetValue(target) : (member as PropertyInfo)?.GetValue(target);
			type				= target?.GetType();
		}
		if(type == null || path.Length < 2)
		{
			return false;
		}

		string name		= path[path.Length - 1];
		if(type.GetField(name) is FieldInfo value)
		{
			value.SetValue(target, Parse(value.FieldType, words[1]));
			return true;
		}
		foreach(MethodInfo method in type.GetMethods().Where(m => m.Name == name || m.Name == "set_" + name))
		{
			List<object> args	= new List<object>();
			int next			= 1;
			try
			{
				foreach(ParameterInfo parameter in method.GetParameters())
				{
					// A callback logs what it is told; a word typed for a parameter with a default must parse.
					args.Add(parameter.ParameterType == typeof(Action<bool>) ? (Action<bool>)(result => Debug.Log("Callback " + result))
							: words[next] != "" || !parameter.HasDefaultValue ? Parse(parameter.ParameterType, words[next++]) : parameter.DefaultValue);
				}
			}
			catch(Exception)
			{
				continue;
			}
			if(next == words.Length - 1)
			{
				method.Invoke(method.IsStatic ? null : target, BindingFlags.DoNotWrapExceptions, null, args.ToArray(), null);
				return true;
			}
		}
		return false;
	}

	private static object Parse(Type type, string word)
	{
		return type.IsEnum ? Enum.Parse(type, word) : type == typeof(string) ? word : Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	private static Component Find(Type type)
	{
		return GameObject.All.SelectMany(g => g.Components).FirstOrDefault(type.IsInstanceOfType);
	}

	/// <summary>
	/// Each visible dialog with the texts it shows (objects stand in All in the order they were built), then the log.
	/// </summary>
	public static void Print()
	{
		foreach(GameObject shown in GameObject.All.Where(g => g.activeInHierarchy))
		{
			TextMeshProUGUI text	= shown.GetComponent<TextMeshProUGUI>();
			Console.Write(shown.GetComponent<Dialog>() != null ? "\n" + shown.name + " " : text?.text != null ? " " + shown.name + ": " + text.text + "," : "");
		}
		Console.WriteLine();
		Debug.Lines.ForEach(line => Console.WriteLine("  log: " + line));
		Debug.Lines.Clear();
	}
}
