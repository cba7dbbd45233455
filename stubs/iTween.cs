// Stand-in for the iTween library: ValueTo runs on the target as a component, frame by frame, and sends
// its onupdate and oncomplete messages by name.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutExpo,
	}

	private Hashtable	_Args;
	private float		_Elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash	= new Hashtable();
		for(int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]]	= args[i + 1];
		}
		return hash;
	}

	public static void Stop(GameObject target) => target.Components.RemoveAll(c => c is iTween);

	public static void ValueTo(GameObject target, Hashtable args) => target.AddComponent<iTween>()._Args = args;

	private void Update()
	{
		_Elapsed	+= Time.deltaTime;
		float t		= Mathf.Min(1, _Elapsed / (float)_Args["time"]);
		if(Equals(_Args["easetype"], EaseType.easeOutExpo) && t < 1)
		{
			t		= 1 - System.MathF.Pow(2, -10 * t);
		}
		float from	= (float)_Args["from"];
		((GameObject)_Args["onupdatetarget"]).SendMessage((string)_Args["onupdate"], from + ((float)_Args["to"] - from) * t);
		if(t == 1)
		{
			gameObject.Components.Remove(this);
			gameObject.SendMessage((string)_Args["oncomplete"]);
		}
	}
}
