using UnityEngine;

/// <summary>
/// The card offering a building's next level for its upgrade cost.
/// </summary>
public class BuildingPanel_Upgrade : BuildingSubPanel_Base
{
	protected static BuildingPanel_Upgrade myPanel;

	protected SpriteBase	headerSprite;
	protected TextMeshBase	titleText;
	protected PaperTextButton	upgradeButton;
	protected SpriteBase	costSprite;
	protected TextMeshBase	costText;

	public BuildingPanel_Upgrade()
	{
	}

	public override void Update()
	{
		base.Update();

		//This is to avoid messy drawing of pixel fonts when text is changed
		if( stoppedMoving && !normalisedText )
		{
			normalisedText = true;
			titleText.NormalisePosition();
			headerSprite.NormalisePosition();
		}
	}

	public static BuildingPanel_Upgrade CreateNew()
	{
		if( myPanel == null )
		{
			GameObject go = new GameObject();
			myPanel = (BuildingPanel_Upgrade)go.AddComponent( typeof( BuildingPanel_Upgrade ) );
			myPanel.PopulatePanel();
		}
		myPanel.transform.localPosition = new Vector3( -100f, -100f, 0f );
		return myPanel;
	}

	/// <summary>
	/// Shared instance; each call rebinds the parent and rebuilds the card for its building.
	/// </summary>
	public static BuildingSubPanel_Base CreateNew( BuildingPanel_Base _parent )
	{
		if( myPanel == null )
		{
			GameObject go = new GameObject();
			myPanel = (BuildingPanel_Upgrade)go.AddComponent( typeof( BuildingPanel_Upgrade ) );
			myPanel.PopulatePanel();
		}
		myPanel.parentPanel = _parent;
		myPanel.DestroySidePanel();
		myPanel.RefreshPanel();
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		headerSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 51207, 6.6666665f, 1.3f );
		AddChild( headerSprite );

		titleText = TextMeshBase.CreateNew( "fonts/PortCred_20" );
		titleText.DefaultColor = Color.black;
		AddChild( titleText );
		titleText.Text = textManager.GetText( "BuildingPanel_upgrade" );
		titleText.Width = 5f;

		upgradeButton = PaperTextButton.CreateNew( 3f, 1f, textManager.GetText( "BuildingPanel_upgrade" ), 0 );
		AddChild( upgradeButton );
		upgradeButton.transform.localPosition = new Vector3( Width / 2f - upgradeButton.Width, 0.3f, -0.15f );
		upgradeButton.LockVisibility = true;

		costSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 3072, 0.75f, 0.75f );
		AddChild( costSprite );
		costSprite.transform.localPosition = new Vector3( Width / 2f + 0.2f, upgradeButton.transform.localPosition.y + upgradeButton.Height / 2f - costSprite.Height / 2f, -0.1f );

		costText = TextMeshBase.CreateNew( "fonts/Arial 28" );
		costText.DefaultColor = new Color( 0.24f, 0.12f, 0f );
		AddChild( costText );
		costText.Text = "0";
		costText.transform.localPosition = new Vector3( costSprite.transform.localPosition.x + costSprite.Width + 0.2f, upgradeButton.transform.localPosition.y + upgradeButton.Height / 2f + costText.Height / 2f, -0.1f );

		LayoutTitle( upgradeButton.transform.localPosition.y + upgradeButton.Height );

		base.PopulatePanel();
	}

	/// <summary>
	/// Puts the header above the contents and sizes the paper background to them.
	/// </summary>
	protected void LayoutTitle( float _contentTop )
	{
		headerSprite.transform.localPosition = new Vector3( Width / 2f - headerSprite.Width / 2f, _contentTop + 0.2f, -0.1f );
		titleText.transform.localPosition = new Vector3( Width / 2f - titleText.Width / 2f, headerSprite.transform.localPosition.y + headerSprite.Height - 0.23333333f, -0.15f );

		SpriteBase background = SpriteLoader.GetSpriteLoader().CreatePaperSprite( baseWidth, titleText.transform.localPosition.y + 0.3f, 1 );
		SetBackground( background );
	}

	public override void RefreshPanel()
	{
		base.RefreshPanel();

		BuildingBase building = parentPanel.Building;
		int cost = building.UpgradeCost;

		// Events are cleared so the upgrade is not queued twice across refreshes.
		upgradeButton.ClearAllEvents();
		costText.Text = cost.ToString();

		if( building.CanUpgrade && KingdomManager.kingdom.Gold >= cost )
		{
			upgradeButton.ButtonEnabled = true;
			upgradeButton.AddEvent( InputEventType.MouseRelease, typeof( BuildingUpgradeEvent ), building.GetType() );
		}
		else
		{
			upgradeButton.ButtonEnabled = false;
			// The price is marked as unaffordable.
			costText.Text = "!#a#!" + costText.Text;
		}

		titleText.NormalisePosition();
		costText.NormalisePosition();
		costSprite.NormalisePosition();
		headerSprite.NormalisePosition();
	}
}
