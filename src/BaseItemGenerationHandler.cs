/*
 * Reacts to two dungeon-building events. On item generation it lets each preparation building add
 * pickups for a root builder, optionally moves one glyph spawn to a position picked by a fixed
 * priority list, and then asks the builder to place shops. On item placement it places pickups and
 * then runs each preparation's post-placement effect for a root builder. Glyph coordinates are
 * written into spawn events here, so the builder sees them when it later places those events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseItemGenerationHandler : GameEventHandler
{
    public BaseItemGenerationHandler()
        : base(1)
    {
        typeList.Add(typeof(ItemGenerationEvent));
        typeList.Add(typeof(ItemPlacementEvent));
    }

    public virtual void ProcessGameEvent(ItemGenerationEvent _event)
    {
        DungeonBuilderBase builder = _event.parentBuilder;

		// Preparations act only when the builder is the root, so nested builders do not repeat
		// their pickup generation.
		if (builder.IsRoot)
		{
			foreach (BuildingSlot building in InfoCarrier.GetInfoCarrier().Preparations)
			{
				building.PickupGeneration(builder);
			}
		}

        if (builder.GlyphWeighting)
        {
            List<ItemSpawnEvent> validGlyphs = new List<ItemSpawnEvent>();
            // find all valid glyph events
            foreach (SpawnPickupEventBase sp in builder.ItemList)
            {
                // The type must match exactly, so subclasses of ItemSpawnEvent are not considered.
                if (sp.GetType() == typeof(ItemSpawnEvent))
                {
                    ItemSpawnEvent ise = (ItemSpawnEvent)sp;
                    if (ise.item.GetType().IsSubclassOf(typeof(GlyphItem)))
                    {
                        validGlyphs.Add(ise);
                    }
                }
            }

            // select a glyph event of highest priority and set the position according to the glyph tier rules

            ItemSpawnEvent selectedSpawn = null;

            // Earlier entries take precedence: the outer loop walks this list in order and stops
            // at the first type present among the glyph spawns, so at most one glyph is
            // repositioned.
            List<Type> glyphPriorityList = new List<Type>()
            { typeof(SummonGlyph),
    		  typeof(SwapGlyph),
    		  typeof(WallBlastGlyph),
    		  typeof(KnockBackGlyph),
                // glyphs that should get the boss level should be listed below here
                typeof(FireballGlyph)
            };


            foreach (Type glyphType in glyphPriorityList)
            {
                foreach (ItemSpawnEvent spawn in validGlyphs)
                {
                    if (spawn.item.GetType() == glyphType)
                    {
                        selectedSpawn = spawn;

                        // set a position for the item
                        int lowerBound = Mathf.FloorToInt(builder.EnemyLowerBound * ((float)builder.MaxDistance / builder.BossLevel) - builder.EnemyLowerBound * ((float)builder.MaxDistance / builder.BossLevel));
                        lowerBound++;
                        GridPos glyphPos = builder.MyGrid.GetRandomClearGridPos(RandomType.GlyphPlacement);
                        // Random clear tiles are drawn until one has a placement level no higher
                        // than lowerBound plus half of MaxDistance times EnemyUpperBound; there is
                        // no retry limit, so at least one such tile must exist.
                        while (builder.MyGrid.terrain[glyphPos.x, glyphPos.y].PlacementLevel > lowerBound + builder.MaxDistance * builder.EnemyUpperBound / 2f)
                        {
                            glyphPos = builder.MyGrid.GetRandomClearGridPos(RandomType.GlyphPlacement);
                        }
                        selectedSpawn.gridX = glyphPos.x;
                        selectedSpawn.gridY = glyphPos.y;
                        // The break only leaves the inner loop; the null check below then ends the
                        // outer loop.
                        break;
                    }
                }
                if (selectedSpawn != null)
                    break;
            }
        }

        _event.parentBuilder.PlaceShops();
    }

    public virtual void ProcessGameEvent(ItemPlacementEvent _event)
    {
        _event.parentBuilder.PlacePickups();
		DungeonBuilderBase builder = _event.parentBuilder;
		// Post-placement effects run after PlacePickups, so they see the pickups already on the
		// grid.
		if (builder.IsRoot)
		{
			foreach (BuildingSlot building in InfoCarrier.GetInfoCarrier().Preparations)
			{
				building.PostPlacementEffect(builder);
			}
		}
	}
}
