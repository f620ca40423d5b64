using UnityEngine;
using Type = System.Type;
using List = System.Collections.Generic.List<System.Type>;
using System;

/// <summary>
/// A base class for all buttons
/// </summary>
public class ButtonBase : DDGameObject {
	/// <summary>
	/// Total number of input event types
	/// </summary>
	protected int inputEventCount;
	
	/// <summary>
	/// The event types this button fires when clicked
	/// </summary>
	protected List[] eventTypes;
	
	/// <summary>
	/// The event types this button fires to simulate a click
	/// </summary>
	protected List[] simulatedEventTypes;
	
	/// <summary>
	/// The event args sent to the event. 
	/// Need a <code>List<object[]></code> to account for lists of events being sent per input state
	/// </summary>
	protected System.Collections.Generic.List<object[]>[] eventArgs;
	
	/// <summary>
	/// Same as <code>eventArgs</code> but for simulated events
	/// </summary>
	protected System.Collections.Generic.List<object[]>[] simulatedEventArgs;
	
	/// <summary>
	/// Whether or not tooltips show when the button is disabled
	/// </summary>
	protected bool showTooltipsWhenDisabled = false;
	
	/// <summary>
	/// The texture of the normal sprite
	/// </summary>
	protected string normalTexture;
	
	/// <summary>
	/// The texture of the mouseOver sprite
	/// </summary>
	protected string mouseOverTexture;
	
	/// <summary>
	/// The texture of the clicked sprite
	/// </summary>
	protected string clickedTexture;
	
	/// <summary>
	/// The texture of the disabled sprite
	/// </summary>
	protected string disabledTexture;
	
	/// <summary>
	/// Whether or not sprite switches are enabled
	/// </summary>
	protected bool spriteSwitchesEnabled = true;

	/// <summary>
	/// The sprite currently being displayed
	/// </summary>
	public SpriteBase currentSprite;
	
	/// <summary>
	/// The sprite for the button in its normal state
	/// </summary>
	public SpriteBase normalSprite;
	
	/// <summary>
	/// The sprite for the button in its mouseOver state
	/// </summary>
	public SpriteBase mouseOverSprite;
	
	/// <summary>
	/// The sprite for the button in its clicked state
	/// </summary>
	public SpriteBase clickedSprite;
	
	/// <summary>
	/// The sprite for the button in its disabled state
	/// </summary>
	public SpriteBase disabledSprite;
	
	/// <summary>
	/// Whether or not this button is enabled - button must also be visible to work
	/// </summary>
	protected bool buttonEnabled = true;
	
	/// <summary>
	/// The tooltip that will show when points are spent
	/// </summary>
	protected string tooltip = string.Empty;
	
	/// <summary>
	/// Field for a tooltip object, or manual implementation
	/// </summary>
	protected WindowTooltip windowTooltip;
	
	/// <summary>
	/// Whether or not to use tooltips
	/// </summary>
	protected bool useDefaultWindowTooltip = false;
	
	/// <summary>
	/// The colour to be applied to the button's sprites
	/// </summary>
	protected Color color = Color.white;
	
	/// <summary>
	/// Whether or not the tooltip should be docked to the side of the button
	/// </summary>
	protected ToolTipVDock toolTipVDock = ToolTipVDock.None;
	
	/// <summary>
	/// Whether or not the tooltip should be horizontally docked to the button
	/// </summary>
	protected ToolTipHDock toolTipHDock = ToolTipHDock.None;
	
	/// <summary>
	/// An animated selection border (currenrtly only used for Box button)
	/// </summary>
	protected AnimParticlesMesh glow;
	
	/// <summary>
	/// Whether the button should play a sound when clicked or not
	/// </summary>
	protected bool playSounds = true;
	
	/// <summary>
	/// Tooltips can be momentarily disabled
	/// </summary>
	protected bool enableTooltip = true;

	/// <summary>
	/// ButtonBase creates clones of normalSprite if passed values for the mouseOver, clicked or disabled sprites are null.
	/// Our matching code doesn't allow for normal null values so we need this property to prevent the clones from being destroyed.
	/// </summary>
	protected bool resetOnClear = true;

	/// <summary>
	/// Gets or sets whether or not to use tooltips
	/// </summary>
	public bool UseDeafultWindowTooltip {
		get { return useDefaultWindowTooltip; }
		set { useDefaultWindowTooltip = value; }
	}
	
	/// <summary>
	/// Gets or sets a WindowTooltip
	/// </summary>
	public WindowTooltip WindowToolip {
		get { return windowTooltip; }
		set { windowTooltip = value; }
	}
	
	/// <summary>
	/// Gets or sets whether or not sprites switch when the button is in different states
	/// </summary>
	public bool SpriteSwitchesEnabled {
		get { return spriteSwitchesEnabled; }
		set { spriteSwitchesEnabled = value; }
	}
	
