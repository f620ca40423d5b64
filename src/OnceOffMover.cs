using UnityEngine;

/// <summary>
/// Eases an object from a start to an end position once, using a cubic ease-out on each axis.
/// </summary>
public class OnceOffMover : DDGameObject
{
	protected Vector3 startPos;
	protected Vector3 endPos;
	protected float totalTime, currentTime;

	public OnceOffMover()
	{

	}
	
	public static OnceOffMover CreateNew(Vector3 _startPos, Vector3 _endPos, float _time)
	{
		GameObject gObj = new GameObject();
		OnceOffMover oomTemp = (OnceOffMover)gObj.AddComponent(typeof(OnceOffMover));

		oomTemp.startPos = _startPos;
		oomTemp.endPos = _endPos;
		oomTemp.totalTime = _time;
		oomTemp.transform.position = _startPos;
		
		return oomTemp;
	}

	/// <summary>
	/// Both axis blocks share one timer, which advances once per frame while either axis
	/// is still moving.
	/// </summary>
	public void Update()
	{
		//Y movement
		bool movingY = Mathf.Abs(transform.position.y - endPos.y) > 0.05f;
		if(movingY)
		{

			currentTime += Time.deltaTime;

			float newY = transform.position.y;

			if (currentTime < totalTime && currentTime > 0)
			{ 
				//Moves quicker at the start and then slows down
				float i = currentTime/totalTime; 
				i -= 1; 
				// Cubic ease-out: at t = 0.5, i = -0.5 and the factor is 0.875, so seven eighths
				// of the distance is covered by half time.
				newY = (endPos.y - startPos.y) * ((i) * (i) * (i) + 1) + startPos.y; 
			}
			else if (currentTime >= totalTime)//Clamp the Y if you're at the end time
			{
				newY = endPos.y;
			}
			transform.position = new Vector3(transform.position.x, newY, transform.position.z);
		}
		else//Just make sure you're all the way there
		{
			transform.position = new Vector3(transform.position.x, endPos.y, transform.position.z); 
		}

		//X movement
		if (Mathf.Abs(transform.position.x - endPos.x) > 0.05f)
		{
			if (!movingY)
				currentTime += Time.deltaTime;
			
			float newX = transform.position.x;
			
			if (currentTime < totalTime && currentTime > 0)
			{ 
				float i = currentTime/totalTime; 
				i -= 1; 
				
				newX = (endPos.x - startPos.x) * ((i) * (i) * (i) + 1) + startPos.x; 
			}
			else if (currentTime >= totalTime)
			{
				newX = endPos.x;
			}
			transform.position = new Vector3(newX, transform.position.y, transform.position.z);
		}
		else
		{
			transform.position = new Vector3(endPos.x, transform.position.y, transform.position.z);
		}
	}
}
