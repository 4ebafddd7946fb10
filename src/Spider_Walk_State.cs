/*
 * Walk behaviour of a spider state machine: each Update either moves the spider toward the player
 * or switches it to the attack state once the player is within range.
 */
using UnityEngine;

public class Spider_Walk_State : Abstract_Spider_State
{
    // -------------------------------------------------------------------------

    private float _timeBeforeAttack = -1;

    // -------------------------------------------------------------------------
    // PUBLIC METHODS
    // -------------------------------------------------------------------------

    public Spider_Walk_State() {}

    // -------------------------------------------------------------------------

    public override void Start()
    {
        _spider.SetCurrentAnimation( _spider.ANIM_WALK );
        _spider.FaceToPlayer();
        _spider.PlaySound( _spider.SoundMove, 0f, true );
    }

    // -------------------------------------------------------------------------

    public override void Stop() {}

    // -------------------------------------------------------------------------

    public override void Update()
    {
        // Check if the player is close enough to attack

        float distanceToAttack = _spider.DistanceToAttack;
        // A player at right must come one unit closer, e.g. DistanceToAttack 3 means under 2.
        if( _spider.IsPlayerAtRight() )
            distanceToAttack--;

        // Only horizontal distance counts.
        if( _monster.GetPlayerDistanceX() < distanceToAttack )
        {
            if( _spider.IsPlayerAtLeft() )
            {
                // -1 marks no wait in progress; the first in-range frame records the start time,
                // and the spider stays frozen until TimeBeforeAttack seconds pass.
                if( _timeBeforeAttack == -1 ) _timeBeforeAttack = Time.time;
                _spider.PauseAnimation();
                _spider.StopSound();
                if( Time.time > _timeBeforeAttack + _spider.TimeBeforeAttack )
                {
                    _spider.SetCurrentState( typeof( Spider_Attack_State ) );
                }
            }
            else
            {
                // Otherwise the attack starts at once.
                _spider.SetCurrentState( typeof( Spider_Attack_State ) );
            }
        }
        else
        {
            // Run toward the player; the wait starts over when he is next in range.
            _timeBeforeAttack = -1;
            _spider.MoveTowardPlayer();
        }
    }
}