	/// <summary>
	/// Gets or sets the tooltip to be displayed when the player spends too many points
	/// </summary>
	public string ToolTip {
		get { return tooltip; }
		set {
			tooltip = value;
			// The window tooltip's message follows this text only while the default tooltip is in
			// use. A manually assigned window tooltip keeps its own message.
			if (useDefaultWindowTooltip && windowTooltip != null) {
				windowTooltip.message = tooltip;
			}
		}
	}
	
	/// <summary>
	/// Gets or sets whether or not to show tooltips upon mousing over
	/// </summary>
	public bool EnableTooltip {
		get { return enableTooltip; }
		set { enableTooltip = value; }
	}
	
	/// <summary>
	/// Gets or sets the vertical dock position of the tooltip (position relative to button)
	/// </summary>
	public ToolTipVDock ToolTipVerticalDock {
		get { return toolTipVDock; }
		set { toolTipVDock = value; }
	}
	
	/// <summary>
	/// Gets or sets the horizontal dock position of the tooltip (position relative to button)
	/// </summary>
	public ToolTipHDock ToolTipHorizontalDock {
		get { return toolTipHDock; }
		set { toolTipHDock = value; }
	}
	
	/// <summary>
	/// Gets or sets whether or not tooltips show when the button is disabled
	/// </summary>
	public bool ShowTooltipsWhenDisabled {
		get { return showTooltipsWhenDisabled; }
		set { showTooltipsWhenDisabled = value; }
	}
	
	/// <summary>
	/// A nice shortcut to the button attachment from the game object
	/// </summary>
	public ButtonAttach ButtonAttachment {
		get {
			// Looked up on first use and cached. If the object has no ButtonAttach, this returns
			// null and repeats the lookup on every call.
			if (buttonAttachment == null) {
				buttonAttachment = GetComponent<ButtonAttach>();
			}
			return buttonAttachment;
		}
	}
	
	/// <summary>
	/// References the button attachment (not a getter as this has to be set when the button is generated)
	/// </summary>
	protected ButtonAttach buttonAttachment;
	
	/// <summary>
	/// Gets or sets whether the button is enabled or not - this is how we disable buttons
	/// </summary>
	public virtual bool ButtonEnabled {
		get {
			return buttonEnabled;
		}
		set {
			// The look switches only when the value actually changes. Assigning the current value
			// does nothing here and leaves the displayed sprite alone.
			bool enabledBefore = buttonEnabled;
			buttonEnabled = value;
			if (buttonEnabled != enabledBefore) {
				if (buttonEnabled == false) {
					LookDisabled();
				} else {
					LookEnabled();
				}
			}
		}
	}
	
	/// <summary>
	/// Adds a color to the buttons sprites
	/// </summary>
	public virtual Color Color {
		set {
			color = value;
			// The disabled sprite is not tinted, so the grey tint on a cloned disabled sprite
			// survives colour changes. The normal, hover and clicked sprites must all be non-null.
			normalSprite.SetColor(color);
			mouseOverSprite.SetColor(color);
			clickedSprite.SetColor(color);
			// The base setter ignores an unchanged value, so only an override can react to this
			// assignment.
			ButtonEnabled = buttonEnabled; //Will invoke subclass version
		}
	}
	
	/// <summary>
	/// Gets or sets whether or not to play sounds when this button is clicked
	/// </summary>
	public bool PlaySounds {
		get { return playSounds; }
		set { playSounds = value; }
	}
	
	/// <summary>
	/// Overrides the toggling of visibility, as we need to do more than that (sprite states are in different game objects)
	/// </summary>
	public override bool Visible {
		get {
			return base.Visible;
		}
		
		set {
			// Only the current sprite follows the new visibility. Every other state sprite is
			// forced hidden, so showing the button never reveals more than one state at once.
			base.Visible = value;
			if (currentSprite != null) {
				currentSprite.Visible = value;
			}
			if (normalSprite != null && normalSprite != currentSprite) {
				normalSprite.Visible = false;
			}
			if (mouseOverSprite != null && mouseOverSprite != currentSprite) {
				mouseOverSprite.Visible = false;
			}
			if (clickedSprite != null && clickedSprite != currentSprite) {
				clickedSprite.Visible = false;	
			}
			if (disabledSprite != null && disabledSprite != currentSprite) {
				disabledSprite.Visible = false;	
			}
		}
	}
	
	/// <summary>
	/// Returns whether or not this can accept double along input
	/// </summary>
	public virtual bool CanDoubleClick {
		// Only real events count. A double-click registered solely as a simulated event does not
		// make this true.
		get { return eventTypes[(int)InputEventType.DoubleMouseClick].Count > 0; }
	}
	
