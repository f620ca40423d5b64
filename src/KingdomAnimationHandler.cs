/// <summary>
/// Plays the kingdom's animations: buildings going up and coming down, once each at the
/// building's place on its panel.
/// </summary>
public class KingdomAnimationHandler : GameEventHandler
{
	public KingdomAnimationHandler()
		: base(1)
	{
		typeList.Add(typeof(AnimBuildingBuildEvent));
		typeList.Add(typeof(AnimBuildingDestroyEvent));
	}

	public virtual void ProcessGameEvent(AnimBuildingBuildEvent _event)
	{
		Play("AnimationClips/BuildingBuild", _event.panel, _event.delay, _event.localPosition);
	}

	public virtual void ProcessGameEvent(AnimBuildingDestroyEvent _event)
	{
		Play("AnimationClips/BuildingDestroy", _event.panel, _event.delay, _event.localPosition);
	}

	private void Play(string _clipName, LayerPanelBase _panel, float _delay, UnityEngine.Vector3 _localPosition)
	{
		AnimTransform anim = AnimTransform.CreateNew(_clipName, false, true, true);
		_panel.LayerSet.AddChild(anim);
		anim.transform.localPosition = _localPosition;
		anim.Play(_delay, true);
	}
}
