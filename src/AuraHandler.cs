/*
 * Places auras on a grid and handles picking up altar auras. On GenerateAurasEvent every cell is
 * scanned. A boss enemy puts a BossAura on its own cell and on each in-bounds neighbour. A cell
 * with an AltarInteraction pickup gets AltarAuraPickups on its neighbours, each built from that
 * altar. An AltarAuraPickupEvent kills the item, removes it from the current grid at its stored
 * position, and queues a piety gain of 1 for the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class AuraHandler : GameEventHandler 
{
	#region Constructors

	public AuraHandler() : base(25) 
	{
		typeList.Add(typeof(GenerateAurasEvent));
		typeList.Add(typeof(AltarAuraPickupEvent));
	}

	#endregion

	public virtual void ProcessGameEvent(GenerateAurasEvent _event) 
	{
		GridLevel grid = _event.grid;
		for(int j = 0; j < grid.yBlocks; j++) {
			for(int i = 0; i < grid.xBlocks; i++) {

				// BOSS AURA GENERATOR
				if(grid.IsEnemy(i,j)) {
					EnemyBase enemyAtGrid = grid.GetEnemy(i,j);
					if(enemyAtGrid.IsBoss) {
						for(int bI = -1; bI < 2; bI++) {
							for(int bJ = -1; bJ < 2; bJ++) {
								// The bounds test clips the 3x3 block at the grid edge, so a boss
								// in a corner gets four auras, its own cell included.
								if(i + bI >= 0 && j + bJ >= 0 && i + bI < grid.xBlocks && j + bJ < grid.yBlocks) {

									// AFFECT ADJACENT GRIDS

									GridBlock gridBlock = grid.terrain[i + bI,j + bJ];
									BossAura generatedAura = new BossAura();

									generatedAura.PlaceInGrid(grid, i + bI, j + bJ);
								}
							}
						}
					}
				}
				// BOSS AURA GENERATOR END

				// ALTAR AURA GENERATOR
				List<PickupBase> Pickups = grid.GetPickupList(i,j);
				AltarInteraction Pickup = null;
				foreach(PickupBase p in Pickups) {
					AltarInteraction interactionP = p as AltarInteraction;
					// When a cell holds several altar interactions, the last one in the list is
					// the one the auras are built from.
					if(interactionP != null) { Pickup = interactionP; }
				}
				if(Pickup != null) {
					for(int gridI = -1; gridI < 2; gridI++) {
						for(int gridJ = -1; gridJ < 2; gridJ++) {
							if(i + gridI >= 0 && j + gridJ >= 0 && i + gridI < grid.xBlocks && j + gridJ < grid.yBlocks) {
								// Skipping the centre means the altar's own cell gets no aura
								// pickup; a corner altar gets three.
								if(gridI != 0 || gridJ != 0) {
									GridBlock gridBlock = grid.terrain[i + gridI,j + gridJ];

									AltarAuraPickup generatedPickup = new AltarAuraPickup(Pickup);

									generatedPickup.PlaceInGrid(grid, i + gridI, j + gridJ);
								}
							}
						}
					}
				}
				// ALTAR AURA GENERATOR END
			}
		}
	}

	public virtual void ProcessGameEvent(AltarAuraPickupEvent _event)
	{
		_event.item.Kill();
		GameManager.gridManager.CurrentGrid.RemovePickup(_event.item.gridX, _event.item.gridY, _event.item);
		EventManager.AddEvent(new PlayerPietyEvent(GameManager.player, 1));

	}
}