	/// <summary>
	/// Sets up the event arrays and adds tooltips
	/// </summary>
	protected override void SetupDDGameObject() {
		// Every per-state list is indexed by (int)InputEventType, so the enum's values must run
		// contiguously from zero. A gap or a negative value puts some index out of range. This
		// must run before any event is added or fired.
		inputEventCount = Enum.GetValues(typeof(InputEventType)).Length;
		eventTypes = new List[inputEventCount];
		simulatedEventTypes = new List[inputEventCount];
		eventArgs = new System.Collections.Generic.List<object[]>[inputEventCount];
		simulatedEventArgs = new System.Collections.Generic.List<object[]>[inputEventCount];
		for (int i = 0; i < inputEventCount; i++) {
			eventTypes[i] = new List();
			simulatedEventTypes[i] = new List();
			eventArgs[i] = new System.Collections.Generic.List<object[]>();
			simulatedEventArgs[i] = new System.Collections.Generic.List<object[]>();
		}
		ToolTipHorizontalDock = ToolTipHDock.LeftIn;
		ToolTipVerticalDock = ToolTipVDock.Top;
	}
	
	/// <summary>
	/// Adds an event to a given input state. Pass in the values for the argument array 
	/// corresponding to the constructor parameters for the event.
	/// </summary>
	/// <param name="_inputEvent">The <code>InputEventType</code> of the event to be sent</param>
	/// <param name="_eventType">The <code>type</code> of the event to be sent</param>
	/// <param name="_arguments">The event parameters</param>
	public void AddEvent(InputEventType _inputEvent, Type _eventType, params object[] _arguments) {
		// An empty array makes FireEvent look up the event type's parameterless constructor.
		if (_arguments == null) {
			_arguments = new object[0];
		}
		
		// Types and arguments are parallel lists, and the same index in both describes one event,
		// so they must always be added and removed together. The same type may be added more than
		// once, and each entry fires.
		eventTypes[(int)_inputEvent].Add(_eventType);
		eventArgs[(int)_inputEvent].Add(_arguments);
	}
	
	/// <summary>
	/// Adds a simulated event to a given input state. Pass in the values for the argument array 
	/// corresponding to the constructor parameters for the event.
	/// </summary>
	/// <param name="_inputEvent">The <code>InputEventType</code> of the event to be sent</param>
	/// <param name="_eventType">The <code>type</code> of the event to be sent</param>
	/// <param name="_arguments">The event parameters</param>
	public void AddSimulatedEvent(InputEventType _inputEvent, Type _eventType, object[] _arguments = null) {
		if (_arguments == null) {
			_arguments = new object[0];
		}
		
		simulatedEventTypes[(int)_inputEvent].Add(_eventType);
		simulatedEventArgs[(int)_inputEvent].Add(_arguments);
	}
	
	/// <summary>
	/// Gets whether or not this button has any events registered with a particular input state
	/// </summary>
	/// <param name="_inputEvent">The <code>InputEventType</code> of the event to be checked</param>
	public bool HasEvents(InputEventType _inputEvent) {
		// Counts simulated events as well, unlike CanDoubleClick.
		return eventTypes[(int)_inputEvent].Count + simulatedEventTypes[(int)_inputEvent].Count > 0;
	}
	
	/// <summary>
	/// Removes an event of a given type from a given input state
	/// </summary>
	/// <param name="_inputEvent">The <code>InputEventType</code> that specifies the event's input state</param>
	/// <param name="_eventType">The <code>type</code> of the event to remove</param>
	public void RemoveEvent(InputEventType _inputEvent, Type _eventType) {
		// Only the first registration of the type is removed, together with its arguments. A type
		// added twice needs two calls, and an unregistered type is ignored.
		int index = eventTypes[(int)_inputEvent].IndexOf(_eventType);
		if (index >= 0) {
			eventTypes[(int)_inputEvent].RemoveAt(index);
			eventArgs[(int)_inputEvent].RemoveAt(index);
		}
	}
	
	/// <summary>
	/// Removes a simulated event of a given type from a given input state
	/// </summary>
	/// <param name="_inputEvent">The <code>InputEventType</code> that specifies the event's input state</param>
	/// <param name="_eventType">The <code>type</code> of the event to remove</param>
	public void RemoveSimulatedEvent(InputEventType _inputEvent, Type _eventType) {
		int index = simulatedEventTypes[(int)_inputEvent].IndexOf(_eventType);
		if (index >= 0) {
			simulatedEventTypes[(int)_inputEvent].RemoveAt(index);
			simulatedEventArgs[(int)_inputEvent].RemoveAt(index);
		}
	}
	
	/// <summary>
	/// Clears all button events
	/// </summary>
	public void ClearAllEvents() {
		for (int i = 0; i < inputEventCount; i++) {
			eventTypes[i].Clear();
			eventArgs[i].Clear();
			simulatedEventTypes[i].Clear();
			simulatedEventArgs[i].Clear();
		}
	}
	
	/// <summary>
	/// Shifts the button to line up with the tileable texture 
	/// (remove after tileable textures are used)
	/// </summary>
	public void NormalisePosition() {
		// Snaps x and y to the nearest multiple of 2/60 (about 0.0333) and keeps z. Example: x =
		// 1.02 gives 1.02 / 0.0333 = 30.6, which rounds to 31, so x becomes 31 * 2/60 ≈ 1.0333.
		float gridSize = (2 / 60.0f);
		float xpos = Mathf.Round(transform.position.x / gridSize);
		xpos *= gridSize;
		float ypos = Mathf.Round(transform.position.y / gridSize);
		ypos *= gridSize;
		transform.position = new Vector3(xpos, ypos, transform.position.z);
	}
	
