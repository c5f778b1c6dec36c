// Stand-in for the iTween plug-in: MoveTo and LookTo as a behaviour on the moved object that moves it
// in a straight line over the frames (linear easing), then sends oncomplete to that object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hashtable = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			hashtable[args[i]] = args[i + 1];
		}
		return hashtable;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		// MoveTo reads the time, delay, islocal and oncomplete keys without a default, so a hash
		// missing any of them throws here, whereas iTween falls back to defaults for those.
		tween.to = new Vector3((float)args["x"], (float)args["y"], (float)args["z"]);
		tween.time = (float)args["time"];
		tween.delay = (float)args["delay"];
		tween.isLocal = (bool)args["islocal"];
		tween.onComplete = (string)args["oncomplete"];
	}

	public static void LookTo(GameObject target, Vector3 looktarget, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.to = looktarget;
		tween.time = time;
		tween.isLook = true;
	}

	private void Update()
	{
		if (this.delay > 0f)
		{
			this.delay -= Time.deltaTime;
			return;
		}
		if (this.elapsed == 0f)
		{
			this.from = this.isLook ? base.transform.TransformPoint(0f, 0f, Vector3.Distance(this.to, base.transform.position)) : (this.isLocal ? base.transform.localPosition : base.transform.position);
		}
		this.elapsed += Time.deltaTime;
		Vector3 point = Vector3.Lerp(this.from, this.to, this.elapsed / this.time);
		if (this.isLook)
		{
			base.transform.LookAt(point);
		}
		else if (this.isLocal)
		{
			base.transform.localPosition = point;
		}
		else
		{
			base.transform.position = point;
		}
		if (this.elapsed >= this.time)
		{
			Object.Destroy(this);
			if (this.onComplete != null)
			{
				base.gameObject.SendMessage(this.onComplete);
			}
		}
	}

	private Vector3 from;

	private Vector3 to;

	private float time;

	private float delay;

	private float elapsed;

	private bool isLocal;

	private bool isLook;

	private string onComplete;
}
