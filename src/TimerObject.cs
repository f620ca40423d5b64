using UnityEngine;

/// <summary>
/// Queues an event once a number of seconds of game time have passed, then removes itself.
/// </summary>
public class TimerObject : MonoBehaviour
{
	private float timeLeft;
	private GameEvent timedEvent;
	private bool finished;

	public static TimerObject CreateNew(float _seconds, GameEvent _event)
	{
		GameObject timerGO = new GameObject("TimerObject");
		TimerObject timer = (TimerObject)timerGO.AddComponent(typeof(TimerObject));
		timer.timeLeft = _seconds;
		timer.timedEvent = _event;
		timer.finished = false;
		return timer;
	}

	public bool IsFinished
	{
		get { return finished; }
	}

	/// <summary>
	/// Starts the count again from the new time; the event is still sent only once.
	/// </summary>
	public void ResetTimer(float _seconds)
	{
		timeLeft = _seconds;
	}

	private void Update()
	{
		if (finished)
		{
			return;
		}
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
		{
			finished = true;
			EventManager.AddEvent(timedEvent);
			Destroy(gameObject);
		}
	}
}