	/// <summary>
	/// Create the default wondow tooltip.
	/// </summary>
	protected void CreateDefaultWindowTooltip() {
		// Built lazily on the first tooltip hover and given the normal sprite. Later text changes
		// reach it only through the ToolTip setter. An empty tooltip text still creates one when
		// the flag is on.
		if (useDefaultWindowTooltip && windowTooltip == null) {
			windowTooltip = new WindowTooltip(tooltip, normalSprite);
		}
	}
	
	/// <summary>
	/// Release event (used in box selectables for multiple select)
	/// </summary>
	/// <param name="_buttonClicked">The button that was clicked to initiate the event</param>
	public virtual void MouseDragRelease(ButtonBase _buttonClicked) { }
	
	/// <summary>
	/// Changes the button's sprites
	/// </summary>
	/// <param name="_sprite">The sprite to change to</param>
	protected virtual void SwitchOutSprite(SpriteBase _sprite) {
		// The outgoing sprite is pushed back to z 0.2 and the incoming one brought to z 0, so the
		// active state sits in front of the others. The incoming sprite takes the button's own
		// visibility, so switching state on a hidden button keeps it hidden. Both currentSprite
		// and the argument must be non-null.
		if (currentSprite != _sprite) {
			currentSprite.Visible = false;
			currentSprite.transform.localPosition = new Vector3(0, 0, 0.2f);
			currentSprite = _sprite;
			currentSprite.Visible = Visible;
			currentSprite.transform.localPosition = new Vector3(0, 0, 0.0f);
		}
	}

	//
	// Mouse Events
	//
	
	/// <summary>
	/// Called when the mouse is down
	/// </summary>
	public virtual void MouseDown() {
		if (buttonEnabled) {
			if (spriteSwitchesEnabled) {
				SwitchOutSprite(clickedSprite);
			}
		} else {
			// A press on a disabled button re-asserts the disabled look instead of showing the
			// pressed sprite.
			LookDisabled();
		}
	}
	
	/// <summary>
	/// Called when the mouse is over the button
	/// </summary>
	public virtual void MouseOver() {
		if (buttonEnabled) {
			if (spriteSwitchesEnabled) {
				SwitchOutSprite(mouseOverSprite);
			}
			// A window tooltip takes precedence over the plain text. With neither a window tooltip
			// nor any text, nothing is shown.
			if (Visible && enableTooltip) {
				CreateDefaultWindowTooltip();
				if (windowTooltip != null) {
					EventManager.AddEvent(new ShowWindowTooltipEvent(WindowToolip, this));
				} else if (tooltip.Length > 0) {
					EventManager.AddEvent(new ShowMouseOverButtonEvent(tooltip, this));
				}
			}
		} else {
			// A disabled button shows a tooltip only when opted in, and tooltips must still be
			// enabled.
			if (Visible && showTooltipsWhenDisabled && enableTooltip) {
				CreateDefaultWindowTooltip();
				if (windowTooltip != null) {
					EventManager.AddEvent(new ShowWindowTooltipEvent(WindowToolip, this));
				} else if (tooltip.Length > 0) {
					EventManager.AddEvent(new ShowMouseOverButtonEvent(tooltip, this));
				}
			}
			LookDisabled();
		}
	}
	
	/// <summary>
	/// Called when the mouse is no longer over the button
	/// </summary>
	public virtual void MouseOut() {
		if (buttonEnabled) {
			LookEnabled();
		} else {
			LookDisabled();
		}
		
		// In touch mode the hide event names this button; in mouse mode it carries no button.
		if (Controls.TouchMode) {
			EventManager.AddEvent(new HideMouseOverButtonEvent(this));	
		} else {
			EventManager.AddEvent(new HideMouseOverButtonEvent());
		}
	}
	
	/// <summary>
	/// Called when the mouse is released
	/// </summary>
	public virtual void MouseUp() {
		if (buttonEnabled) {
			if (mouseOverSprite != null) {
				if (spriteSwitchesEnabled) {
					// Releasing while the pressed sprite is showing returns to the hover look,
					// since the pointer is still over the button. Otherwise the button drops to
					// the normal look.
					if (clickedSprite == null || currentSprite == clickedSprite) {
						SwitchOutSprite(mouseOverSprite);
					} else {
						SwitchOutSprite(normalSprite);
					}
				}
			} else {
				// if we don't have a mouseOverSprite, then we're using a clone of the normalSprite and
				// need to reset the colour, otherwise we can have sprites that are coloured incrorrectly
				currentSprite.SetColor(color);
			}
		} else {
			LookDisabled();
		}
	}	
	
	//
	// Manual Mouse States
	//
	
