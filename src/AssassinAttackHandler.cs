/*
 * Replaces the ordinary attack handling for the assassin: when it is added, it takes the
 * registered AttackHandler out of the event manager before its own base setup runs. Against a
 * lower-level enemy without ImmunePhysicalEffect, it strips every DeathProtectionEffect and queues
 * melee damage equal to the enemy's remaining health. Otherwise, if the enemy's 3x3 neighbourhood
 * is fully revealed, it may reassign the strike order, and then it falls back to the base attack.
 * ProcessSimulatedGameEvent follows the same branches for previews, writing predicted results into
 * attackInfo and queuing simulated events instead of changing the enemy.
 */
using UnityEngine;
public class AssassinAttackHandler : AttackHandler
{
    public AssassinAttackHandler() { }

    public override void PreAdditionHook()
    {
        // The handler is looked up by typeof(AttackHandler) and removed before
        // base.PreAdditionHook, so the previously registered plain attack handler stops receiving
        // attack events once this one is added.
        GameEventHandler handler = EventManager.GetHandlerByType(typeof(AttackHandler));
        EventManager.RemoveHandler(handler);
        base.PreAdditionHook();
    }

    public override void ProcessGameEvent(AttackEvent _event)
    {
        // The level test is strict, so enemy level 3 against player level 4 is an instant kill,
        // while 4 against 4 takes the normal path below.
        if (_event.enemy.Level<_event.player.Level && !_event.enemy.Effects.CheckEffect(typeof(ImmunePhysicalEffect)))
        {
            // This loops while any DeathProtectionEffect remains, so every stack is gone before
            // the lethal damage is queued.
            while(_event.enemy.Effects.CheckEffect(typeof(DeathProtectionEffect)))
            {
                _event.enemy.Effects.RemoveEffect(typeof(DeathProtectionEffect));
            }
            // Damage equals current health, so the hit brings health to exactly zero; for example,
            // 7 health gives 7 damage.
            int damage = _event.enemy.Health;
            EventManager.AddEvent(new PlayerDealMeleeDamageEvent(_event.player, _event.enemy, damage, true, 0, _event.attackInfo));
        }
        else
        {
            bool surroundingsRevealed = false;
            // The reveal check only happens when the player has neither first-strike effect; with
            // either one, surroundingsRevealed stays false and the base attack runs unchanged.
            if (!(_event.player.Effects.CheckEffect(typeof(FirstStrikeEffect)))
                && !(_event.player.Effects.CheckEffect(typeof(OnceOffFirstStrikeEffect))))
            {
                surroundingsRevealed = true;
                // This scans the enemy's cell and its eight neighbours; only cells that are in
                // bounds and unrevealed clear the flag, so an enemy on a grid edge can still count
                // as surrounded.
                for (int i = _event.enemy.GridPosX - 1; i <= _event.enemy.GridPosX + 1; i++)
                {
                    for (int j = _event.enemy.GridPosY - 1; j <= _event.enemy.GridPosY + 1; j++)
                    {
                        if (!GameManager.gridManager.CurrentGrid.IsRevealed(i, j) && GameManager.gridManager.CurrentGrid.InBounds(i, j))
                        {

                            surroundingsRevealed = false;
                        }
                    }
                }
                if (surroundingsRevealed)
                {
                    _event.attackInfo.playerStrikesFirst = !_event.attackInfo.CheckStrikeOrder
                        (_event.player, _event.enemy, true);
                    base.ProcessGameEvent(_event);
                }
            }
            // The base attack runs exactly once on either path: inside the revealed branch above,
            // or here when the scan failed or was skipped.
            if(!surroundingsRevealed)
            {
                base.ProcessGameEvent(_event);
            }
        }
    }

    public override void ProcessSimulatedGameEvent(AttackEvent _event)
    {
        // Pacifist enemies get no attack preview, only a simulated interaction event.
        if (_event.enemy.Effects.CheckEffect(typeof(PacifistEffect)))
        {
            EventManager.AddSimulatedEvent(new PlayerInteractWithEnemyEvent(_event.player,_event.enemy));
            return;
        }
        if (_event.enemy.Level < _event.player.Level && !_event.enemy.Effects.CheckEffect(typeof(ImmunePhysicalEffect)))
        {
            // The instant kill is predicted as zero remaining protection stacks and zero health.
            _event.attackInfo.enemyDeathProtectionStacks = 0;
            _event.attackInfo.enemyHealthEnd = 0;

            if (!_event.enemy.Effects.CheckEffect(typeof(NoExperienceEffect)))
            {
                EventManager.AddSimulatedEvent(new EnemyDeathEvent(_event.player, _event.enemy));
            }
            if (_event.enemy.Effects.CheckEffect(typeof(CurseStrikeEffect)))
            {
                EventManager.AddSimulatedEvent(new PlayerTryCurseEvent(_event.player, _event.enemy, _event.attackInfo));
            }
            EventManager.AddSimulatedEvent(new PlayerDealMeleeDamageEvent(_event.player, _event.enemy, _event.enemy.Health,
                false, 0f, _event.attackInfo));
        }
        else
        {
           
            bool surroundingsRevealed = false;

            // Unlike the live path, the simulation gates the reveal check on
            // attackInfo.playerStrikesFirst rather than on the player's first-strike effects.
            if (!_event.attackInfo.playerStrikesFirst)
            {
                surroundingsRevealed = true;
                for (int i = _event.enemy.GridPosX - 1; i <= _event.enemy.GridPosX + 1; i++)
                {
                    for (int j = _event.enemy.GridPosY - 1; j <= _event.enemy.GridPosY + 1; j++)
                    {
                        if (!GameManager.gridManager.CurrentGrid.IsRevealed(i, j) && GameManager.gridManager.CurrentGrid.InBounds(i, j))
                        {

                            surroundingsRevealed = false;
                        }
                    }
                }
                if(surroundingsRevealed)
                {
                    _event.attackInfo.playerStrikesFirst = !_event.attackInfo.CheckStrikeOrder
                        (_event.player, _event.enemy, true);
                    base.ProcessSimulatedGameEvent(_event);
                }
            }
            if (!surroundingsRevealed)
            {

                base.ProcessSimulatedGameEvent(_event);
            }
        }
        
    }
    
}
