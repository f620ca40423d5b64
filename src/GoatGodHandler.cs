/*
 * The first GoatGodEvent shows a bubble with no buttons, gives the player GoatKillEffect and
 * queues eight LekonGoat spawns, each followed by an illusion-kill animation on the same tile.
 * From then on, each EnemyDeathEvent for an enemy whose SpriteNum is 5120 queues a piety gain of 2
 * for the player.
 */
using UnityEngine;

public class GoatGodHandler : GameEventHandler
{
    /// <summary>
    /// Never reset, so the spawns happen once per handler instance and piety is only paid after
    /// them.
    /// </summary>
    private bool triggered;

    public GoatGodHandler() : base(5) {
        typeList.Add(typeof(GoatGodEvent));
        typeList.Add(typeof(EnemyDeathEvent));
    }

    public virtual void ProcessGameEvent(GoatGodEvent _event) {

        if (!triggered) {
            triggered = true;
            string messageString = TextManager.getTextManager().GetText("DungeonSign_GoatGod_JustGoat");
            // Offset (2.5, 3.5) puts the bubble over the centre of tile (2,3), shifted by the
            // grid's world position.
            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString, null, ImageAlign.left, new Vector2(2.5f + GameManager.gridManager.CurrentGrid.transform.position.x, 3.5f + GameManager.gridManager.CurrentGrid.transform.position.y));
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
            GameManager.player.Effects.AddEffect(typeof(GoatKillEffect));
			
			
			// The eight tiles (1,2), (1,1), (2,1), (3,1), (3,2), (3,3), (2,3), (1,3) ring tile
			// (2,2), and the animation delays grow by 0.3 from 0.01 to 2.1, staggering the
			// animations around the ring.
			EventManager.AddEvent(new EnemySpawnEvent(typeof(LekonGoat),1,GameManager.gridManager.CurrentGrid,new GridPos(1,2),null));
			EventManager.AddEvent(new AnimIllusionKillEvent(new GridPos(1,2),0.01f));
			
			EventManager.AddEvent(new EnemySpawnEvent(typeof(LekonGoat),2,GameManager.gridManager.CurrentGrid,new GridPos(1,1),null));
			EventManager.AddEvent(new AnimIllusionKillEvent(new GridPos(1,1),0.3f));
			
			EventManager.AddEvent(new EnemySpawnEvent(typeof(LekonGoat),3,GameManager.gridManager.CurrentGrid,new GridPos(2,1),null));
			EventManager.AddEvent(new AnimIllusionKillEvent(new GridPos(2,1),0.6f));
			
			EventManager.AddEvent(new EnemySpawnEvent(typeof(LekonGoat),4,GameManager.gridManager.CurrentGrid,new GridPos(3,1),null));
			EventManager.AddEvent(new AnimIllusionKillEvent(new GridPos(3,1),0.9f));

			EventManager.AddEvent(new EnemySpawnEvent(typeof(LekonGoat),5,GameManager.gridManager.CurrentGrid,new GridPos(3,2),null));
			EventManager.AddEvent(new AnimIllusionKillEvent(new GridPos(3,2),1.2f));

			EventManager.AddEvent(new EnemySpawnEvent(typeof(LekonGoat),6,GameManager.gridManager.CurrentGrid,new GridPos(3,3),null));
			EventManager.AddEvent(new AnimIllusionKillEvent(new GridPos(3,3),1.5f));

			EventManager.AddEvent(new EnemySpawnEvent(typeof(LekonGoat),7,GameManager.gridManager.CurrentGrid,new GridPos(2,3),null));
			EventManager.AddEvent(new AnimIllusionKillEvent(new GridPos(2,3),1.8f));

			EventManager.AddEvent(new EnemySpawnEvent(typeof(LekonGoat),8,GameManager.gridManager.CurrentGrid,new GridPos(1,3),null));
			EventManager.AddEvent(new AnimIllusionKillEvent(new GridPos(1,3),2.1f));
				}
    }

    public virtual void ProcessGameEvent(EnemyDeathEvent _event) {
        // The match is by sprite number rather than by type, so any enemy with that sprite counts,
        // and deaths before the trigger earn nothing.
        if (triggered && _event.enemy.SpriteNum == 5120) {
            EventManager.AddEvent(new PlayerPietyEvent(GameManager.player, 2));
        }
    }
}