	/// <summary>
	/// Manually places the button in the disabled state
	/// </summary>
	public virtual void LookDisabled() {
		SwitchOutSprite(disabledSprite);
	}
	
	/// <summary>
	/// Manually places the button in the enabled state
	/// </summary>
	public virtual void LookEnabled() {
		SwitchOutSprite(normalSprite);
	}
	
	/// <summary>
	/// Determines if this button has any touch-specific events
	/// </summary>
	public bool HasTouchEvents() {
		// Simulated touch events count too, because HasEvents includes them.
		for (int i=0; i<inputEventCount; i++) {
			InputEventType iet = (InputEventType)i;
			if (iet.IsTouchEvent() && HasEvents(iet)) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Fires the event(s) registered with a given input state
	/// </summary>
	/// <param name="_inputEvent">The <code>InputEventType</code> of the event(s) to fire</param>
	public virtual void FireEvent(InputEventType _inputEvent) {
		// Only real events set this. A button with only simulated events for this state never
		// plays the click sound.
		bool foundEvent = false;
		List typeArray = new System.Collections.Generic.List<System.Type>();
		
		// Ensure correct events called based on current control mode
		if (Controls.TouchMode) {
			// In touch mode, mouse-style input is dropped only when the button has some
			// touch-specific event, so buttons without touch events still answer mouse-style
			// input. Outside touch mode, touch input is always dropped.
			if (!_inputEvent.IsTouchEvent() && HasTouchEvents()) { return; }
		} else {
			if (_inputEvent.IsTouchEvent()) { return; }
		}

		//
		// Add input events
		//
		for (int i = 0; i < eventTypes[(int)_inputEvent].Count; i++) {
			// The type list is reused for each event, so it is emptied first.
			typeArray.Clear();
			// The constructor is chosen from the runtime types of the stored arguments, so they
			// must match a public constructor of the event type. A null argument throws here
			// because it has no runtime type.
			foreach (object obj in eventArgs[(int)_inputEvent][i]) {
				typeArray.Add(obj.GetType());
			}
			
			var constructorInfo = eventTypes[(int)_inputEvent][i].GetConstructor(typeArray.ToArray());
			if (constructorInfo == null) {
				string errorString = "Could not find event constructor: " + eventTypes[(int)_inputEvent][i] + "(";
				for (int j = 0; j < eventArgs[(int)_inputEvent][i].Length; j++) {
					if (j != 0) {
						errorString += ", ";
					}
					errorString += eventArgs[(int)_inputEvent][i][j];
				}
				errorString += ")";
				Debug.LogError(errorString);
				continue;
			}
			var newEvent = (GameEvent)constructorInfo.Invoke(eventArgs[(int)_inputEvent][i]);
			// Events are queued in registration order, real events before simulated ones.
			EventManager.AddEvent(newEvent);
			foundEvent = true;
		}

		//
		// Add simulated events
		//
		for (int i = 0; i < simulatedEventTypes[(int)_inputEvent].Count; i++) {
			typeArray.Clear();
			foreach (object obj in simulatedEventArgs[(int)_inputEvent][i]) {
				typeArray.Add(obj.GetType());
			}
			
			var constructorInfo = simulatedEventTypes[(int)_inputEvent][i].GetConstructor(typeArray.ToArray());
			if (constructorInfo == null) {
				string errorString = "Could not find event constructor: " + simulatedEventTypes[(int)_inputEvent][i] + "(";
				for (int j = 0; j < simulatedEventArgs[(int)_inputEvent][i].Length; j++) {
					if (j != 0) {
						errorString += ", ";
					}
					errorString += simulatedEventArgs[(int)_inputEvent][i][j];
				}
				errorString += ")";
				Debug.LogError(errorString);
				continue;
			}
			var newEvent = (GameEvent)constructorInfo.Invoke(simulatedEventArgs[(int)_inputEvent][i]);
			EventManager.AddEvent(newEvent);
		}
		
		// On a release the sound plays only when no real click event is registered, so a button
		// that handles both click and release plays it once.
		if (playSounds && foundEvent) {
			if (_inputEvent == InputEventType.MouseClick) {
				EventManager.AddEvent(new AudioPaperClickEvent(0));
			}
			if (_inputEvent == InputEventType.MouseRelease && eventTypes[(int)InputEventType.MouseClick].Count < 1) {
				EventManager.AddEvent(new AudioPaperClickEvent(0));
			}
		}
	}
	
	/// <summary>
	/// Creates a new ButtonBase
	/// </summary>
	/// <param name="_width">The width of the button</param>
	/// <param name="_height">The height of the button</param>
	/// <param name="_normalTexture">The texture to use for the normal state</param>
	/// <param name="_mouseOverTexture">The texture to use for the mouseOver state</param>
	/// <param name="_clickedTexture">The texture to use for the clicked state</param>
	/// <param name="_uvOffsets">The texture's UV offsets</param>
	public static ButtonBase CreateNew(float _width,
	                                   float _height,
	                                   string _normalTexture,
	                                   string _mouseOverTexture,
	                                   string _clickedTexture,
	                                   Vector4 _uvOffsets) {
		// A texture equal to the normal one yields null. The overload below then clones the normal
		// sprite instead of loading the texture again.
		SpriteBase normalSprite = SpriteLoader.GetSpriteLoader().CreateSprite(_normalTexture, _uvOffsets, _width, _height);
		SpriteBase mouseOverSprite = _mouseOverTexture != _normalTexture ? SpriteLoader.GetSpriteLoader().CreateSprite(_mouseOverTexture, _uvOffsets, _width, _height) : null;
		SpriteBase clickedSprite = _clickedTexture != _normalTexture ? SpriteLoader.GetSpriteLoader().CreateSprite(_clickedTexture, _uvOffsets, _width, _height) : null;
		
		return CreateNew(_width,
		                 _height,
		                 normalSprite,
		                 mouseOverSprite,
		                 clickedSprite);
	}
	
	/// <summary>
	/// Creates a new ButtonBase using SpriteBase instances instead of textures
	/// </summary>
	/// <param name="_width">The width of the button</param>
	/// <param name="_height">The height of the button</param>
	/// <param name="_normalSprite">The spriteBase to use for the normal button sprite</param>
	/// <param name="_mouseOverSprite">The spriteBase to use for the mouseOver button sprite</param>
	/// <param name="_clickedSprite">The spriteBase to use for the clicked button sprite</param>
	public static ButtonBase CreateNew(float _width, 
	                                   float _height, 
	                                   SpriteBase _normalSprite, 
	                                   SpriteBase _mouseOverSprite = null,
	                                   SpriteBase _clickedSprite = null) {
		// No disabled sprite is passed, so a grey-tinted clone of the normal sprite is used.
		return ButtonBase.CreateNew (_width, _height, _normalSprite, _mouseOverSprite, _clickedSprite, null);
		
	}
	
	public static ButtonBase CreateNew(float _width,
	                                   float _height,
	                                   SpriteSheets _spriteSheet,
	                                   int _normalSpriteNumber,
	                                   int _mouseOverSpriteNumber,
	                                   int _clickedSpriteNumber,
	                                   int _disabledSpriteNumber) {
		// The sheet value and the frame number are combined with a bitwise OR, so a frame number
		// must not set any bit the sheet value uses.
		SpriteBase normalSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber((int)_spriteSheet | _normalSpriteNumber, _width, _height);
		SpriteBase clickedSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber((int)_spriteSheet | _clickedSpriteNumber, _width, _height);
		SpriteBase mouseOverSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber((int)_spriteSheet | _mouseOverSpriteNumber, _width, _height);
		SpriteBase disabledSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber((int)_spriteSheet | _disabledSpriteNumber, _width, _height);
		
		return CreateNew(_width, _height, normalSprite, mouseOverSprite, clickedSprite, disabledSprite);
	}
	
	public static ButtonBase CreateNew(float _width, 
	                                   float _height, 
	                                   SpriteBase _normalSprite, 
	                                   SpriteBase _mouseOverSprite,
	                                   SpriteBase _clickedSprite,
	                                   SpriteBase _disabledSprite) {
		// The prefab must carry ButtonBase, ButtonAttach and BoxCollider components, because each
		// is fetched below without a null check.
		ButtonBase button = (Instantiate(SingletonBehaviour<ResourcePreloader>.instance.BoxButtonBasePrefab) as GameObject).GetComponent<ButtonBase>();
											 
		button.normalSprite = _normalSprite;
		button.AddChild(button.normalSprite);										 
		if (_mouseOverSprite != null) {
			button.mouseOverSprite = _mouseOverSprite;
		} else {
			// A missing sprite is replaced by a clone of the normal one, so every state sprite is
			// non-null after creation.
			button.mouseOverSprite = SpriteLoader.GetSpriteLoader().CloneSprite(_normalSprite, _normalSprite.Width, _normalSprite.Height);
		}
		button.AddChild(button.mouseOverSprite);
		// Inactive state sprites sit at z 0.2, behind the current one at z 0.
		button.mouseOverSprite.transform.localPosition = new Vector3(0, 0, 0.2f);
		
		if (_clickedSprite != null) {
			button.clickedSprite = _clickedSprite;
		} else {
			button.clickedSprite = SpriteLoader.GetSpriteLoader().CloneSprite(_normalSprite, _normalSprite.Width, _normalSprite.Height);	
		}
		button.AddChild(button.clickedSprite);
		button.clickedSprite.transform.localPosition = new Vector3(0, 0, 0.2f);
		
		if (_disabledSprite != null) {
			button.disabledSprite = _disabledSprite;
		} else {
			button.disabledSprite = SpriteLoader.GetSpriteLoader().CloneSprite(_normalSprite, _normalSprite.Width, _normalSprite.Height);
			// This grey tint is all that marks a cloned disabled sprite, and the Color setter
			// leaves it untouched.
			button.disabledSprite.SetColor(UnityEngine.Color.gray);	
		}
		button.AddChild(button.disabledSprite);
		button.disabledSprite.transform.localPosition = new Vector3(0, 0, 0.2f);
		
		button.currentSprite = button.normalSprite;
		// Unlike the mesh overload, this one shows the normal sprite straight away.
		button.currentSprite.Visible = true;
		
		button.Width = _width;
		button.Height = _height;
		button.buttonAttachment = button.gameObject.GetComponent<ButtonAttach>();
		
		BoxCollider collider = button.GetComponent<BoxCollider>();
		// The box is sized from the normal sprite's rendered bounds and shifted by half that size,
		// so it covers a sprite whose origin is its corner. Example: bounds of 4 × 2 give extents
		// (2, 1), size (4, 2), and a centre moved by (2, 1).
		collider.size = button.currentSprite.renderer.bounds.extents * 2;
		collider.center += button.currentSprite.renderer.bounds.extents;
		button.buttonAttachment.Button = button;
		button.currentSprite.transform.localPosition = new Vector3(0, 0, 0);
		// Applies the stored colour (white unless already set) to the normal, hover and clicked
		// sprites.
		button.Color = button.color;
		
		return button;
	}
	
	/// <summary>
	/// Creates a new ButtonBase using a collision mesh
	/// </summary>
	/// <param name="_width">The width of the button</param>
	/// <param name="_height">The height of the button</param>
	/// <param name="_collisionMesh">The mesh to use for collisions</param>
	/// <param name="_normalSprite">The spriteBase to use for the normal button sprite</param>
	/// <param name="_mouseOverSprite">The spriteBase to use for the mouseOver button sprite</param>
	/// <param name="_clickedSprite">The spriteBase to use for the clicked button sprite</param>
	public static ButtonBase CreateNew(float _width, float _height, Mesh _collisionMesh, SpriteBase _normalSprite, SpriteBase _mouseOverSprite,
	                                   SpriteBase _clickedSprite) {
		return CreateNew(_width, _height, _collisionMesh, _normalSprite, _mouseOverSprite, _clickedSprite, null);
	}
	
	public static ButtonBase CreateNew(float _width, float _height, Mesh _collisionMesh, SpriteBase _normalSprite, SpriteBase _mouseOverSprite,
	                                   SpriteBase _clickedSprite, SpriteBase _disabledSprite) {
		// The prefab must carry ButtonBase, ButtonAttach and MeshCollider components.
		ButtonBase button = (Instantiate(SingletonBehaviour<ResourcePreloader>.instance.MeshButtonBasePrefab) as GameObject).GetComponent<ButtonBase>();

		button.normalSprite = _normalSprite;
		button.AddChild(button.normalSprite);										 
		if (_mouseOverSprite != null) {
			button.mouseOverSprite = _mouseOverSprite;
		} else {
			button.mouseOverSprite = SpriteLoader.GetSpriteLoader().CloneSprite(_normalSprite, _normalSprite.Width, _normalSprite.Height);
		}
		button.AddChild(button.mouseOverSprite);
		button.mouseOverSprite.transform.localPosition = new Vector3(0, 0, 0.2f);
		
		if (_clickedSprite != null) {
			button.clickedSprite = _clickedSprite;
		} else {
			button.clickedSprite = SpriteLoader.GetSpriteLoader().CloneSprite(_normalSprite, _normalSprite.Width, _normalSprite.Height);	
		}
		button.AddChild(button.clickedSprite);
		button.clickedSprite.transform.localPosition = new Vector3(0, 0, 0.2f);
		
		if (_disabledSprite != null) {
			button.disabledSprite = _disabledSprite;
		} else {
			button.disabledSprite = SpriteLoader.GetSpriteLoader().CloneSprite(_normalSprite, _normalSprite.Width, _normalSprite.Height);
			button.disabledSprite.SetColor(UnityEngine.Color.gray);	
		}
		button.AddChild(button.disabledSprite);
		button.disabledSprite.transform.localPosition = new Vector3(0, 0, 0.2f);
		
		// The normal sprite's visibility is not set here, unlike in the box overload.
		button.currentSprite = button.normalSprite;
		
		button.Width = _width;
		button.Height = _height;
		button.buttonAttachment = button.gameObject.GetComponent<ButtonAttach>();
		
		MeshCollider collider = button.gameObject.GetComponent<MeshCollider>();

		// The mesh is assigned by reference, so edits to it affect every button sharing it.
		collider.sharedMesh = _collisionMesh;
		
		button.buttonAttachment.Button = button;
		button.currentSprite.transform.localPosition = new Vector3(0, 0, 0);
		button.Color = button.color;
		
		return button;
	}
	
	/// <summary>
	/// Allows us to change sprite textures after creation
	/// </summary>
	/// <param name="_normalSprite">The new sprite texture to be used in a button's <code>normal</code> state</param>
	/// <param name="_mouseOverSprite">The new sprite texture to be used in a button's <code>mouseOver</code> state</param>
	/// <param name="_clickedSprite">The new sprite texture to be used in a button's <code>clicked</code> state</param>
	/// <param name="_disabledSprite">The new sprite texture to be used in a button's <code>disabled</code> state</param>
	public virtual void SetSprites(SpriteBase _normalSprite, SpriteBase _mouseOverSprite, SpriteBase _clickedSprite, SpriteBase _disabledSprite) {
		bool wasVisible;
		// The normal sprite is replaced only by a different, non-null sprite. It is handled first
		// so that any clones made below copy the new normal sprite.
		if (normalSprite != _normalSprite && _normalSprite != null) {
			wasVisible = false;
			bool hadCollider = false;
			if (normalSprite != null) {
				if (normalSprite.collider != null) {
					hadCollider = true;
				}
				wasVisible = normalSprite.Visible;
				RemoveChild(normalSprite);
				// The old sprite is destroyed, so callers must not keep using it.
				normalSprite.Destroy();
			}
			
			normalSprite = _normalSprite;
			
			AddChild(normalSprite);
			normalSprite.transform.localPosition = new Vector3();
			normalSprite.Visible =  wasVisible;
			// The button returns to the normal look whatever state it was in.
			currentSprite = normalSprite;
			if (hadCollider) {
				// A collider on the old normal sprite is recreated on the new one as a
				// BoxCollider. The buttonAttachment field must already be set.
				normalSprite.gameObject.AddComponent(typeof(BoxCollider));
				buttonAttachment.Button = this;
			}
		}
		
		// Passing the current sprite leaves this state untouched, while null replaces it with a
		// clone of the normal sprite. Replacements are placed at z 0, not the 0.2 used at
		// creation.
		if (mouseOverSprite != _mouseOverSprite) {
			bool wasCurrent = currentSprite == mouseOverSprite;
			wasVisible = false;
			if (mouseOverSprite != null) {
				wasVisible = mouseOverSprite.Visible;
				RemoveChild(mouseOverSprite);
				mouseOverSprite.Destroy();
			}
			
			mouseOverSprite = _mouseOverSprite;
			if (mouseOverSprite == null) {
				mouseOverSprite = SpriteLoader.GetSpriteLoader().CloneSprite(normalSprite, normalSprite.Width, normalSprite.Height);
			}
			
			AddChild(mouseOverSprite);
			mouseOverSprite.transform.localPosition = new Vector3();
			mouseOverSprite.Visible = wasVisible;
			if (wasCurrent) {
				currentSprite = mouseOverSprite;
			}
		}
		
		if (clickedSprite != _clickedSprite) {
			bool wasCurrent = currentSprite == clickedSprite;
			wasVisible = false;
			if (clickedSprite != null) {
				wasVisible = clickedSprite.Visible;
				RemoveChild(clickedSprite);
				clickedSprite.Destroy();
			}
			
			clickedSprite = _clickedSprite;
			if (clickedSprite == null) {
				clickedSprite = SpriteLoader.GetSpriteLoader().CloneSprite(normalSprite, normalSprite.Width, normalSprite.Height);
			}
			AddChild(clickedSprite);
			clickedSprite.transform.localPosition = new Vector3();
			clickedSprite.Visible = wasVisible;
			if (wasCurrent) {
				currentSprite = clickedSprite;
			}
		}
		if (disabledSprite != _disabledSprite) {
			bool wasCurrent = currentSprite == disabledSprite;
			wasVisible = false;
			if (disabledSprite != null) {
				wasVisible = disabledSprite.Visible;
				RemoveChild(disabledSprite);
				disabledSprite.Destroy();
			}
			
			disabledSprite = _disabledSprite;
			if (disabledSprite == null) {
				disabledSprite = SpriteLoader.GetSpriteLoader().CloneSprite(normalSprite, normalSprite.Width, normalSprite.Height);
				// Cloned disabled sprites are greyed, matching creation.
				disabledSprite.SetColor(UnityEngine.Color.grey);
			}
			AddChild(disabledSprite);
			disabledSprite.transform.localPosition = new Vector3();
			disabledSprite.Visible = wasVisible;
			if (wasCurrent) {
				currentSprite = disabledSprite;
			}
		}
		
	}
	
	/// <summary>
	/// Clears events and then destroys object
	/// </summary>
	public override void Destroy() {
		ClearAllEvents();
		base.Destroy();
	}
	
	//
	// Set glow, e.g. for the tutorial
	//
	
	/// <summary>
	/// Applied glow to button
	/// </summary>
	/// <param name="_glow">Switch the glow</param>
	public virtual void SetGlow(bool _glow) {
		if (_glow) {
			// The glow is created only once, so repeated calls with true keep the existing glow.
			if (glow == null) {
				glow = AnimTutorialHighlight.CreateNew(Width, Height);
				AddChild(glow);
				// z -0.1 puts the glow in front of the state sprites.
				glow.transform.localPosition = new Vector3(0, 0, -0.1f);
			}
		} else {
			if (glow != null) {
				glow.Destroy();
				glow = null;
			}
		}
	}
}
