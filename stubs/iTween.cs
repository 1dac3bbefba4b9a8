// A small working replacement for iTween, the tweening library, with the one call that src/ makes:
// MoveTo moves an object in a straight line from where it is to a position over a time, frame by frame.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		var tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
	}

	void Update()
	{
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		var done = elapsed >= time ? 1 : elapsed / time;
		transform.position = from * (1 - done) + to * done;
		enabled = done < 1;
	}
}
