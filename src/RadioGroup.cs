/*
 * Builds a bordered list of radio buttons from a dictionary of labels to values, and raises a
 * configurable event when the choice changes. Each button's index follows the dictionary's
 * enumeration order and links it to its stored value.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RadioGroup : DDGameObject
{
	private RadioButton[] buttons;
	private object[] options;
	private int selectedOption;
	private SectionBorder border;
	private Type eventType;
	
	public RadioGroup()
	{
		
	}
	
	public int SelectedOption
	{
		get
		{
			return selectedOption;
		}
	}
	
	public static RadioGroup CreateNew(float _width, string _headerText, Type _eventType, Dictionary<string, object> _options, object _selectedOption)
	{
		GameObject gObj = new GameObject("RadioGroup");
		RadioGroup rgTemp = gObj.AddComponent<RadioGroup>();
		
		rgTemp.Width = _width;
		rgTemp.eventType = _eventType;
		rgTemp.Setup(_headerText, _options, _selectedOption);
		
		return rgTemp;
	}

	private void Setup(string _headerText, Dictionary<string, object> _options, object _selectedOption)
	{		
		// The height is a header allowance, plus one unit per option, plus a bottom margin. Three
		// options give 0.8 + 3 + 0.5 = 4.3, and their buttons sit at y 3, 2 and 1.
		Height = 0.8f+_options.Count * 1f+0.5f;
		border = SectionBorder.CreateNew(Width, Height, _headerText);
		AddChild(border);
		border.LocalPosition = Vector3.zero;
		
		options = new object[_options.Count];
		buttons = new RadioButton[_options.Count];
		
		int optionIndex = 0;
		
		foreach(KeyValuePair<string, object> kvpOption in _options)
		{
			options[optionIndex] = kvpOption.Value;
			buttons[optionIndex] = RadioButton.CreateNew(kvpOption.Key, Width - 0.6f, this, optionIndex);
			AddChild(buttons[optionIndex]);
			buttons[optionIndex].LocalPosition = new Vector3(0.5f, Height - 0.8f - optionIndex * 1f - 0.5f);
			
			// If no value equals the preselected one, the index stays 0 but no button is drawn as
			// selected.
			if(kvpOption.Value.Equals(_selectedOption))
			{
				buttons[optionIndex].LookSelected(false);
				selectedOption = optionIndex;
			}
			optionIndex++;
		}
	}
	
	public void ChangeSelection(int buttonIndex)
	{
		// The event type is built with the chosen value as its single constructor argument. The
		// old button is deselected before the new one is selected, so choosing the current option
		// again leaves it drawn as selected.
		EventManager.AddEvent((GameEvent)InstanceBuilder.Build(eventType, new object[]{options[buttonIndex]}));
		
		buttons[selectedOption].LookDeselected(false);
		buttons[buttonIndex].LookSelected(true);
		selectedOption = buttonIndex;
	}
}
